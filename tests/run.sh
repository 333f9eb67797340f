#!/usr/bin/env bash
# Builds the solution and runs every test under Mono inside Xvfb, with the SQL Server stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Common.sln
WORK=$(mktemp -d) SQL_PORT=${SQL_PORT:-14330}
source stubs/SqlServer/start.sh
export SQL_SERVER="127.0.0.1,$SQL_PORT" MONO_IOMAP=all MONO_EVENTLOG_TYPE="local:$WORK/eventlog"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
tests="$PWD/tests/bin/Debug/net48/Common.Tests.dll"
status=0
(cd "$WORK" && HOME="$WORK" xvfb-run -a mono "$runner" "$tests" -noshadow -parallel none "$@") | tee "$WORK/output" || status=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$WORK/output" |
  while read -r total errors failed skipped; do echo "tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; done
exit $status
