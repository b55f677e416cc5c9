#!/bin/bash
# Prepares a new database on this machine's SQL Server (the stand-in, stubs/SqlServer): the program's own schema code
# (ExtCore_SqlDatabase.Upgrade over the table descriptors, with the tables' seed rows) creates it, then the rows of
# seed.txt are written through the program's table classes (prepare.csx, run by Mono's csharp).
# Writes the start settings file (~/.local/share/TrailBlazer/TrailBlazer.config) when there is none (or one without
# a DBName, as a test run leaves).
# Usage: 003_TrlDeskNet/database/prepare.sh [DBNAME]   (default: the DBName of the settings, "Campaign")
# A database that holds the program's tables and the seed already is left as it is.
# TB_BIN: the folder of the built TrlDeskNet (default 003_TrlDeskNet/bin/Debug, built when missing).
set -e
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
bin="${TB_BIN:-$root/003_TrlDeskNet/bin/Debug}"
solution="$bin/TrlDeskNet.exe"
[ -f "$solution" ] || solution="$bin/TrlDeskNet.dll"
if [ ! -f "$solution" ]; then
  dotnet build "$root/003_TrlDeskNet/TrlDeskNet.csproj" -nologo -v q -clp:NoSummary
  solution="$bin/TrlDeskNet.exe"
  [ -f "$solution" ] || solution="$bin/TrlDeskNet.dll"
fi
(echo > "/dev/tcp/127.0.0.1/${SQLSTANDIN_PORT:-1433}") 2>/dev/null || bash "$root/stubs/SqlServer/start.sh"

cd "$bin"
PREPARE_DBNAME="$1" PREPARE_SEED="$here/seed.txt" PREPARE_SOLUTION="$solution" MONO_PATH="$bin" MONO_IOMAP=all \
  csharp -r:"$bin/ExtCore.dll" -r:"$bin/TrlCore.dll" -r:System.Data -r:System.Windows.Forms -r:System.Drawing \
  "$here/prepare.csx" </dev/null
