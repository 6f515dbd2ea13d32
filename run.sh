#!/usr/bin/env bash
# Builds ObriRa pointed at the stand-in report service, starts that service on 127.0.0.1:8731
# (reports are stored under ./reports), runs ObriRa with the given command line and stops the
# service again. The exit code is ObriRa's.
set -e
cd "$(dirname "$0")"
# A test build leaves a generated config newer than this one; touching it makes the build use it.
touch stubs/ObriRa.exe.config
dotnet build src -nologo -v q -p:AppConfig="$PWD/stubs/ObriRa.exe.config"
python3 stubs/report_service.py 8731 reports & service=$!
trap 'kill $service 2>/dev/null || true' EXIT
MONO_IOMAP=all mono src/bin/Debug/net48/ObriRa.exe "$@"
