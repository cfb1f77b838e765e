/*
 * Stand-in for the Microsoft Excel and Access ODBC drivers, which can't be had on Linux.
 *
 * The setup script registers this shim with the driver manager under the four Microsoft driver
 * names. It is linked (--no-as-needed) against the SQLite ODBC driver, so every ODBC function it
 * does not define itself is the SQLite driver's. Only SQLDriverConnect is its own: it passes the
 * Microsoft drivers' DBQ=<file> keyword on as SQLite's Database=<file>, with NoCreat=1 so that a
 * missing file fails to open, as it does with those drivers. A workbook or database of those kinds
 * is then an SQLite file with that extension, and a worksheet is a table ("Sheet1$").
 * Keywords that only the Microsoft drivers know (ReadOnly, FirstRowHasNames) are left for the
 * SQLite driver to ignore.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sql.h>
#include <sqlext.h>

typedef SQLRETURN (*DriverConnectFn)(SQLHDBC, SQLHWND, SQLCHAR *, SQLSMALLINT, SQLCHAR *,
                                     SQLSMALLINT, SQLSMALLINT *, SQLUSMALLINT);

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC hdbc, SQLHWND hwnd, SQLCHAR *connIn, SQLSMALLINT lenIn,
                                   SQLCHAR *connOut, SQLSMALLINT maxOut, SQLSMALLINT *lenOut,
                                   SQLUSMALLINT completion)
{
    DriverConnectFn sqliteConnect = (DriverConnectFn) dlsym(RTLD_NEXT, "SQLDriverConnect");
    size_t n = (lenIn == SQL_NTS) ? strlen((char *) connIn) : (size_t) lenIn;
    /* Each DBQ= grows by 5 characters when it becomes Database=. */
    char *conn = malloc(2 * n + 32);
    size_t i = 0, o = 0;
    SQLRETURN ret;

    while (i < n) {
        /* A keyword starts the string or follows a semicolon. */
        if ((i == 0 || connIn[i - 1] == ';') && n - i >= 4 && strncasecmp((char *) connIn + i, "DBQ=", 4) == 0) {
            memcpy(conn + o, "Database=", 9);
            o += 9;
            i += 4;
        }
        else {
            conn[o++] = (char) connIn[i++];
        }
    }
    strcpy(conn + o, ";NoCreat=1");
    ret = sqliteConnect(hdbc, hwnd, (SQLCHAR *) conn, SQL_NTS, connOut, maxOut, lenOut, completion);
    free(conn);
    return ret;
}
