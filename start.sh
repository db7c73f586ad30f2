#!/bin/bash
# Starts the PellaRen network stand-in, then the service program in console mode (-d).
# Ctrl+C stops the listeners, the program and the stand-in.
cd "$(dirname "$0")"
mono stubs/PellaRenNetwork/bin/Debug/net48/PellaRenNetwork.exe &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
sleep 1
cd Micros9700v3Svc/bin/Debug/net48 && mono Micros9700v3Svc.exe -d
