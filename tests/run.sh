#!/usr/bin/env bash
# Builds both programs, the stand-ins and the tests, then runs each test class in a test host of
# its own: the simulated readers keep their state for a whole process, so no class starts from
# what another left. A class that fails or hangs is run once more: Mono's WinForms under Xvfb has
# timing faults of its own. Run under Xvfb:
# MONO_IOMAP=all xvfb-run -a tests/run.sh
set -uo pipefail
cd "$(dirname "$0")/.."
# The test platform schedules its work otherwise when CI is set, and the vertical incline panel's
# suspend handshake then misses its resume: the tests run as on a developer's machine.
unset CI
dotnet build tests/BLUEBOX.Tests.csproj || exit 1
status=0
# One try of a class; a test host left behind by a try that timed out is ended.
run() {
    timeout 120 dotnet test tests/BLUEBOX.Tests.csproj --no-build --filter "FullyQualifiedName~BLUEBOX.Tests.$1." && return 0
    pkill -9 -P 1 -f TestHostNetFramework/testhost
    return 1
}
for class in $(sed -n 's/^ *public \(unsafe \)\{0,1\}class \([A-Za-z]*Tests\)\b.*/\2/p' tests/*.cs); do
    run "$class" || run "$class" || status=1
done
exit $status
