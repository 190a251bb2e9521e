#!/usr/bin/env bash
# Installs what is missing (Debian packages, NuGet restore), builds and runs every test.
# Ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
[ "$(id -u)" = 0 ] && SUDO= || SUDO=sudo
missing=
for p in mono-devel xvfb xauth fonts-ipafont-gothic gcc libc6-dev ghostscript cups printer-driver-cups-pdf poppler-utils postgresql; do
	dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
	$SUDO apt-get update -qq && DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq $missing >/dev/null || exit 1
fi
# Ghostscript's key in Mono's registry, as its Windows installer makes it: the PDF filter looks for it
$SUDO mkdir -p "/etc/mono/registry/LocalMachine/software/gpl ghostscript"
# PostgreSQL without systemd: database wolf with the schema, user postgres/postgres (the program's defaults)
pg() { $SUDO runuser -u postgres -- "$@"; }
$SUDO pg_lsclusters -h | grep -q '^15 *main ' || $SUDO pg_createcluster 15 main >/dev/null
$SUDO pg_ctlcluster 15 main status >/dev/null || $SUDO pg_ctlcluster 15 main start || exit 1
pg psql -qc "ALTER USER postgres PASSWORD 'postgres'" || exit 1
pg psql -Atc "SELECT 1 FROM pg_database WHERE datname = 'wolf'" | grep -q 1 || pg createdb wolf || exit 1
pg psql -d wolf -Atc "SELECT to_regclass('dsm001')" | grep -q dsm001 ||
	pg psql -q -v ON_ERROR_STOP=1 -d wolf <WindowsApplication1/wolf.sql || exit 1
xvfb=
if [ -z "${DISPLAY:-}" ]; then
	rm -f /tmp/brilelix-display.txt
	Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>/tmp/brilelix-display.txt 2>/dev/null &
	xvfb=$!
	for i in $(seq 50); do [ -s /tmp/brilelix-display.txt ] && break; sleep 0.2; done
	export DISPLAY=":$(cat /tmp/brilelix-display.txt)"
fi
# The printer: a CUPS queue "PDF" (cups-pdf writes each job to ~/PDF) with the stand-in PPD, made the
# default; printing and the page settings of new templates need one.
cupsd=
if [ "$(lpstat -r 2>/dev/null)" != "scheduler is running" ]; then
	$SUDO /usr/sbin/cupsd -f &
	cupsd=$!
	for i in $(seq 50); do [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] && break; sleep 0.2; done
fi
$SUDO lpadmin -p PDF -E -v cups-pdf:/ -P stubs/PDF.ppd 2>/dev/null
$SUDO lpadmin -d PDF
export LANG=C.UTF-8 MONO_IOMAP=all
rm -rf tests/TestResults
# a test that waits longer than 5 minutes (an unanswered dialog) ends the run and is named
dotnet test tests/Tests.csproj --blame-hang-timeout 5m --blame-hang-dump-type none --logger "trx;LogFileName=results.trx" --results-directory tests/TestResults
rc=$?
[ -n "$xvfb" ] && kill "$xvfb"
[ -n "$cupsd" ] && $SUDO kill "$cupsd"
counters=$(grep -o '<Counters [^>]*>' tests/TestResults/results.trx 2>/dev/null)
passed=$(echo "$counters" | sed -n 's/.* passed="\([0-9]*\)".*/\1/p')
failed=$(echo "$counters" | sed -n 's/.* failed="\([0-9]*\)".*/\1/p')
echo "${passed:-0} passed, ${failed:-0} failed"
[ "${passed:-0}" -gt 0 ] || rc=1
exit $rc
