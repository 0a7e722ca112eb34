#!/bin/bash
# Runs a command beside the meter stand-in: socat makes a pseudo-terminal pair, stubs/meter.py serves
# one end as the meter (station 1, registers from stubs/meter-seed.txt), and the command runs with
# the other end's path in UI01_PORT (default /tmp/ui01-port) and the pty shim preloaded, so that
# Mono's SerialPort can open it. socat and the stand-in are stopped when the command ends.
# Usage: stubs/run-with-meter.sh COMMAND [ARGS...]
set -euo pipefail
STUBS=$(cd "$(dirname "$0")" && pwd)
export UI01_PORT=${UI01_PORT:-/tmp/ui01-port}
SHIM=$(mktemp --suffix=.so)
gcc -shared -fPIC -o "$SHIM" "$STUBS/ptyshim.c" -ldl
rm -f "$UI01_PORT" "$UI01_PORT-meter"
socat pty,raw,echo=0,link="$UI01_PORT-meter" pty,raw,echo=0,link="$UI01_PORT" &
SOCAT=$!
for i in $(seq 50); do [ -e "$UI01_PORT" ] && [ -e "$UI01_PORT-meter" ] && break; sleep 0.1; done
python3 "$STUBS/meter.py" "$UI01_PORT-meter" "$STUBS/meter-seed.txt" 1 &
METER=$!
trap 'kill $METER $SOCAT 2>/dev/null || true; rm -f "$SHIM"' EXIT
LD_PRELOAD="$SHIM" MONO_IOMAP=all "$@"
