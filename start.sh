#!/usr/bin/env bash
# Builds the library, creates the database from its schema when absent, and serves the site at
# http://127.0.0.1:$PORT/ (8080 unless set) through nginx and fastcgi-mono-server4 until stopped;
# fastcgi-mono-server4 listens on 127.0.0.1 at $PORT + 1000.
# SITE names another copy of the site folder to serve (the tests serve one with its own database).
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=$((PORT + 1000))
SITE=$(realpath "${SITE:-src/Evretix/Website}")
dotnet build src/Library/EvreTix.csproj -nologo -v q -o "$SITE/bin" >/dev/null
[ -f "$SITE/App_Data/EvreTix.db" ] || sqlite3 "$SITE/App_Data/EvreTix.db" < src/Evretix/Website/App_Data/schema.sql
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location ~ ^/(App_Data|bin)/ { return 403; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FASTCGI_PORT &
nginx -c "$run/nginx.conf" -g 'daemon off;' &
echo "EvreTix: http://127.0.0.1:$PORT/User/Shopfee/Moneytop.aspx"
wait
