#!/bin/bash
# Stand-in support for the collar device, which we don't have.
# Builds the LD_PRELOAD shim (stubs/shim.c -> stubs/bin/shim.so) when it is missing or older
# than shim.c, then runs the given command with it preloaded:
#   bash stubs/shim.sh xvfb-run -a -s -noreset dotnet test
#   bash stubs/shim.sh mono Program.exe
set -e
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
src="$here/shim.c"
lib="$here/bin/shim.so"
if [ ! -f "$lib" ] || [ "$src" -nt "$lib" ]; then
    mkdir -p "$here/bin"
    gcc -shared -fPIC -O2 -Wall -o "$lib.tmp" "$src" -ldl
    mv -f "$lib.tmp" "$lib"
fi
if [ $# -eq 0 ]; then
    echo "usage: bash stubs/shim.sh COMMAND [ARGS...]" >&2
    exit 2
fi
export LD_PRELOAD="$lib${LD_PRELOAD:+:$LD_PRELOAD}"
export MONO_IOMAP=all
exec "$@"
