#!/usr/bin/env bash
# Builds the solution, starts the stand-ins, runs the tests under Xvfb with xunit's console runner
# and ends with the line "N passed, N failed". Exits non-zero when the build or a test fails.
set -u
cd "$(dirname "$0")/.."
dotnet build Alnelia.sln -nologo -v q || exit 1
if [ -f scripts/standins.sh ]; then
  bash scripts/standins.sh start || exit 1
  trap 'bash scripts/standins.sh stop' EXIT
fi
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
xvfb-run -a mono "$runner" tests/Alnelia.Tests/bin/Debug/net48/Alnelia.Tests.dll -noshadow 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
awk '/Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+/ {
       gsub(/,/, ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t += $(i+1); if ($i == "Errors:") e += $(i+1);
       if ($i == "Failed:") f += $(i+1); if ($i == "Skipped:") s += $(i+1) } ; seen = 1 }
     END { if (!seen) { print "0 passed, 1 failed (no test ran)"; exit 1 }
           printf "%d passed, %d failed\n", t - f - s - e, f + e }' "$log" || rc=1
rm -f "$log"
exit $rc
