#!/usr/bin/env bash
# End-to-end test: builds the program into a new site folder, runs it there in a terminal, checks what it prints and writes.
set -o pipefail
cd "$(dirname "$0")/.."
site=$(mktemp -d)
trap 'rm -rf "$site"' EXIT
passed=0 failed=0
check() { if [ "$2" -eq 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
dotnet build src -o "$site" -v q -nologo >/dev/null; check "builds" $?
mkdir "$site/one" "$site/two"
cat > "$site/index.html" <<'HTML'
<html><head><title>Site</title></head><body><!-- links --> Welcome
<div class="inner"><a class="button" href="../index.html">Home</a><a class="button" href="old/index.html">old</a><a class="button" href="gone/index.html">gone</a></div>
</body></html>
HTML
out=$(cd "$site" && printf x | script -qec ./ConsoleApp1 /dev/null | tr -d '\r'); check "exits 0 on a page with a comment and text" $?
grep -qx one <<<"$out" && grep -qx two <<<"$out"; check "prints both folders" $?
[[ $out == *"Press any key to exit..."* ]]; check "asks for a key" $?
buttons=$(grep -o '<a [^>]*class="button"[^>]*>[^<]*</a>' "$site/index.html")
[ "$(head -1 <<<"$buttons")" = '<a class="button" href="../index.html">Home</a>' ]; check "keeps the first button first" $?
! grep -qE 'old|gone' <<<"$buttons"; check "drops the stale buttons" $?
[ "$(wc -l <<<"$buttons")" -eq 3 ] && grep -qx '<a href="one/index.html" class="button">one</a>' <<<"$buttons" \
  && grep -qx '<a href="two/index.html" class="button">two</a>' <<<"$buttons"; check "one button per folder" $?
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
