#!/bin/bash
# Installs what is missing, starts the services, builds everything and runs all tests.
# Ends with the line "N passed, N failed".
set -e
cd "$(dirname "$0")"
bash services.sh
dotnet build TravelAgency.sln -nologo -v quiet
passed=0; failed=0
count() {
    # Reads xunit's "Total: T, Errors: E, Failed: F, Skipped: S" or dotnet test's "Failed: F, Passed: P" line.
    local total errors fail
    total=$(grep -oE 'Total: *[0-9]+' "$1" | tail -1 | grep -oE '[0-9]+' || echo 0)
    errors=$(grep -oE 'Errors: *[0-9]+' "$1" | tail -1 | grep -oE '[0-9]+' || echo 0)
    fail=$(grep -oE 'Failed: *[0-9]+' "$1" | tail -1 | grep -oE '[0-9]+' || echo 0)
    passed=$((passed + total - errors - fail)); failed=$((failed + errors + fail))
}
set +e
packages=$(dotnet nuget locals global-packages -l | sed "s/^[^:]*: //")
# The program's error reports (standard error) go to a log of their own.
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    001_AgencySystem/AgencySystem.Tests/bin/Debug/net48/AgencySystem.Tests.dll -nologo 2>.services/agency-tests.err | tee .services/agency-tests.log
[ "${PIPESTATUS[0]}" = 0 ] || failed=$((failed + 1))
count .services/agency-tests.log
dotnet test 003_MobileApp/MobileApp.Tests --no-build -nologo | tee .services/mobile-tests.log
[ "${PIPESTATUS[0]}" = 0 ] || failed=$((failed + 1))
count .services/mobile-tests.log
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
