#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono on a virtual display.
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/GardeLin.Tests/GardeLin.Tests.csproj -nologo -v q
packages="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')"
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/GardeLin.Tests/bin/Debug/net48/GardeLin.Tests.dll "$@"
