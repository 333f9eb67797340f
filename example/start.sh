#!/usr/bin/env bash
# Builds the example, starts the SQL Server stand-in on localhost (port 1433) with the schema and
# its seed, and starts the example; arguments go to the example (its first is the application
# name: "Primjer" by default, "USP" signs in through AuthentificationForm).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build example/Example.csproj
dotnet build stubs/SqlServer/SqlServer.csproj
WORK=$(mktemp -d) SQL_PORT=1433
source stubs/SqlServer/start.sh
export MONO_IOMAP=all MONO_EVENTLOG_TYPE="local:$HOME/.mono/eventlog"
mono example/bin/Debug/net48/Example.exe "$@"
