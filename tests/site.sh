#!/bin/bash
# Checks each job through the site as make start serves it.
cd "$(dirname "$0")/.."
log=$(mktemp)
setsid make start >$log 2>&1 &
trap "kill -- -$!" EXIT
passed=0 failed=0
check() { # $1: a path; $2: a text of the answer, headers included
  for i in {1..30}; do
    curl -si -m 10 127.0.0.1:8080$1 | grep -qF "$2" && { passed=$((passed+1)); return; }
    sleep 1
  done
  echo "FAILED: $1 gave no '$2'"; failed=$((failed+1))
}
redirects() { sed -i "s/\(ServerSideRedirect\" value=\"\)[a-z]*/\1$1/" stubs/site/Web.config; }
check /-/media/public.txt Readable
check /-/media/private.txt "Location: /login.aspx"
check /-/media/missing.txt "Location: /notfound.aspx"
check /missing.aspx "Error page"
redirects true
check /-/media/private.txt "Login page"
check /-/media/missing.txt "Not found page"
redirects false
[ $failed = 0 ] || cat $log
echo "$passed passed, $failed failed"
[ $failed = 0 ]
