#!/bin/bash
# Builds everything and runs every test library under Mono; the last line reads "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export EVTARIA_DB=${EVTARIA_DB:-EVTARIA}   # the database the tests use; set it to run beside another checkout
dotnet build EVTARIA.slnx -nologo -v:q || exit 1
stubs/SqlServer/start.sh || exit 1   # PostgreSQL and the SQL Server stand-in
EVTARIA.BPMN.Web/src/DBScript/load.sh "$EVTARIA_DB" || exit 1   # a fresh EVTARIA database with the schema
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
passed=0; failed=0; status=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  echo "== $dll"
  opt=-noappdomain   # tests that read connection strings from their App.config need its AppDomain
  grep -qs "<connectionStrings" "$dll.config" && opt=
  out=$(xvfb-run -a mono "$runner" "$dll" $opt 2>&1); rc=$?
  echo "$out"
  line=$(echo "$out" | grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" | tail -1)
  t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  s=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  if [ -z "$line" ]; then failed=$((failed+1)); status=1; continue; fi
  passed=$((passed + t - f - s)); failed=$((failed + f))
  [ $rc -ne 0 ] && status=1
done
echo "$passed passed, $failed failed"
exit $status
