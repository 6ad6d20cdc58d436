#!/bin/sh
# Serves the site on http://localhost:8080: nginx in front of fastcgi-mono-server4.
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/:src/ASP.NET_RESOURCE /socket=tcp:127.0.0.1:9000 &
exec nginx -p "$PWD" -c nginx.conf
