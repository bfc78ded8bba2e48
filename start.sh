#!/usr/bin/env bash
# Starts P6Demo on http://127.0.0.1:$P6DEMO_PORT/ (default 8080): fastcgi-mono-server4 behind nginx,
# until stopped. It installs and builds what is missing, and creates App_Data/P6Demo.db from
# P6Demo.Models/P6Demo.sql when the file is missing. P6DEMO_WEBROOT serves another copy of
# P6Demo (the tests start one with a fresh database).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${P6DEMO_PORT:-8080}
[ -f "$here/P6Demo/bin/P6Demo.dll" ] || "$here/setup.sh"
webroot=$(cd "${P6DEMO_WEBROOT:-$here/P6Demo}" && pwd)
mkdir -p "$webroot/App_Data"
[ -f "$webroot/App_Data/P6Demo.db" ] || sqlite3 "$webroot/App_Data/P6Demo.db" < "$here/P6Demo.Models/P6Demo.sql"
run=$(mktemp -d /tmp/p6demo.XXXXXX)
mkdir -p "$run/tmp"
sed -e "s#RUN#$run#g" -e "s#PORT#$port#g" -e "s#WEBROOT#$webroot#g" "$here/nginx.conf" > "$run/nginx.conf"
export TMPDIR="$run/tmp"
cd "$webroot"
fastcgi-mono-server4 /applications=/:. /socket=unix:"$run/fastcgi.sock" /printlog=false &
fcgi=$!
nginx -c "$run/nginx.conf" -p "$run" &
web=$!
trap 'kill $fcgi $web 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "P6Demo: http://127.0.0.1:$port/"
wait -n
