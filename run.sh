#!/usr/bin/env bash
# Start: the stand-in servers on 127.0.0.1, then the example host for a number of frames (arg 1, default 300 = 10 s), then the servers stop.
# Args 2 and 3 (optional): the account a player types into the debug login and the server they pick, e.g. 本地服.
# KEEP_PERSISTENT=1 keeps persistent/ (the update cache and settings) from the run before.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${SERVERS_HTTP_PORT:-8765}
dotnet build stubs/Servers/Servers.csproj -nologo -v q "-clp:ErrorsOnly;NoSummary"
dotnet build example/Example.csproj -nologo -v q "-clp:ErrorsOnly;NoSummary"
# Every run starts as a fresh install: no update cache or settings left from an earlier run, unless kept.
[ "${KEEP_PERSISTENT:-}" = 1 ] || rm -rf persistent
export GAME_PERSISTENT="$PWD/persistent"
dotnet stubs/Servers/bin/Debug/net10.0/Servers.dll "$PORT" &
SERVERS=$!
trap 'kill $SERVERS; wait $SERVERS' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; do kill -0 $SERVERS; sleep 0.2; done
GAME_CONFIG_URL="http://127.0.0.1:$PORT/config.cfg" dotnet example/bin/Debug/net10.0/Example.dll "${1:-300}" "${@:2}"
