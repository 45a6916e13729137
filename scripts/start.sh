#!/usr/bin/env bash
# Installs what CoreWeb needs when missing, starts PostgreSQL, builds CoreWeb and serves it on http://127.0.0.1:8088/
# (nginx -> fastcgi-mono-server4 on 127.0.0.1:9088). Runs as root, in the foreground, until it is stopped.
set -e
cd "$(dirname "$0")/.."
missing=""
for package in mono-complete mono-fastcgi-server4 nginx-core libgdiplus postgresql curl; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

service postgresql start
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'coreweb'\"" | grep -q 1 ||
    su postgres -c "psql -c \"CREATE ROLE coreweb LOGIN CREATEDB PASSWORD 'coreweb'\""

dotnet build src/CoreWeb.csproj

run=/tmp/coreweb
mkdir -p "$run"
sed -e "s|APPROOT|$PWD/src|" -e "s|RUNDIR|$run|g" nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9088 &
trap 'kill $!' EXIT
nginx -c "$run/nginx.conf"
