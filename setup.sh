#!/bin/bash
# Machine setup for running and testing (as root; safe to run again): builds the pty ioctl shim of
# the controller stand-in and copies the shipped data folder to where the programs read it
# (PCData.appData, which Mono resolves to /usr/share/EVDARIA/PQvision/).
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl
mkdir -p /usr/share/EVDARIA/PQvision
cp -r 002_PassiveControllerInterface/AppData/. /usr/share/EVDARIA/PQvision/
