#!/bin/bash
# Starts, if they are not running yet, the local PostgreSQL cluster (127.0.0.1:55432, data in
# $EVTARIA_PGDATA or /tmp/evtaria-pg) and the SQL Server stand-in (127.0.0.1:14330, or
# $SQLSERVER_PORT, which the tests read too; log in /tmp/evtaria-sqlserver-<port>.log) built from
# this folder. A running stand-in built from other sources is restarted (checkouts with the same
# sources share it). Needs PostgreSQL from Debian (`apt-get install postgresql`) and a built
# SqlServer.dll (`dotnet build`).
set -e
here=$(cd "$(dirname "$0")" && pwd)
PGPORT=55432
TDSPORT=${SQLSERVER_PORT:-14330}
PGDATA=${EVTARIA_PGDATA:-/tmp/evtaria-pg}
pgbin=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
[ -x "$pgbin/pg_ctl" ] || { echo "PostgreSQL server binaries not found (apt-get install postgresql)" >&2; exit 1; }
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

if ! "$pgbin/pg_isready" -q -h 127.0.0.1 -p $PGPORT; then
  if [ ! -f "$PGDATA/PG_VERSION" ]; then
    mkdir -p "$PGDATA"
    [ "$(id -u)" = 0 ] && chown postgres "$PGDATA"
    as_pg "$pgbin/initdb" -D "$PGDATA" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 >/dev/null
  fi
  as_pg "$pgbin/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w \
    -o "-p $PGPORT -c listen_addresses=127.0.0.1 -k $PGDATA" start >/dev/null
fi

dll="$here/bin/Debug/net10.0/SqlServer.dll"
[ -f "$dll" ] || { echo "$dll is missing: run dotnet build first" >&2; exit 1; }
pidfile=/tmp/evtaria-sqlserver-$TDSPORT.pid
stamp=$(cat "$here"/*.cs "$here"/compat.sql "$here"/SqlServer.csproj | sha1sum | cut -c1-40)
if [ -f $pidfile ] && kill -0 "$(head -1 $pidfile)" 2>/dev/null; then
  [ "$(tail -1 $pidfile)" = "$stamp" ] && exit 0
  kill "$(head -1 $pidfile)"
  while kill -0 "$(head -1 $pidfile)" 2>/dev/null; do sleep 0.2; done
fi
nohup dotnet "$dll" $TDSPORT "Host=127.0.0.1;Port=$PGPORT;Username=postgres" >/tmp/evtaria-sqlserver-$TDSPORT.log 2>&1 &
printf '%s\n%s\n' $! "$stamp" >$pidfile
for i in $(seq 50); do
  (exec 3<>/dev/tcp/127.0.0.1/$TDSPORT) 2>/dev/null && exit 0
  sleep 0.2
done
echo "the SQL Server stand-in did not start; see /tmp/evtaria-sqlserver-$TDSPORT.log" >&2
exit 1
