#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono in a virtual X display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/XLDelete.Tests/XLDelete.Tests.csproj -nologo -v:q
out=tests/XLDelete.Tests/bin/Debug/net48
status=0
xvfb-run -a mono "$out/xunit.console.exe" "$out/XLDelete.Tests.dll" -parallel none -noshadow -xml "$out/results.xml" || status=$?
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print('Tests: %s passed, %s failed' % (a.get('passed'), int(a.get('failed')) + int(a.get('errors', 0))))
PY
exit $status
