#!/bin/bash
# Builds everything and runs all tests under Mono (README: "Build and test"). Extra arguments go to the xunit runner.
set -e
cd "$(dirname "$0")/.."
dotnet build FitPro.sln -v q -nologo
dotnet build tests/FitPro.Tests.csproj -v q -nologo
export MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/FitPro.Tests.dll -noshadow -parallel none "$@"
