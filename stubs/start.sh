#!/usr/bin/env bash
# Starts the services the example and the tests use; each step does nothing when its service runs.
set -euo pipefail
cd "$(dirname "$0")/.."
