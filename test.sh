#!/bin/bash
# Builds every part and runs every test project under Mono (Xvfb for the forms).
# Prints the xunit summaries, then one line "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
export PATH="$PWD/stubs/msiexec:$PATH"   # Windows Installer stand-in (see README)
status=0
for p in 003_OMRCrystalReportsInstaller/OMR_CrystalReportsInstaller.csproj 002_part/CleanupInstaller.csproj stubs/installutil/installutil.csproj \
         001_CymeVan/CymeVan.csproj tests/*/*.Tests.csproj; do
  [ -f "$p" ] || continue
  dotnet build "$p" -nologo -v q -clp:ErrorsOnly || { echo "build failed: $p"; status=1; }
done
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
total=0; failed=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  [ -f "$dll" ] || continue
  out=$(cd "$(dirname "$dll")" && xvfb-run -a mono "$runner" "$(basename "$dll")" -noshadow 2>&1)
  echo "$out" | grep -vE "^\s*$" | tail -40
  line=$(echo "$out" | grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" | tail -1)
  if [ -z "$line" ]; then echo "no summary from $dll"; status=1; continue; fi
  t=$(echo "$line" | sed -E 's/Total: ([0-9]+).*/\1/'); e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/'); s=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  total=$((total + t - s)); failed=$((failed + f + e))
done
[ $failed -eq 0 ] || status=1
echo "$((total - failed)) passed, $failed failed"
exit $status
