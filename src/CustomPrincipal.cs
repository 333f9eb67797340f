using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Threading;

namespace Common
{
    /// <summary>
    /// The signed-in identity with those of the application roles (Configuration.ADMINISTRATOR,
    /// MANAGER and USER) that it is in.
    /// </summary>
    public class CustomPrincipal : IPrincipal
    {
        private readonly IIdentity identity;
        private readonly List<string> roles;

        public CustomPrincipal(IIdentity identity, IEnumerable<string> roles)
        {
            this.identity = identity;
            this.roles = roles.ToList();
        }

        public IIdentity Identity
        {
            get { return identity; }
        }

        public bool IsInRole(string role)
        {
            return roles.Contains(role);
        }

        /// <summary>
        /// The Windows account, with the roles that Windows gives it.
        /// </summary>
        public static void SetWindowsAuthenticationAndRoles()
        {
            WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(windowsIdentity);
            Thread.CurrentPrincipal = new CustomPrincipal(windowsIdentity, ApplicationRoles().Where(windowsPrincipal.IsInRole));
        }

        /// <summary>
        /// The Windows account, with the roles that the database gives it over CONNECTION_STRING.
        /// </summary>
        public static void SetWindowsAuthenticationAndDatabaseRoles()
        {
            Thread.CurrentPrincipal = new CustomPrincipal(WindowsIdentity.GetCurrent(), DatabaseRoles(Configuration.CONNECTION_STRING));
        }

        /// <summary>
        /// The database login user, with the roles that the database gives it when signed in with
        /// password.
        /// </summary>
        public static void SetDatabaseAuthenticationAndRoles(string user, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Configuration.CONNECTION_STRING);
            builder.IntegratedSecurity = false;
            builder.UserID = user;
            builder.Password = password;
            Thread.CurrentPrincipal = new CustomPrincipal(new GenericIdentity(user), DatabaseRoles(builder.ConnectionString));
        }

        private static string[] ApplicationRoles()
        {
            return new string[] { Configuration.ADMINISTRATOR, Configuration.MANAGER, Configuration.USER };
        }

        private static List<string> DatabaseRoles(string connectionString)
        {
            List<string> databaseRoles = new List<string>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand("SELECT IS_MEMBER(@role)", connection))
            {
                connection.Open();
                command.Parameters.Add("@role", SqlDbType.NVarChar, 128);
                foreach (string role in ApplicationRoles())
                {
                    command.Parameters["@role"].Value = role;
                    // IS_MEMBER gives NULL for a role that does not exist.
                    if (command.ExecuteScalar() as int? == 1)
                    { databaseRoles.Add(role); }
                }
            }
            return databaseRoles;
        }
    }
}
