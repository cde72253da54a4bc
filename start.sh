#!/usr/bin/env bash
# Starts the kiosk on this machine with its stand-ins: the shop server, two socat serial lines and
# the bill validator and RF reader. What is typed here goes to the device stand-in.
# Usage: ./start.sh [shop ID ...]   (shop IDs the server stand-in serves; default shop1)
#        SERVER_VERSION=9.0.0.0 ./start.sh   (the server asks the kiosk to update)
set -eu
cd "$(dirname "$0")"
[ $# -gt 0 ] || set -- shop1
for p in src stubs/ShopServer stubs/Devices; do dotnet build "$p" -nologo -v q >/dev/null; done
gcc -shared -fPIC -o stubs/ptymodem.so stubs/ptymodem.c -ldl
grep -q 'kiosk-server\.example' /etc/hosts || echo '127.0.0.1 kiosk-server.example' >> /etc/hosts

pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT
mono stubs/ShopServer/bin/Debug/net48/ShopServer.exe ${SERVER_VERSION:+--version "$SERVER_VERSION"} "$@" & pids+=($!)
socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link=/tmp/telnedex-bill & pids+=($!)
socat pty,raw,echo=0,link=/dev/ttyUSB1 pty,raw,echo=0,link=/tmp/telnedex-rf & pids+=($!)
sleep 2
mono stubs/Devices/bin/Debug/net48/Devices.exe /tmp/telnedex-bill /tmp/telnedex-rf <&0 & pids+=($!)

x=(); [ -n "${DISPLAY:-}" ] || x=(xvfb-run -a -s "-screen 0 1920x1080x24")
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptymodem.so" "${x[@]}" mono src/bin/Debug/net48/TelneDex.exe
