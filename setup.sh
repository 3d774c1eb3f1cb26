#!/bin/bash
# Machine setup for running and testing (as root; safe to run again): builds the pty ioctl shim of
# the controller stand-in and copies the shipped data folder to where the programs read it
# (PCData.appData, which Mono resolves to /usr/share/EVDARIA/PQvision/).
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl
mkdir -p /usr/share/EVDARIA/PQvision
cp -r 002_PassiveControllerInterface/AppData/. /usr/share/EVDARIA/PQvision/
# The sine-wave updater (010) reads its own data root: the same parameter tables, its update images.
mkdir -p "/usr/share/EVDARIA/PQvision Sine Wave"
cp -r "002_PassiveControllerInterface/AppData/Parameter Tables" 010_SinewaveSoftwareUpdate/AppData/. "/usr/share/EVDARIA/PQvision Sine Wave/"
# Consolas (the history grid's font) is not on Linux, and fontconfig's pick for it (Noto Sans Mono)
# is taller than a grid row, so Mono draws no text there: map it to DejaVu Sans Mono.
printf '%s\n' '<?xml version="1.0"?>' '<!DOCTYPE fontconfig SYSTEM "fonts.dtd">' \
  '<fontconfig><alias binding="same"><family>Consolas</family><prefer><family>DejaVu Sans Mono</family></prefer></alias></fontconfig>' \
  > /etc/fonts/conf.d/99-consolas.conf
