#!/usr/bin/env bash
# Runs a command on a virtual 1024x768 screen: Xvfb with the openbox window manager, so that the
# game's full-screen window comes up 1024x768 at 0,0. There is no sound device, so OpenAL mixes to
# its null backend. Usage: ./headless.sh dotnet test Tetris.Tests
set -u
display=99
while [ -e "/tmp/.X$display-lock" ]; do display=$((display + 1)); done
export DISPLAY=":$display" ALSOFT_DRIVERS=null
Xvfb "$DISPLAY" -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
for try in $(seq 300); do
    if xprop -root _NET_SUPPORTING_WM_CHECK 2>/dev/null | grep -q 'window id'; then break; fi
    if xprop -root >/dev/null 2>&1 && { [ -z "${wm:-}" ] || ! kill -0 "$wm" 2>/dev/null; }; then
        openbox >/dev/null 2>&1 &
        wm=$!
    fi
    sleep 0.1
done
echo "headless: DISPLAY=$DISPLAY" >&2
"$@"
status=$?
kill $xvfb
exit $status
