#!/usr/bin/env bash
# Makes a throwaway self-signed RSA certificate with its key and installs it in Mono's
# CurrentUser store, in both folders Mono keeps ("My" and "MY"). No key is ever committed.
# Usage: .ci/test-cert.sh [subject [pfx-copy]]   (prints the certificate's thumbprint; given a
# pfx-copy, it writes the PKCS#12 file there, password PW, for tests that sign without the store,
# and installs nothing). A certificate of that subject already in the store, valid for another
# day, is reused, so runs do not pile them up.
set -euo pipefail
subject=${1:-"/C=VN/L=Ha Noi/O=Test/OU=So TNMT/OU=Phong A/CN=Nguyen Van A"}
if [ -z "${2:-}" ]; then
  for f in "$HOME/.config/.mono/certs/My"/*.cer; do
    [ -e "$f" ] || continue
    if [ "$(openssl x509 -inform DER -in "$f" -noout -subject -nameopt compat)" = "subject=$subject" ] &&
       openssl x509 -inform DER -in "$f" -noout -checkend 86400 >/dev/null; then
      basename "$f" .cer
      exit 0
    fi
  done
fi
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT
openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 30 -subj "$subject" \
  -keyout "$dir/key.pem" -out "$dir/cert.pem" >/dev/null 2>&1
# Mono reads only the older PKCS#12 ciphers and SHA-1 MAC.
openssl pkcs12 -export -legacy -macalg sha1 -inkey "$dir/key.pem" -in "$dir/cert.pem" -out "$dir/cert.pfx" -passout pass:PW
thumb=$(openssl x509 -in "$dir/cert.pem" -noout -fingerprint -sha1 | sed 's/.*=//; s/://g')
if [ -n "${2:-}" ]; then
  cp "$dir/cert.pfx" "$2"
  echo "$thumb"
  exit 0
fi
openssl x509 -in "$dir/cert.pem" -outform DER -out "$dir/cert.cer"
certmgr -importKey -c -p PW My "$dir/cert.pfx" >/dev/null
for store in My MY; do
  mkdir -p "$HOME/.config/.mono/certs/$store"
  cp "$dir/cert.cer" "$HOME/.config/.mono/certs/$store/$thumb.cer"
done
echo "$thumb"
