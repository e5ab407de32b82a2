#!/usr/bin/env bash
# Starts synoro on this machine: builds what is out of date, then runs the SQL Server stand-in
# (stubs/SqlServer), fastcgi-mono-server4 (Mono's ASP.NET) and nginx in front on 127.0.0.1:$PORT.
# Stops all three when it ends (Ctrl-C, kill, or one of them stopping).
#
# Environment: PORT (default 8080), DATA (default ./data: databases, logs, generated configs),
#              SQLPORT and FCGIPORT (default: a free port each).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
SRC="$ROOT/src"
PORT="${PORT:-8080}"
DATA="${DATA:-$ROOT/data}"
mkdir -p "$DATA"
DATA="$(cd "$DATA" && pwd)"
LOGS="$DATA/logs"
SITE="$DATA/site"
mkdir -p "$LOGS" "$DATA/db" "$DATA/tmp" "$DATA/nginx"

port_free() { ! (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
free_port() {
  local p
  while :; do
    p=$((20000 + RANDOM % 40000))
    if port_free "$p"; then echo "$p"; return; fi
  done
}
wait_port() { # port seconds pid
  local i
  for ((i = 0; i < $2 * 5; i++)); do
    if ! port_free "$1"; then return 0; fi
    kill -0 "$3" 2>/dev/null || return 1
    sleep 0.2
  done
  return 1
}
SQLPORT="${SQLPORT:-$(free_port)}"
FCGIPORT="${FCGIPORT:-$(free_port)}"

# --- build if needed (one build at a time for this checkout) ---
newer() { # target dirs...: true when target is missing or a source is newer
  [ ! -f "$1" ] && return 0
  local t="$1"; shift
  [ -n "$(find "$@" \( -name '*.cs' -o -name '*.csproj' \) -newer "$t" -not -path '*/obj/*' -not -path '*/bin/*' -print -quit 2>/dev/null)" ]
}
exec 9>"${TMPDIR:-/tmp}/synoro-build-$(echo "$ROOT" | md5sum | cut -c1-12).lock"
flock 9
if newer "$SRC/bin/synoro.dll" "$SRC" "$ROOT/stubs"; then
  echo "building src/synoro.csproj ..."
  dotnet build "$SRC/synoro.csproj" -nologo -v q -clp:ErrorsOnly
fi
SQLDLL="$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll"
if newer "$SQLDLL" "$ROOT/stubs/SqlServer"; then
  echo "building stubs/SqlServer ..."
  dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -nologo -v q -clp:ErrorsOnly
fi
flock -u 9
exec 9>&-

# --- stop everything started here on exit ---
PIDS=()
cleanup() {
  trap - EXIT INT TERM
  local p
  for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null || true; done
  for p in "${PIDS[@]}"; do wait "$p" 2>/dev/null || true; done
}
trap cleanup EXIT
trap 'exit 130' INT
trap 'exit 143' TERM
fail() { echo "run.sh: $1 did not start; the end of $2:" >&2; tail -n 30 "$2" >&2 || true; exit 1; }

# --- SQL Server stand-in ---
dotnet "$SQLDLL" "$SQLPORT" "$DATA/db" "$ROOT/db" >"$LOGS/sqlserver.log" 2>&1 &
PIDS+=($!)
wait_port "$SQLPORT" 60 "$!" || fail "the SQL Server stand-in" "$LOGS/sqlserver.log"

# --- the application root of this run: src/ linked in, with its own App_Data (connection strings); App_Code stays
#     out, its classes are built into bin/synoro.dll (Mono would compile them a second time) ---
rm -rf "$SITE"
mkdir -p "$SITE/App_Data"
# App_Code stays out: its classes are built into bin/synoro.dll, and ASP.NET would compile them again (CS0433)
for f in "$SRC"/*; do
  case "$(basename "$f")" in App_Data|App_Code) ;; *) ln -s "$f" "$SITE/" ;; esac
done
cat >"$SITE/App_Data/connectionStrings.config" <<EOF
<connectionStrings>
  <add name="SynoroMain" connectionString="Data Source=127.0.0.1,$SQLPORT;Initial Catalog=SynoroMain;User ID=synoro;Password=synoro" providerName="System.Data.SqlClient" />
  <add name="SynoroEntity" connectionString="Data Source=127.0.0.1,$SQLPORT;User ID=synoro;Password=synoro" providerName="System.Data.SqlClient" />
</connectionStrings>
EOF

# --- Mono's ASP.NET over FastCGI (markup is compiled on first request into $DATA/tmp) ---
TMPDIR="$DATA/tmp" fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGIPORT" \
  /logfile="$LOGS/fastcgi.log" /loglevels=Standard >"$LOGS/mono.log" 2>&1 &
PIDS+=($!)
wait_port "$FCGIPORT" 120 "$!" || fail "fastcgi-mono-server4" "$LOGS/mono.log"

# --- nginx in front ---
USERLINE=""
[ "$(id -u)" = 0 ] && USERLINE="user root;"
cat >"$DATA/nginx.conf" <<EOF
$USERLINE
worker_processes 2;
daemon off;
pid $DATA/nginx/nginx.pid;
error_log $LOGS/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $LOGS/nginx-access.log;
  client_body_temp_path $DATA/nginx/body;
  fastcgi_temp_path $DATA/nginx/fastcgi;
  proxy_temp_path $DATA/nginx/proxy;
  uwsgi_temp_path $DATA/nginx/uwsgi;
  scgi_temp_path $DATA/nginx/scgi;
  client_max_body_size 50m;
  fastcgi_read_timeout 600s;
  server {
    listen 127.0.0.1:$PORT;
    server_name localhost;
    root $SITE;
    location / {
      fastcgi_pass 127.0.0.1:$FCGIPORT;
      fastcgi_index Default.aspx;
      fastcgi_param QUERY_STRING \$query_string;
      fastcgi_param REQUEST_METHOD \$request_method;
      fastcgi_param CONTENT_TYPE \$content_type;
      fastcgi_param CONTENT_LENGTH \$content_length;
      fastcgi_param SCRIPT_NAME \$fastcgi_script_name;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_param REQUEST_URI \$request_uri;
      fastcgi_param DOCUMENT_URI \$document_uri;
      fastcgi_param DOCUMENT_ROOT \$document_root;
      fastcgi_param SERVER_PROTOCOL \$server_protocol;
      fastcgi_param GATEWAY_INTERFACE CGI/1.1;
      fastcgi_param SERVER_SOFTWARE nginx;
      fastcgi_param REMOTE_ADDR \$remote_addr;
      fastcgi_param REMOTE_PORT \$remote_port;
      fastcgi_param SERVER_ADDR \$server_addr;
      fastcgi_param SERVER_PORT \$server_port;
      fastcgi_param SERVER_NAME \$host;
      fastcgi_param HTTP_HOST \$http_host;
    }
  }
}
EOF
nginx -e "$LOGS/nginx-error.log" -c "$DATA/nginx.conf" -p "$DATA/nginx" >"$LOGS/nginx.log" 2>&1 &
PIDS+=($!)
wait_port "$PORT" 30 "$!" || fail "nginx" "$LOGS/nginx-error.log"

echo "synoro: http://127.0.0.1:$PORT/  (seeded login: admin / Admin123!; logs in $LOGS)"

# runs until stopped, or until one of the three stops
set +e
wait -n "${PIDS[@]}"
echo "run.sh: a server stopped; see $LOGS" >&2
exit 1
