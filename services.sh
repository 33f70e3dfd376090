#!/bin/bash
# Installs what the programs and tests need, then starts MariaDB (with 001_AgencySystem's schema)
# and the FTP server when they are not running. Their data lives in .services/.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
DATA=$ROOT/.services
mkdir -p "$DATA"

missing=""
for pair in mono:mono-complete xvfb-run:xvfb xauth:xauth mariadbd:mariadb-server; do
    command -v "${pair%%:*}" >/dev/null || missing="$missing ${pair#*:}"
done
/usr/bin/python3 -c "import pyftpdlib" 2>/dev/null || missing="$missing python3-pyftpdlib"
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

if ! listening 3306; then
    if [ ! -d "$DATA/mariadb/mysql" ]; then
        mariadb-install-db --datadir="$DATA/mariadb" --auth-root-authentication-method=normal --user=root >/dev/null
    fi
    mariadbd --datadir="$DATA/mariadb" --socket="$DATA/mariadb.sock" --pid-file="$DATA/mariadb.pid" \
        --port=3306 --bind-address=127.0.0.1 --lower-case-table-names=1 --user=root >"$DATA/mariadb.log" 2>&1 &
    for i in $(seq 60); do listening 3306 && break; sleep 1; done
fi
mariadb -h127.0.0.1 -P3306 -uroot < 001_AgencySystem/schema.sql

if ! listening 21; then
    nohup /usr/bin/python3 001_AgencySystem/ftp_server.py "$DATA/ftp" >"$DATA/ftp.log" 2>&1 &
    for i in $(seq 30); do listening 21 && break; sleep 1; done
fi
