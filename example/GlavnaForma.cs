using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Controls;
using Privitec.Controls;

namespace Example
{
    /// <summary>
    /// Who is signed in, a grid of services, fields that Enter moves between, and printing.
    /// </summary>
    public class GlavnaForma : Form
    {
        private FluxDataGridView dgUsluge = new FluxDataGridView();

        public GlavnaForma()
        {
            string[] uloge = new[] { Configuration.ADMINISTRATOR, Configuration.MANAGER, Configuration.USER }.Where(Thread.CurrentPrincipal.IsInRole).ToArray();
            Label lblKorisnik = new Label { Location = new Point(12, 12), Size = new Size(660, 40), Text =
                "Korisnik: " + Configuration.USER_DATA.LoginName + " (" + Configuration.USER_DATA.UserID + "), projekat: " + Configuration.PROJECT_DATA.ProjectName +
                Environment.NewLine + "Uloge: " + string.Join(", ", uloge) };

            TextBox txtUsluga = new TextBox { Location = new Point(90, 60), Width = 100, Text = "U-001" };
            NumericUpDown nudKolicina = new NumericUpDown { Location = new Point(290, 60), Width = 80, Value = 1 };
            LookUp lookKomitent = new LookUp { Location = new Point(470, 60), Width = 120 };
            Control[] polja = { new Label { Text = "Usluga:", Location = new Point(12, 63), AutoSize = true }, txtUsluga,
                new Label { Text = "Količina:", Location = new Point(210, 63), AutoSize = true }, nudKolicina,
                new Label { Text = "Komitent:", Location = new Point(390, 63), AutoSize = true }, lookKomitent };

            DataTable usluge = new DataTable();
            foreach (string kolona in new[] { "Usluga", "Naziv", "Veza", "Komitent" })
            { usluge.Columns.Add(kolona); }
            foreach (string kolona in new[] { "Kolicina", "BrojBodova", "VrijednostBoda", "Cijena", "Iznos" })
            { usluge.Columns.Add(kolona, typeof(decimal)); }
            usluge.Rows.Add("U-001", "Opšti pregled", "", "K-10", 1m, 10m, 2.5m, 25m, 25m);
            usluge.Rows.Add("U-002", "Laboratorijska analiza krvi", "U-001", "K-10", 2m, 6m, 2.5m, 15m, 30m);
            usluge.Rows.Add("U-003", "Rendgenski snimak", "", "K-12", 1m, 20m, 2.5m, 50m, 50m);
            Global.SetupUslugeColumnProperties(ref dgUsluge);
            dgUsluge.AutoGenerateColumns = false;
            dgUsluge.DataSource = usluge;
            dgUsluge.Location = new Point(12, 95);
            dgUsluge.Size = new Size(660, 220);
            dgUsluge.AllowUserToAddRows = false;
            dgUsluge.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Button btnPregled = new Button { Text = "Pregled štampe", Location = new Point(432, 326), Width = 115, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button btnStampa = new Button { Text = "Štampa", Location = new Point(557, 326), Width = 115, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnPregled.Click += (sender, e) => Stampaj(true);
            btnStampa.Click += (sender, e) => Stampaj(false);

            Text = "Primjer - " + Configuration.APPLICATION_NAME;
            ClientSize = new Size(684, 360);
            KeyPreview = true;
            KeyDown += (sender, e) => Global.Kretanje(sender, e, this);
            Controls.Add(lblKorisnik);
            Controls.AddRange(polja);
            Controls.AddRange(new Control[] { dgUsluge, btnPregled, btnStampa });
        }

        private void Stampaj(bool pregled)
        {
            try
            { Global.printList(dgUsluge, pregled); }
            catch (Exception ex)
            { Global.PrikaziGresku("Štampa nije uspjela.", ex); }
        }
    }
}
