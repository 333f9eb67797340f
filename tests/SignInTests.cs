/*
 * Exercises Configuration's sign-in and settings code against the SQL Server that StandIn points
 * to. AppConfig shows a login form that a registered handler answers. The tests check the name and
 * roles of the current thread's principal, then read back what was saved in the current user's
 * registry key. The constructor wipes that key and resets Configuration's static fields before
 * each test, because every test shares them. SetPrincipal is also called directly for Windows and
 * mixed authentication, and the last test round-trips settings through WritoToRegistry and
 * ReadFromRegistry.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Common.Tests
{
    public class SignInTests
    {
        public SignInTests()
        {
            // xUnit creates a new instance for each test, so this reset runs before every test;
            // false lets the delete pass when the key does not exist yet.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Visus", false);
            Configuration.SERVER = Configuration.USER_NAME = Configuration.PASSWORD = Configuration.SAVE_PASSWORD = Configuration.AUTHENTIFICATION_TYPE = "";
            // DATABASE starts as Visus, the catalog StandIn.ConnectionString uses by default.
            Configuration.DATABASE = "Visus";
            Configuration.PROJECT_DATA = new Project();
            Configuration.USER_DATA = new User();
        }

        /// <summary>
        /// Fills server, user, password and save-password and presses the sign-in button.
        /// AuthentificationForm is passed here too, so it converts to LoginForm and has the same
        /// named controls.
        /// </summary>
        private static void SignIn(LoginForm form, string password, bool savePassword)
        {
            Dialog.Find<TextBox>(form, "txtServer").Text = StandIn.Server;
            Dialog.Find<TextBox>(form, "txtKorisnik").Text = "korisnik";
            Dialog.Find<TextBox>(form, "txtLozinka").Text = password;
            Dialog.Find<CheckBox>(form, "chkZapamtiLozinku").Checked = savePassword;
            Dialog.Click(form, "btnPrijava");
        }

        private static object Saved(string name)
        {
            // Reads one value from the settings key as it was stored, for example a string or a
            // byte array.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Visus"))
            { return key.GetValue(name); }
        }

        [Fact]
        public void AppConfig_SignsInThroughTheLoginForm()
        {
            // Signs in with the correct password and saving on; the answer is registered before
            // AppConfig opens the form.
            Dialog.Answer<LoginForm>(form => SignIn(form, "Lozinka1", true));

            Assert.True(Configuration.AppConfig("Primjer"));

            IPrincipal principal = Thread.CurrentPrincipal;
            Assert.IsType<CustomPrincipal>(principal);
            Assert.Equal("korisnik", principal.Identity.Name);
            // The signed-in user holds Administrator and a domain group but not Manager.
            Assert.True(principal.IsInRole("Administrator"));
            Assert.True(principal.IsInRole(@"MIDAVO\Users"));
            Assert.False(principal.IsInRole("Manager"));
            Assert.Equal("Primjer", Configuration.PROJECT_DATA.ProjectName);
            // Project name and user ID 1 are loaded from the database once the login succeeds.
            Assert.Equal(1, Configuration.USER_DATA.UserID);
            Assert.Equal(StandIn.Server, Saved("Server"));
            Assert.Equal("korisnik", Saved("User"));
            // The password is saved as bytes, and their UTF-8 text does not contain the typed
            // password.
            Assert.DoesNotContain("Lozinka1", Encoding.UTF8.GetString(Assert.IsType<byte[]>(Saved("Password"))));
            Assert.Equal("TRUE", Saved("SavePassword"));
            Assert.Equal("SQLSERVER", Saved("Authentification"));
        }

        [Fact]
        public void AppConfig_WrongPasswordKeepsTheFormOpenAndCancelReturnsFalse()
        {
            string error = null;
            bool open = false;
            Dialog.Answer<LoginForm>(form =>
            {
                // The handler reads the form after a failed sign-in and then cancels, so AppConfig
                // returns only after the form closes.
                SignIn(form, "pogresna", false);
                error = Dialog.Find<Label>(form, "lblGreska").Text;
                open = form.Visible;
                Dialog.Click(form, "btnOdustani");
            });

            Assert.False(Configuration.AppConfig("Primjer"));
            Assert.True(open);
            // The label shows SQL Server's login-failure message for the user.
            Assert.Contains("Login failed for user 'korisnik'.", error);
            // No user data is loaded when the login is cancelled.
            Assert.Null(Configuration.USER_DATA.LoginName);
        }

        [Fact]
        public void AppConfig_UspSignsInThroughTheAuthentificationForm()
        {
            // The USP project signs in through AuthentificationForm, where a radio button selects
            // SQL Server authentication before signing in.
            Dialog.Answer<AuthentificationForm>(form =>
            {
                Dialog.Find<RadioButton>(form, "rbSqlServer").Checked = true;
                SignIn(form, "Lozinka1", false);
            });

            Assert.True(Configuration.AppConfig("USP"));

            // For USP the catalog becomes master, both in DATABASE and in the connection string.
            Assert.Equal("master", Configuration.DATABASE);
            Assert.Contains("Initial Catalog=master", Configuration.CONNECTION_STRING);
            Assert.Equal("SQLSERVER", Configuration.AUTHENTIFICATION_TYPE);
            Assert.True(Thread.CurrentPrincipal.IsInRole("Administrator"));
            // With saving off, an empty string is stored in place of the password and FALSE as the
            // flag.
            Assert.Equal("", Saved("Password"));
            Assert.Equal("FALSE", Saved("SavePassword"));
        }

        [Fact]
        public void SetPrincipal_TakesTheRolesFromWindowsOrTheDatabase()
        {
            // The id command prints the current user's primary group name, which is used as the
            // administrator group so that Windows authentication grants a known role.
            Process id = Process.Start(new ProcessStartInfo("id", "-gn") { RedirectStandardOutput = true, UseShellExecute = false });
            string group = id.StandardOutput.ReadToEnd().Trim();
            string administrator = Configuration.ADMINISTRATOR;
            // ADMINISTRATOR is static and shared, so the finally block restores it even when an
            // assertion fails.
            try
            {
                Configuration.ADMINISTRATOR = group;
                Configuration.AUTHENTIFICATION_TYPE = "WINDOWS";
                // With WINDOWS, SetPrincipal takes the user name from the environment and the
                // roles from the user's groups.
                Configuration.SetPrincipal();
                Assert.Equal(Environment.UserName, Configuration.USER_NAME);
                Assert.True(Thread.CurrentPrincipal.IsInRole(group));
                Assert.False(Thread.CurrentPrincipal.IsInRole("Manager"));
            }
            finally
            { Configuration.ADMINISTRATOR = administrator; }

            // With MIXED, the identity is a WindowsIdentity while the roles are looked up in the
            // database through CONNECTION_STRING.
            Configuration.AUTHENTIFICATION_TYPE = "MIXED";
            Configuration.CONNECTION_STRING = StandIn.ConnectionString();
            Configuration.SetPrincipal();
            Assert.IsAssignableFrom<WindowsIdentity>(Thread.CurrentPrincipal.Identity);
            Assert.True(Thread.CurrentPrincipal.IsInRole("Administrator"));
            Assert.False(Thread.CurrentPrincipal.IsInRole("Manager"));
        }

        [Fact]
        public void Registry_KeepsTheSettingsAndThePasswordOnlyWhenAsked()
        {
            // The first read runs on an empty key. A full SQL Server set with a saved password is
            // then written and the fields are cleared, so the next read must restore every value
            // from the registry.
            Configuration.ReadFromRegistry();
            Configuration.SERVER = "server1";
            Configuration.DATABASE = "Baza";
            Configuration.USER_NAME = "marko";
            Configuration.PASSWORD = "tajna";
            Configuration.SAVE_PASSWORD = "TRUE";
            Configuration.AUTHENTIFICATION_TYPE = "SQLSERVER";
            Configuration.WritoToRegistry();
            Configuration.SERVER = Configuration.DATABASE = Configuration.USER_NAME = Configuration.PASSWORD = "";

            Configuration.ReadFromRegistry();
            Assert.Equal(new[] { "server1", "Baza", "marko", "tajna", "SQLSERVER" },
                new[] { Configuration.SERVER, Configuration.DATABASE, Configuration.USER_NAME, Configuration.PASSWORD, Configuration.AUTHENTIFICATION_TYPE });

            // Turning saving off and switching to WINDOWS makes the password read back empty and
            // the user name read back as the Windows user name.
            Configuration.SAVE_PASSWORD = "FALSE";
            Configuration.AUTHENTIFICATION_TYPE = "WINDOWS";
            Configuration.WritoToRegistry();
            Configuration.ReadFromRegistry();
            Assert.Equal("", Configuration.PASSWORD);
            Assert.Equal(Environment.UserName, Configuration.USER_NAME);
        }
    }
}
