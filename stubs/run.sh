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
gcc -shared -fPIC -o "$out/libUser32.so" "$stubs/user32/user32.c" -lX11 -l:libgdiplus.so.0
dotnet build "$stubs/ScenarioWriter" -v q -nologo -o "$stubs/../src/bin/Debug/net48" >&2
export LD_LIBRARY_PATH="$out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export PATH="$stubs/explorer:$PATH"

# The printer: CUPS with a cups-pdf printer, whose printouts land in $HOME/PDF.
pgrep -x cupsd >/dev/null || cupsd
for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.1; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null
lpadmin -d PDF

# The meter on /dev/ttyUSB0, with the pty shim for every Mono process started from here.
export LD_PRELOAD="$out/libptyshim.so"
port=${MDRX1_METER_PORT:-/dev/ttyUSB0}
if [ -L "$port" ]; then rm -f "$port"; fi
socat pty,raw,echo=0,ignoreeof,link="$port" EXEC:"mono $out/meter/Meter.exe" &
meter=$!
trap 'kill $meter 2>/dev/null || true' EXIT
for _ in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done

"$@"
