#!/usr/bin/env bash
# Builds the whole solution and runs every test with Mono's xunit console runner under Xvfb.
# Ends with the runner's counts as "N passed, N failed"; exits non-zero when a test fails or none ran.
set -u
cd "$(dirname "$0")/.."
dotnet build W2Reg.slnx -nologo -v q -clp:ErrorsOnly || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
# The runner goes beside the tests, so that Application.StartupPath is the folder with Firmware/ and html/.
out=tests/bin/Debug/net48
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/xunit.{console.exe,console.exe.config,runner.*.dll} "$out"/
mkdir -p tests/results
export MONO_IOMAP=all
# Mono itself now and then crashes (SIGSEGV) while Windows Forms starts up, before the runner's summary:
# only then is the run made again (at most three runs).
for run in 1 2 3; do
  xvfb-run -a -s "-screen 0 1600x1200x24" mono "$out"/xunit.console.exe "$out"/Tests.dll -noshadow -parallel none "$@" 2>&1 | tee tests/results/output.txt
  summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" tests/results/output.txt | tail -n 1)
  [ -z "$summary" ] && grep -q "SIGSEGV" tests/results/output.txt || break
done
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -n "$summary" ] || { total=0; errors=1; failed=0; skipped=0; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$total" -gt 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
