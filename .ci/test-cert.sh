#!/usr/bin/env bash
# Makes a throwaway self-signed RSA certificate with its key and installs it in Mono's
# CurrentUser store, in both folders Mono keeps ("My" and "MY"). No key is ever committed.
# Usage: .ci/test-cert.sh [subject [pfx-copy]]   (prints the certificate's thumbprint; the
# optional copy of the PKCS#12 file, password PW, is for tests that sign without the store)
set -euo pipefail
subject=${1:-"/C=VN/L=Ha Noi/O=Test/OU=So TNMT/OU=Phong A/CN=Nguyen Van A"}
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT
openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 30 -subj "$subject" \
  -keyout "$dir/key.pem" -out "$dir/cert.pem" >/dev/null 2>&1
# Mono reads only the older PKCS#12 ciphers and SHA-1 MAC.
openssl pkcs12 -export -legacy -macalg sha1 -inkey "$dir/key.pem" -in "$dir/cert.pem" -out "$dir/cert.pfx" -passout pass:PW
openssl x509 -in "$dir/cert.pem" -outform DER -out "$dir/cert.cer"
certmgr -importKey -c -p PW My "$dir/cert.pfx" >/dev/null
thumb=$(openssl x509 -in "$dir/cert.pem" -noout -fingerprint -sha1 | sed 's/.*=//; s/://g')
for store in My MY; do
  mkdir -p "$HOME/.config/.mono/certs/$store"
  cp "$dir/cert.cer" "$HOME/.config/.mono/certs/$store/$thumb.cer"
done
[ -z "${2:-}" ] || cp "$dir/cert.pfx" "$2"
echo "$thumb"
