#!/usr/bin/env bash
# Starts the registrar stand-in, runs the example with the domain names given, then stops the stand-in.
# Build first: dotnet build stubs/RegistrarStub -c Release && dotnet build examples/DomainExample -c Release
set -u
cd "$(dirname "$0")/../.."
mono stubs/RegistrarStub/bin/Release/net48/RegistrarStub.exe http://127.0.0.1:8089/epp/EPP_API.php agent1 >/dev/null &
STUB=$!
trap 'kill $STUB' EXIT
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/8089) 2>/dev/null && break; sleep 0.1; done
mono examples/DomainExample/bin/Release/net48/DomainExample.exe "$@"
