using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Sign-in of the USP program: like LoginForm, with a choice of Windows or SQL Server sign-in
    /// that sets AUTHENTIFICATION_TYPE.
    /// </summary>
    public class AuthentificationForm : LoginForm
    {
        protected RadioButton rbWindows;
        protected RadioButton rbSqlServer;

        public AuthentificationForm()
        {
            rbWindows = new RadioButton { Name = "rbWindows", Text = "Windows prijava", Location = new Point(12, 12), AutoSize = true };
            rbSqlServer = new RadioButton { Name = "rbSqlServer", Text = "SQL Server prijava", Location = new Point(160, 12), AutoSize = true };
            foreach (Control control in Controls)
            { control.Top += 30; }
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 30);
            Controls.AddRange(new Control[] { rbWindows, rbSqlServer });
            rbWindows.CheckedChanged += new EventHandler(rbWindows_CheckedChanged);
            rbWindows.Checked = Configuration.AUTHENTIFICATION_TYPE == "WINDOWS";
            rbSqlServer.Checked = !rbWindows.Checked;
            Text = "Prijava - " + Configuration.DATABASE;
        }

        private void rbWindows_CheckedChanged(object sender, EventArgs e)
        {
            txtKorisnik.Enabled = !rbWindows.Checked;
            txtLozinka.Enabled = !rbWindows.Checked;
        }

        protected override SqlConnectionStringBuilder NapraviConnectionString()
        {
            SqlConnectionStringBuilder builder = base.NapraviConnectionString();
            if (rbWindows.Checked)
            {
                builder.Remove("User ID");
                builder.Remove("Password");
                builder.IntegratedSecurity = true;
            }
            return builder;
        }

        protected override void SacuvajPodesavanja()
        {
            base.SacuvajPodesavanja();
            Configuration.AUTHENTIFICATION_TYPE = rbWindows.Checked ? "WINDOWS" : "SQLSERVER";
        }
    }
}
