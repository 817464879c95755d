#!/usr/bin/env bash
# Builds the program and its tests and runs them under Xvfb; each test starts the SQL Server stand-in on fresh demo data.
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/scripts/install.sh" || exit 1
source "$root/scripts/stand-ins.sh" || exit 1
dotnet build "$root/tests/WelviLio.Tests" -nologo -v q || { kill $STAND_INS; exit 1; }
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cd "$root/run"
LANG=hr_HR.UTF-8 xvfb-run -a mono "$packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe" \
  "$root/tests/WelviLio.Tests/bin/Debug/net48/WelviLio.Tests.dll" --result="$root/run/TestResult.xml" "$@"
status=$?
kill $STAND_INS
exit $status
