#!/usr/bin/env bash
# Installs MariaDB from Debian's packages when it is missing, starts it on 127.0.0.1:3306 when it
# is not running, and creates the program's user (appsettings.json), who may create the
# databases named transportadora*.
set -e
if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server </dev/null >/dev/null
fi
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (setsid mariadbd-safe --bind-address=127.0.0.1 --port=3306 </dev/null >/dev/null 2>&1 &)
  for i in $(seq 60); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE USER IF NOT EXISTS 'transportadora'@'localhost' IDENTIFIED BY 'transportadora';
            CREATE USER IF NOT EXISTS 'transportadora'@'127.0.0.1' IDENTIFIED BY 'transportadora';
            GRANT ALL ON \`transportadora%\`.* TO 'transportadora'@'localhost';
            GRANT ALL ON \`transportadora%\`.* TO 'transportadora'@'127.0.0.1';"
