#!/bin/sh
# Stands in for: the certificates of the https hosts that the code calls (hopurl.com,
# www.blogger.com, www.google.com, the account service, WordTracker). Makes one self-signed
# certificate naming them (again when an older one lacks a host), as
# stubs/Web/web-cert.pfx (password "web-stub") for the stand-in's CONNECT tunnels, and adds it
# to Mono's trust store of the current user (beside other checkouts'), so that WebRequest accepts it.
# Usage: stubs/Web/make-cert.sh [OUTDIR]   (OUTDIR defaults to this script's folder)
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
OUT=${1:-$DIR}
mkdir -p "$OUT"
HOSTS="hopurl.com www.hopurl.com www.blogger.com blogger.com www.google.com google.com
	queries.toolbar.example toolbarqueries.calvolio.com www.wordtracker.com wordtracker.com"
SAN=""
for H in $HOSTS; do SAN="${SAN:+$SAN,}DNS:$H"; done
[ "$(openssl x509 -in "$OUT/web-cert.crt" -noout -ext subjectAltName 2>/dev/null | tail -n 1 | tr -d ' ')" = "$SAN" ] ||
	rm -f "$OUT/web-cert.pfx"
if [ ! -f "$OUT/web-cert.pfx" ]; then
	openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -sha256 \
		-keyout "$OUT/web-cert.key" -out "$OUT/web-cert.crt" \
		-subj "/CN=stubs-web internet stand-in" \
		-addext "subjectAltName=$SAN" \
		-addext "basicConstraints=critical,CA:TRUE" \
		-addext "keyUsage=critical,digitalSignature,keyEncipherment,keyCertSign" \
		-addext "extendedKeyUsage=serverAuth" >/dev/null 2>&1
	openssl pkcs12 -export -inkey "$OUT/web-cert.key" -in "$OUT/web-cert.crt" \
		-out "$OUT/web-cert.pfx" -passout pass:web-stub -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
fi
# Mono's (BTLS) trust store of the user names its PEM files by subject hash, .0, .1, ... for
# certificates of one name. Every checkout's certificate has this name, and cert-sync would
# drop the other checkouts' (and with them its own, stored under the same file name), so the
# certificate goes beside the others: into the file that already holds it, or a new one.
STORE="$HOME/.config/.mono/new-certs/Trust"
mkdir -p "$STORE" && [ -w "$STORE" ]
HASH=$(openssl x509 -in "$OUT/web-cert.crt" -noout -subject_hash)
FP=$(openssl x509 -in "$OUT/web-cert.crt" -noout -fingerprint -sha256)
N=0
until [ "$(openssl x509 -in "$STORE/$HASH.$N" -noout -fingerprint -sha256 2>/dev/null)" = "$FP" ] ||
	( set -C; cat "$OUT/web-cert.crt" >"$STORE/$HASH.$N" ) 2>/dev/null; do N=$((N+1)); done
echo "$OUT/web-cert.pfx"
