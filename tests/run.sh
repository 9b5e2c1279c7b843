#!/bin/bash
# Builds everything and runs all tests under Mono (README: "Build and test"). Extra arguments go to the xunit runner.
set -e
cd "$(dirname "$0")/.."
dotnet build FitPro.sln -v q -nologo
dotnet build tests/FitPro.Tests.csproj -v q -nologo
# The shim lets Mono's SerialPort open the pseudo-terminal of the 8020M stand-in (stubs/PtyShim).
gcc -shared -fPIC -O2 -o bin/libptyshim.so stubs/PtyShim/ptyshim.c -ldl
# libgdiplus draws text through one pango font map; the emulator's consoles draw from several threads (stubs/PangoLock).
gcc -shared -fPIC -O2 -o bin/libpangolock.so stubs/PangoLock/pangolock.c -ldl -lpthread
export MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
# The program reads its string table beside the process's executable, which is the runner here.
cp bin/xlation.data.tbl "$(dirname "$runner")/"
bash stubs/start-host.sh xvfb-run -a -s "-screen 0 1280x1024x24" env LD_PRELOAD="$PWD/bin/libptyshim.so $PWD/bin/libpangolock.so" mono "$runner" bin/FitPro.Tests.dll -noshadow -parallel none "$@"
