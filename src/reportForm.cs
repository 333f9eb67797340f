using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Common
{
    /// <summary>
    /// Shows or prints a local report through the report viewer.
    /// </summary>
    public class reportForm : Form
    {
        private ReportViewer reportViewer;

        public reportForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            reportViewer = new ReportViewer { Name = "reportViewer", Dock = DockStyle.Fill };
            Text = "Izvještaj";
            ClientSize = new System.Drawing.Size(800, 600);
            WindowState = FormWindowState.Maximized;
            Controls.Add(reportViewer);
        }

        /// <summary>
        /// Loads reportDefinition, binds each of tableNames under the data-source name at the same
        /// index, sets the parameters by name and value (hidden when named in hiddenParameters),
        /// then shows the report (as an MDI child when mdiParent is given) or, without preview,
        /// prints it.
        /// </summary>
        public void showForm(Form mdiParent, DataSet data, string[] tableNames, Stream reportDefinition, string[] dataSourceNames, string[] parameterNames, string[] parameterValues, string[] hiddenParameters, string reportName, bool printPreview)
        {
            reportViewer.LocalReport.LoadReportDefinition(reportDefinition);
            reportViewer.LocalReport.DisplayName = reportName;
            for (int i = 0; i < tableNames.Length; i++)
            { reportViewer.LocalReport.DataSources.Add(new ReportDataSource(dataSourceNames[i], data.Tables[tableNames[i]])); }

            List<ReportParameter> parameters = new List<ReportParameter>();
            for (int i = 0; i < parameterNames.Length; i++)
            { parameters.Add(new ReportParameter(parameterNames[i], parameterValues[i], Array.IndexOf(hiddenParameters, parameterNames[i]) < 0)); }
            if (parameters.Count > 0)
            { reportViewer.LocalReport.SetParameters(parameters); }

            if (!printPreview)
            {
                // The form is never shown for printing, so it is disposed here, also when printing fails.
                try
                { reportViewer.PrintDialog(); }
                finally
                { Dispose(); }
                return;
            }

            Text = reportName;
            MdiParent = mdiParent;
            reportViewer.RefreshReport();
            Show();
        }
    }
}
