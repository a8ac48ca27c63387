#!/usr/bin/env bash
# Starts the services the example and the tests use; each step does nothing when its service runs.
set -euo pipefail
cd "$(dirname "$0")/.."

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
