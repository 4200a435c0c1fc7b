// Replacement for the SQLiteQuery.SQLiteDBHelper helper over Community.CsharpSqlite: runs SQL with parameters
// on a database file through Microsoft.Data.Sqlite. A database shipped as SQL text (X.sql beside the missing
// X.db) is built in memory from that text when the helper opens it.
using System;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;
using SqliteParameter = Community.CsharpSqlite.SQLiteClient.SqliteParameter;

namespace SQLiteQuery
{
    public class SQLiteDBHelper
    {
        readonly SqliteConnection m_Connection;

        public SQLiteDBHelper(string dbPath)
        {
            string script = Path.ChangeExtension(dbPath, ".sql");
            bool fromText = !File.Exists(dbPath) && File.Exists(script);
            m_Connection = new SqliteConnection("Data Source=" + (fromText ? ":memory:" : dbPath));
            m_Connection.Open();
            if (fromText)
                ExecuteNonQuery(File.ReadAllText(script), null);
        }

        public DataTable ExecuteDataTable(string sql, SqliteParameter[] parameters)
        {
            var table = new DataTable();
            using (var reader = Command(sql, parameters).ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), typeof(object));
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            return table;
        }

        /// <summary>Runs one or more ';'-separated statements; returns the rows changed.</summary>
        public int ExecuteNonQuery(string sql, SqliteParameter[] parameters)
        {
            using (var command = Command(sql, parameters))
                return command.ExecuteNonQuery();
        }

        SqliteCommand Command(string sql, SqliteParameter[] parameters)
        {
            var command = m_Connection.CreateCommand();
            command.CommandText = sql;
            if (parameters != null)
                foreach (var p in parameters)
                    command.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter(p.Name, p.Value ?? DBNull.Value) { DbType = p.Type });
            return command;
        }
    }
}
