using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

namespace com.avalon.platform.utils
{
    /// <summary>
    /// One SQLite file under Application.persistentDataPath. When the file does not exist yet, it is
    /// created from the schema shipped beside it under Application.streamingAssetsPath (avalon.db
    /// from avalon.sql). Each call opens and closes its own connection.
    /// </summary>
    public class SqliteDatabase
    {
        private readonly string connectionString;

        public SqliteDatabase(string dbName)
        {
            string path = Path.Combine(Application.persistentDataPath, dbName);
            connectionString = new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString();
            if (!File.Exists(path))
            {
                string schema = Path.Combine(Application.streamingAssetsPath, Path.ChangeExtension(dbName, ".sql"));
                ExecuteNonQuery(File.ReadAllText(schema));
            }
        }

        public void ExecuteNonQuery(string query)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Rows as DataRow by column name: INTEGER values come back as int, TEXT as string, REAL as
        /// double, BLOB as byte[], NULL as null.
        /// </summary>
        public DataTable ExecuteQuery(string query)
        {
            DataTable table = new DataTable();
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            table.Columns.Add(reader.GetName(i));
                        }
                        while (reader.Read())
                        {
                            object[] values = new object[reader.FieldCount];
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                                values[i] = value is long ? (object)(int)(long)value : value;
                            }
                            table.AddRow(values);
                        }
                    }
                }
            }
            return table;
        }
    }
}
