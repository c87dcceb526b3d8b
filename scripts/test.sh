#!/usr/bin/env bash
# Installs what is missing, starts MariaDB, loads db/schema.sql, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
paquetes="mono-devel libmono-system-servicemodel-web4.0-cil mariadb-server"
if ! dpkg -s $paquetes >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $paquetes
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS lorleno; CREATE USER IF NOT EXISTS 'lorleno'@'localhost' IDENTIFIED BY 'lorleno'; GRANT ALL ON lorleno.* TO 'lorleno'@'localhost';"
mariadb lorleno < db/schema.sql
dotnet test tests
