#!/usr/bin/env bash
# Starts the services the example and the tests use; each step does nothing when its service runs.
set -euo pipefail
cd "$(dirname "$0")/.."

# Starts the stand-in server stubs/SCRIPT.py on PORT (handed on in the variable VARIABLE) unless PORT answers.
serve() {
    if ! (exec 3<>/dev/tcp/127.0.0.1/$3) 2>/dev/null; then
        env "$2=$3" setsid nohup python3 "stubs/$1.py" > "/tmp/$1.log" 2>&1 < /dev/null &
        for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$3) 2>/dev/null && break; sleep 0.1; done
    fi
}
# SOAP stand-in for IndExs and PESI, port SOAP_STUB_PORT or 8072.
serve soap_server SOAP_STUB_PORT "${SOAP_STUB_PORT:-8072}"
# Terminology stand-in, port TERMINOLOGY_PORT or 8071.
serve terminology_server TERMINOLOGY_PORT "${TERMINOLOGY_PORT:-8071}"

# PostgreSQL (Debian cluster 15/main) with the spreadsheet example's role and database (example/schema.sql).
if ! pg_lsclusters -h | grep -q '^15 \+main .*online'; then
    pg_ctlcluster 15 main start
fi
PSQL="psql -qtAX"
[ "$(id -un)" = postgres ] || PSQL="runuser -u postgres -- $PSQL"
if [ -z "$($PSQL -c "SELECT 1 FROM pg_roles WHERE rolname = 'spreadsheet'")" ]; then
    $PSQL -c "CREATE ROLE spreadsheet LOGIN CREATEDB PASSWORD 'spreadsheet'"
fi
if [ -z "$($PSQL -c "SELECT 1 FROM pg_database WHERE datname = 'spreadsheet_example'")" ]; then
    $PSQL -c "CREATE DATABASE spreadsheet_example OWNER spreadsheet"
    { echo 'SET ROLE spreadsheet;'; cat example/schema.sql; } | $PSQL -d spreadsheet_example
fi
