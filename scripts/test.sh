#!/bin/sh
# Installs what is needed, builds the program and runs its tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
sh scripts/setup.sh
xvfb-run -a dotnet test tests/MPMileage.Tests.csproj
