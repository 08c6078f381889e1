#!/usr/bin/env bash
# Builds if needed and starts the program under Mono (under Xvfb only where there is no display).
set -uo pipefail
cd "$(dirname "$0")"
[ -n "${DISPLAY:-}" ] || exec xvfb-run -a bash start.sh "$@"
exe=ImageSpec/bin/Debug/net48/ImageSpec.exe
[ -f "$exe" ] || dotnet build ImageSpec.sln -nologo -v q || exit 1
export MONO_IOMAP=all
# The device stand-ins answer on pseudo-terminals; GetHardName finds them through the variables this sets.
[ -x stubs/build.sh ] && [ ! -f stubs/Devices/bin/libptyshim.so ] && bash stubs/build.sh
# The default device type FS1X has a light-source unit (the controller that answers as AREA type 2).
export IMAGESPEC_STM_UNITS=${IMAGESPEC_STM_UNITS:-led}
eval "$(bash stubs/Devices/start-devices.sh)" || exit 1
trap 'bash stubs/Devices/start-devices.sh stop' EXIT
mono "$exe" "$@"
# A language switch restarts the program (Application.Restart: mono with the full path); the stand-ins stay until it ends.
while pgrep -f "mono $PWD/$exe" >/dev/null; do sleep 1; done
