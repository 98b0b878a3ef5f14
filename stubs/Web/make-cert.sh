#!/bin/sh
# Stands in for: the certificates of the https hosts that the code calls (hopurl.com,
# www.blogger.com, www.google.com). Makes one self-signed certificate naming them, as
# stubs/Web/web-cert.pfx (password "web-stub") for the stand-in's CONNECT tunnels, and adds it
# to Mono's trust store of the current user (cert-sync --user), so that WebRequest accepts it.
# Usage: stubs/Web/make-cert.sh [OUTDIR]   (OUTDIR defaults to this script's folder)
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
OUT=${1:-$DIR}
mkdir -p "$OUT"
HOSTS="hopurl.com www.hopurl.com www.blogger.com blogger.com www.google.com google.com"
SAN=""
for H in $HOSTS; do SAN="${SAN:+$SAN,}DNS:$H"; done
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
# cert-sync reads a PEM bundle and puts each certificate into Mono's store.
cert-sync --quiet --user "$OUT/web-cert.crt"
echo "$OUT/web-cert.pfx"
