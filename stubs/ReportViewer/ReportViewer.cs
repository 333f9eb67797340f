// Stand-in for Microsoft's report viewer (Microsoft.Reporting.WinForms), which can't be had here.
// It renders no report: RefreshReport shows the bound tables' rows in a read-only grid under the
// report's name, and PrintDialog prints those rows as lines of text on the default printer.
// Only the members that the library calls are here.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly Label naslov = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font("Tahoma", 11F, FontStyle.Bold) };
        private readonly DataGridView tabela = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Controls.Add(tabela);
            Controls.Add(naslov);
        }

        public LocalReport LocalReport { get; private set; }

        public void RefreshReport()
        {
            naslov.Text = LocalReport.DisplayName;
            tabela.DataSource = LocalReport.Rows();
        }

        /// <summary>
        /// Prints at once on the default printer, with no dialog.
        /// </summary>
        public DialogResult PrintDialog()
        {
            DataTable rows = LocalReport.Rows();
            List<string> lines = new List<string> { LocalReport.DisplayName, "" };
            lines.Add(string.Join(" | ", rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            lines.AddRange(rows.Rows.Cast<DataRow>().Select(r => string.Join(" | ", r.ItemArray)));

            int next = 0;
            using (PrintDocument document = new PrintDocument { DocumentName = LocalReport.DisplayName })
            using (Font font = new Font(FontFamily.GenericMonospace, 9F))
            {
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Count && y + font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    e.HasMorePages = next < lines.Count;
                };
                document.Print();
            }
            return DialogResult.OK;
        }
    }

    public class LocalReport
    {
        private readonly XmlDocument definition = new XmlDocument();
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        public string DisplayName { get; set; }
        public IList<ReportDataSource> DataSources { get; private set; }

        public void LoadReportDefinition(Stream reportDefinition)
        {
            definition.Load(reportDefinition);
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            this.parameters.AddRange(parameters);
        }

        /// <summary>
        /// The rows of every bound table, in one table.
        /// </summary>
        internal DataTable Rows()
        {
            DataTable rows = new DataTable();
            // The real LocalReport also takes lists, BindingSources and other enumerables as a
            // data source's Value and matches each Name to a dataset of the report. This stub
            // casts every Value to DataTable, so any other value throws InvalidCastException. It
            // also ignores Name and merges all sources into one table.
            foreach (ReportDataSource source in DataSources)
            { rows.Merge((DataTable)source.Value); }
            return rows;
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Values = new List<string> { value };
            Visible = visible;
        }

        public string Name { get; private set; }
        public List<string> Values { get; private set; }
        public bool Visible { get; private set; }
    }
}
