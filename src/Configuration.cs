/*
 * Sets up the application's startup state in static fields that the rest of the program reads.
 * AppConfig reads saved connection settings from the current user's registry key and picks Windows
 * or SQL Server authentication from the machine's domain and a Shift+Control startup chord. It
 * writes the result back and shows a login dialog when SQL Server authentication is chosen. It
 * then sets the principal and roles through CustomPrincipal, configures log4net, and loads the
 * project and user records that match the application and login names. The order matters: the
 * registry read fills values the domain switch tests, and SetPrincipal fixes USER_NAME before the
 * user lookup.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Diagnostics;
using System.Collections;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Config;
using log4net.Repository;
using log4net.Repository.Hierarchy;

using System.Xml.Serialization;

using System.Data.SqlClient;

namespace Common
{
    /// <summary>
    /// Configuration class of application
    /// </summary>
    /// 
    public static class Configuration
    {
        public static string APPLICATION_NAME = "";
        public static Project PROJECT_DATA = new Project();
        public static User USER_DATA = new User();

        public static string SERVER = "";
        public static string AUTHENTIFICATION_TYPE = "";
        public static string FISCAL_PRINTER_DIRECTORY = "";
        /// <summary>
        /// AppConfig replaces this with "master" for USP before the registry read, and a saved
        /// Database value overrides both.
        /// </summary>
        public static string DATABASE = "Visus";
        public static bool INTEGRATED_SECURITY = true;
        public static string USER_NAME = "";
        public static string PASSWORD = "";
        /// <summary>
        /// Kept as a string flag; only the exact value "TRUE" makes WritoToRegistry store the
        /// password.
        /// </summary>
        public static string SAVE_PASSWORD = "";

        public static string KONTO_BLAGAJNE_KM = "20200";
        public static string KONTO_BLAGAJNE_EUR = "20200";

        public static object GLOBAL_OBJECT = null;
        public static object[] GLOBAL_OBJECT_LIST = null;
        /// <summary>
        /// AppConfig replaces this only when Windows authentication is chosen in one of the two
        /// named domains; the database logging appender takes whatever it holds when
        /// InitializeLogging runs.
        /// </summary>
        public static string CONNECTION_STRING = "Data Source=milevan05;Initial Catalog=Visus;Integrated Security=true";
        public static string ADMINISTRATOR = "Administrator";
        public static string MANAGER = "Manager";
        public static string USER = @"MIDAVO\Users";

        /// <summary>
        /// The four configuration names are compared exactly with InitializeLogging's type
        /// argument, and the level names are looked up in log4net's level map to set the threshold.
        /// </summary>
        private const string LOGGER_CONFIGURATION_FILE = "File";
        private const string LOGGER_CONFIGURATION_ROLLING_FILE = "RollingFile";
        private const string LOGGER_CONFIGURATION_DATABASE = "DataBase";
        private const string LOGGER_CONFIGURATION_EVENTLOG = "EventLog";
        private const string LOGGER_LEVEL_OFF = "OFF";
        private const string LOGGER_LEVEL_FATAL = "FATAL";
        private const string LOGGER_LEVEL_ERROR = "ERROR";
        private const string LOGGER_LEVEL_WARN = "WARN";
        private const string LOGGER_LEVEL_INFO = "INFO";
        private const string LOGGER_LEVEL_DEBUG = "DEBUG";
        private const string LOGGER_LEVEL_ALL = "ALL";

        /// <summary>
        /// Returns false only when the user cancels the authentication or login dialog; every other
        /// path returns true.
        /// </summary>
        public static bool AppConfig(string application)
        {
            APPLICATION_NAME = application;
            // Set before ReadFromRegistry so a saved Database value still wins: USP with "Visus"
            // saved ends with DATABASE "Visus", and only a key with no Database value leaves
            // "master".
            if (APPLICATION_NAME == "USP")
            { DATABASE = "master"; }

            ReadFromRegistry();
            // The test is exact equality, so Shift and Control must be held with no other
            // modifier; adding Alt fails it and the domain rules apply. The forced choice also
            // skips the SERVER and DATABASE defaults below.
            if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
            { AUTHENTIFICATION_TYPE = "SQLSERVER"; }
            else
            {

                switch (System.Environment.UserDomainName)
                {
                    case "MIDAVO":
                        // The type read from the registry decides here. Only a saved "SQLSERVER"
                        // keeps SQL Server authentication; a saved WINDOWS, MIXED or empty value
                        // becomes WINDOWS with a fixed connection string.
                        if (AUTHENTIFICATION_TYPE != "SQLSERVER")
                        {
                            CONNECTION_STRING = "server=milevan05;database=Visus;Integrated security=true;ARITHABORT=ON;ANSI_NULLS=ON;";
                            AUTHENTIFICATION_TYPE = "WINDOWS";
                        }
                        else
                        { AUTHENTIFICATION_TYPE = "SQLSERVER"; }
                        // An empty server or database (nothing saved yet) takes the default.
                        SERVER = (SERVER == "") ? "MILEVAN05" : SERVER;
                        DATABASE = (DATABASE == "") ? "Visus" : DATABASE;
                        break;
                    case "CENTERDOMAIN":
                        // On that one machine SQL Server authentication is forced whatever type
                        // was saved. Elsewhere in the domain the saved type decides, as in the
                        // case above.
                        if (Environment.MachineName == "PROTOKOLADMINIS")
                        {
                            AUTHENTIFICATION_TYPE = "SQLSERVER";
                            SERVER = (SERVER == "") ? "dcserver" : SERVER;
                            DATABASE = (DATABASE == "") ? "Visus" : DATABASE;
                        }
                        else if (AUTHENTIFICATION_TYPE == "SQLSERVER")
                        {
                            AUTHENTIFICATION_TYPE = "SQLSERVER";
                            SERVER = (SERVER == "") ? "dcserver" : SERVER;
                            DATABASE = (DATABASE == "") ? "Visus" : DATABASE;
                        }
                        else
                        {
                            CONNECTION_STRING = "server=dcserver;database=Visus;Integrated security=true;";
                            AUTHENTIFICATION_TYPE = "WINDOWS";
                            SERVER = (SERVER == "") ? "dcserver" : SERVER;
                            DATABASE = (DATABASE == "") ? "Visus" : DATABASE;
                        }

                        break;
                    default:
                        // Any other domain always uses SQL Server authentication. SERVER is left
                        // as read, so it stays empty when nothing was saved.
                        AUTHENTIFICATION_TYPE = "SQLSERVER";
                        DATABASE = (DATABASE == "") ? "Visus" : DATABASE;
                        break;
                }
            }

            // Writing here, before any dialog, stores the chosen type and defaults even if the
            // user then cancels, so the next start reads them back. Under WINDOWS the current
            // Windows account name is saved as the user.
            WritoToRegistry();

            if (AUTHENTIFICATION_TYPE == "SQLSERVER")	//Ako je sql server auth.
            {
                if (APPLICATION_NAME == "USP")
                {
                    // Only USP shows this dialog; every other application name gets LoginForm.
                    // Either way the dialog is shown only under SQL Server authentication.
                    AuthentificationForm authentification = new AuthentificationForm();
                    if (authentification.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    { return false; }
                }
                else
                {

                    LoginForm login = new LoginForm();
                    if (login.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    { return false; }

                }
            }

            // Runs after any dialog and before InitializeApplication, which looks the user up by
            // the USER_NAME that the Windows branches of SetPrincipal assign.
            SetPrincipal();

            if (!InitializeApplication())
            {
                MessageBox.Show("Could not get project data loaded.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }

            return true;
        }
        /// <summary>
        /// Resets logging to a rolling file at ERROR level, then replaces PROJECT_DATA and
        /// USER_DATA with the first record whose name matches. With no match, the earlier objects
        /// stay. Single quotes are doubled so a name like O'Neil stays inside the SQL literal, and
        /// a null name becomes an empty string. Returns true in every path.
        /// </summary>
        public static bool InitializeApplication()
        {
            //Inicijalizacija loggera
            InitializeLogging(LOGGER_CONFIGURATION_ROLLING_FILE, LOGGER_LEVEL_ERROR);

            IList<Project> projects = Project.LoadManyWithConditions("ProjectName='" + (APPLICATION_NAME ?? string.Empty).Replace("'", "''") + "'");
            if (projects.Count > 0)
            { PROJECT_DATA = projects[0]; }

            IList<User> users = User.LoadManyWithConditions("LoginName='" + (USER_NAME ?? string.Empty).Replace("'", "''") + "'");
            if (users.Count > 0)
            { USER_DATA = users[0]; }

            return true;
        }
        public static void SetPrincipal()
        {
            // Any type other than WINDOWS or MIXED, including empty, falls to database
            // authentication with the stored user name and password. The two Windows branches
            // overwrite USER_NAME with the current Windows account name.
            switch (AUTHENTIFICATION_TYPE)
            {
                case "WINDOWS":
                    AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                    CustomPrincipal.SetWindowsAuthenticationAndRoles();
                    USER_NAME = Environment.UserName;
                    break;
                case "MIXED":
                    AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                    CustomPrincipal.SetWindowsAuthenticationAndDatabaseRoles();
                    USER_NAME = Environment.UserName;
                    break;
                default:
                    CustomPrincipal.SetDatabaseAuthenticationAndRoles(USER_NAME, PASSWORD);
                    break;
            }
        }

        public static void ReadFromRegistry()
        {
            RegistryKey rkey;

            // Opened read-only. Each value is copied only if present, so absent ones keep the
            // field defaults. A missing key is created so that WritoToRegistry, which only opens
            // an existing key, can save on this first run.
            rkey = Registry.CurrentUser.OpenSubKey(@"Software\Visus");
            if (rkey != null)
            {
                if (rkey.GetValue("Server") != null)
                { SERVER = rkey.GetValue("Server").ToString(); }

                if (rkey.GetValue("Database") != null)
                { DATABASE = rkey.GetValue("Database").ToString(); }

                if (rkey.GetValue("User") != null)
                { USER_NAME = rkey.GetValue("User").ToString(); }

                // A saved password is kept encrypted for the current Windows user; a plain one is
                // read as it is.
                if (rkey.GetValue("Password") != null)
                { PASSWORD = (rkey.GetValue("Password") is byte[] saved) ? Encoding.UTF8.GetString(ProtectedData.Unprotect(saved, null, DataProtectionScope.CurrentUser)) : rkey.GetValue("Password").ToString(); }

                if (rkey.GetValue("SavePassword") != null)
                { SAVE_PASSWORD = rkey.GetValue("SavePassword").ToString(); }

                if (rkey.GetValue("Authentification") != null)
                { AUTHENTIFICATION_TYPE = rkey.GetValue("Authentification").ToString(); }
            }
            else
            { rkey = Registry.CurrentUser.CreateSubKey(@"Software\Visus"); }

            if (rkey != null)
            { rkey.Close(); }
        }
        /// <summary>
        /// Does nothing if the key cannot be opened for writing. The password is stored, encrypted
        /// for the current Windows user, only when SAVE_PASSWORD is exactly "TRUE"; otherwise an
        /// empty string is written over any earlier one.
        /// </summary>
        public static void WritoToRegistry()
        {
            RegistryKey rkey;

            rkey = Registry.CurrentUser.OpenSubKey(@"Software\Visus", true);
            if (rkey != null)
            {
                rkey.SetValue("Server", SERVER);
                rkey.SetValue("Database", DATABASE);
                // Under Windows authentication the account name is saved instead of USER_NAME,
                // which SetPrincipal sets only later.
                rkey.SetValue("User", (AUTHENTIFICATION_TYPE == "WINDOWS") ? Environment.UserName : USER_NAME);
                rkey.SetValue("Password", (SAVE_PASSWORD == "TRUE") ? (object)ProtectedData.Protect(Encoding.UTF8.GetBytes(PASSWORD), null, DataProtectionScope.CurrentUser) : string.Empty);
                rkey.SetValue("SavePassword", SAVE_PASSWORD);
                rkey.SetValue("Authentification", AUTHENTIFICATION_TYPE);
                rkey.Close();
            }
        }
        public static void InitializeLogging(string type, string level)
        {
            ILoggerRepository hier = LogManager.GetRepository();
            // Clears appenders left by any earlier call, so a second call switches the destination
            // instead of adding to it. A type matching none of the four names leaves no appender
            // at all.
            hier.ResetConfiguration();
            // Events below this level are dropped; with ERROR, only ERROR and FATAL get through.
            hier.Threshold = LogManager.GetRepository().LevelMap[level];

            if (type == LOGGER_CONFIGURATION_ROLLING_FILE)
            {
                PatternLayout patternLayout = new PatternLayout(); //Layout se koristi da se naznači kako da se ispisuju zapisi

                patternLayout.ConversionPattern = "%date [%thread] %-5level %logger [%property{NDC}] - %message%newline";
                patternLayout.ActivateOptions();

                //Definisanje filea i postavka

                RollingFileAppender roller = new RollingFileAppender();

                // Rolling by size with two backups caps the log near 10,000,000 bytes per file and
                // three files in all: the current one plus .1 and .2, with the oldest dropped on
                // each roll. StaticLogFileName keeps the current file under the plain name.
                roller.MaxFileSize = 10000000;
                roller.MaxSizeRollBackups = 2;
                roller.RollingStyle = RollingFileAppender.RollingMode.Size;
                roller.StaticLogFileName = true;
                roller.File = APPLICATION_NAME + ".log";
                roller.Layout = patternLayout;

                // log4net applies the settings above only when ActivateOptions runs, so this call
                // must come after all of them.
                roller.ActivateOptions();

                BasicConfigurator.Configure(roller);
            }

            if (type == LOGGER_CONFIGURATION_FILE)
            {
                PatternLayout patternLayout = new PatternLayout(); //Layout se koristi da se naznači kako da se ispisuju zapisi
                patternLayout.ConversionPattern = "%date [%thread] %-5level %logger [%property{NDC}] - %message%newline";
                patternLayout.ActivateOptions();

                FileAppender fileAppender;

                fileAppender = new FileAppender();
                fileAppender.Layout = patternLayout;
                // Same file name as the rolling appender, but this one has no size limit.
                fileAppender.File = APPLICATION_NAME + ".log";
                fileAppender.ActivateOptions();

                BasicConfigurator.Configure(fileAppender);
            }

            if (type == LOGGER_CONFIGURATION_EVENTLOG)
            {
                PatternLayout patternLayout = new PatternLayout(); //Layout se koristi da se naznači kako da se ispisuju zapisi
                patternLayout.ConversionPattern = "%date [%thread] %-5level %logger [%property{NDC}] - %message%newline";
                patternLayout.ActivateOptions();

                EventLogAppender eventLogAppender;
                eventLogAppender = new EventLogAppender();
                eventLogAppender.Layout = patternLayout;
                // No log or source name is set here, so the appender's own defaults apply.
                eventLogAppender.ActivateOptions();

                BasicConfigurator.Configure(eventLogAppender);
            }

            if (type == LOGGER_CONFIGURATION_DATABASE)
            {
                AdoNetAppender adoNetAppender;
                adoNetAppender = new AdoNetAppender();
                // A buffer of one sends each event to the database as it happens instead of in
                // batches.
                adoNetAppender.BufferSize = 1;
                adoNetAppender.UseTransactions = false;
                adoNetAppender.CommandType = System.Data.CommandType.Text;
                adoNetAppender.CommandText = @" INSERT INTO Log ([Date],[Thread],[Level],[Logger],[Message]) " +
                                                        @" VALUES (@log_date, @thread, @log_level, @logger, @message)";
                adoNetAppender.ConnectionType = "System.Data.SqlClient.SqlConnection, System.Data, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";

                // Takes the connection string as it stands at this call; a later change to
                // CONNECTION_STRING does not reach this appender.
                adoNetAppender.ConnectionString = CONNECTION_STRING;

                AdoNetAppenderParameter param;

                param = new AdoNetAppenderParameter();
                param.ParameterName = "@log_date";
                // The event's raw timestamp is passed as a DateTime instead of formatted text.
                param.Layout = new RawTimeStampLayout();
                param.DbType = System.Data.DbType.DateTime;
                adoNetAppender.AddParameter(param);

                param = new AdoNetAppenderParameter();
                param.ParameterName = "@thread";
                param.Layout = new Layout2RawLayoutAdapter(new PatternLayout("%thread"));
                param.Size = 255;
                param.DbType = System.Data.DbType.String;
                adoNetAppender.AddParameter(param);

                param = new AdoNetAppenderParameter();
                param.Layout = new Layout2RawLayoutAdapter(new PatternLayout("%level"));
                param.ParameterName = "@log_level";
                param.Size = 50;
                param.DbType = System.Data.DbType.String;
                adoNetAppender.AddParameter(param);

                param = new AdoNetAppenderParameter();
                param.Layout = new Layout2RawLayoutAdapter(new PatternLayout("%logger"));
                param.ParameterName = "@logger";
                param.Size = 255;
                param.DbType = System.Data.DbType.String;
                adoNetAppender.AddParameter(param);

                param = new AdoNetAppenderParameter();
                param.Layout = new Layout2RawLayoutAdapter(new PatternLayout("%message"));
                param.ParameterName = "@message";
                // Size caps each string parameter's length; messages are limited to 4000
                // characters.
                param.Size = 4000;
                param.DbType = System.Data.DbType.String;
                adoNetAppender.AddParameter(param);

                param = new AdoNetAppenderParameter();
                param.Layout = new Layout2RawLayoutAdapter(new ExceptionLayout());
                param.ParameterName = "@exception";
                param.Size = 2000;
                param.DbType = System.Data.DbType.String;
                adoNetAppender.AddParameter(param);

                adoNetAppender.ActivateOptions();

                BasicConfigurator.Configure(adoNetAppender);
            }
        }
    }
}
