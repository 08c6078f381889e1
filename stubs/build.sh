#!/usr/bin/env bash
# Builds the native parts of the stand-ins (test.sh runs this before dotnet build).
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v gcc >/dev/null; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq gcc libc6-dev >/dev/null
fi

# Devices: LD_PRELOAD shim for Mono's SerialPort on pseudo-terminals (stubs/Devices)
mkdir -p Devices/bin
gcc -shared -fPIC -O2 -o Devices/bin/libptyshim.so Devices/ptyshim.c -ldl

# EtherCamera: stubs/native/libEtherCamera.so for DllImport("EtherCamera.dll"); the ImageSpec build copies it
# beside the program, where Mono looks for it.
gcc -shared -fPIC -O2 -Wall -pthread -o native/libEtherCamera.so native/EtherCamera.c -lm
