using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using log4net;
using Xunit;

namespace Common.Tests
{
    public class DataTests
    {
        public DataTests()
        {
            Configuration.CONNECTION_STRING = StandIn.ConnectionString();
        }

        [Fact]
        public void InitializeApplication_LoadsTheProjectAndUserRows()
        {
            // The apostrophe in the login name checks that the name reaches the lookup query
            // unchanged. User 2 is deleted first so that the insert can't collide with a row left
            // by an earlier run.
            StandIn.Scalar("DELETE FROM [User] WHERE UserID = 2; INSERT INTO [User] (UserID, LoginName) VALUES (2, @name)", new SqlParameter("@name", "O'Neil"));
            Configuration.APPLICATION_NAME = "Primjer";
            Configuration.USER_NAME = "O'Neil";

            Assert.True(Configuration.InitializeApplication());
            Assert.Equal(1, Configuration.PROJECT_DATA.ProjectID);
            Assert.Equal("Primjer", Configuration.PROJECT_DATA.ProjectName);
            Assert.Equal(2, Configuration.USER_DATA.UserID);
            Assert.Equal("O'Neil", Configuration.USER_DATA.LoginName);

            Project loaded = Configuration.PROJECT_DATA;
            // An application name with no project row must leave PROJECT_DATA as the very same
            // object, neither replaced nor cleared.
            Configuration.APPLICATION_NAME = "Nepoznat";
            Configuration.InitializeApplication();
            Assert.Same(loaded, Configuration.PROJECT_DATA);
        }

        [Theory]
        [InlineData("File")]
        [InlineData("RollingFile")]
        [InlineData("EventLog")]
        [InlineData("DataBase")]
        public void InitializeLogging_WritesErrorsWhereTheTypeSays(string type)
        {
            Configuration.APPLICATION_NAME = "Log" + type;
            string message = "Greška " + type + " " + Guid.NewGuid();
            Configuration.InitializeLogging(type, "ERROR");
            ILog log = LogManager.GetLogger("Common.Tests.Logging");
            log.Error(message);
            log.Warn("Upozorenje " + message);
            // Resetting closes the appenders, so anything they buffer is written before the checks
            // below.
            LogManager.GetRepository().ResetConfiguration();

            if (type == "DataBase")
            {
                Assert.Equal("ERROR", StandIn.Scalar("SELECT [Level] FROM Log WHERE [Message] = @message", new SqlParameter("@message", message)));
                Assert.Equal("Common.Tests.Logging", StandIn.Scalar("SELECT [Logger] FROM Log WHERE [Message] = @message", new SqlParameter("@message", message)));
                // With level ERROR the warning must be filtered out. The LIKE counts warnings from
                // every case of the theory, so none may reach the table.
                Assert.Equal(0, StandIn.Scalar("SELECT COUNT(*) FROM Log WHERE [Message] LIKE 'Upozorenje%'"));
                return;
            }
            // Under Mono's local event log the entries are files in the folder after the local:
            // prefix of MONO_EVENTLOG_TYPE. The other types write under the working directory,
            // which is searched with its subfolders; exactly one file may hold the message.
            string folder = type == "EventLog" ? Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length) : ".";
            string[] written = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(File.ReadAllText).Where(text => text.Contains(message)).ToArray();
            Assert.Single(written);
            Assert.Contains("ERROR", written[0]);
            Assert.DoesNotContain("Upozorenje", written[0]);
            if (type != "EventLog")
            { Assert.True(File.Exists(Configuration.APPLICATION_NAME + ".log")); }
        }
    }
}
