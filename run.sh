#!/usr/bin/env bash
# ./run.sh start : installs what is missing, builds, and serves the site at http://127.0.0.1:8080/
# ./run.sh test  : builds, makes the database anew, starts the site, runs the tests, stops the site.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
PIDS=()

install() {
  local missing=()
  command -v mono >/dev/null && [ -f /usr/lib/mono/4.5/System.Web.dll ] || missing+=(mono-complete)
  command -v fastcgi-mono-server4 >/dev/null || missing+=(mono-fastcgi-server4)
  command -v nginx >/dev/null || missing+=(nginx-light)
  command -v pg_ctlcluster >/dev/null || missing+=(postgresql)
  if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
  fi
}

build() {
  dotnet build Site.csproj -nologo -v q "$@"
}

psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtA $*"; }

database() {
  pg_ctlcluster 15 main start 2>/dev/null || true
  [ "${1:-}" = fresh ] && psql_admin "-c 'DROP DATABASE IF EXISTS ams WITH (FORCE)'"
  if [ -z "$(psql_admin "-c \"SELECT 1 FROM pg_database WHERE datname = 'ams'\"")" ]; then
    [ -n "$(psql_admin "-c \"SELECT 1 FROM pg_roles WHERE rolname = 'ams'\"")" ] ||
      psql_admin "-c \"CREATE ROLE ams LOGIN PASSWORD 'ams'\""
    psql_admin "-c 'CREATE DATABASE ams OWNER ams'"
    psql_admin "-c \"ALTER DATABASE ams SET datestyle = 'ISO, MDY'\""
    psql_admin "-d ams -f '$ROOT/stubs/SqlServer/compat.sql'" >/dev/null
    mono web/bin/sqlcmd.exe -i db/schema.sql
  fi
}

serve() {
  mkdir -p "$RUN/logs"
  cat > "$RUN/nginx.conf" <<EOF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/logs/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN;
  fastcgi_temp_path $RUN;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/web;
    location = / { return 302 /login.aspx; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
EOF
  # web.config's empty culture leaves the process's: the invariant one, whatever the caller's locale.
  LC_ALL=C.UTF-8 MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:9000 >"$RUN/logs/mono.log" 2>&1 &
  PIDS+=($!)
  nginx -c "$RUN/nginx.conf" -p "$RUN" &
  PIDS+=($!)
  for _ in $(seq 120); do
    curl -s -o /dev/null -m 60 http://127.0.0.1:8080/login.aspx && return 0
    sleep 1
  done
  echo "the site did not start; see $RUN/logs" >&2
  return 1
}

stop() { [ ${#PIDS[@]} -eq 0 ] || kill "${PIDS[@]}" 2>/dev/null || true; }
trap stop EXIT

case "${1:-}" in
  start)
    install; build; database; serve
    echo "Serving http://127.0.0.1:8080/ (Ctrl-C stops it)"
    wait ;;
  test)
    install; build; database fresh
    dotnet build tests/Tests.csproj -nologo -v q
    serve
    status=0
    mono "$(find ~/.nuget/packages/xunit.runner.console/2.9.3 -name xunit.console.exe -path '*net472*')" tests/bin/Tests.dll -parallel none | tee "$RUN/tests.log" || status=$?
    grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$RUN/tests.log" | awk -F'[:,] *' '{ print $2 - $4 - $6 " passed, " $4 + $6 " failed" }'
    exit $status ;;
  *) echo "usage: $0 start|test" >&2; exit 2 ;;
esac
