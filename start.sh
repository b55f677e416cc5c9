#!/bin/bash
# Starts the program on this machine: builds it if needed, starts PostgreSQL and the SQL Server stand-in
# (stubs/SqlServer/start.sh), writes the settings file and prepares the database the settings name if they don't
# exist yet (003_TrlDeskNet/database/prepare.sh), then runs TrlDeskNet.exe under Mono. Needs a display (DISPLAY).
# Usage: bash start.sh [program arguments, e.g. dbname=NAME]   TB_BIN: the folder of TrlDeskNet.exe
set -e
root="$(cd "$(dirname "$0")" && pwd)"
bin="${TB_BIN:-$root/003_TrlDeskNet/bin/Debug}"
exe="$bin/TrlDeskNet.exe"

if [ ! -f "$exe" ] || [ -n "$(find "$root"/00[1-6]_* "$root/stubs/Syncfusion" "$root/stubs/Janus" -newer "$exe" \( -name '*.cs' -o -name '*.CS' -o -name '*.csproj' \) -not -path '*/obj/*' -print -quit)" ]; then
  dotnet build "$root/003_TrlDeskNet/TrlDeskNet.csproj" -nologo -v q -clp:NoSummary
fi
[ -f "$exe" ] || { echo "start.sh: $exe was not built"; exit 1; }

bash "$root/stubs/SqlServer/start.sh"
TB_BIN="$bin" bash "$root/003_TrlDeskNet/database/prepare.sh"

cd "$bin"
MONO_IOMAP=all exec mono TrlDeskNet.exe "$@"
