/*
 * Gives the tests the server address, a connection string with the seed database's login, and a
 * helper that runs one query and returns its scalar result.
 */
using System;
using System.Data.SqlClient;

namespace Common.Tests
{
    /// <summary>
    /// The SQL Server stand-in that tests/run.sh starts, and the seed's login.
    /// </summary>
    internal static class StandIn
    {
        public static readonly string Server = Environment.GetEnvironmentVariable("SQL_SERVER") ?? "127.0.0.1";

        public static string ConnectionString(string database = "Visus")
        {
            // Uses SQL Server authentication with the seed login; database picks the catalog, for
            // example master.
            return new SqlConnectionStringBuilder { DataSource = Server, InitialCatalog = database, UserID = "korisnik", Password = "Lozinka1" }.ConnectionString;
        }

        public static object Scalar(string sql, params SqlParameter[] parameters)
        {
            // Opens a fresh connection on each call and returns the first column of the first row.
            // A SqlParameter can belong to only one command, so each call needs new parameter
            // objects.
            using (SqlConnection connection = new SqlConnection(ConnectionString()))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                return command.ExecuteScalar();
            }
        }
    }
}
