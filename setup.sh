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
# The unit calibration's HTML report: the script goes where the program runs it
# (C:\Program Files (x86)\PQvision\scripts, which Mono's Process.Start runs without the drive letter),
# and the embedded Python the installer puts in python-embed is the machine's python3, handed the
# Windows paths of its arguments as Mono maps the program's own (no drive letter, '/' for '\').
pq="/Program Files (x86)/PQvision"
mkdir -p "$pq/scripts" "$pq/python-embed"
cp 002_PassiveControllerInterface/scripts/generate_html_report.py "$pq/scripts/"
printf '%s\n' '#!/bin/sh' 'for a; do shift; set -- "$@" "$(printf "%s" "$a" | sed "s#^[A-Za-z]:##; s#\\\\#/#g")"; done' \
  'exec python3 "$@"' > "$pq/python-embed/python.exe"
chmod +x "$pq/python-embed/python.exe"
# The parts test-log site is driven through Debian's chromedriver, at the driver path the program
# names (PCData.webdriverDirectory).
mkdir -p /usr/share/EVDARIA/PQvision/webdrivers
ln -sf /usr/bin/chromedriver /usr/share/EVDARIA/PQvision/webdrivers/chromedriver.exe
# The MAPM stand-in (stubs/MapmStandIn, built by `dotnet build`) where the wizard starts it:
# Process.Start runs C:\Program Files (x86)\MAPM\MAPM.exe as /Program Files (x86)/MAPM/MAPM.exe, a
# script that runs the stand-in on a link of the Mono runtime named MAPM.exe, since Mono names a
# process after its executable file and the wizard finds and kills it as "MAPM". File.Exists of that
# Windows path looks for a file of that very name in the working folder: one is linked into the
# folders the program and the tests run from.
mapm="/Program Files (x86)/MAPM"
mkdir -p "$mapm/runtime"
ln -f "$(readlink -f "$(command -v mono)")" "$mapm/runtime/MAPM.exe" 2>/dev/null || cp "$(readlink -f "$(command -v mono)")" "$mapm/runtime/MAPM.exe"
printf '#!/bin/sh\nexec "%s/runtime/MAPM.exe" "%s/stubs/MapmStandIn/bin/Debug/MapmStandIn.exe" "$@"\n' "$mapm" "$PWD" > "$mapm/MAPM.exe"
chmod +x "$mapm/MAPM.exe"
for d in 002_PassiveControllerInterface/bin/Debug tests/PassiveControllerLogic.Test/bin/Debug; do
  mkdir -p "$d" && ln -sf "$mapm/MAPM.exe" "$d/C:\\Program Files (x86)\\MAPM\\MAPM.exe"
done
# Mono's file dialogs open on the last folder used (~/.mono/mwf_config) or on the Desktop folder, and
# stop with an error box when that folder is missing: start them on an existing Desktop.
mkdir -p "$HOME/Desktop"
rm -f "$HOME/.mono/mwf_config"
