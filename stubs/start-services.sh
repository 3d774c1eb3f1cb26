#!/bin/bash
# Starts the outside-service stand-ins (built by `dotnet build`) in the background, on 127.0.0.1
# where app.json points the program: the parts test-log site (port 5080), the BOM database (14330)
# and the SMTP sink (2525). One already listening is left as it is. Each one's output goes to
# ${TMPDIR:-/tmp}/<name>.log; the script prints the pids and returns once all listen.
# (The MAPM stand-in is started by the wizard itself; setup.sh installs it.)
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
for s in PartsTestLogStandIn:5080 BomStandIn:14330 SmtpSink:2525; do
  name=${s%:*} port=${s#*:}
  (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && { echo "$name: already on port $port"; continue; }
  nohup mono "$here/$name/bin/Debug/$name.exe" >"${TMPDIR:-/tmp}/$name.log" 2>&1 &
  echo "$name: pid $! on port $port"
  for i in $(seq 100); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
done
