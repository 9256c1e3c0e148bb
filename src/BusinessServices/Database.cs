/*
 * Every database access goes through one SQLite file. Each Execute or Query opens a fresh
 * connection through Open, binds its values through Command, and disposes the connection at the
 * end. Open builds the schema and the administrator row on whichever call first finds no file.
 * Values are converted by ToDb on the way in, and callers read stored cells back with FromDb.
 */
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace TVAMS.BusinessServices
{
    /// <summary>
    /// The program's one SQLite database. Its file is the "Database" app setting, or tvams.db in the
    /// user's application data folder; a new file is made from Reference/TVAMS.sql, and the user who
    /// makes it becomes its administrator.
    /// </summary>
    public static class Database
    {
        private static string _path;

        public static string Path
        {
            get
            {
                // The path is looked up once and cached. Setting it to null or empty makes the
                // next read look it up again.
                if (string.IsNullOrEmpty(_path))
                {
                    _path = ConfigurationManager.AppSettings["Database"];
                    if (string.IsNullOrEmpty(_path))
                        _path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TVAMS", "tvams.db");
                }
                return _path;
            }
            set { _path = value; }
        }

        private static SqliteConnection Open()
        {
            // This is checked before the connection opens, because opening a SQLite connection to
            // a missing file creates an empty one and the schema would then never run.
            bool isNew = !File.Exists(Path);
            if (isNew)
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
            SqliteConnection conn = new SqliteConnection("Data Source=" + Path);
            conn.Open();
            if (isNew)
            {
                // The schema script runs before the administrator row is added, since that insert
                // needs the Users table.
                Command(conn, File.ReadAllText(System.IO.Path.Combine(Global.Global.RefPath, "TVAMS.sql"))).ExecuteNonQuery();
                Command(conn, "INSERT INTO Users (UserName, IsAdmin) VALUES (@p0, 1)", Security.SecurityManager.UserName).ExecuteNonQuery();
            }
            return conn;
        }

        /// <summary>Runs a statement whose values are @p0, @p1, ... in order.</summary>
        public static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = Command(conn, sql, values))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>Runs a query whose values are @p0, @p1, ...; every column holds the stored values.</summary>
        public static DataTable Query(string sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = Command(conn, sql, values))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                // Every column is typed object, so each cell keeps whatever SQLite returned (text,
                // integer, real or DBNull) and callers convert it with FromDb.
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), typeof(object));
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql, params object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, ToDb(values[i]));
            return cmd;
        }

        /// <summary>Guids, dates and decimals are stored as invariant text, bools as 0/1.</summary>
        private static object ToDb(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is Guid)
                return value.ToString();
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is decimal)
                return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? 1 : 0;
            return value;
        }

        /// <summary>Reads back a stored value as the given type.</summary>
        public static object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(Guid))
                return new Guid(value.ToString());
            if (type == typeof(DateTime))
                return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            // A stored 1 or 0 is read through Convert.ToInt64 and a nonzero test, so the 1 written
            // for true reads back as true.
            if (type == typeof(bool))
                return Convert.ToInt64(value) != 0;
            // Other types go through Convert.ChangeType, so a decimal stored as "1.5" reads back
            // as 1.5m.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
