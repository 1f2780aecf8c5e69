#!/bin/bash
# Loads the schema (Tables.sql, Schema.sql, then Business.sql) into a new, empty database on the
# local SQL Server stand-in (stubs/SqlServer/start.sh must have run; $SQLSERVER_PORT as there). The
# database is named by $1 (default EVTARIA); its tables are dropped first, so a run always starts
# from the shipped schema and rows.
set -e
here=$(cd "$(dirname "$0")" && pwd)
db=${1:-EVTARIA}
if psql -h 127.0.0.1 -p 55432 -U postgres -d postgres -Atc "SELECT 1 FROM pg_database WHERE datname = '${db,,}'" | grep -q 1; then
  psql -q -h 127.0.0.1 -p 55432 -U postgres -d "${db,,}" -c "SET client_min_messages TO warning" \
    -c "DROP SCHEMA IF EXISTS dbo CASCADE" -c "CREATE SCHEMA dbo" >/dev/null
fi
mono "$here/../../DBLoad/bin/Debug/net48/DBLoad.exe" "Data Source=127.0.0.1,${SQLSERVER_PORT:-14330};Initial Catalog=$db;User ID=sa;Password=sa" \
  "$here/Tables.sql" "$here/Schema.sql" "$here/Business.sql"
