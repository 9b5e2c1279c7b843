#!/bin/sh
# Host set-up for running FitPro under Mono on Linux, then runs the given command, e.g.
#   stubs/start-host.sh xvfb-run -a mono bin/FitPro.exe
# - Printer: Mono's PageSettings and printing need an installed printer; a CUPS PDF queue "PDF"
#   (Debian cups + printer-driver-cups-pdf) is made the default. Needs root when cupsd is not running.
# - Windows registry values the program reads (default printer Device, IE version): Mono's file
#   registry, seeded from stubs/Registry without overwriting values already there.
# - The environment every run needs (MONO_IOMAP, MONO_WINFORMS_XIM_STYLE).
here=$(cd "$(dirname "$0")" && pwd)
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    cupsd || echo "start-host: cannot start cupsd" >&2
    sleep 1
fi
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpstat -d 2>/dev/null | grep -q ": PDF$" || lpadmin -d PDF
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$HOME/.mono/registry}"
mkdir -p "$MONO_REGISTRY_PATH"
cp -Rn "$here/Registry/CurrentUser" "$here/Registry/LocalMachine" "$MONO_REGISTRY_PATH/"
export MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled
if [ $# -gt 0 ]; then exec "$@"; fi
