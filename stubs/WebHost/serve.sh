#!/bin/bash
# Builds the site and the web host, starts PostgreSQL and the SQL Server stand-in, loads the schema
# into the database EVTARIA if it has none yet, and serves EVTARIA.BPMN.Web/src on
# http://127.0.0.1:<port>/ (port: $1, else $WEBHOST_PORT, else 8080) until stopped.
set -e
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all
for p in EVTARIA.BPMN.Web/QF.BPMN.Web.csproj stubs/WebHost/WebHost.csproj stubs/SqlServer/SqlServer.csproj EVTARIA.BPMN.Web/DBLoad/DBLoad.csproj; do
  dotnet build "$p" -nologo -v:q
done
stubs/SqlServer/start.sh
if [ -z "$(psql -h 127.0.0.1 -p 55432 -U postgres -d evtaria -Atc "SELECT to_regclass('dbo.sys_user')" 2>/dev/null)" ]; then
  EVTARIA.BPMN.Web/src/DBScript/load.sh EVTARIA
fi
exec mono stubs/WebHost/bin/Debug/net48/WebHost.exe EVTARIA.BPMN.Web/src ${1:-${WEBHOST_PORT:-8080}}
