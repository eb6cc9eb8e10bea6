#!/usr/bin/env bash
# Builds the project, lays out the site in out/site and serves it on 127.0.0.1:$PORT (8080 by
# default) with Mono's FastCGI server (on $FASTCGI_PORT, PORT + 1 by default) behind nginx, until
# stopped.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1))}
OUT=$PWD/out
SITE=$OUT/site
dotnet build src/Scms.Deployment.Template.csproj -nologo -v q -o "$OUT/build"
rm -rf "$SITE" "$OUT/tmp"
mkdir -p "$OUT/tmp" "$SITE/bin" "$SITE/_catalogs/masterpage" "$SITE/App_GlobalResources" "$SITE/App_Data/Features/ScmsLayout"
cp "$OUT"/build/*.dll "$SITE/bin/"
cp -r src/Layouts "$SITE/_layouts"
cp -r src/ControlTemplates "$SITE/_controltemplates"
cp -r src/Features/ScmsLayout/PageLayouts/*.aspx src/Features/ScmsLayout/PreviewImages "$SITE/_catalogs/masterpage/"
cp src/Features/ScmsLayout/Elements.xml "$SITE/App_Data/Features/ScmsLayout/"
cp src/Features/ScmsGlobalResources/scms.resx "$SITE/App_GlobalResources/"
cp -r stubs/site/. "$SITE/"
find "$SITE" -name '*.cs' -delete
sed -e "s#@OUT@#$OUT#g" -e "s#@PORT@#$PORT#g" -e "s#@FASTCGI_PORT@#$FASTCGI_PORT#g" "$SITE/nginx.conf" > "$OUT/nginx.conf"
rm "$SITE/nginx.conf"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" &
nginx -c "$OUT/nginx.conf" -p "$OUT" -e "$OUT/nginx-error.log" &
echo "Serving http://127.0.0.1:$PORT/"
wait -n
