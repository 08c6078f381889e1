#!/usr/bin/env bash
# Builds the native parts of the stand-ins (test.sh runs this before dotnet build).
set -euo pipefail
cd "$(dirname "$0")"

# --- Devices: LD_PRELOAD shim for Mono's SerialPort on pseudo-terminals (stubs/Devices) ---
if ! command -v cc >/dev/null; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq gcc libc6-dev >/dev/null
fi
mkdir -p Devices/bin
cc -shared -fPIC -O2 -o Devices/bin/libptyshim.so Devices/ptyshim.c -ldl
# --- end Devices ---
