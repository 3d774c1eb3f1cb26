#!/bin/bash
# Starts the controller stand-in (stubs/DeviceStandIn, built by `dotnet build`) on a pty pair:
# socat links the program's end as /dev/ttyUSB<n> and the stand-in's end as
# /tmp/DeviceStandIn-ttyUSB<n>. Runs in the foreground until killed; both then stop.
# Usage: stubs/start-device.sh [model number (103 = HGP_FACTORY)] [revision (CT)] [n (0)]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
model=${1:-103} revision=${2:-CT} n=${3:-0}
port=/dev/ttyUSB$n device=/tmp/DeviceStandIn-ttyUSB$n

socat pty,raw,echo=0,link=$port pty,raw,echo=0,link=$device &
socat_pid=$!
trap 'kill $socat_pid ${device_pid:-} 2>/dev/null; exit' EXIT INT TERM
for i in $(seq 50); do [ -e $port ] && [ -e $device ] && break; sleep 0.1; done
mono "$here/DeviceStandIn/bin/Debug/DeviceStandIn.exe" $device $model $revision &
device_pid=$!
wait $device_pid
