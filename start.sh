#!/bin/bash
# Installs what is missing, starts PostgreSQL, makes the database when absent, builds, and serves
# the application with fastcgi-mono-server4 behind nginx on http://127.0.0.1:8080/
set -e
cd "$(dirname "$0")"

missing=""
for package in mono-devel mono-fastcgi-server4 nginx-light postgresql; do
    dpkg -s $package >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

pg_lsclusters -h | grep -q online || pg_ctlcluster 15 main start
if [ -z "$(su postgres -c "psql -tAc \"select 1 from pg_database where datname = 'priverix'\"")" ]; then
    su postgres -c "psql -c \"drop role if exists priverix\" -c \"create role priverix login password 'priverix'\""
    su postgres -c "createdb -O priverix priverix"
    PGPASSWORD=priverix psql -q -h 127.0.0.1 -U priverix -d priverix -v ON_ERROR_STOP=1 -f db/priverix.sql
fi

dotnet build src/priverix.csproj

mkdir -p .run/temp
[ -f .run/fastcgi.pid ] && kill "$(cat .run/fastcgi.pid)" 2>/dev/null || true
[ -f .run/nginx.pid ] && nginx -p "$PWD/.run/" -c "$PWD/nginx.conf" -s quit 2>/dev/null || true
sleep 1
setsid fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 < /dev/null &
echo $! > .run/fastcgi.pid
nginx -p "$PWD/.run/" -c "$PWD/nginx.conf"

for i in $(seq 1 120); do
    if curl -sf -o /dev/null http://127.0.0.1:8080/; then
        echo "priverix: http://127.0.0.1:8080/"
        exit 0
    fi
    sleep 1
done
echo "priverix did not answer on http://127.0.0.1:8080/" >&2
exit 1
