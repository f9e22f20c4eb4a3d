#!/usr/bin/env bash
# Builds and starts the site (start.sh [--fresh]): PostgreSQL, fastcgi-mono-server4 for src/ and nginx in front of it.
set -euo pipefail
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/.run
# The database password is the one that src/Web.config names.
DB_PASSWORD=$(sed -n 's/.*Password=\([^;"]*\).*/\1/p' "$ROOT/src/Web.config")

mkdir -p "$RUN"
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD '$DB_PASSWORD'\""

dotnet build "$ROOT/src" -nologo -v q

for pid in "$RUN"/*.pid; do [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true; done
sleep 1
# --fresh: start from a server without the site's database, which the first request creates.
if [ "${1:-}" = "--fresh" ]; then
    su postgres -c "dropdb --if-exists --force companyproject"
fi
nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:$FASTCGI_PORT \
    > "$RUN/mono.log" 2>&1 &
echo $! > "$RUN/mono.pid"
sed -e "s|@PORT@|$PORT|; s|@FASTCGI_PORT@|$FASTCGI_PORT|; s|@RUN@|$RUN|g; s|@ROOT@|$ROOT/src|" \
    "$ROOT/conf/nginx.conf" > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"

for i in $(seq 120); do
    curl -sf -o /dev/null "http://127.0.0.1:$PORT/SelvifenAdmin/Login" && break
    sleep 2
done
echo "The site is at http://127.0.0.1:$PORT/"
