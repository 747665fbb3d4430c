#!/bin/bash
# Builds every part and runs every test project under Mono (Xvfb for the forms).
# Prints the xunit summaries, then one line "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
export PATH="$PWD/stubs/msiexec:$PATH"   # Windows Installer stand-in (see README)
status=0
for p in OMR_CrystalReportsInstaller/OMR_CrystalReportsInstaller.csproj CleanupInstaller/CleanupInstaller.csproj stubs/installutil/installutil.csproj \
         CymeVan/CymeVan.csproj tests/*/*.Tests.csproj; do
  [ -f "$p" ] || continue
  dotnet build "$p" -nologo -v q -clp:ErrorsOnly || { echo "build failed: $p"; status=1; }
done
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
total=0; failed=0
# Each test class runs in a process of its own: a form's failing licence check ends with
# Application.Exit, after which no message box or modal loop of that process runs any more.
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  [ -f "$dll" ] || continue
  src=tests/$(basename "$dll" .dll)
  classes=$(grep -l "\[Fact\]" "$src"/*.cs | xargs awk '/^namespace /{ns=$2} /^ *public (sealed )?class [A-Za-z0-9_]+/{for(i=1;i<=NF;i++) if($i=="class"){print (ns ? ns"." : "") $(i+1); break}}' | tr -d '\r' | sort -u)
  for class in $classes; do
    # A class whose process hangs or crashes (Mono's X11 driver can deadlock when a pool thread
    # shows a message box) is run once more.
    for try in 1 2; do
      out=$(cd "$(dirname "$dll")" && timeout 300 xvfb-run -a mono "$runner" "$(basename "$dll")" -noshadow -class "$class" 2>&1)
      line=$(echo "$out" | grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" | tail -1)
      [ -n "$line" ] && break
    done
    if [ -z "$line" ]; then echo "$out" | tail -20; echo "$class: no summary (crashed or timed out)"; failed=$((failed + 1)); continue; fi
    echo "$out" | grep -E "\[FAIL\]" -A8
    echo "$class  $line"
    t=$(echo "$line" | sed -E 's/Total: ([0-9]+).*/\1/'); e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
    f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/'); sk=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
    total=$((total + t - sk)); failed=$((failed + f + e))
  done
done
[ $failed -eq 0 ] || status=1
echo "$((total - failed)) passed, $failed failed"
exit $status
