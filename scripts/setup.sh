#!/bin/sh
# Installs what the build, the tests and a run need on Debian, and sets up the stand-ins:
# the ODBC shim in stubs/odbc is built and registered under the Microsoft Excel and Access
# driver names (see README). Safe to run again.
set -e
cd "$(dirname "$0")/.."

SUDO=""
[ "$(id -u)" = 0 ] || SUDO=sudo

PACKAGES="mono-complete xvfb xauth xdg-utils unixodbc unixodbc-dev libsqliteodbc sqlite3 odbc-postgresql fp-utils gcc"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
    $SUDO apt-get update -q
    DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q --no-install-recommends $PACKAGES
fi

# The shim passes every call but SQLDriverConnect on to the SQLite ODBC driver.
SQLITE_DRIVER=$(dpkg -L libsqliteodbc | grep '/libsqlite3odbc\.so$')
SHIM_DIR=/usr/local/lib/mpmileage
$SUDO mkdir -p "$SHIM_DIR"
$SUDO gcc -shared -fPIC -O2 -o "$SHIM_DIR/libmsdriver_shim.so" stubs/odbc/msdriver_shim.c \
    -Wl,--no-as-needed "$SQLITE_DRIVER" -Wl,-rpath,"$(dirname "$SQLITE_DRIVER")" -ldl

for NAME in "Microsoft Excel Driver (*.xls)" \
            "Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)" \
            "Microsoft Access Driver (*.mdb)" \
            "Microsoft Access Driver (*.mdb, *.accdb)"; do
    printf '[%s]\nDescription=Stand-in (SQLite) for the %s\nDriver=%s\n' \
        "$NAME" "$NAME" "$SHIM_DIR/libmsdriver_shim.so" > /tmp/mpmileage-driver.ini
    $SUDO odbcinst -i -d -r < /tmp/mpmileage-driver.ini >/dev/null
done
rm -f /tmp/mpmileage-driver.ini
