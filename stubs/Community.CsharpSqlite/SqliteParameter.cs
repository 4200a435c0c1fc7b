// Replacement for Community.CsharpSqlite.SQLiteClient.SqliteParameter: a named, typed query parameter
// (the size is ignored) that SQLiteQuery.SQLiteDBHelper hands to Microsoft.Data.Sqlite.
using System.Data;

namespace Community.CsharpSqlite.SQLiteClient
{
    public class SqliteParameter
    {
        internal readonly string Name;
        internal readonly DbType Type;

        public SqliteParameter(string name, DbType type)
        {
            Name = name;
            Type = type;
        }

        public SqliteParameter(string name, DbType type, int size) : this(name, type) { }

        public object Value { get; set; }
    }
}
