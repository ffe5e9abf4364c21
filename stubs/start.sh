#!/usr/bin/env bash
# Starts LanriMex as a user does: built, under Mono with MONO_IOMAP=all and the serial shim, on
# $DISPLAY or an Xvfb display, with the collar stand-in on /dev/ttyUSB0. The stand-in keeps its
# state in ./collar.txt, copied from stubs/collar.txt at the first start.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/src" -nologo -v q
[ -f collar.txt ] || cp "$top/stubs/collar.txt" collar.txt
bash "$top/stubs/collar.sh" "$PWD/collar.txt" /dev/ttyUSB0 &
collar=$!
trap 'kill -TERM $collar 2>/dev/null' EXIT
until [ -e /dev/ttyUSB0 ]; do sleep 0.2; done
if [ -n "${DISPLAY:-}" ]; then
	bash "$top/stubs/shim.sh" mono "$top/src/bin/Debug/net48/LanriMex.exe"
else
	bash "$top/stubs/shim.sh" xvfb-run -a -s -noreset mono "$top/src/bin/Debug/net48/LanriMex.exe"
fi
