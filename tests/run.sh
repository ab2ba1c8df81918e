#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests with xunit's console runner under mono
# and a virtual display (WinForms needs one).
set -o pipefail
cd "$(dirname "$0")/.." || exit 1
dotnet build tests/WordTemplate1.Tests.csproj || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
output=$(mktemp)
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Debug/net48/WordTemplate1.Tests.dll -noappdomain "$@" | tee "$output"
status=$?
summary=$(grep -aoE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$output" | tail -1)
rm -f "$output"
if [ -n "$summary" ]; then
    read -r total errors failed skipped <<<"$(echo "$summary" | grep -oE '[0-9]+' | tr '\n' ' ')"
    echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
exit $status
