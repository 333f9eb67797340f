# Sourced by tests/run.sh and example/start.sh: starts the SQL Server stand-in (already built) in
# the background on 127.0.0.1:$SQL_PORT with a new database file in $WORK, made from src/Schema.sql
# and Seed.sql, stops it on exit, and waits until it listens.
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port "$SQL_PORT" --db "$WORK/visus.db" \
  --script src/Schema.sql --script stubs/SqlServer/Seed.sql &
SQL_SERVER_PID=$!
trap 'kill $SQL_SERVER_PID 2>/dev/null; rm -rf "$WORK"' EXIT
for i in $(seq 100); do
  (echo > "/dev/tcp/127.0.0.1/$SQL_PORT") 2>/dev/null && break
  kill -0 $SQL_SERVER_PID
  sleep 0.2
done
