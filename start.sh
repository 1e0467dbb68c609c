#!/usr/bin/env bash
# Builds and starts QUAVIVIA.Licensing under Xvfb (or on $DISPLAY when set) against the local FTP and mail servers.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/QUAVIVIA.Licensing.csproj -nologo -v q -clp:ErrorsOnly
source ./local-servers.sh
source ./stubs/setup.sh
if [ -n "${DISPLAY:-}" ]; then mono src/bin/Debug/net48/QUAVIVIA.Licensing.exe
else xvfb-run -a mono src/bin/Debug/net48/QUAVIVIA.Licensing.exe; fi
