#!/bin/sh
# Installs what is needed, builds the program and starts it under Mono on the current desktop
# ($DISPLAY), with the stand-ins set up.
set -e
cd "$(dirname "$0")/.."
sh scripts/setup.sh
dotnet build src/MPMileage.csproj
exec mono src/bin/Debug/net48/MPMileage.exe
