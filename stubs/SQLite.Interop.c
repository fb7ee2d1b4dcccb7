/* Stand-in for System.Data.SQLite's native library SQLite.Interop.dll, which is served for
 * linux-x64 only: the *_interop entry points that the listings call, handed on to Debian's
 * libsqlite3, and the SQL functions that the EF6 SQLite provider writes. */
#include <sqlite3.h>
#include <string.h>

#define TEXT_OF(name, call, ...) \
    const char *name(__VA_ARGS__, int *len) \
    { \
        const char *text = call; \
        *len = text ? (int)strlen(text) : 0; \
        return text; \
    }

/* CHARINDEX(needle, haystack): 1-based position in characters of needle in haystack, 0 if absent. */
static void charindex(sqlite3_context *context, int argc, sqlite3_value **argv)
{
    const char *needle = (const char *)sqlite3_value_text(argv[0]);
    const char *haystack = (const char *)sqlite3_value_text(argv[1]);
    const char *found;
    int position = 0;
    if (!needle || !haystack)
        return;
    found = strstr(haystack, needle);
    if (found)
        for (position = 1; haystack < found; haystack++)
            position += (*haystack & 0xC0) != 0x80;
    sqlite3_result_int(context, position);
}

/* REVERSE(text): the characters of text in reverse order. */
static void reverse(sqlite3_context *context, int argc, sqlite3_value **argv)
{
    const unsigned char *text = sqlite3_value_text(argv[0]);
    int length = sqlite3_value_bytes(argv[0]), i = 0, size;
    char *reversed;
    if (!text)
        return;
    reversed = sqlite3_malloc(length + 1);
    while (i < length) {
        for (size = 1; i + size < length && (text[i + size] & 0xC0) == 0x80; size++)
            ;
        memcpy(reversed + length - i - size, text + i, size);
        i += size;
    }
    sqlite3_result_text(context, reversed, length, sqlite3_free);
}

/* BigCount(x): the number of rows where x is not null, as a 64-bit integer. */
static void bigcount_step(sqlite3_context *context, int argc, sqlite3_value **argv)
{
    sqlite3_int64 *count = sqlite3_aggregate_context(context, sizeof *count);
    if (count && sqlite3_value_type(argv[0]) != SQLITE_NULL)
        ++*count;
}

static void bigcount_final(sqlite3_context *context)
{
    sqlite3_int64 *count = sqlite3_aggregate_context(context, 0);
    sqlite3_result_int64(context, count ? *count : 0);
}

int sqlite3_open_interop(const char *file, const char *vfs, int flags, int extensionFunctions, sqlite3 **db)
{
    int rc = sqlite3_open_v2(file, db, flags, vfs);
    if (rc == SQLITE_OK && extensionFunctions) {
        sqlite3_create_function(*db, "CHARINDEX", 2, SQLITE_UTF8, 0, charindex, 0, 0);
        sqlite3_create_function(*db, "REVERSE", 1, SQLITE_UTF8, 0, reverse, 0, 0);
        sqlite3_create_function(*db, "BigCount", 1, SQLITE_UTF8, 0, 0, bigcount_step, bigcount_final);
    }
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **rest, int *restBytes)
{
    int rc;
    *rest = sql + bytes;
    rc = sqlite3_prepare_v2(db, sql, bytes, stmt, rest);
    *restBytes = bytes - (int)(*rest - sql);
    return rc;
}

TEXT_OF(sqlite3_errmsg_interop, sqlite3_errmsg(db), sqlite3 *db)
TEXT_OF(sqlite3_column_decltype_interop, sqlite3_column_decltype(stmt, i), sqlite3_stmt *stmt, int i)
TEXT_OF(sqlite3_bind_parameter_name_interop, sqlite3_bind_parameter_name(stmt, i), sqlite3_stmt *stmt, int i)

const char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int i, int *len)
{
    const char *text = (const char *)sqlite3_column_text(stmt, i);
    *len = sqlite3_column_bytes(stmt, i);
    return text;
}
