#!/bin/bash
# Makes the database anew, starts the application, runs the tests, and stops what it started.
set -e
cd "$(dirname "$0")"

if command -v pg_ctlcluster >/dev/null; then
    pg_lsclusters -h | grep -q online || pg_ctlcluster 15 main start
    su postgres -c "dropdb --force --if-exists priverix"
fi
trap 'kill "$(cat .run/fastcgi.pid)" 2>/dev/null; nginx -p "$PWD/.run/" -c "$PWD/nginx.conf" -s quit 2>/dev/null' EXIT
bash start.sh
dotnet test tests/priverix.Tests.csproj
