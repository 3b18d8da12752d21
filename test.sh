#!/usr/bin/env bash
# Builds the whole solution and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build LanlavikGC.sln -c Release -nologo -v q -clp:ErrorsOnly
runner="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)"
MONO_IOMAP=all mono "$runner" tests/LanlavikGC.Tests/bin/Release/net48/LanlavikGC.Tests.dll -noshadow "$@"
