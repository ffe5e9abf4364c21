#!/bin/bash
# Stand-in for the collar device, which we don't have.
# Usage: bash stubs/collar.sh DATAFILE [DEVICE]      (DEVICE defaults to /dev/ttyUSB0)
# Builds stubs/Collar if needed, then makes a pty with a symlink at DEVICE and connects it
# (raw, no echo, binary-clean) to "mono Collar.exe DATAFILE". Runs in the foreground until
# killed (SIGTERM/SIGINT), then removes the symlink and stops its children. Prints
# "collar ready on DEVICE" once the link exists.
set -u
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
if [ $# -lt 1 ] || [ $# -gt 2 ]; then
    echo "usage: bash stubs/collar.sh DATAFILE [DEVICE]" >&2
    exit 2
fi
data="$(realpath -e -- "$1" 2>/dev/null)" || { echo "collar.sh: no data file $1" >&2; exit 2; }
dev="${2:-/dev/ttyUSB0}"
case "$data$dev" in
    *[[:space:],:\!\"\'\\]*) echo "collar.sh: paths must not hold spaces , : ! quotes or backslashes" >&2; exit 2 ;;
esac

# Build when Collar.exe is missing or older than its sources.
exe="$here/Collar/bin/Release/net48/Collar.exe"
if [ ! -f "$exe" ] || [ "$here/Collar/Collar.cs" -nt "$exe" ] || [ "$here/Collar/Collar.csproj" -nt "$exe" ]; then
    if ! log="$(dotnet build "$here/Collar" -c Release -nologo -v q 2>&1)"; then
        echo "$log" >&2
        echo "collar.sh: build failed" >&2
        exit 1
    fi
fi

if [ -e "$dev" ] && [ ! -L "$dev" ]; then
    echo "collar.sh: $dev exists and is not a link" >&2
    exit 1
fi
rm -f -- "$dev"

socat_pid=""
hold_pid=""
pty=""
cleanup() {
    trap - TERM INT EXIT
    [ -n "$hold_pid" ] && kill "$hold_pid" 2>/dev/null
    [ -n "$socat_pid" ] && kill "$socat_pid" 2>/dev/null
    [ -n "$socat_pid" ] && wait "$socat_pid" 2>/dev/null
    [ -n "$hold_pid" ] && wait "$hold_pid" 2>/dev/null
    # Remove the link only while it is still ours (a later run may have replaced it).
    [ -n "$pty" ] && [ -L "$dev" ] && [ "$(readlink -- "$dev")" = "$pty" ] && rm -f -- "$dev"
}
trap 'cleanup; exit 0' TERM INT
trap cleanup EXIT

socat PTY,link="$dev",unlink-close=0,raw,echo=0 EXEC:"mono $exe $data" &
socat_pid=$!

for _ in $(seq 1 200); do
    [ -L "$dev" ] && [ -e "$dev" ] && break
    kill -0 "$socat_pid" 2>/dev/null || break
    sleep 0.05
done
if [ ! -e "$dev" ]; then
    echo "collar.sh: socat did not make $dev" >&2
    exit 1
fi
pty="$(readlink -- "$dev")"
# Keep one fd of the slave open for socat's lifetime: with no slave fd open, socat's read of
# the master gets EIO and it would exit when the host program closes the port. (A background
# child is not a session leader, so the tty does not become its controlling terminal.)
sleep infinity 3<>"$dev" &
hold_pid=$!

echo "collar ready on $dev"
wait "$socat_pid"
status=$?
socat_pid=""
exit "$status"
