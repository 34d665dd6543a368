#!/usr/bin/env bash
# Builds the solution (program, stand-ins, tests) and runs all tests under mono, in Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
missing=""
command -v mono >/dev/null && command -v mcs >/dev/null || missing="$missing mono-devel"
command -v xvfb-run >/dev/null || missing="$missing xvfb"
command -v xauth >/dev/null || missing="$missing xauth"
if [ -n "$missing" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
dotnet build BlastersDesktop.sln -nologo -v q -c Debug
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all
# The tests keep what Mono stores per user (its registry, the file dialog's last folder) in a home of their own.
export HOME=$(mktemp -d)
log=$(mktemp)
set +e
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/BlastersDesktop.Tests/bin/Debug/net48/BlastersDesktop.Tests.dll -noshadow -parallel none | tee "$log"
rc=${PIPESTATUS[0]}
awk '/Total:/ { gsub(",", ""); t=$3; f=$7+$5; print "tests: " t-f-$9 " passed, " f " failed" }' "$log"
rm -rf "$log" "$HOME"
exit $rc
