#!/usr/bin/env bash
# Installs what is missing (Mono, libgdiplus, Xvfb from Debian's packages), builds the program
# and its tests, and runs the tests with xunit's console runner on Mono under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s mono-devel libgdiplus xvfb xauth >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends mono-devel libgdiplus xvfb xauth
fi
dotnet build tests/WebPresenter.Tests.csproj
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/bin/Debug/net48
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" WebPresenter.Tests.dll -parallel none -noappdomain | tee ../../../../test.log
# the plain closing line: N passed, N failed
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' ../../../../test.log |
	awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
