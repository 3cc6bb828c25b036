#!/bin/sh
# Installs what is missing (as root), builds, and runs the tests with xunit's console runner under Mono,
# inside a virtual X display when there is none.
set -e
cd "$(dirname "$0")/.."
missing=""
for p in mono-devel libmono-system-windows-forms4.0-cil xvfb xauth fonts-wqy-microhei; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
dotnet build tests -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set -- mono "$runner" tests/bin/Release/net48/WinCargoCustoms.Tests.dll -noshadow -parallel none
if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a "$@"; fi
