#!/usr/bin/env bash
# Builds the plug-in and its tests, runs the tests under Mono inside Xvfb and ends with one line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build -nologo -v q -clp:NoSummary Pencil4_Spreadsheet_Max.Tests.csproj || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
xvfb-run -a mono "$runner" bin/Debug/net48/Pencil4_Spreadsheet_Max.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$log"
summary=$(grep -E "^ +\S+ +Total: [0-9]+" "$log" | tail -1)
rm -f "$log"
field() { echo "$summary" | grep -oE "$1: [0-9]+" | grep -oE "[0-9]+" || echo "$2"; }
total=$(field Total 0); errors=$(field Errors 0); failed=$(field Failed 0); skipped=$(field Skipped 0)
[ -n "$summary" ] || errors=1
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$((failed + errors))" -eq 0 ]
