#!/usr/bin/env bash
# Installs what this machine lacks, builds, and starts the File Sharing System:
# PostgreSQL (a cluster of its own), the SQL Server stand-in, fastcgi-mono-server4 and nginx.
#   ./run.sh        start the site at http://127.0.0.1:$PORT/ and keep it up until Ctrl-C
#   ./run.sh test   start it, run the tests against it, stop what it started
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=${PORT:-8080}          # the site (nginx)
FCGI_PORT=9001              # fastcgi-mono-server4
TDS_PORT=14330              # the SQL Server stand-in (as in web.config)
PG_PORT=54330               # PostgreSQL
STATE=${STATE:-/tmp/filesharing}
WEBROOT=$ROOT/src/FileSharingSystem
export FSS_URL=http://127.0.0.1:$PORT/

install() {
  local missing=()
  command -v nginx >/dev/null || missing+=(nginx)
  command -v fastcgi-mono-server4 >/dev/null || missing+=(mono-fastcgi-server4)
  command -v mcs >/dev/null || missing+=(mono-devel)
  ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1 || missing+=(postgresql)
  if [ ${#missing[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${missing[@]}"
  fi
}

stop() {
  for f in "$STATE"/nginx.pid "$STATE"/fastcgi.pid "$STATE"/tds.pid "$STATE"/pg/postmaster.pid; do
    [ -f "$f" ] && kill "$(head -n 1 "$f")" 2>/dev/null || true
  done
  sleep 1
}

wait_port() {
  for _ in $(seq 1 120); do
    (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 0.5
  done
  echo "nothing listens on port $1" >&2
  return 1
}

start() {
  stop
  rm -rf "$STATE" && mkdir -p "$STATE/pg" && chmod 755 "$STATE" && chown postgres "$STATE/pg"
  local bin
  bin=$(dirname "$(ls /usr/lib/postgresql/*/bin/initdb | tail -n 1)")
  runuser -u postgres -- "$bin/initdb" -D "$STATE/pg" -A trust -U postgres >"$STATE/initdb.log"
  runuser -u postgres -- "$bin/pg_ctl" -D "$STATE/pg" -l "$STATE/pg/server.log" -w \
    -o "-p $PG_PORT -k $STATE/pg -c listen_addresses=127.0.0.1 -c DateStyle=ISO,MDY" start >/dev/null
  "$bin/psql" -q -h 127.0.0.1 -p $PG_PORT -U postgres -c "create database filesharing"
  "$bin/psql" -q -h 127.0.0.1 -p $PG_PORT -U postgres -d filesharing -v ON_ERROR_STOP=1 -f "$WEBROOT/App_Data/FileSharing.sql"

  dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll $TDS_PORT \
    "Host=127.0.0.1;Port=$PG_PORT;Username=postgres;Database=filesharing" >"$STATE/tds.log" 2>&1 &
  echo $! >"$STATE/tds.pid"
  wait_port $TDS_PORT

  fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:$FCGI_PORT >"$STATE/fastcgi.log" 2>&1 &
  echo $! >"$STATE/fastcgi.pid"
  wait_port $FCGI_PORT

  sed -e "s|@PORT@|$PORT|; s|@FCGI@|$FCGI_PORT|; s|@STATE@|$STATE|g; s|@WEBROOT@|$WEBROOT|" conf/nginx.conf >"$STATE/nginx.conf"
  nginx -c "$STATE/nginx.conf"
  wait_port "$PORT"
  curl -s -o /dev/null --max-time 300 "$FSS_URL" || true   # the first request compiles the pages
  echo "File Sharing System: $FSS_URL"
}

install
dotnet build FileSharingSystem.csproj -v q -nologo
dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo
trap stop EXIT
start
if [ "${1:-}" = test ]; then
  set +e
  dotnet test tests/FileSharingSystem.Tests --logger "console;verbosity=normal" 2>&1 | tee "$STATE/test.log"
  code=${PIPESTATUS[0]}
  passed=$(grep -E '^ +Passed: [0-9]+$' "$STATE/test.log" | tail -n 1 | grep -oE '[0-9]+' || true)
  failed=$(grep -E '^ +Failed: [0-9]+$' "$STATE/test.log" | tail -n 1 | grep -oE '[0-9]+' || true)
  echo "${passed:-0} passed, ${failed:-0} failed"
  grep -q '^Total tests:' "$STATE/test.log" || code=1
  exit $code
fi
wait
