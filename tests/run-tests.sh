#!/usr/bin/env bash
# Builds the program and its tests, starts the local FTP and mail servers (local-servers.sh),
# runs the tests under Xvfb with Mono and prints "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
repo="$PWD"

dotnet build src/QUAVIVIA.Licensing.csproj -nologo -v q -clp:ErrorsOnly
dotnet build tests/QUAVIVIA.Licensing.Tests/QUAVIVIA.Licensing.Tests.csproj -nologo -v q -clp:ErrorsOnly
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"

source "$repo/local-servers.sh"
source "$repo/stubs/setup.sh"

# a fresh home (cookies, licenses, Desktop) and working folder (the Windows paths of the code are relative names here)
export HOME="$local_work/home" XDG_CONFIG_HOME="$local_work/home/.config" TZ=Asia/Tokyo   # local time is not UTC
mkdir -p "$HOME/Desktop" "$local_work/run"
export QUAVIVIA_TEST_WORKDIR="$local_work/run"
cd "$local_work/run"
set +e
timeout 1800 xvfb-run -a mono "$runner" "$repo/tests/QUAVIVIA.Licensing.Tests/bin/Debug/net48/QUAVIVIA.Licensing.Tests.dll" \
    -parallel none -noshadow -xml "$local_work/results.xml" "$@"
set -e
/usr/bin/python3 - "$local_work/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
passed, failed = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors", "0"))
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or passed == 0 else 0)
PY
