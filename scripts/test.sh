#!/bin/bash
# Installs what the tests need, starts the database and the mail-server stand-in, builds, and runs
# every test under Xvfb; the services it started are ended when it exits.
set -e
. "$(dirname "$0")/common.sh"
install_deps
trap 'stop_db; stop_mail' EXIT
start_db mariadb-test
start_mail
cd "$root"
xvfb-run -a -s "-screen 0 1600x1000x24" env MONO_IOMAP=all dotnet test tests/Evaporate.Tests/Evaporate.Tests.csproj -nologo "$@"
