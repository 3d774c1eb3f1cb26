#!/bin/bash
# Scans a barcode with the scanner stand-in (src/ScannerDriver.cs): attaches the scanner (its
# folder) if it is not yet, then puts the barcode in it as one file.
# Usage: stubs/ScannerStandIn/scan.sh <barcode> [scanner serial number (S1)]
# With no barcode, only attaches the scanner; `rm -r ${TMPDIR:-/tmp}/ScannerStandIn/<serial>` detaches it.
set -euo pipefail
dir=${TMPDIR:-/tmp}/ScannerStandIn/${2:-S1}
mkdir -p "$dir"
[ $# -ge 1 ] || exit 0
tmp=$(dirname "$dir")/.scan-$$
printf '%s' "$1" > "$tmp" && mv "$tmp" "$dir/$(date +%s%N)"
