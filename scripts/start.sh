#!/usr/bin/env bash
# Builds and starts the program under the current DISPLAY with its stand-ins and the demo data, from run/ (which holds the C: folder).
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/scripts/install.sh" || exit 1
source "$root/scripts/stand-ins.sh" sql || exit 1
dotnet build "$root/src" -nologo -v q || { kill $STAND_INS; exit 1; }
cd "$root/run"
LANG=hr_HR.UTF-8 mono "$root/src/bin/Debug/net48/WelviLio.exe"
kill $STAND_INS
