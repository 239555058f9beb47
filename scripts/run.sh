#!/bin/bash
# Starts the program with what it needs: the database and the mail-server stand-in run while it does.
set -e
. "$(dirname "$0")/common.sh"
install_deps
trap 'stop_db; stop_mail' EXIT
start_db
start_mail
build
cd "$root/src/bin/Debug/net48"
if [ -n "$DISPLAY" ]; then
    MONO_IOMAP=all mono Evaporate.exe
else
    MONO_IOMAP=all xvfb-run -a -s "-screen 0 1600x1000x24" mono Evaporate.exe
fi
