#!/usr/bin/env bash
# Serves a copy of the site on a fresh database (schema.sql and example.sql) at 127.0.0.1:$PORT
# (8090 unless set), runs the xunit tests in tests/ against it, then stops it.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8090}
site=$(mktemp -d)
cp -r src/Evretix/Website/. "$site"
rm -f "$site/App_Data/EvreTix.db"
cat src/Evretix/Website/App_Data/schema.sql example.sql | sqlite3 "$site/App_Data/EvreTix.db"
SITE=$site PORT=$PORT ./start.sh &
trap 'kill %1; wait; rm -rf "$site"' EXIT
for _ in $(seq 120); do
    curl -sf "http://127.0.0.1:$PORT/User/Shopfee/Moneytop.aspx" >/dev/null && break
    sleep 1
done
EVRETIX_URL=http://127.0.0.1:$PORT EVRETIX_DB=$site/App_Data/EvreTix.db dotnet test tests
