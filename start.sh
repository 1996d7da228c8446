#!/bin/bash
# Starts the program on http://127.0.0.1:${PORT:-8080}/, serving the web root $1 (src/ by default),
# and creates its database from App_Data/schema.sql where there is none. Ctrl-C stops it.
set -e
cd "$(dirname "$0")"
root=$(realpath "${1:-src}")
port=${PORT:-8080}
fastcgi=$((port + 1))
[ -f "$root/App_Data/menudigital.db" ] || sqlite3 "$root/App_Data/menudigital.db" < "$root/App_Data/schema.sql"
conf=$(mktemp)
sed "s|PORT|$port|; s|FASTCGI|$fastcgi|; s|ROOT|$root|" nginx.conf > "$conf"
trap 'rm -f "$conf"; kill 0' EXIT
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fastcgi &
nginx -c "$conf" -g "daemon off; pid $conf.pid;"
