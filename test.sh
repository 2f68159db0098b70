#!/bin/bash
#Runs the built program as a user does, each test in a fresh temporary folder; run under xvfb-run
exe=$PWD/bin/Debug/net48/Program.exe
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
cd "$(mktemp -d)"
out=$(mono "$exe" -silent); rc=$?
check "silent install" '[ $rc = 0 ] && [ "$out" = "Installed product 304" ] && grep -qx 304 installed.txt'
cd "$(mktemp -d)"; echo 278 > installed.txt
check "optimize when 278 installed" 'mono "$exe" -silent | grep -q optimized'
cd "$(mktemp -d)"
DISPLAY= mono "$exe"
check "wizard without display" '[ $? = 1 ]'
timeout 60 mono "$exe" & wizard=$!
window=$(timeout 60 xdotool search --sync --name "Install product 304")
mono "$exe" -silent
check "second instance" '[ $? = 1 ] && [ ! -e installed.txt ]'
xdotool mousemove --window "$window" 20 20 click 1; wait $wizard
check "wizard install" '[ $? = 0 ] && grep -qx 304 installed.txt'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
