#!/usr/bin/env bash
# Stand-in for the update server (not the real one): Python's own http.server serves
# HotVersionShipment/ on 127.0.0.1, with the two built programs copied into it, and both
# programs' settings in bin/*.exe.config are pointed at it.
# Usage: bash stubs/update-server/serve.sh [PORT] [HOST]   (default 8765 and 127.0.0.1; stop it with Ctrl+C)
# A proxy is never asked for a loopback address: to go through one, give this machine's name as HOST.
# The version texts in HotVersionShipment/ are data: set them to try an update.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
bin="$here/../../bin"
port=${1:-8765}
host=${2:-127.0.0.1}
address="http://$host:$port/HotVersionShipment/"

cp "$bin/RemessaQUADAVIK.exe" "$bin/RemessaQUADAVIKUpdate.exe" "$here/HotVersionShipment/"
for config in "$bin/RemessaQUADAVIK.exe.config" "$bin/RemessaQUADAVIKUpdate.exe.config"; do
    sed -i "/name=\"UpdateServerAddress\"/{n;s#<value>.*</value>#<value>$address</value>#}" "$config"
done
echo "update server: $address"
exec python3 -m http.server --bind "$host" "$port" --directory "$here"
