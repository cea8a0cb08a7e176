#!/usr/bin/env bash
# Starts the game: the stand-in score server on 127.0.0.1 (port SCORE_PORT, 8099 by default),
# http_proxy pointing at it, and the example on the input file.
#   ./play.sh <input file> [scene index or name] [simulated seconds]
set -e
input=$(realpath "$1"); shift
cd "$(dirname "$0")"
port=${SCORE_PORT:-8099}
dotnet build example/Example.csproj -nologo -v q >/dev/null
dotnet build stubs/ScoreServer/ScoreServer.csproj -nologo -v q >/dev/null
dotnet stubs/ScoreServer/bin/Debug/net10.0/ScoreServer.dll "$port" >/dev/null & server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
http_proxy=http://127.0.0.1:$port dotnet example/bin/Debug/net10.0/Example.dll "$input" "$@"
