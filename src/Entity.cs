using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Common
{
    /// <summary>
    /// Loading of entity rows over Configuration.CONNECTION_STRING.
    /// </summary>
    internal static class Entity
    {
        /// <summary>
        /// Runs SELECT * FROM table WHERE conditions and makes one object per row; an empty list
        /// when none match.
        /// </summary>
        internal static IList<T> LoadMany<T>(string table, string conditions, Func<SqlDataReader, T> create)
        {
            List<T> list = new List<T>();
            using (SqlConnection connection = new SqlConnection(Configuration.CONNECTION_STRING))
            using (SqlCommand command = new SqlCommand("SELECT * FROM [" + table + "] WHERE " + conditions, connection))
            {
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    { list.Add(create(reader)); }
                }
            }
            return list;
        }
    }
}
