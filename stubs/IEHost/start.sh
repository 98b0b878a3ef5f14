#!/bin/sh
# The program's start: the browser's stand-in (stubs/IEHost) with the toolbar, on the internet's
# stand-in (stubs/Web with its sample data), under Xvfb when there is no display.
# Usage: stubs/IEHost/start.sh [URL]    (URL defaults to http://www.blue-widgets.example/)
set -e
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
URL=${1:-http://www.blue-widgets.example/}
HOST_EXE=$ROOT/stubs/IEHost/bin/Debug/net48/IEHost.exe
WEB_EXE=$ROOT/stubs/Web/bin/Debug/net48/Web.exe
if [ ! -f "$HOST_EXE" ] || [ ! -f "$WEB_EXE" ]; then
	dotnet build "$ROOT/stubs/IEHost/IEHost.csproj" >&2
	dotnet build "$ROOT/stubs/Web/Web.csproj" >&2
fi
"$ROOT/stubs/Web/make-cert.sh" >&2
LOG=$(mktemp)
mono "$WEB_EXE" --port 0 --data "$ROOT/stubs/Web/sample-data.xml" >"$LOG" &
WEB_PID=$!
trap 'kill $WEB_PID 2>/dev/null; rm -f "$LOG"' EXIT INT TERM
PORT=
for i in $(seq 1 100); do
	PORT=$(sed -n 's/^listening \([0-9]*\).*/\1/p' "$LOG")
	[ -n "$PORT" ] && break
	sleep 0.1
done
[ -n "$PORT" ] || { echo "stubs/Web did not start" >&2; exit 1; }
cd "$ROOT"
if [ -n "$DISPLAY" ]; then
	MONO_IOMAP=all http_proxy=http://127.0.0.1:$PORT mono "$HOST_EXE" "$URL"
else
	MONO_IOMAP=all http_proxy=http://127.0.0.1:$PORT xvfb-run -a mono "$HOST_EXE" "$URL"
fi
# The windows that the browser opened run in processes of their own: the internet stays while they do.
while pgrep -f "$HOST_EXE" >/dev/null; do sleep 1; done
