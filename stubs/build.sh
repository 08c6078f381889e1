#!/usr/bin/env bash
# Builds the native stand-ins: stubs/native/libEtherCamera.so (for DllImport("EtherCamera.dll"); the ImageSpec
# build copies it beside the program, where Mono looks for it).
set -euo pipefail
cd "$(dirname "$0")/native"
if ! command -v gcc >/dev/null; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq gcc libc6-dev >/dev/null
fi
gcc -shared -fPIC -O2 -Wall -pthread -o libEtherCamera.so EtherCamera.c -lm
