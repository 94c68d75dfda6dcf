#!/bin/bash
# Builds, then runs the program's tests against the stand-ins in stubs/, in a fresh HOME and TMPDIR.
cd "$(dirname "$0")" || exit 1
dotnet build || exit 1
export HOME=$(mktemp -d)
export TMPDIR=$HOME
values="$HOME/.mono/registry/CurrentUser/control panel/desktop/values.xml"
passed=0 failed=0
check() {
  if [ "$1" = 0 ]; then passed=$((passed + 1)); echo "PASS $2"; else failed=$((failed + 1)); echo "FAIL $2"; fi
}

# The job: the image that Bing names becomes the wallpaper.
head -c 4096 /dev/urandom > "$HOME/Today_1366x768.jpg"
out=$(stubs/run "$HOME/Today_1366x768.jpg")
wallpaper=$(sed -n 's/.*type="string">\(.*\)<\/value>.*/\1/p' "$values")
[ -n "$wallpaper" ] && cmp -s "$wallpaper" "$HOME/Today_1366x768.jpg" &&
  grep -qxF "SystemParametersInfo(20, 0, $wallpaper, 2)" <<<"$out"
check $? "the image of the day is the wallpaper"

# setDesktop leaves the wallpaper as it is when the file is not there.
rm -rf "$HOME/.mono"
out=$(LD_LIBRARY_PATH=$PWD/stubs csharp -r:bin/Debug/net48/WindowsFormsApplication2.exe \
  -e 'new WindowsFormsApplication2.ClassDesktop("/nonexistent/none.jpg").setDesktop();')
! grep -q SystemParametersInfo <<<"$out" && ! grep -qs Wallpaper "$values"
check $? "a missing file is not set as wallpaper"

# A page without the image's marker sets no wallpaper.
rm -rf "$HOME/.mono"
exec 3< <(python3 -c 'import http.server as h
class B(h.BaseHTTPRequestHandler):
  def do_GET(s): s.send_response(200); s.end_headers(); s.wfile.write(b"<html><img src=/a.jpg>")
s = h.HTTPServer(("127.0.0.1", 0), B); print(s.server_port, flush=True); s.serve_forever()')
read -r port <&3
http_proxy=http://127.0.0.1:$port LD_LIBRARY_PATH=$PWD/stubs mono bin/Debug/net48/WindowsFormsApplication2.exe 2>/dev/null
kill $!
! grep -qs Wallpaper "$values"
check $? "a page without the image's marker sets no wallpaper"

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
