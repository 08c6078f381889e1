#!/usr/bin/env bash
# Starts the serial device stand-ins (devices.py) in the background and sets the variables the program
# needs to find and open them. Either source it (". stubs/Devices/start-devices.sh": exports) or run it and
# eval its output (eval "$(bash stubs/Devices/start-devices.sh)"). "start-devices.sh stop" stops them.
#   IMAGESPEC_DEVICE_DIR  where the pty links go (default /tmp/imagespec): motor, led, lens
#   IMAGESPEC_STM_UNITS   which controller units GetHardName reports for "STMicroelectronics Virtual COM
#                         Port": "lens" (imaging unit, AREA type 1: FS2X/FS5XImaging, default), "led"
#                         (light-source unit, type 2: FS1X/FS5X) or "led lens" (both, FigSpec use type)
# Exports IMAGESPEC_DEVICE_DIR, IMAGESPEC_PORT_USB_SERIAL_PORT, IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT and
# LD_PRELOAD (libptyshim.so, so Mono's SerialPort can open a pty).
_imagespec_devices() {
  local here dir units pidfile p
  here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
  dir=${IMAGESPEC_DEVICE_DIR:-/tmp/imagespec}
  units=${IMAGESPEC_STM_UNITS:-lens}
  pidfile=$dir/devices.pid
  if [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; then
    kill "$(cat "$pidfile")"
    while kill -0 "$(cat "$pidfile")" 2>/dev/null; do sleep 0.05; done
  fi
  rm -f "$pidfile"
  [ "${1:-}" = stop ] && return 0
  [ -f "$here/bin/libptyshim.so" ] || bash "$here/../build.sh" >&2 || return 1
  mkdir -p "$dir"
  IMAGESPEC_DEVICE_DIR=$dir setsid python3 "$here/devices.py" motor led lens >"$dir/devices.log" 2>&1 </dev/null &
  echo $! >"$pidfile"
  for _ in $(seq 100); do grep -q '^ready' "$dir/devices.log" && break; sleep 0.05; done
  grep -q '^ready' "$dir/devices.log" || { cat "$dir/devices.log" >&2; return 1; }
  IMAGESPEC_PORT_USB_SERIAL_PORT=$dir/motor
  IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT=
  for p in $units; do
    IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT+=${IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT:+:}$dir/$p
  done
  LD_PRELOAD=$here/bin/libptyshim.so${LD_PRELOAD:+:$LD_PRELOAD}
  IMAGESPEC_DEVICE_DIR=$dir
  export IMAGESPEC_DEVICE_DIR IMAGESPEC_PORT_USB_SERIAL_PORT IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT LD_PRELOAD
  echo "export IMAGESPEC_DEVICE_DIR='$dir'"
  echo "export IMAGESPEC_PORT_USB_SERIAL_PORT='$IMAGESPEC_PORT_USB_SERIAL_PORT'"
  echo "export IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT='$IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT'"
  echo "export LD_PRELOAD='$LD_PRELOAD'"
}
_imagespec_devices "$@"
