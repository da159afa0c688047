#!/usr/bin/env bash
# Runs out/Uninstaller.exe with mono as a user would, in a fresh HOME, and presses Enter on its message box.
exe=$PWD/out/Uninstaller.exe
home=$(mktemp -d)
common="$home/Common Files/Adobe/CEP/extensions/AI-CMF-Pantone-CEP"
appdata="$home/.config/Adobe/CEP/extensions/com.belreno.ai-cmf-pantone"
mkdir -p "$common" "$appdata" && touch "$common/file" "$appdata/file"
passed=0 failed=0

check() { # name, expected exit code, how many of the two folders should stay
  (cd "$home" && HOME="$home" exec timeout 60 mono "$exe") &
  pid=$!
  while kill -0 $pid 2>/dev/null; do # a key pressed before the box takes focus is lost, so press until it closes
    xdotool search --name "PANTONE ColorBoard Uninstall" >/dev/null && xdotool key Return
    sleep 1
  done
  wait $pid
  code=$?
  left=$(ls -d "$common" "$appdata" 2>/dev/null | wc -l)
  if [ "$code" = "$2" ] && [ "$left" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: exit $code, $left folders left"; fi
}

cp "$(command -v sleep)" "$home/Illustrator"
"$home/Illustrator" 60 &
illustrator=$!
check "refuses while Illustrator runs" 1 2
kill $illustrator
wait $illustrator 2>/dev/null
check "removes both folders" 0 0
check "nothing left to remove" 0 0
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
