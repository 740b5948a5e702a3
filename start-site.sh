#!/usr/bin/env bash
# Serves the built web site as http://localhost/DemoZipTelerik/ until stopped (Ctrl-C).
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/DemoZipTelerik:"$PWD/DemoZipTelerik.Web" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
# nginx keeps its pid file in a folder of its own.
nginx -e stderr -p "$(mktemp -d)" -c "$PWD/nginx.conf"
