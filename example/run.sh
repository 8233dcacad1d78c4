#!/usr/bin/env bash
# The start: the Wheel-Size API stand-in on this machine, and the app pointed at it, on the console.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORT:-5080}
dotnet build stubs/WheelSizeApi --nologo -v q >/dev/null
dotnet build example --nologo -v q >/dev/null
dotnet stubs/WheelSizeApi/bin/Debug/net10.0/WheelSizeApi.dll --urls "http://127.0.0.1:$port" &
api=$!
trap 'kill $api' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
WHEEL_SIZE_API_URL="http://127.0.0.1:$port/v1/" dotnet example/bin/Debug/net10.0/ZenroZo.Example.dll
