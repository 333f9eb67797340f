using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Common
{
    /// <summary>
    /// Writes an RDL report definition (2008 schema) listing one table of the data set "MyData"
    /// on an A4 page with 1 cm margins: one column for each of SelectedFields, and with
    /// InsertRecordNumber a first 0.5 cm column with the row number.
    /// </summary>
    public class RdlGenerator
    {
        private const string RdlNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";

        /// <summary>0 portrait, otherwise landscape.</summary>
        public int Orijentation;
        public bool InsertRecordNumber;
        public List<string> AllFields = new List<string>();
        public List<string> SelectedFields = new List<string>();
        public List<string> FieldNames = new List<string>();
        public List<string> FieldWidths = new List<string>();
        public List<string> FieldFormats = new List<string>();
        public List<string> FieldAlignments = new List<string>();
        public string ReportName = "Report";

        public void WriteXml(Stream stream)
        {
            bool polozeno = Orijentation != 0;
            string width = polozeno ? "27.7cm" : "19cm";
            // Each column: header, value, width, format, alignment.
            List<string[]> columns = new List<string[]>();
            if (InsertRecordNumber)
            { columns.Add(new string[] { "Rb.", "=RowNumber(Nothing)", "0.5cm", "", "Right" }); }
            for (int i = 0; i < SelectedFields.Count; i++)
            { columns.Add(new string[] { SelectedFields[i], "=Fields!" + FieldNames[i] + ".Value", FieldWidths[i], FieldFormats[i], FieldAlignments[i] }); }

            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("Report", RdlNamespace);
                w.WriteStartElement("DataSources");
                w.WriteStartElement("DataSource");
                w.WriteAttributeString("Name", "DummyDataSource");
                w.WriteStartElement("ConnectionProperties");
                w.WriteElementString("DataProvider", "SQL");
                w.WriteElementString("ConnectString", "");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();

                w.WriteStartElement("DataSets");
                w.WriteStartElement("DataSet");
                w.WriteAttributeString("Name", "MyData");
                w.WriteStartElement("Query");
                w.WriteElementString("DataSourceName", "DummyDataSource");
                w.WriteElementString("CommandText", "");
                w.WriteEndElement();
                w.WriteStartElement("Fields");
                foreach (string field in AllFields)
                {
                    w.WriteStartElement("Field");
                    w.WriteAttributeString("Name", field);
                    w.WriteElementString("DataField", field);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();

                w.WriteStartElement("Body");
                w.WriteStartElement("ReportItems");
                WriteTextbox(w, "Naslov", ReportName, "", "Left", true);
                w.WriteElementString("Top", "0cm");
                w.WriteElementString("Left", "0cm");
                w.WriteElementString("Height", "0.8cm");
                w.WriteElementString("Width", width);
                w.WriteEndElement();

                w.WriteStartElement("Tablix");
                w.WriteAttributeString("Name", "Tabela");
                w.WriteStartElement("TablixBody");
                w.WriteStartElement("TablixColumns");
                foreach (string[] column in columns)
                {
                    w.WriteStartElement("TablixColumn");
                    w.WriteElementString("Width", column[2]);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("TablixRows");
                for (int row = 0; row < 2; row++)
                {
                    w.WriteStartElement("TablixRow");
                    w.WriteElementString("Height", "0.6cm");
                    w.WriteStartElement("TablixCells");
                    for (int i = 0; i < columns.Count; i++)
                    {
                        w.WriteStartElement("TablixCell");
                        w.WriteStartElement("CellContents");
                        if (row == 0)
                        { WriteTextbox(w, "Zaglavlje" + i, columns[i][0], "", columns[i][4], true); }
                        else
                        { WriteTextbox(w, "Polje" + i, columns[i][1], columns[i][3], columns[i][4], false); }
                        w.WriteEndElement();
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();

                w.WriteStartElement("TablixColumnHierarchy");
                w.WriteStartElement("TablixMembers");
                foreach (string[] column in columns)
                { w.WriteElementString("TablixMember", ""); }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteStartElement("TablixRowHierarchy");
                w.WriteStartElement("TablixMembers");
                w.WriteStartElement("TablixMember");
                w.WriteElementString("KeepWithGroup", "After");
                w.WriteElementString("RepeatOnNewPage", "true");
                w.WriteEndElement();
                w.WriteStartElement("TablixMember");
                w.WriteStartElement("Group");
                w.WriteAttributeString("Name", "Detalji");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteElementString("DataSetName", "MyData");
                w.WriteElementString("Top", "1cm");
                w.WriteElementString("Left", "0cm");
                w.WriteElementString("Height", "1.2cm");
                w.WriteElementString("Width", width);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteElementString("Height", "2.2cm");
                w.WriteEndElement();

                w.WriteElementString("Width", width);
                w.WriteStartElement("Page");
                w.WriteElementString("PageHeight", polozeno ? "21cm" : "29.7cm");
                w.WriteElementString("PageWidth", polozeno ? "29.7cm" : "21cm");
                foreach (string margin in new string[] { "LeftMargin", "RightMargin", "TopMargin", "BottomMargin" })
                { w.WriteElementString(margin, "1cm"); }
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a Textbox and leaves it open, so that a caller may add its position before
        /// closing it; inside a table cell the caller closes it at once.
        /// </summary>
        private static void WriteTextbox(XmlWriter w, string name, string value, string format, string alignment, bool bold)
        {
            w.WriteStartElement("Textbox");
            w.WriteAttributeString("Name", name);
            w.WriteElementString("CanGrow", "true");
            w.WriteElementString("KeepTogether", "true");
            w.WriteStartElement("Paragraphs");
            w.WriteStartElement("Paragraph");
            w.WriteStartElement("TextRuns");
            w.WriteStartElement("TextRun");
            w.WriteElementString("Value", value);
            w.WriteStartElement("Style");
            if (bold)
            { w.WriteElementString("FontWeight", "Bold"); }
            if (!string.IsNullOrEmpty(format))
            { w.WriteElementString("Format", format); }
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteStartElement("Style");
            w.WriteElementString("TextAlign", alignment);
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteStartElement("Style");
            w.WriteStartElement("Border");
            w.WriteElementString("Style", "Solid");
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
