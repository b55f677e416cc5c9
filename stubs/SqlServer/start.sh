#!/bin/bash
# Starts the SQL Server stand-in (shared/PLAN.md §5): PostgreSQL 15 if it is not running, a build if needed,
# then the stand-in in the background; returns when 127.0.0.1:$SQLSTANDIN_PORT (1433) accepts connections.
# Usage: stubs/SqlServer/start.sh [--stop]   Log: $SQLSTANDIN_LOGFILE (default /tmp/sqlserver-standin.log)
set -e
here="$(cd "$(dirname "$0")" && pwd)"
port="${SQLSTANDIN_PORT:-1433}"
root="${SQLSTANDIN_BUILDROOT:-/tmp/build-sqlserver-standin}"
log="${SQLSTANDIN_LOGFILE:-/tmp/sqlserver-standin.log}"
pidfile="$root/standin.pid"
up() { (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; }

if [ "$1" = "--stop" ]; then
  [ -f "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null && rm -f "$pidfile"
  exit 0
fi
if up; then echo "SQL Server stand-in already listening on 127.0.0.1:$port"; exit 0; fi

# PostgreSQL (Debian's cluster 15/main) and a superuser role for the user running the stand-in.
if [ -z "$SQLSTANDIN_PG" ]; then
  if ! pg_lsclusters -h 2>/dev/null | grep -q ' online '; then
    pg_ctlcluster 15 main start 2>/dev/null || sudo -n pg_ctlcluster 15 main start
  fi
  me="$(id -un)"
  if [ "$me" = root ]; then asq="runuser -u postgres --"; else asq="sudo -n -u postgres"; fi
  if [ "$me" != postgres ] && ! psql -h /var/run/postgresql -d postgres -Atc 'select 1' >/dev/null 2>&1; then
    $asq createuser -s "$me"
  fi
fi

dll="$root/bin/SqlServer/SqlServerStandIn.dll"
if [ ! -f "$dll" ] || [ -n "$(find "$here" -newer "$dll" \( -name '*.cs' -o -name '*.csproj' \) -print -quit)" ]; then
  dotnet build "$here/SqlServer.csproj" -nologo -v q -clp:NoSummary -p:BuildRoot="$root" >"$root.build.log" 2>&1 || { cat "$root.build.log"; exit 1; }
fi

mkdir -p "$root"
nohup dotnet "$dll" --port "$port" >"$log" 2>&1 &
echo $! > "$pidfile"
for i in $(seq 1 150); do
  if up; then echo "SQL Server stand-in listening on 127.0.0.1:$port (pid $(cat "$pidfile"), log $log)"; exit 0; fi
  kill -0 "$(cat "$pidfile")" 2>/dev/null || { cat "$log"; exit 1; }
  sleep 0.2
done
echo "SQL Server stand-in did not start; see $log"; exit 1
