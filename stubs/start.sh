#!/usr/bin/env bash
# Starts the program from its exe's folder with the stand-ins from stubs/: the web service
# (server/server.py on BaseUrl's port), a serial line (a socat pty pair whose program end is
# /dev/ttyUSB9, with serial/ptyioctl.so preloaded) and the device on its other end
# (device/device.py; pass --stm32 for an STM32 part). Builds first; runs under Xvfb when there is
# no display. Needs root for the link in /dev.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
exe="$top/src/bin/Debug/net48"
dotnet build "$top/src/TalviVia.csproj" -nologo -v q
gcc -shared -fPIC -o "$top/stubs/serial/ptyioctl.so" "$top/stubs/serial/ptyioctl.c" -ldl
port=$(sed -n 's|.*"BaseUrl" value="http://127.0.0.1:\([0-9]*\)/.*|\1|p' "$exe/TalviVia.exe.config")
pids=""
trap 'kill $pids 2>/dev/null' EXIT
python3 "$top/stubs/server/server.py" "$port" & pids="$pids $!"
socat pty,raw,echo=0,link=/dev/ttyUSB9 pty,raw,echo=0,link=/tmp/talvivia-device & pids="$pids $!"
while [ ! -e /tmp/talvivia-device ]; do sleep 0.1; done
python3 "$top/stubs/device/device.py" /tmp/talvivia-device "$@" & pids="$pids $!"
cd "$exe"
run="mono TalviVia.exe"
[ -n "$DISPLAY" ] || run="xvfb-run -a $run"
MONO_IOMAP=all LD_PRELOAD="$top/stubs/serial/ptyioctl.so" $run
