#!/usr/bin/env bash
# Builds both programs, the stand-ins and the tests, then runs all tests under Mono (and Xvfb when there is no display).
set -e
cd "$(dirname "$0")"
dotnet build Wiki.slnx
export MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rc=0
for t in WindowsMobileWiki DesktopWiki; do
  xvfb-run -a mono "$runner" "$PWD/tests/$t.Tests/bin/Debug/net48/$t.Tests.dll" || rc=1
done
exit $rc
