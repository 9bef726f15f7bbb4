#!/usr/bin/env bash
# Starts the game: builds it and the time server stand-in, runs the server in the background on
# loopback, points the game at it through http_proxy, and stops the server when the game ends.
set -euo pipefail
cd "$(dirname "$0")/.."
for project in start/Start.csproj stubs/TimeServer/TimeServer.csproj; do
  out=$(dotnet build "$project" --nologo -v q 2>&1) || { echo "$out"; exit 1; }
done
port=${TIME_SERVER_PORT:-8765}
dotnet stubs/TimeServer/bin/Debug/net10.0/TimeServer.dll "$port" > /dev/null &
server=$!
trap 'kill $server 2> /dev/null' EXIT
for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$port") 2> /dev/null && break; sleep 0.1; done
http_proxy=http://127.0.0.1:$port dotnet start/bin/Debug/net10.0/Start.dll
