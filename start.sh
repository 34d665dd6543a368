#!/usr/bin/env bash
# Starts the server stand-in (stubs/BMSServer, 127.0.0.1:8731, its sample data) and then Blaster's Desktop,
# under Xvfb where there is no display. Builds first when the program is not built yet.
set -euo pipefail
cd "$(dirname "$0")"
[ -f bin/Debug/net48/BlastersDesktop.exe ] || dotnet build BlastersDesktop.sln -nologo -v q
export MONO_IOMAP=all
command -v xdg-open >/dev/null || export PATH="$PATH:$PWD/stubs/bin"
mono stubs/BMSServer/bin/Debug/net48/BMSServer.exe 8731 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do
  kill -0 $server 2>/dev/null || { echo "the server stand-in did not start" >&2; exit 1; }
  (exec 3<>/dev/tcp/127.0.0.1/8731) 2>/dev/null && break
  sleep 0.2
done
if [ -n "${DISPLAY:-}" ]; then
  mono bin/Debug/net48/BlastersDesktop.exe "$@"
else
  xvfb-run -a -s "-screen 0 1280x960x24" mono bin/Debug/net48/BlastersDesktop.exe "$@"
fi
