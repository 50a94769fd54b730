#!/usr/bin/env bash
# Start wrapper for MDRX1_ControlBox on Linux with Mono: builds the program and the stand-ins in
# stubs/, starts them, then runs the command it is given (for example the program or the tests).
set -euo pipefail
stubs=$(cd "$(dirname "$0")" && pwd)
out="$stubs/out"
mkdir -p "$out"
# The program joins folders with backslashes.
export MONO_IOMAP=all

dotnet build "$stubs/../src" -v q -nologo >&2
dotnet build "$stubs/Meter" -v q -nologo -o "$out/meter" >&2
gcc -shared -fPIC -o "$out/libptyshim.so" "$stubs/pty/ptyshim.c" -ldl

# The meter on /dev/ttyUSB0, with the pty shim for every Mono process started from here.
export LD_PRELOAD="$out/libptyshim.so"
port=${MDRX1_METER_PORT:-/dev/ttyUSB0}
socat pty,raw,echo=0,ignoreeof,link="$port" EXEC:"mono $out/meter/Meter.exe" &
meter=$!
trap 'kill $meter 2>/dev/null || true' EXIT
for _ in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done

"$@"
