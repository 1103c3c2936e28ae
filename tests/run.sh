#!/usr/bin/env bash
# Builds both programs, the stand-ins and the tests, then runs each test class in a test host of
# its own: the simulated readers keep their state for a whole process, so no class starts from
# what another left. Run under Xvfb:
# MONO_IOMAP=all xvfb-run -a tests/run.sh
set -uo pipefail
cd "$(dirname "$0")/.."
# A native crash ends its test host at once, and the run reports the crashed host: Mono's crash
# handler would fork gdb for a backtrace, and a fork with the heap's lock held waits forever.
export MONO_DEBUG=no-gdb-backtrace
dotnet build tests/BLUEBOX.Tests.csproj || exit 1
status=0
for class in $(sed -n 's/^ *public \(unsafe \)\{0,1\}class \([A-Za-z]*Tests\)\b.*/\2/p' tests/*.cs); do
    dotnet test tests/BLUEBOX.Tests.csproj --no-build --filter "FullyQualifiedName~BLUEBOX.Tests.$class." || status=1
done
exit $status
