#!/usr/bin/env bash
# Installs what is missing, builds everything and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh
dotnet test P6Demo.slnx --no-build -nologo
