#!/bin/bash
# Makes an update image (.pqc) as the updaters read it (005 FirmwareUpdate.readBestUpdateFile,
# 008/010 FirmwareUpdateLogic.ReadBestUpdateFile): a first line naming the image (005 checks that it
# holds the model and the revision; 008 and 010 skip it; no '-' in it, as the readers split the text
# into lines at a '-' put after each CR LF), then a small Intel HEX file, every line
# ending in CR LF, the whole encrypted with AES-CBC and PKCS7 padding under the key and IV written in
# that code (all zero bytes). The image carries its revision (the first line's last word, one or two
# characters) in a data record at FFF0: its ASCII characters, low byte first as DSP_SW_VER holds them.
# Usage: tools/make-update-image.sh "<first line>" <out.pqc> [data records, default 8]
#        tools/make-update-image.sh    (no arguments: remakes the shipped images, listed at the end)
set -euo pipefail

# One Intel HEX record: byte count, address, type, data, two's-complement checksum.
record() {
    local address=$1 type=$2 data=$3
    local count=$(( ${#data} / 2 ))
    local body
    body=$(printf '%02X%04X%02X%s' "$count" "$address" "$type" "$data")
    local sum=0 i
    for (( i = 0; i < ${#body}; i += 2 )); do sum=$(( sum + 16#${body:i:2} )); done
    printf ':%s%02X\r\n' "$body" $(( (256 - sum % 256) % 256 ))
}

# image <first line> <out.pqc> [records]
image() {
    local header="$1" out="$2" records="${3:-8}" revision="${1##* }" r b data
    mkdir -p "$(dirname "$out")"
    {
    printf '%s\r\n' "$header"
    for (( r = 0; r < records; r++ )); do
        data=""
        for (( b = 0; b < 16; b++ )); do data+=$(printf '%02X' $(( (r * 16 + b) * 7 % 256 ))); done
        record $(( r * 16 )) 0 "$data"
    done
    data=$(printf '%02X' "'${revision:0:1}")
    if [ ${#revision} -gt 1 ]; then data+=$(printf '%02X' "'${revision:1:1}"); else data+=00; fi
    record $(( 0xFFF0 )) 0 "$data"
    record 0 1 ""
    } | openssl enc -aes-128-cbc -K 00000000000000000000000000000000 -iv 00000000000000000000000000000000 -out "$out"
}

if [ $# -gt 0 ]; then
    image "$@"
    exit
fi

# The shipped images, for revision CT (the newest), where each updater looks for them:
# 008: Update Images\<rev>\<Kit|Non-Kit|DataSim>\ (the model the main window passes); the main
# window's update icon: Update Images\<rev>\<model family>\; 005: Update Images\<family>_<rev>.pqc;
# 010: (PQvision Sine Wave) Update Images\<rev>\<MCU>\<Kit|SWF|DataSim>\.
cd "$(dirname "$0")/.."
images="002_PassiveControllerInterface/AppData/Update Images"
for model in Kit Non-Kit DataSim HGP; do
    image "PQC ${model//-/ } CT" "$images/CT/$model/PQC_${model}_CT.pqc"
done
image "PQC HGP CT" "$images/HGP_CT.pqc"
for model in Kit SWF DataSim; do
    image "PQC $model CT" "010_SinewaveSoftwareUpdate/AppData/Update Images/CT/F2809/$model/PQC_${model}_CT.pqc"
done
