#!/usr/bin/env bash
# Builds the library, its lower assemblies and the tests, then runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/DomainsLayer.Tests.csproj -c Release -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
mono "$runner" tests/bin/Release/net48/DomainsLayer.Tests.dll -noshadow -parallel none | tee /tmp/xunit.out
rc=${PIPESTATUS[0]}
set -e
# The closing line in the plain form: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/xunit.out | tail -1 |
  awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
exit "$rc"
