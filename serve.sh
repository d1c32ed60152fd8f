#!/bin/sh
# Serves the site in folder $1 (default src) on 127.0.0.1:$2 (default 8080): nginx in front, Mono's FastCGI server behind it.
site=$(realpath "${1:-src}") port=${2:-8080} run=$(mktemp -d)
cd "$site" && mkdir -p songs
[ -f App_Data/Database.db ] || sqlite3 App_Data/Database.db < App_Data/Database.sql
cat > "$run/nginx.conf" <<END
user root;
daemon off;
pid $run/pid;
events {}
http {
  access_log off;
  client_max_body_size 50m;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass unix:$run/socket;
    }
  }
}
END
fastcgi-mono-server4 /applications=/:. /socket=unix:$run/socket &
trap 'kill $!' EXIT INT TERM
nginx -p "$run" -e "$run/error.log" -c "$run/nginx.conf"
