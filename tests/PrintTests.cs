/*
 * Drives Global.printList end to end and inspects the report it opens. A registered handler
 * answers the orientation dialog, the report window opens, and the tests check its ReportViewer's
 * data source and the generated report definition XML. Grid builds a four-column grid with one
 * hidden column, and Choose sets orientation and numbering. Preview prints and finds the single
 * open reportForm, and Definition and Values read elements out of the layout. Every test that
 * opens a report closes it, because Preview requires exactly one report window to be open.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Common.Tests
{
    public class PrintTests
    {
        private static DataGridView Grid()
        {
            DataGridView grid = new DataGridView();
            // Each column's DataPropertyName, width, value type and cell style feed the report's
            // data columns, column widths, formats and alignments; Skriveno is hidden and Iznos is
            // the only column with a format.
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Sifra", Width = 60, ValueType = typeof(string) });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Naziv", Width = 140, ValueType = typeof(string), DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter } });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Skriveno", Width = 80, ValueType = typeof(int?), Visible = false });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Iznos", Width = 50, ValueType = typeof(decimal?), DefaultCellStyle = { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight } });
            grid.Rows.Add("001", "Pregled", 7, 12.5m);
            // The null in the hidden column becomes DBNull in the report's table.
            grid.Rows.Add("002", "Kontrola", null, 8m);
            return grid;
        }

        private static void Choose(bool landscape, bool numbering)
        {
            // Registers the answer before the print call that opens the dialog: one radio button
            // picks landscape or portrait, the check box turns the record-number column on or off,
            // and the OK button confirms.
            Dialog.Answer<uslovOrijentacija>(form =>
            {
                Dialog.Find<RadioButton>(form, landscape ? "rbPolozeno" : "rbUspravno").Checked = true;
                Dialog.Find<CheckBox>(form, "chkNumerisanje").Checked = numbering;
                Dialog.Click(form, "btnUredu");
            });
        }

        /// <summary>
        /// Prints with preview and gives the report form's viewer; the form is closed by the caller.
        /// </summary>
        private static ReportViewer Preview(DataGridView grid)
        {
            Global.printList(grid, true);
            // Single throws if no report window or more than one is open, so a window left open by
            // an earlier test would fail this one.
            reportForm form = Application.OpenForms.OfType<reportForm>().Single();
            return form.Controls.OfType<ReportViewer>().Single();
        }

        private static XmlDocument Definition(ReportViewer viewer)
        {
            // Reads the report layout XML held in LocalReport's non-public field definition, so
            // the tests can check the generated layout itself.
            return (XmlDocument)typeof(LocalReport).GetField("definition", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer.LocalReport);
        }

        private static string[] Values(XmlDocument definition, string element)
        {
            // Gives the inner text of every element with that tag, in document order, which puts
            // header cells before detail cells.
            return definition.GetElementsByTagName(element).Cast<XmlElement>().Select(e => e.InnerText).ToArray();
        }

        [Fact]
        public void PrintList_ShowsTheGridInTheReportWindow()
        {
            Choose(true, true);
            ReportViewer viewer = Preview(Grid());
            try
            {
                // The report binds one data source named MyData, whose value is a DataTable built
                // from the grid.
                ReportDataSource source = viewer.LocalReport.DataSources.Single();
                Assert.Equal("MyData", source.Name);
                DataTable table = (DataTable)source.Value;
                // The hidden column is still in the data table, though it gets no report column
                // below.
                Assert.Equal(new[] { "Sifra", "Naziv", "Skriveno", "Iznos" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // Nullable numbers are written with a leading space, an empty cell as DBNull.
                Assert.Equal(new object[] { "001", "Pregled", 7.ToString(" 0"), 12.5m.ToString(" 0.00") }, table.Rows[0].ItemArray);
                Assert.Equal(DBNull.Value, table.Rows[1]["Skriveno"]);
                Assert.Equal(2, viewer.Controls.OfType<DataGridView>().Single().Rows.Count);

                XmlDocument definition = Definition(viewer);
                // Landscape puts the long A4 side across. The column widths checked next split
                // 27.2 cm over 250 pixels of visible width, e.g. 27.2 × 140 / 250 = 15.232,
                // written 15.2cm.
                Assert.Equal(new[] { "29.7cm", "21cm" }, Values(definition, "PageWidth").Concat(Values(definition, "PageHeight")));
                // 27.7 cm less 0.5 cm for the record number, shared 60 : 140 : 50.
                Assert.Equal(new[] { "0.5cm", "6.5cm", "15.2cm", "5.4cm" }, Values(definition, "TablixColumn"));
                // Header texts come first, with Rb. over the row number, then one field expression
                // per visible column; the hidden Skriveno gets neither.
                Assert.Equal(new[] { "Report", "Rb.", "Sifra", "Naziv", "Iznos", "=RowNumber(Nothing)", "=Fields!Sifra.Value", "=Fields!Naziv.Value", "=Fields!Iznos.Value" }, Values(definition, "Value"));
                // Only Iznos has a format, taken from its N2 cell style.
                Assert.Equal(new[] { "N2" }, Values(definition, "Format"));
                // Alignments follow the cell styles: Naziv's MiddleCenter gives Center, Iznos's
                // MiddleRight gives Right and Sifra's default gives Left. The row number is
                // right-aligned in both header and body.
                Assert.Equal(new[] { "Left", "Right", "Left", "Center", "Right", "Right", "Left", "Center", "Right" }, Values(definition, "TextAlign"));
            }
            finally
            { viewer.FindForm().Close(); }
        }

        [Fact]
        public void PrintList_ShowsTheRowsOfAGridLaidOutByTheLibraryAndBoundToATable()
        {
            // A bound table of seven columns, five of them decimal, shows that printList takes the
            // rows of a data-bound grid.
            DataTable table = new DataTable();
            table.Columns.Add("Usluga");
            table.Columns.Add("Naziv");
            foreach (string column in new[] { "Kolicina", "BrojBodova", "VrijednostBoda", "Cijena", "Iznos" })
            { table.Columns.Add(column, typeof(decimal)); }
            table.Rows.Add("U-001", "Opšti pregled", 1m, 10m, 2.5m, 25m, 25m);
            table.Rows.Add("U-002", "Analiza krvi", 2m, 6m, 2.5m, 15m, 30m);
            DataGridView grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false };
            // SetupKUColumnProperties lays out the columns; with AutoGenerateColumns off, no extra
            // columns come from the table itself.
            Global.SetupKUColumnProperties(ref grid);
            grid.DataSource = table;
            // The grid is hosted in a shown form so that its binding to the table fills its rows
            // before printing.
            using (Form host = new Form())
            {
                host.Controls.Add(grid);
                host.Show();
                Choose(true, true);
                ReportViewer viewer = Preview(grid);
                // The window is closed at once; the viewer's data source can still be read
                // afterwards.
                viewer.FindForm().Close();

                // The report's table holds every value as text, as it is.
                DataTable printed = (DataTable)viewer.LocalReport.DataSources.Single().Value;
                // Each cell is compared with Convert.ToString of the original value, so 2.5m must
                // print as 2.5 and 25m as 25.
                Assert.Equal(table.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(Convert.ToString).ToArray()), printed.Rows.Cast<DataRow>().Select(r => r.ItemArray.Cast<string>().ToArray()));
            }
        }

        [Fact]
        public void PrintList_PortraitWithoutNumbering()
        {
            // Portrait without numbering leaves out the record-number column, so the visible
            // columns share the whole usable width.
            Choose(false, false);
            ReportViewer viewer = Preview(Grid());
            viewer.FindForm().Close();

            XmlDocument definition = Definition(viewer);
            Assert.Equal(new[] { "21cm", "29.7cm" }, Values(definition, "PageWidth").Concat(Values(definition, "PageHeight")));
            // The expected widths split 19 cm, which is 21 cm less the same 2 cm that separates
            // 29.7 from 27.7, as 60 : 140 : 50; e.g. 19 × 60 / 250 = 4.56, written 4.6cm.
            Assert.Equal(new[] { "4.6cm", "10.6cm", "3.8cm" }, Values(definition, "TablixColumn"));
            Assert.DoesNotContain("=RowNumber(Nothing)", Values(definition, "Value"));
        }

        [Fact]
        public void PrintList_CancelShowsNoReport()
        {
            // Cancel closes the orientation dialog, and printList must then open no report window.
            Dialog.Answer<uslovOrijentacija>(form => Dialog.Click(form, "btnOdustani"));
            Global.printList(Grid(), true);
            Assert.Empty(Application.OpenForms.OfType<reportForm>());
        }

        [Fact]
        public void PrikaziGresku_ShowsTheMessageAndTheDetails()
        {
            string[] shown = null;
            // Reads the three named controls while the error window is open, then closes it so
            // that PrikaziGresku returns.
            Dialog.Answer<ErrorForm>(form =>
            {
                shown = new[] { "lblPoruka", "txtGreska", "txtDetalji" }.Select(name => form.Controls[name].Text).ToArray();
                Dialog.Click(form, "btnZatvori");
            });

            Global.PrikaziGresku("Snimanje nije uspjelo.", new InvalidOperationException("Veza je prekinuta.", new TimeoutException("Isteklo vrijeme.")));

            Assert.Equal("Snimanje nije uspjelo.", shown[0]);
            Assert.Equal("Veza je prekinuta.", shown[1]);
            // The details text holds the type-qualified messages of both the exception and its
            // inner exception.
            Assert.Contains("System.InvalidOperationException: Veza je prekinuta.", shown[2]);
            Assert.Contains("System.TimeoutException: Isteklo vrijeme.", shown[2]);
        }
    }
}
