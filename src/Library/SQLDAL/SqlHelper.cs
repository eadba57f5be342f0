using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using Mono.Data.Sqlite;

namespace EvreTix.SQLDAL
{
    /// <summary>
    /// The database helper of the BLL classes: SQLite through the connection string "EvreTix" of
    /// web.config, each ? in the SQL bound to the next value as a parameter.
    /// </summary>
    public static class SqlHelper
    {
        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            foreach (object value in values)
            {
                command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            }
            return command;
        }

        private static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["EvreTix"].ConnectionString);
            connection.Open();
            return connection;
        }

        public static DataTable ExecuteTable(string sql, params object[] values)
        {
            using (SqliteConnection connection = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(Command(connection, sql, values)))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            using (SqliteConnection connection = Open())
            {
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first row as a model, each column filling the property of its name; without a row,
        /// the empty model.
        /// </summary>
        public static T GetModel<T>(string sql, params object[] values) where T : new()
        {
            T model = new T();
            DataTable table = ExecuteTable(sql, values);
            if (table.Rows.Count > 0)
            {
                foreach (DataColumn column in table.Columns)
                {
                    PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    object value = table.Rows[0][column];
                    if (property != null && property.CanWrite && value != DBNull.Value)
                    {
                        property.SetValue(model, Convert.ChangeType(value, property.PropertyType), null);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Inserts a row of the model's properties into the table, all but the id that the table
        /// numbers itself.
        /// </summary>
        public static bool Insert(string table, object model)
        {
            List<string> names = new List<string>();
            List<string> marks = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo property in model.GetType().GetProperties())
            {
                if (property.CanWrite && !property.Name.Equals("id", StringComparison.OrdinalIgnoreCase))
                {
                    names.Add(property.Name);
                    marks.Add("?");
                    values.Add(property.GetValue(model, null));
                }
            }
            return ExecuteNonQuery("INSERT INTO " + table + " (" + string.Join(",", names) + ") VALUES (" + string.Join(",", marks) + ")", values.ToArray()) > 0;
        }
    }
}
