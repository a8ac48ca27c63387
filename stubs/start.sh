#!/usr/bin/env bash
# Starts the services the example and the tests use; each step does nothing when its service runs.
set -euo pipefail
cd "$(dirname "$0")/.."

# SOAP stand-in for IndExs and PESI (stubs/soap_server.py), port SOAP_STUB_PORT or 8072.
SOAP_STUB_PORT=${SOAP_STUB_PORT:-8072}
if ! (exec 3<>/dev/tcp/127.0.0.1/$SOAP_STUB_PORT) 2>/dev/null; then
    SOAP_STUB_PORT=$SOAP_STUB_PORT setsid nohup python3 stubs/soap_server.py > /tmp/soap_server.log 2>&1 < /dev/null &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$SOAP_STUB_PORT) 2>/dev/null && break; sleep 0.1; done
fi

# Terminology stand-in (stubs/terminology_server.py), port TERMINOLOGY_PORT (8071)
TERMINOLOGY_PORT=${TERMINOLOGY_PORT:-8071}
if ! (exec 3<>/dev/tcp/127.0.0.1/$TERMINOLOGY_PORT) 2>/dev/null; then
    TERMINOLOGY_PORT=$TERMINOLOGY_PORT setsid nohup python3 stubs/terminology_server.py > /tmp/terminology_server.log 2>&1 < /dev/null &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$TERMINOLOGY_PORT) 2>/dev/null && break; sleep 0.1; done
fi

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
