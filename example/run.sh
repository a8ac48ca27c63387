#!/usr/bin/env bash
# Builds the example, starts the stand-ins it needs and runs it: bash example/run.sh [command] [arguments]
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
# The stand-in of the mail program (stubs/bin/xdg-open) comes first on the PATH.
export PATH="$PWD/stubs/bin:$PATH"
bash stubs/start.sh
dotnet build example/Example.csproj -v q -nologo > /dev/null
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono example/bin/Debug/net48/Example.exe "$@"
fi
exec mono example/bin/Debug/net48/Example.exe "$@"
