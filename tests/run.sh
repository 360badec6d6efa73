#!/usr/bin/env bash
# Builds MDMS and its tests, then runs the tests under Mono. The forms need an X display
# (DISPLAY set, e.g. by Xvfb or xvfb-run).
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/MDMS.Tests -nologo -v q || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all mono "$runner" tests/MDMS.Tests/bin/Debug/MDMS.Tests.dll -noshadow -parallel none
