#!/usr/bin/env bash
# Builds, then serves meldaLin/src at http://127.0.0.1:$PORT/ and examples/standalone at /standalone/, with fastcgi-mono-server4 behind nginx.
# Settings: PORT (default 8080), FCGI_PORT (default 9000), SCRATCH (default a new temporary folder).
# Stopping this script stops both servers.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
SCRATCH=${SCRATCH:-$(mktemp -d)}
chmod 755 "$SCRATCH"

dotnet build "$root/meldaLin/meldaLin.csproj"
mkdir -p "$root/examples/standalone/bin"
cp "$root"/meldaLin/src/bin/Dalvidex.Web.UI.*.dll "$root/examples/standalone/bin/"
sed -e "s|@PORT@|$PORT|g; s|@FCGI_PORT@|$FCGI_PORT|g; s|@SCRATCH@|$SCRATCH|g; s|@ROOT@|$root|g" \
    "$root/nginx.conf" > "$SCRATCH/nginx.conf"

trap 'exit 1' INT TERM
trap 'kill $(jobs -p) 2>/dev/null || true; wait' EXIT
fastcgi-mono-server4 /applications=/:"$root/meldaLin/src",/standalone:"$root/examples/standalone" /socket=tcp:127.0.0.1:$FCGI_PORT &
nginx -p "$SCRATCH" -e "$SCRATCH/error.log" -c "$SCRATCH/nginx.conf" &
echo "meldaLin: http://127.0.0.1:$PORT/Default.aspx, standalone example: http://127.0.0.1:$PORT/standalone/Default.aspx"
wait -n
