#!/bin/bash
# Builds the program and its tests, then runs the tests under Mono on a virtual display.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build tests/ExcelPlus.Tests.csproj -v q -nologo || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/ExcelPlus.Tests.dll | tee /tmp/excelplus-tests.log
status=${PIPESTATUS[0]}
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' /tmp/excelplus-tests.log \
    | awk -F'[:,] *' '{ print $2 - $4 - $6 " passed, " $4 + $6 " failed" }'
exit $status
