#!/usr/bin/env bash
# Installs what is missing (Mono, libgdiplus, Xvfb), builds the solution and runs the tests.
# Prints the runner's totals and the plain line "N passed, N failed"; exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null \
   || ! ls /usr/lib/libgdiplus.so* /usr/lib/*/libgdiplus.so* >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq mono-devel libgdiplus xvfb xauth >/dev/null || exit 1
fi
[ -x stubs/build.sh ] && { bash stubs/build.sh || exit 1; }
dotnet build ImageSpec.sln -c Debug -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# The runner goes beside the tests, so that Application.StartupPath (the program's Assets) is the test folder.
bin=tests/ImageSpec.Tests/bin/Debug/net48
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* "$bin"/
export MONO_IOMAP=all
# The device stand-ins (motors, light/lens controller) answer on pseudo-terminals while the tests run.
eval "$(bash stubs/Devices/start-devices.sh)" || exit 1
trap 'bash stubs/Devices/start-devices.sh stop' EXIT
out=$(mktemp)
xvfb-run -a mono "$bin/xunit.console.exe" "$bin/ImageSpec.Tests.dll" -noshadow -parallel none 2>&1 | tee "$out"
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$out" | tail -1)
rm -f "$out"
[ -n "$line" ] || { echo "0 passed, 1 failed"; exit 1; }
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$failed" = 0 ] && [ "$errors" = 0 ] && [ "$total" -gt 0 ]
