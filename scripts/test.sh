#!/usr/bin/env bash
# Starts CoreWeb with scripts/start.sh (which installs, builds and starts what it needs), waits until it answers,
# runs the tests against it over HTTP, and stops it.
set -e
cd "$(dirname "$0")/.."
log=/tmp/coreweb-start.log
setsid bash scripts/start.sh > "$log" 2>&1 &
app=$!
trap 'kill -- -$app 2>/dev/null || true' EXIT
until curl -s -o /dev/null http://127.0.0.1:8088/Utilizator/Login; do
    kill -0 "$app" 2>/dev/null || { cat "$log"; exit 1; }
    sleep 2
done
dotnet test tests/CoreWeb.Tests
