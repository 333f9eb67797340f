/*
 * Static helpers for the Windows Forms screens: fixed column layouts for DataGridViews, printing a
 * grid through a generated report, writing a fiscal printer file, keyboard focus movement,
 * spelling an amount in words, a check digit over twelve digits and zero padding. The Setup
 * routines and printList meet through column metadata: the layouts set DataPropertyName, Width,
 * visibility, DefaultCellStyle.Format and Alignment, and printList turns exactly those into report
 * field names, widths, formats and alignments. Every Setup routine appends its columns with
 * AddRange and never clears the grid, so calling one twice on a grid yields two sets of columns
 * with repeated DataPropertyName values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using log4net;

namespace Common
{
    /// <summary>
    /// Holds only static members; an instance carries no state of its own.
    /// </summary>
    public sealed class Global
    {
        /// <summary>
        /// Shared Protokol reference that starts null and is not assigned anywhere in this class,
        /// so any reader has to allow for null.
        /// </summary>
        public static Protokol protokol = null;
        /// <summary>
        /// Shared decimal that starts at zero; any screen can overwrite it and every reader sees
        /// the last value written.
        /// </summary>
        public static decimal vrijednostBoda = 0;
        /// <summary>
        /// Shared Rectangle; being a struct it starts with X, Y, Width and Height all zero until
        /// something assigns it.
        /// </summary>
        public static System.Drawing.Rectangle velicinaMDICLient;

        /// <summary>
        /// Returns true for any department when the user's domain is not MIDAVO; on that domain it
        /// returns true only when odjeljenje is not exactly an empty string. A null odjeljenje also
        /// passes, because null compares unequal to "", so the only value refused there is "".
        /// </summary>
        public static bool CanSavePatient(string odjeljenje)
        {
            return (Environment.UserDomainName != "MIDAVO") || (odjeljenje != "");
        }

        /// <summary>
        /// Copies every data row of the grid into a one-table DataSet, asks through the
        /// uslovOrijentacija dialog for orijentacija and numerisanje, then builds a report
        /// definition whose fields are the visible columns with positive width and opens reportForm
        /// with the data and that definition. printPreview is only forwarded to showForm.
        /// Cancelling the dialog returns without showing anything. The dialog is modal, so the
        /// whole method runs on the calling UI thread until the user answers.
        /// </summary>
        public static void printList(DataGridView dg, bool printPreview)
        {
            // The table is wrapped in a DataSet because showForm takes a DataSet together with a
            // list of its table names.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            
            // The name reaches showForm through ds.Tables[0].TableName at the end, so this one
            // assignment is the only place to change it.
            dt.TableName = "MyTable";

            // Every grid column gets a table column, hidden or not, so table column i always
            // matches grid cell i in the copy loop below and the column counts stay equal.
            foreach (DataGridViewColumn col in dg.Columns)
            {
                // A column added by name alone has type System.String. An empty DataPropertyName
                // gets a generated name such as Column1, and a name already in the table throws
                // DuplicateNameException, which happens if a Setup routine ran twice on the same
                // grid.
                dt.Columns.Add(col.DataPropertyName);
            }

            foreach (DataGridViewRow row in dg.Rows)
            {

                // The placeholder row shown at the bottom of a grid that allows adding rows holds
                // no data and is left out of the table.
                if (!row.IsNewRow)
                {
                    DataRow dRow = dt.NewRow();
                    // Values are copied by position, relying on the one-to-one column order built
                    // above.
                    for (int i = 0; i < dg.Columns.Count; i++)
                    {
                        var val = row.Cells[i].Value;
                        if (val != null)
                        {
                            // Only Nullable<T> column types are reformatted; a plain decimal or
                            // int ValueType, or none (Mono sets none on bound columns), gives null
                            // here and the value is stored as it is. The format " 0.00" (with a
                            // space after the colon) prints a leading space in the current
                            // culture, so 12.5 becomes " 12.50".
                            var type = dg.Columns[i].ValueType == null ? null : Nullable.GetUnderlyingType(dg.Columns[i].ValueType);
                            if (type != null)
                            {
                                // Type names are compared as strings, so only Nullable<decimal>
                                // and Nullable<int> are formatted; another nullable type such as
                                // Nullable<double> keeps its raw value.
                                if (type.FullName == "System.Decimal")
                                    val = String.Format("{0: 0.00}", val);
                                if (type.FullName == "System.Int32")
                                    val = String.Format("{0: 0}", val);
                            }
                        }
                        // A null cell is stored as DBNull.Value, the DataRow form of a missing
                        // value; otherwise the possibly reformatted val is stored.
                        dRow[i] = row.Cells[i].Value == null ? DBNull.Value : val;
                    }

                    dt.Rows.Add(dRow);

                }
            }
            // The table is attached before the dialog opens, so cancelling discards a fully built
            // DataSet.
            ds.Tables.Add(dt);

            // The dialog supplies two settings that are read later: orijentacija, where 0 selects
            // the 19.0 cm body width and any other value 27.7 cm, and numerisanje, which sets
            // InsertRecordNumber and takes 0.5 cm off that width.
            uslovOrijentacija dl = new uslovOrijentacija();
            if (dl.ShowDialog() == DialogResult.Cancel)
            {
                // The dialog is disposed on both exits; on the normal path disposal waits until
                // its last field has been read.
                dl.Dispose();
                return;
            }

            // ms receives the generated definition and is handed to reportForm afterwards; it is
            // not closed here.
            var ms = new MemoryStream();
            // gen collects the field lists and page settings, and only the values set before
            // WriteXml go into the written definition.
            RdlGenerator gen = new RdlGenerator();
            var fieldHeaders = new List<string>();
            var fieldNames = new List<string>();
            var fieldAlignments = new List<string>();
            var fieldWidths = new List<string>();
            var fieldFormats = new List<string>();
            // The same two dialog values also shape maxWidth below, so the field widths agree with
            // the page orientation and the space left for numbering.
            gen.Orijentation = dl.orijentacija;
            gen.InsertRecordNumber = dl.numerisanje;

            // Sum in pixels of the widths of the columns that enter the report; each one is later
            // scaled by maxWidth / width.
            float width = 0;

            for (int i = 0; i < dg.Columns.Count; i++)
            {
                // Hidden and zero-width columns still have data in the table but get no report
                // field, so the five field lists below stay the same length and in the same order.
                if ((!dg.Columns[i].Visible) || (dg.Columns[i].Width <= 0))
                    continue;
                // DataPropertyName, not HeaderText, serves as both heading and field name, so the
                // printed heading is the bound property name, for example Kolicina rather than
                // Količina.
                fieldHeaders.Add(dg.Columns[i].DataPropertyName);
                fieldNames.Add(dg.Columns[i].DataPropertyName);
                width += dg.Columns[i].Width;
                // Stored as pixel text for now; the loop after this one rewrites each entry in
                // centimetres.
                fieldWidths.Add(dg.Columns[i].Width.ToString());
                // Formats such as N0, N2 or dd.MM.yyyy set by the Setup routines travel to the
                // report as they stand; a column without a format passes the style's default, an
                // empty string.
                fieldFormats.Add(dg.Columns[i].DefaultCellStyle.Format);
                var alignment =
                    dg.Columns[i].DefaultCellStyle.Alignment;

                // Any of the three vertical positions collapses to one horizontal word; the Left
                // variants and NotSet all fall into the default branch and print left-aligned.
                switch (alignment)
                {
                    case DataGridViewContentAlignment.TopCenter:
                    case DataGridViewContentAlignment.BottomCenter:
                    case DataGridViewContentAlignment.MiddleCenter:
                        fieldAlignments.Add("Center");
                        break;
                    case DataGridViewContentAlignment.TopRight:
                    case DataGridViewContentAlignment.BottomRight:
                    case DataGridViewContentAlignment.MiddleRight:
                        fieldAlignments.Add("Right");
                        break;
                    default:
                        fieldAlignments.Add("Left");
                        break;
                }
            }

            // Printable width in centimetres: 19.0 for orijentacija 0 and 27.7 for any other
            // value. With numerisanje on, 0.5 cm is subtracted, so portrait with numbering leaves
            // 18.5.
            float maxWidth = (dl.orijentacija == 0) ? 19.0f : 27.7f;
            maxWidth -= dl.numerisanje ? 0.5f : 0;
            for (int i = 0; i < fieldWidths.Count; i++)
            {
                // Proportional scaling: with 18.5 cm and visible widths 60, 120 and 190 pixels
                // (total 370), the fields become 60*18.5/370 = 3.0, 6.0 and 9.5 cm, filling the
                // width exactly. The entries are integer text without separators, so float.Parse
                // reads them in any culture. When no column qualifies, width stays 0 but the list
                // is empty and no division happens.
                float fieldWidth = float.Parse(fieldWidths[i]) * maxWidth / width;
                // ToString("0.0") rounds to one decimal in the current culture, which may write a
                // comma; Replace forces a dot, so 3,0 becomes 3.0cm. Rounding can make the sum of
                // the fields differ from maxWidth by a few tenths.
                fieldWidths[i] = fieldWidth.ToString("0.0").Replace(",", ".") + "cm";
            }

            // Every read of dl's fields is above this line, and their values already sit in gen
            // and maxWidth.
            dl.Dispose();
            // AllFields and SelectedFields receive the same list object, so every visible column
            // counts as selected.
            gen.AllFields = fieldHeaders;
            gen.SelectedFields = fieldHeaders;
            gen.FieldNames = fieldNames;
            gen.FieldWidths = fieldWidths;
            gen.FieldFormats = fieldFormats;
            gen.FieldAlignments = fieldAlignments;

            var reportName = "Report";
            gen.ReportName = reportName;
            // The generator writes into the memory stream, which leaves its position at the end of
            // what was written.
            gen.WriteXml(ms);

            // Rewound so the report form reads the definition from its first byte instead of from
            // the end.
            ms.Position = 0;
            reportForm form = new reportForm();
            // The table name and the data source name MyData are passed as one-element arrays,
            // along with a null first argument, three empty arrays, reportName and printPreview.
            form.showForm(null, ds, new string[] { ds.Tables[0].TableName }, ms, new string[] { "MyData" }, new string[] { }, new string[] { }, new string[] { }, reportName, printPreview);
        }

        /// <summary>
        /// Shows poruka and ex in a modal ErrorForm and returns only after the user closes it.
        /// </summary>
        public static void PrikaziGresku(string poruka, Exception ex)
        {
            // Resets any wait cursor the caller may have set, so the error dialog shows the normal
            // pointer.
            Cursor.Current = Cursors.Default;
            ErrorForm errorForm = new ErrorForm(poruka, ex);
            errorForm.ShowDialog();
        }

        /// <summary>
        /// Forces a blocking full collection. Objects with finalizers become collectable only after
        /// their finalizer has run, so the second Collect reclaims what the first wait finalized,
        /// and the second wait lets finalizers queued by that pass finish too. The calling thread
        /// stalls for the whole sequence.
        /// </summary>
        public static void GCFullCollect()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Writes a fiscal document as text to racun.eln in the configured directory. Only column 0
        /// of each row of ds.Tables[0] is used, one line per row, between a fixed opening line and
        /// a fixed closing line; an empty table gives a file with just those two lines.
        /// </summary>
        public static void PrintFiscalDocument(DataSet ds,string racun)
        {
            // An empty directory setting stops here with a warning box and no file; the check
            // matches only an exact empty string.
            if (Configuration.FISCAL_PRINTER_DIRECTORY == "")
            {
                MessageBox.Show("Nije podešen direktorij pretraživanja fiskalnog printera.","Upozorenje",MessageBoxButtons.OK,MessageBoxIcon.Hand);                
                return;
            }
            
                // Fixed opening line, always followed by a line break.
                string fiskalniDokument = "N,1,______,_,__;";
                fiskalniDokument += Environment.NewLine;

                // row[0].ToString() turns DBNull into an empty string, so a row whose first cell
                // is null becomes an empty line.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    fiskalniDokument += row[0].ToString();
                    fiskalniDokument += Environment.NewLine;
                }

                // The closing line has no break of its own; WriteLine below appends one.
                fiskalniDokument += "T,1,______,_,__;";

                
                // The path is directory, backslash, racun and .eln. StreamWriter(string) creates
                // the file or overwrites an existing one, writing UTF-8. A missing directory or a
                // racun with characters not allowed in a file name raises an exception to the
                // caller before anything is written.
                StreamWriter file = new StreamWriter(Configuration.FISCAL_PRINTER_DIRECTORY + @"\" + racun + ".eln");
                file.WriteLine(fiskalniDokument);
                // Close flushes the buffered text to disk; before it, the file may still be empty.
                file.Close();
        }
        #region brojevi slovima u jezik

        /// <summary>
        /// Computes a check digit from the first twelve characters of jmbg, which must all be
        /// digits. Pairs of digits six apart are added and weighted 7 down to 2, the sum is taken
        /// modulo 11 and subtracted from 11, and results 10 and 11 become 0. For 123456789012:
        /// (1+7)*7 + (2+8)*6 + (3+9)*5 + (4+0)*4 + (5+1)*3 + (6+2)*2 = 226, 226 mod 11 = 6, result
        /// 5. A shorter string throws ArgumentOutOfRangeException and a non-digit FormatException.
        /// </summary>
        public static int JmbgControlNum(string jmbg)
        {
            int ctrlNumber = 0;
            int i = 0;
            int n = 0;


            // ctrlNumber serves as the weight in this loop and is reused for the result
            // afterwards; i walks positions 0 to 5 beside it, pairing each with position i + 6.
            for (ctrlNumber = 7; ctrlNumber > 1; ctrlNumber--)
            {
                n = (n + (ctrlNumber * ((short.Parse(jmbg.Substring(i, 1)) + (short.Parse(jmbg.Substring(i + 6, 1)))))));
                i = i + 1;
            }
            // A remainder of 0 gives 11 and a remainder of 1 gives 10; the next test turns both
            // into 0.
            ctrlNumber = 11 - (n % 11);

            if (ctrlNumber > 9)
                return 0;

            return ctrlNumber;
        }

        /// <summary>
        /// Left-pads ulaz with zeros to duzina characters, for example ("42", 5) gives "00042".
        /// Only shortfalls of 0 to 7 are handled: a ulaz longer than duzina, or a gap of 8 or more,
        /// matches no case and returns an empty string instead of the input. A null ulaz throws on
        /// Length.
        /// </summary>
        public static string PocNule(string ulaz, int duzina)
        {
            int i = ulaz.Length;
            string sReturn = "";
            switch (duzina - i)
            {
                case 0:
                    sReturn = ulaz;
                    break;
                case 1:
                    sReturn = "0" + ulaz;
                    break;
                case 2:
                    sReturn = "00" + ulaz;
                    break;
                case 3:
                    sReturn = "000" + ulaz;
                    break;
                case 4:
                    sReturn = "0000" + ulaz;
                    break;
                case 5:
                    sReturn = "00000" + ulaz;
                    break;
                case 6:
                    sReturn = "000000" + ulaz;
                    break;
                case 7:
                    sReturn = "0000000" + ulaz;
                    break;
            }
            return sReturn;
        }
        #endregion

        /// <summary>
        /// Key handler body that moves focus among the controls of forma: Enter and Down go forward
        /// and Up goes back, while Shift alone reverses each. A multiline text box keeps all three
        /// keys and a focused DataGridView is left to handle them itself. After a move, the text of
        /// a newly focused TextBox, NumericUpDown or LookUp is selected so typing replaces it.
        /// sender is not read.
        /// </summary>
        public static void Kretanje(object sender, KeyEventArgs e, System.Windows.Forms.Form forma)
        {
            // multiline blocks the move, forward is the direction handed to SelectNextControl, and
            // jeste records that one of the three keys was seen.
            bool multiline = false, forward = false;
            bool jeste = false;
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                jeste = true;
                // A multiline box needs Enter for new lines and the arrows for moving between
                // lines, so none of the three keys moves focus away from it.
                if (forma.ActiveControl is TextBox && ((TextBox)forma.ActiveControl).Multiline)
                {
                    multiline = true;
                    e.Handled = false;
                }
                // Only an exact Shift modifier reverses: Ctrl+Shift+Enter still counts as forward,
                // because Modifiers then is not equal to Keys.Shift.
                forward = !(e.Modifiers == Keys.Shift);
            }
            if (e.KeyCode == Keys.Up)
            {
                jeste = true;
                if (forma.ActiveControl is TextBox && ((TextBox)forma.ActiveControl).Multiline)
                {
                    multiline = true;
                    e.Handled = false;
                }
                // Mirror of the Enter/Down rule: plain Up goes back and Shift+Up goes forward.
                forward = (e.Modifiers == Keys.Shift);
            }
            if (!multiline)
            {
                if (jeste)
                {
                    // The grid keeps Enter and the arrows for its own row navigation, so focus
                    // does not leave it through this method.
                    if (forma.ActiveControl is DataGridView)
                    {
                        e.Handled = false;
                        return;
                    }
                    // Arguments: tab-stop controls only, nested containers searched, and wrapping
                    // from last to first, so Enter on the last field lands on the first one.
                    forma.SelectNextControl(forma.ActiveControl, forward, true, true, true);
                    if (forma.ActiveControl is TextBox)
                    {
                        ((TextBox)forma.ActiveControl).SelectAll();
                    }

                    // Select(0, 50) marks the first 50 characters of the shown value, which covers
                    // any number shorter than that.
                    if (forma.ActiveControl is NumericUpDown)
                    {
                        ((NumericUpDown)forma.ActiveControl).Select(0, 50);
                    }

                    if (forma.ActiveControl is Privitec.Controls.LookUp)
                    {
                        ((Privitec.Controls.LookUp)forma.ActiveControl).SelectAll();
                    }

                    // The key is left unhandled; nothing in this method sets Handled to true, so
                    // later key processing still sees it.
                    e.Handled = false;
                }
            }


        }

        /// <summary>
        /// Same logic as the Form overload for keys arriving in a UserControl: ActiveControl and
        /// SelectNextControl refer to that control's own children, so focus moves and wraps within
        /// it. The two bodies are separate copies, so a change to one has to be repeated in the
        /// other.
        /// </summary>
        public static void Kretanje(object sender, KeyEventArgs e, System.Windows.Forms.UserControl forma)
        {
            bool multiline = false, forward = false;
            bool jeste = false;
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                jeste = true;
                if (forma.ActiveControl is TextBox && ((TextBox)forma.ActiveControl).Multiline)
                {
                    multiline = true;
                    e.Handled = false;
                }
                forward = !(e.Modifiers == Keys.Shift);
            }
            if (e.KeyCode == Keys.Up)
            {
                jeste = true;
                if (forma.ActiveControl is TextBox && ((TextBox)forma.ActiveControl).Multiline)
                {
                    multiline = true;
                    e.Handled = false;
                }
                forward = (e.Modifiers == Keys.Shift);
            }
            if (!multiline)
            {
                if (jeste)
                {
                    // As in the Form overload, a grid focused inside the user control keeps the
                    // key.
                    if (forma.ActiveControl is DataGridView)
                    {
                        e.Handled = false;
                        return;
                    }
                    // Wrapping happens among forma's children, so this call moves focus only
                    // within the user control.
                    forma.SelectNextControl(forma.ActiveControl, forward, true, true, true);
                    if (forma.ActiveControl is TextBox)
                    {
                        ((TextBox)forma.ActiveControl).SelectAll();
                    }

                    if (forma.ActiveControl is NumericUpDown)
                    {
                        ((NumericUpDown)forma.ActiveControl).Select(0, 50);
                    }

                    if (forma.ActiveControl is Privitec.Controls.LookUp)
                    {
                        ((Privitec.Controls.LookUp)forma.ActiveControl).SelectAll();
                    }

                    e.Handled = false;
                }
            }
        }

        #region Slovima
        /// <summary>
        /// Spells the whole part of broj as run-together words and appends the cents as digits over
        /// 100, so 1234.5 gives "jednahiljadadvijestotinetridesetčetiri 50/100". The whole part is
        /// padded to 15 digits and read in five groups of three from the highest down to units,
        /// each adding hundreds, tens, units and a scale word whose ending depends on the group's
        /// last digits. Zero yields nula with no cents part, and a negative amount gets a " - "
        /// prefix.
        /// </summary>
        public static string Slovima(decimal broj)
        {

            string znak = "";
            // The sign is removed first so the digit logic only sees a non-negative value; -3
            // becomes " - tri 0/100".
            if (broj < 0)
            {
                znak = " - ";
                broj = Math.Abs(broj);
            }

            // Index 0 stays null; every lookup below is guarded so digit 0 never reaches it, since
            // a units digit of 0 sets an empty nastavak and hundreds digits 0 and 1 skip the digit
            // word.
            string[] adigit = new string[10];
            string slovima, nastavak;

            adigit[1] = "jedan";
            adigit[2] = "dva";
            adigit[3] = "tri";
            adigit[4] = "četiri";
            adigit[5] = "pet";
            adigit[6] = "šest";
            adigit[7] = "sedam";
            adigit[8] = "osam";
            adigit[9] = "devet";

            string ispisatistotine = "";
            // The decimal-to-int cast truncates toward zero and throws OverflowException above
            // int.MaxValue, so the whole part has at most ten digits, group 0 of the padded text
            // is always 000 and group 3 is at most 002.
            int celibroj = (int)broj;
            // Cents are truncated, not rounded: 12.349 gives 34.9 % 100, cast to 34. A single
            // digit prints without padding, so 1.05 ends in 5/100.
            int decimalanbroj = (int)((broj - celibroj) * 100 % 100);
            string celistring = celibroj.ToString();
            int broj_nula = 0;
            // Leading zeros bring the text to exactly 15 characters, for example 1234 becomes
            // 000000000001234, so offsets 0, 3, 6, 9 and 12 always line up with the groups.
            broj_nula = 15 - celistring.Length;
            string ispis = new string('0', broj_nula);
            ispis = ispis + celistring;
            // Tested on broj after the sign was removed; only an exact zero lands here, while 0.5
            // goes through the loop, produces no words and returns " 50/100".
            if (broj == 0)
            {
                slovima = "nula";
            }
            else
            {
                // i is the group offset: 0 takes the scale word bilion, 3 milijard, 6 milion, 9
                // hiljad and 12 is the units group with no scale word. ispisatistotine accumulates
                // over all groups with no separators.
                for (int i = 0; i < 15; i = i + 3)
                {
                    string trotacke = ispis.Substring(i, 3);
                    int TriCifre = int.Parse(trotacke);
                    // An all-zero group adds nothing, not even its scale word, so 1000000 gives
                    // jedanmilion with no thousands part.
                    if (trotacke != "000")
                    {
                        int stotine = int.Parse(trotacke.Substring(0, 1));
                        int desetice = int.Parse(trotacke.Substring(1, 1));
                        int jedinice = int.Parse(trotacke.Substring(2, 1));
                        // The first switch writes the digit before the hundreds word: nothing for
                        // 0 and 1, the form dvije for 2, the plain word for 3 to 9.
                        switch (stotine)
                        {
                            case 0: break;
                            case 1: break;
                            case 2: ispisatistotine = ispisatistotine + "dvije"; break;
                            default:
                                ispisatistotine = ispisatistotine + adigit[stotine];
                                break;
                        }
                        // The second switch picks the hundreds form: 100 is stotinu alone, 2 to 4
                        // take stotine and 5 to 9 stotina, so 300 gives tristotine and 700
                        // sedamstotina.
                        switch (stotine)
                        {
                            case 0: break;
                            case 1: ispisatistotine = ispisatistotine + "stotinu"; break;
                            case 2: ispisatistotine = ispisatistotine + "stotine"; break;
                            case 3: ispisatistotine = ispisatistotine + "stotine"; break;
                            case 4: ispisatistotine = ispisatistotine + "stotine"; break;
                            default:
                                ispisatistotine = ispisatistotine + "stotina";
                                break;
                        }
                        // nastavak holds the units word and is appended only after the tens word,
                        // so 34 reads trideset then četiri.
                        if (jedinice == 0)
                            nastavak = "";
                        else
                            nastavak = adigit[jedinice];

                        switch (desetice)
                        {
                            case 0: break;
                            // Teens replace the units word: 10 is deset, and 11 to 19 are a stem
                            // plus naest, so 11 gives jeda + naest = jedanaest and 14 gives četr +
                            // naest = četrnaest.
                            case 1:
                                nastavak = "";
                                switch (jedinice)
                                {
                                    case 0: ispisatistotine = ispisatistotine + "deset"; break;
                                    case 1: ispisatistotine = ispisatistotine + "jeda"; break;
                                    case 2: ispisatistotine = ispisatistotine + "dva"; break;
                                    case 3: ispisatistotine = ispisatistotine + "tri"; break;
                                    case 4: ispisatistotine = ispisatistotine + "četr"; break;
                                    case 5: ispisatistotine = ispisatistotine + "pet"; break;
                                    case 6: ispisatistotine = ispisatistotine + "šest"; break;
                                    case 7: ispisatistotine = ispisatistotine + "sedam"; break;
                                    case 8: ispisatistotine = ispisatistotine + "osam"; break;
                                    case 9: ispisatistotine = ispisatistotine + "devet"; break;

                                }

                                if (jedinice > 0) ispisatistotine = ispisatistotine + "naest";
                                break;
                            // Tens 2 to 9 write a stem here and deset is appended right after the
                            // switch: 40 gives četrdeset, 50 pedeset, 60 šezdeset and 90
                            // devedeset.
                            case 2: ispisatistotine = ispisatistotine + "dva"; break;
                            case 3: ispisatistotine = ispisatistotine + "tri"; break;
                            case 4: ispisatistotine = ispisatistotine + "četr"; break;
                            case 5: ispisatistotine = ispisatistotine + "pe"; break;
                            case 6: ispisatistotine = ispisatistotine + "šez"; break;
                            case 7: ispisatistotine = ispisatistotine + "sedam"; break;
                            case 8: ispisatistotine = ispisatistotine + "osam"; break;
                            case 9: ispisatistotine = ispisatistotine + "deve"; break;
                        }
                        if (desetice > 1) ispisatistotine = ispisatistotine + "deset";
                        // The milijard and hiljad groups use the forms jedna and dvije for a units
                        // digit of 1 and 2, except in the teens where the units word was already
                        // cleared; 2000 therefore reads dvijehiljade.
                        if ((i == 3 || i == 9))
                            if ((desetice != 1))
                            {
                                if ((jedinice == 1))
                                    nastavak = "jedna";
                                else if ((jedinice == 2))
                                    nastavak = "dvije";
                            }
                        ispisatistotine = ispisatistotine + nastavak;
                        // The ending of each scale word follows the group's last digits; the units
                        // group matches no case and gets no scale word.
                        switch (i)
                        {
                            // bilion gets an a when the units digit is above 1 or the tens digit
                            // is 1; with an int input this group is always 000 and is skipped
                            // before reaching here.
                            case (0):ispisatistotine = ispisatistotine + "bilion";
                                if (jedinice > 1 || desetice == 1) ispisatistotine = ispisatistotine + "a"; break;
                            // milijard endings: last two digits 12 to 18 give i, a units digit of
                            // 1 gives a, 0 or 5 to 9 give i, and 2 to 4 give e, so 1 gives
                            // jednamilijarda and 2 dvijemilijarde.
                            case (3): ispisatistotine = ispisatistotine + "milijard";
                                if ((TriCifre % 100 > 11) && (TriCifre % 100 < 19)) ispisatistotine = ispisatistotine + "i";
                                else if (jedinice == 1) ispisatistotine = ispisatistotine + "a";
                                else if ((jedinice > 4 ) || (jedinice==0)) ispisatistotine = ispisatistotine + "i";
                                else if (jedinice > 1) ispisatistotine = ispisatistotine + "e";
                                break;

                            // milion stays bare only when the units digit is 1 and the last two
                            // digits are not 12 to 18; otherwise it becomes miliona, so 2000000
                            // gives dvamiliona and 21000000 dvadesetjedanmilion.
                            case (6): ispisatistotine = ispisatistotine + "milion";
                                if (((TriCifre % 100 <= 11) || (TriCifre % 100 >= 19)) && (jedinice == 1))
                                    break;
                                ispisatistotine = ispisatistotine + "a";
                                break;
                            // hiljad endings: last two digits 12 to 18 or a units digit of 1 give
                            // a, 0 or 5 to 9 also give a, and 2 to 4 give e, so 1000 gives
                            // jednahiljada, 3000 trihiljade and 5000 pethiljada.
                            case (9):ispisatistotine = ispisatistotine + "hiljad";
                                if (((TriCifre % 100) > 11) && ((TriCifre % 100) < 19) || (jedinice == 1)) ispisatistotine = ispisatistotine + "a";
                                else if (TriCifre == 1)ispisatistotine = ispisatistotine + "u";
                                else if (jedinice > 4 || jedinice == 0) ispisatistotine = ispisatistotine + "a";
                                else if (jedinice > 1) ispisatistotine = ispisatistotine + "e";
                                break;
                        }
                    }
                }
                // Final text: sign, words, one space, then the truncated cents over 100.
                slovima = znak + ispisatistotine + " " + decimalanbroj.ToString() + "/100";
            }
            return slovima;
        }

        #endregion
        #region Setup kontrola
        /// <summary>
        /// Appends nine read-only columns to dg in the order Usluga, Naziv, Veza, Komitent,
        /// Kolicina, BrojBodova, VrijednostBoda, Cijena, Iznos. Naziv fills whatever width the
        /// fixed columns leave. Kolicina uses N0 and the four point and amount columns N2, all
        /// right-aligned, which printList carries into the report as Right alignment and those
        /// formats. dg is passed by ref but never reassigned.
        /// </summary>
        public static void SetupUslugeColumnProperties(ref DataGridView dg)
        {
            var uslugaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var nazivDataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            var Komitent = new DataGridViewTextBoxColumn();
            var kolicinaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var brojBodovaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var vrijednostBodaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var cijenaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var iznosDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var Veza = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle dataGridViewCellStyleBoldFont;
            DataGridViewCellStyle dataGridViewCellStyleRightBound;
            DataGridViewCellStyle dataGridViewCellStyleRightBoundCijene;
            DataGridViewCellStyle dataGridViewCellStyleBoldRight;
            DataGridViewCellStyle dataGridViewCellStyleBoldRightGray;
            DataGridViewCellStyle dataGridViewCellStyleTwoDec;

            // 
            // uslugaDataGridViewTextBoxColumn
            // 
            uslugaDataGridViewTextBoxColumn.DataPropertyName = "Usluga";
            // A fresh DataGridViewCellStyle is created for each styled column, so no two columns
            // here hold the same style object.
            dataGridViewCellStyleBoldFont = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldFont.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            uslugaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldFont;
            uslugaDataGridViewTextBoxColumn.HeaderText = "Usluga";
            uslugaDataGridViewTextBoxColumn.Name = "uslugaDataGridViewTextBoxColumn";
            uslugaDataGridViewTextBoxColumn.ReadOnly = true;
            uslugaDataGridViewTextBoxColumn.Width = 60;
            // 
            // nazivDataGridViewTextBoxColumn1
            // 
            nazivDataGridViewTextBoxColumn1.DataPropertyName = "Naziv";
            nazivDataGridViewTextBoxColumn1.HeaderText = "Naziv";
            nazivDataGridViewTextBoxColumn1.Name = "nazivDataGridViewTextBoxColumn1";
            nazivDataGridViewTextBoxColumn1.ReadOnly = true;
            // Fill mode gives Naziv the space the fixed widths leave, and printList reads whatever
            // width it has at print time.
            nazivDataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            //  Veza
            // 
            Veza.DataPropertyName = "Veza";
            Veza.HeaderText = "Veza";
            Veza.Name = "Veza";
            Veza.ReadOnly = true;
            Veza.Width = 65;
            // 
            // Komitent
            // 
            Komitent.DataPropertyName = "Komitent";
            Komitent.HeaderText = "Komitent";
            Komitent.Name = "Komitent";
            Komitent.ReadOnly = true;
            Komitent.Width = 50;
            // 
            // kolicinaDataGridViewTextBoxColumn
            // 
            kolicinaDataGridViewTextBoxColumn.DataPropertyName = "Kolicina";
            dataGridViewCellStyleRightBound = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBound.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBound.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleRightBound.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // N0 shows a whole number with group separators in the current culture; the N2 styles
            // below add two decimals.
            dataGridViewCellStyleRightBound.Format = "N0";
            dataGridViewCellStyleRightBound.NullValue = null;
            kolicinaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBound;
            kolicinaDataGridViewTextBoxColumn.HeaderText = "Količina";
            kolicinaDataGridViewTextBoxColumn.Name = "kolicinaDataGridViewTextBoxColumn";
            kolicinaDataGridViewTextBoxColumn.ReadOnly = true;
            kolicinaDataGridViewTextBoxColumn.Width = 50;
            // 
            // brojBodovaDataGridViewTextBoxColumn
            // 
            brojBodovaDataGridViewTextBoxColumn.DataPropertyName = "BrojBodova";
            dataGridViewCellStyleRightBoundCijene = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBoundCijene.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBoundCijene.Format = "N2";
            dataGridViewCellStyleRightBoundCijene.NullValue = null;
            brojBodovaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBoundCijene;
            brojBodovaDataGridViewTextBoxColumn.HeaderText = "Br.bod.";
            brojBodovaDataGridViewTextBoxColumn.Name = "brojBodovaDataGridViewTextBoxColumn";
            brojBodovaDataGridViewTextBoxColumn.ReadOnly = true;
            brojBodovaDataGridViewTextBoxColumn.Width = 55;
            // 
            // vrijednostBodaDataGridViewTextBoxColumn
            // 
            vrijednostBodaDataGridViewTextBoxColumn.DataPropertyName = "VrijednostBoda";
            dataGridViewCellStyleBoldRight = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldRight.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleBoldRight.Format = "N2";
            dataGridViewCellStyleBoldRight.NullValue = null;
            vrijednostBodaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldRight;
            vrijednostBodaDataGridViewTextBoxColumn.HeaderText = "V.bod";
            vrijednostBodaDataGridViewTextBoxColumn.Name = "vrijednostBodaDataGridViewTextBoxColumn";
            vrijednostBodaDataGridViewTextBoxColumn.ReadOnly = true;
            vrijednostBodaDataGridViewTextBoxColumn.Width = 40;
            // 
            // cijenaDataGridViewTextBoxColumn
            // 
            cijenaDataGridViewTextBoxColumn.DataPropertyName = "Cijena";
            dataGridViewCellStyleTwoDec = new DataGridViewCellStyle();
            dataGridViewCellStyleTwoDec.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleTwoDec.Format = "N2";
            dataGridViewCellStyleTwoDec.NullValue = null;
            cijenaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleTwoDec;
            cijenaDataGridViewTextBoxColumn.HeaderText = "Cijena";
            cijenaDataGridViewTextBoxColumn.Name = "cijenaDataGridViewTextBoxColumn";
            cijenaDataGridViewTextBoxColumn.ReadOnly = true;
            cijenaDataGridViewTextBoxColumn.Width = 50;
            // 
            // iznosDataGridViewTextBoxColumn1
            // 
            iznosDataGridViewTextBoxColumn.DataPropertyName = "Iznos";
            dataGridViewCellStyleBoldRightGray = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldRightGray.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleBoldRightGray.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleBoldRightGray.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyleBoldRightGray.Format = "N2";
            dataGridViewCellStyleBoldRightGray.NullValue = null;
            iznosDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldRightGray;
            iznosDataGridViewTextBoxColumn.HeaderText = "Iznos";
            // The Name ends in 1 although the variable does not; a lookup by name needs
            // iznosDataGridViewTextBoxColumn1.
            iznosDataGridViewTextBoxColumn.Name = "iznosDataGridViewTextBoxColumn1";
            iznosDataGridViewTextBoxColumn.ReadOnly = true;
            iznosDataGridViewTextBoxColumn.Width = 60;

            // AddRange order is both the display order and the index order printList copies by;
            // the columns are appended after any already in dg.
            dg.Columns.AddRange(new DataGridViewColumn[] { uslugaDataGridViewTextBoxColumn, nazivDataGridViewTextBoxColumn1, Veza, Komitent, kolicinaDataGridViewTextBoxColumn, brojBodovaDataGridViewTextBoxColumn, vrijednostBodaDataGridViewTextBoxColumn, cijenaDataGridViewTextBoxColumn, iznosDataGridViewTextBoxColumn });


        }

        /// <summary>
        /// Same nine columns, widths, styles and order as the DataGridView overload, for a
        /// FluxDataGridView; the two bodies are separate copies, so a layout change has to be made
        /// in both.
        /// </summary>
        public static void SetupUslugeColumnProperties(ref Common.Controls.FluxDataGridView dg)
        {
            var uslugaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var nazivDataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            var Komitent = new DataGridViewTextBoxColumn();
            var kolicinaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var brojBodovaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var vrijednostBodaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var cijenaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var iznosDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var Veza = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle dataGridViewCellStyleBoldFont;
            DataGridViewCellStyle dataGridViewCellStyleRightBound;
            DataGridViewCellStyle dataGridViewCellStyleRightBoundCijene;
            DataGridViewCellStyle dataGridViewCellStyleBoldRight;
            DataGridViewCellStyle dataGridViewCellStyleBoldRightGray;
            DataGridViewCellStyle dataGridViewCellStyleTwoDec;

            // 
            // uslugaDataGridViewTextBoxColumn
            // 
            uslugaDataGridViewTextBoxColumn.DataPropertyName = "Usluga";
            dataGridViewCellStyleBoldFont = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldFont.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            uslugaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldFont;
            uslugaDataGridViewTextBoxColumn.HeaderText = "Usluga";
            uslugaDataGridViewTextBoxColumn.Name = "uslugaDataGridViewTextBoxColumn";
            uslugaDataGridViewTextBoxColumn.ReadOnly = true;
            uslugaDataGridViewTextBoxColumn.Width = 60;
            // 
            // nazivDataGridViewTextBoxColumn1
            // 
            nazivDataGridViewTextBoxColumn1.DataPropertyName = "Naziv";
            nazivDataGridViewTextBoxColumn1.HeaderText = "Naziv";
            nazivDataGridViewTextBoxColumn1.Name = "nazivDataGridViewTextBoxColumn1";
            nazivDataGridViewTextBoxColumn1.ReadOnly = true;
            nazivDataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            //  Veza
            // 
            Veza.DataPropertyName = "Veza";
            Veza.HeaderText = "Veza";
            Veza.Name = "Veza";
            Veza.ReadOnly = true;
            Veza.Width = 65;
            // 
            // Komitent
            // 
            Komitent.DataPropertyName = "Komitent";
            Komitent.HeaderText = "Komitent";
            Komitent.Name = "Komitent";
            Komitent.ReadOnly = true;
            Komitent.Width = 50;
            // 
            // kolicinaDataGridViewTextBoxColumn
            // 
            kolicinaDataGridViewTextBoxColumn.DataPropertyName = "Kolicina";
            dataGridViewCellStyleRightBound = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBound.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBound.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleRightBound.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyleRightBound.Format = "N0";
            dataGridViewCellStyleRightBound.NullValue = null;
            kolicinaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBound;
            kolicinaDataGridViewTextBoxColumn.HeaderText = "Količina";
            kolicinaDataGridViewTextBoxColumn.Name = "kolicinaDataGridViewTextBoxColumn";
            kolicinaDataGridViewTextBoxColumn.ReadOnly = true;
            kolicinaDataGridViewTextBoxColumn.Width = 50;
            // 
            // brojBodovaDataGridViewTextBoxColumn
            // 
            brojBodovaDataGridViewTextBoxColumn.DataPropertyName = "BrojBodova";
            dataGridViewCellStyleRightBoundCijene = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBoundCijene.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBoundCijene.Format = "N2";
            dataGridViewCellStyleRightBoundCijene.NullValue = null;
            brojBodovaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBoundCijene;
            brojBodovaDataGridViewTextBoxColumn.HeaderText = "Br.bod.";
            brojBodovaDataGridViewTextBoxColumn.Name = "brojBodovaDataGridViewTextBoxColumn";
            brojBodovaDataGridViewTextBoxColumn.ReadOnly = true;
            brojBodovaDataGridViewTextBoxColumn.Width = 55;
            // 
            // vrijednostBodaDataGridViewTextBoxColumn
            // 
            vrijednostBodaDataGridViewTextBoxColumn.DataPropertyName = "VrijednostBoda";
            dataGridViewCellStyleBoldRight = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldRight.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleBoldRight.Format = "N2";
            dataGridViewCellStyleBoldRight.NullValue = null;
            vrijednostBodaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldRight;
            vrijednostBodaDataGridViewTextBoxColumn.HeaderText = "V.bod";
            vrijednostBodaDataGridViewTextBoxColumn.Name = "vrijednostBodaDataGridViewTextBoxColumn";
            vrijednostBodaDataGridViewTextBoxColumn.ReadOnly = true;
            vrijednostBodaDataGridViewTextBoxColumn.Width = 40;
            // 
            // cijenaDataGridViewTextBoxColumn
            // 
            cijenaDataGridViewTextBoxColumn.DataPropertyName = "Cijena";
            dataGridViewCellStyleTwoDec = new DataGridViewCellStyle();
            dataGridViewCellStyleTwoDec.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleTwoDec.Format = "N2";
            dataGridViewCellStyleTwoDec.NullValue = null;
            cijenaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleTwoDec;
            cijenaDataGridViewTextBoxColumn.HeaderText = "Cijena";
            cijenaDataGridViewTextBoxColumn.Name = "cijenaDataGridViewTextBoxColumn";
            cijenaDataGridViewTextBoxColumn.ReadOnly = true;
            cijenaDataGridViewTextBoxColumn.Width = 50;
            // 
            // iznosDataGridViewTextBoxColumn1
            // 
            iznosDataGridViewTextBoxColumn.DataPropertyName = "Iznos";
            dataGridViewCellStyleBoldRightGray = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldRightGray.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleBoldRightGray.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleBoldRightGray.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyleBoldRightGray.Format = "N2";
            dataGridViewCellStyleBoldRightGray.NullValue = null;
            iznosDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldRightGray;
            iznosDataGridViewTextBoxColumn.HeaderText = "Iznos";
            iznosDataGridViewTextBoxColumn.Name = "iznosDataGridViewTextBoxColumn1";
            iznosDataGridViewTextBoxColumn.ReadOnly = true;
            iznosDataGridViewTextBoxColumn.Width = 60;

            dg.Columns.AddRange(new DataGridViewColumn[] { uslugaDataGridViewTextBoxColumn, nazivDataGridViewTextBoxColumn1, Veza, Komitent, kolicinaDataGridViewTextBoxColumn, brojBodovaDataGridViewTextBoxColumn, vrijednostBodaDataGridViewTextBoxColumn, cijenaDataGridViewTextBoxColumn, iznosDataGridViewTextBoxColumn });


        }
        /// <summary>
        /// podesava izgled kontrole participacije
        /// </summary>
        /// <param name="dg"></param>
        public static void SetupParticipacijaColumnProperties(ref DataGridView dg)
        {
            // Appends five read-only columns RedBr, Tip, Naziv, Iznos and Opis; Naziv fills the
            // remaining width and only Iznos has a format, N2, with right alignment.
            var redBrDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var tipDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var nazivDataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            var iznosDataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            var opisDataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle dataGridViewCellStyle;

            // 
            // redBrDataGridViewTextBoxColumn
            // 
            redBrDataGridViewTextBoxColumn.DataPropertyName = "RedBr";
            redBrDataGridViewTextBoxColumn.HeaderText = "Rb.";
            redBrDataGridViewTextBoxColumn.Name = "redBrDataGridViewTextBoxColumn";
            redBrDataGridViewTextBoxColumn.ReadOnly = true;
            redBrDataGridViewTextBoxColumn.Width = 25;
            // 
            // tipDataGridViewTextBoxColumn
            // 
            tipDataGridViewTextBoxColumn.DataPropertyName = "Tip";
            tipDataGridViewTextBoxColumn.HeaderText = "Tip";
            tipDataGridViewTextBoxColumn.Name = "tipDataGridViewTextBoxColumn";
            tipDataGridViewTextBoxColumn.ReadOnly = true;
            tipDataGridViewTextBoxColumn.Width = 25;
            // 
            // nazivDataGridViewTextBoxColumn1
            // 
            nazivDataGridViewTextBoxColumn1.DataPropertyName = "Naziv";
            nazivDataGridViewTextBoxColumn1.HeaderText = "Naziv";
            // The Names differ from the variables: Naziv's column is named
            // nazivDataGridViewTextBoxColumn and Iznos's iznosDataGridViewTextBoxColumn, which is
            // what a lookup by name must use.
            nazivDataGridViewTextBoxColumn1.Name = "nazivDataGridViewTextBoxColumn";
            nazivDataGridViewTextBoxColumn1.ReadOnly = true;
            nazivDataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            // iznosDataGridViewTextBoxColumn
            // 
            iznosDataGridViewTextBoxColumn1.DataPropertyName = "Iznos";
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Format = "N2";
            dataGridViewCellStyle.NullValue = null;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            iznosDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle;
            iznosDataGridViewTextBoxColumn1.HeaderText = "Iznos";
            iznosDataGridViewTextBoxColumn1.Name = "iznosDataGridViewTextBoxColumn";
            iznosDataGridViewTextBoxColumn1.ReadOnly = true;
            iznosDataGridViewTextBoxColumn1.Width = 80;
            // 
            // opisDataGridViewTextBoxColumn
            // 
            opisDataGridViewTextBoxColumn1.DataPropertyName = "Opis";
            opisDataGridViewTextBoxColumn1.HeaderText = "Opis";
            opisDataGridViewTextBoxColumn1.Name = "opisDataGridViewTextBoxColumn";
            opisDataGridViewTextBoxColumn1.ReadOnly = true;
            opisDataGridViewTextBoxColumn1.Width = 70;

            dg.Columns.AddRange(new DataGridViewColumn[] {
            redBrDataGridViewTextBoxColumn,
            tipDataGridViewTextBoxColumn,
            nazivDataGridViewTextBoxColumn1,
            iznosDataGridViewTextBoxColumn1,
            opisDataGridViewTextBoxColumn1});

        }


        /// <summary>
        /// podesava izgled kontrole usluge kao za dijagnozu
        /// </summary>
        /// <param name="dg"></param>
        public static void SetupDijagnozeColumnProperties(ref DataGridView dg)
        {
            // Appends four read-only columns Sifra, NazivDijagnoze, LatinskiNaziv and Ind; none
            // fills, so width beyond the fixed 40, 185 and 185 pixels plus Ind stays empty.
            var sifraDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var nazivDijagnozeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var latinskiNazivDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var indDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();

            // 
            // sifraDataGridViewTextBoxColumn
            // 
            sifraDataGridViewTextBoxColumn.DataPropertyName = "Sifra";
            sifraDataGridViewTextBoxColumn.HeaderText = "Šifra";
            // The Names here repeat names used in other layouts: Sifra is
            // redBrDataGridViewTextBoxColumn, NazivDijagnoze is tipDataGridViewTextBoxColumn and
            // LatinskiNaziv is nazivDataGridViewTextBoxColumn, so code finding these columns by
            // Name must use those strings.
            sifraDataGridViewTextBoxColumn.Name = "redBrDataGridViewTextBoxColumn";
            sifraDataGridViewTextBoxColumn.ReadOnly = true;
            sifraDataGridViewTextBoxColumn.Width = 40;
            // 
            // nazivDijagnozeDataGridViewTextBoxColumn
            // 
            nazivDijagnozeDataGridViewTextBoxColumn.DataPropertyName = "NazivDijagnoze";
            nazivDijagnozeDataGridViewTextBoxColumn.HeaderText = "Naziv";
            nazivDijagnozeDataGridViewTextBoxColumn.Name = "tipDataGridViewTextBoxColumn";
            nazivDijagnozeDataGridViewTextBoxColumn.ReadOnly = true;
            nazivDijagnozeDataGridViewTextBoxColumn.Width = 185;
            // 
            // latinskiNazivDataGridViewTextBoxColumn
            // 
            latinskiNazivDataGridViewTextBoxColumn.DataPropertyName = "LatinskiNaziv";
            latinskiNazivDataGridViewTextBoxColumn.HeaderText = "Latinski naziv";
            latinskiNazivDataGridViewTextBoxColumn.Name = "nazivDataGridViewTextBoxColumn";
            latinskiNazivDataGridViewTextBoxColumn.ReadOnly = true;
            latinskiNazivDataGridViewTextBoxColumn.Width = 185;

            
            // 
            // indDataGridViewTextBoxColumn
            // 
            indDataGridViewTextBoxColumn.DataPropertyName = "Ind";
            indDataGridViewTextBoxColumn.HeaderText = "Ind";
            indDataGridViewTextBoxColumn.Name = "indDataGridViewTextBoxColumn";
            indDataGridViewTextBoxColumn.ReadOnly = true;
            // The smallest width the column allows keeps Ind bound but nearly out of view (.NET
            // raises a width of 1 to it, Mono throws). printList still includes it, because it is
            // visible with a positive width.
            indDataGridViewTextBoxColumn.Width = indDataGridViewTextBoxColumn.MinimumWidth;

            dg.Columns.AddRange(new DataGridViewColumn[] {
            sifraDataGridViewTextBoxColumn,
            nazivDijagnozeDataGridViewTextBoxColumn,
            latinskiNazivDataGridViewTextBoxColumn,
            indDataGridViewTextBoxColumn});

        }

        /// <summary>
        /// Accepts character codes 48 to 57 (digits 0 to 9), 46 (a dot) and 8 (backspace) and
        /// rejects every other character, including a comma and a minus sign. '7', code 55, returns
        /// true; ',', code 44, returns false.
        /// </summary>
        public static bool CheckForNumeric (char ch)
        {
            int i = ch;
            if (((i < 48) || (i > 57)) && (i != 46) && (i != 8)) return false;
            return true;
        }

        /// <summary>
        /// Appends six read-only columns without the point, Veza and Komitent columns of the Usluge
        /// layout: Rb, Usluga, Naziv (fill), Kolicina, Cijena and Iznos, with Cijena and Iznos
        /// wider at 70 and 75 pixels.
        /// </summary>
        public static void SetupKonzultantskeUslugeColumnProperties(ref DataGridView dg)
        {

            var uslugaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var nazivDataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            var kolicinaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var cijenaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var iznosDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var rbDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle dataGridViewCellStyleBoldFont;
            DataGridViewCellStyle dataGridViewCellStyleRightBound;
            DataGridViewCellStyle dataGridViewCellStyleRightBoundCijene;
            DataGridViewCellStyle dataGridViewCellStyleBoldRight;

            // 
            // uslugaDataGridViewTextBoxColumn
            // 
            uslugaDataGridViewTextBoxColumn.DataPropertyName = "Usluga";
            dataGridViewCellStyleBoldFont = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldFont.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            uslugaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldFont;
            uslugaDataGridViewTextBoxColumn.HeaderText = "Usluga";
            uslugaDataGridViewTextBoxColumn.Name = "uslugaDataGridViewTextBoxColumn";
            uslugaDataGridViewTextBoxColumn.ReadOnly = true;
            uslugaDataGridViewTextBoxColumn.Width = 65;
            // 
            // nazivDataGridViewTextBoxColumn1
            // 
            nazivDataGridViewTextBoxColumn1.DataPropertyName = "Naziv";
            nazivDataGridViewTextBoxColumn1.HeaderText = "Naziv";
            nazivDataGridViewTextBoxColumn1.Name = "nazivDataGridViewTextBoxColumn1";
            nazivDataGridViewTextBoxColumn1.ReadOnly = true;
            nazivDataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            // rbDataGridViewTextBoxColumn
            // 
            rbDataGridViewTextBoxColumn.DataPropertyName = "Rb";
            rbDataGridViewTextBoxColumn.HeaderText = "Rb";
            rbDataGridViewTextBoxColumn.Name = "rbDataGridViewTextBoxColumn";
            rbDataGridViewTextBoxColumn.ReadOnly = true;
            rbDataGridViewTextBoxColumn.Width = 30;
            // 
            // kolicinaDataGridViewTextBoxColumn
            // 
            kolicinaDataGridViewTextBoxColumn.DataPropertyName = "Kolicina";
            dataGridViewCellStyleRightBound = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBound.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBound.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleRightBound.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyleRightBound.Format = "N0";
            dataGridViewCellStyleRightBound.NullValue = null;
            kolicinaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBound;
            kolicinaDataGridViewTextBoxColumn.HeaderText = "Količina";
            kolicinaDataGridViewTextBoxColumn.Name = "kolicinaDataGridViewTextBoxColumn";
            kolicinaDataGridViewTextBoxColumn.ReadOnly = true;
            kolicinaDataGridViewTextBoxColumn.Width = 50;
            // 
            // cijenaDataGridViewTextBoxColumn
            // 
            cijenaDataGridViewTextBoxColumn.DataPropertyName = "Cijena";
            dataGridViewCellStyleRightBoundCijene = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBoundCijene.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBoundCijene.Format = "N2";
            dataGridViewCellStyleRightBoundCijene.NullValue = null;
            cijenaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBoundCijene;
            cijenaDataGridViewTextBoxColumn.HeaderText = "Cijena";
            cijenaDataGridViewTextBoxColumn.Name = "cijenaDataGridViewTextBoxColumn";
            cijenaDataGridViewTextBoxColumn.ReadOnly = true;
            cijenaDataGridViewTextBoxColumn.Width = 70;
            // 
            // iznosDataGridViewTextBoxColumn1
            // 
            iznosDataGridViewTextBoxColumn.DataPropertyName = "Iznos";
            dataGridViewCellStyleBoldRight = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldRight.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleBoldRight.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleBoldRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyleBoldRight.Format = "N2";
            dataGridViewCellStyleBoldRight.NullValue = null;
            iznosDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldRight;
            iznosDataGridViewTextBoxColumn.HeaderText = "Iznos";
            iznosDataGridViewTextBoxColumn.Name = "iznosDataGridViewTextBoxColumn1";
            iznosDataGridViewTextBoxColumn.ReadOnly = true;
            iznosDataGridViewTextBoxColumn.Width = 75;
             
            // Rb is configured after Naziv but is placed first in the grid by this AddRange.
            dg.Columns.AddRange(new DataGridViewColumn[] { rbDataGridViewTextBoxColumn, uslugaDataGridViewTextBoxColumn, nazivDataGridViewTextBoxColumn1, kolicinaDataGridViewTextBoxColumn, cijenaDataGridViewTextBoxColumn, iznosDataGridViewTextBoxColumn });
            
        }

        /// <summary>
        /// podesava kontrolu koja se koristi za usluge i hirurcke intervencije
        /// </summary>
        /// <param name="dg"></param>
        public static void SetupKUColumnProperties(ref DataGridView dg)
        {

            var uslugaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var nazivDataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            var kolicinaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var brojBodovaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var vrijednostBodaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var cijenaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var iznosDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle dataGridViewCellStyleBoldFont;
            DataGridViewCellStyle dataGridViewCellStyleRightBound;
            DataGridViewCellStyle dataGridViewCellStyleRightBoundCijene;
            DataGridViewCellStyle dataGridViewCellStyleBoldRight;
            DataGridViewCellStyle dataGridViewCellStyleBoldRightGray;
            DataGridViewCellStyle dataGridViewCellStyleTwoDec;

            // 
            // uslugaDataGridViewTextBoxColumn
            // 
            uslugaDataGridViewTextBoxColumn.DataPropertyName = "Usluga";
            dataGridViewCellStyleBoldFont = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldFont.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            uslugaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldFont;
            uslugaDataGridViewTextBoxColumn.HeaderText = "Usluga";
            uslugaDataGridViewTextBoxColumn.Name = "uslugaDataGridViewTextBoxColumn";
            uslugaDataGridViewTextBoxColumn.ReadOnly = true;
            uslugaDataGridViewTextBoxColumn.Width = 65;
            // 
            // nazivDataGridViewTextBoxColumn1
            // 
            nazivDataGridViewTextBoxColumn1.DataPropertyName = "Naziv";
            nazivDataGridViewTextBoxColumn1.HeaderText = "Naziv";
            nazivDataGridViewTextBoxColumn1.Name = "nazivDataGridViewTextBoxColumn1";
            nazivDataGridViewTextBoxColumn1.ReadOnly = true;
            nazivDataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            // kolicinaDataGridViewTextBoxColumn
            // 
            kolicinaDataGridViewTextBoxColumn.DataPropertyName = "Kolicina";
            dataGridViewCellStyleRightBound = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBound.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBound.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleRightBound.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyleRightBound.Format = "N0";
            dataGridViewCellStyleRightBound.NullValue = null;
            kolicinaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBound;
            kolicinaDataGridViewTextBoxColumn.HeaderText = "Količina";
            kolicinaDataGridViewTextBoxColumn.Name = "kolicinaDataGridViewTextBoxColumn";
            kolicinaDataGridViewTextBoxColumn.ReadOnly = true;
            kolicinaDataGridViewTextBoxColumn.Width = 50;
            // 
            // brojBodovaDataGridViewTextBoxColumn
            // 
            brojBodovaDataGridViewTextBoxColumn.DataPropertyName = "BrojBodova";
            dataGridViewCellStyleRightBoundCijene = new DataGridViewCellStyle();
            dataGridViewCellStyleRightBoundCijene.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRightBoundCijene.Format = "N2";
            dataGridViewCellStyleRightBoundCijene.NullValue = null;
            brojBodovaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleRightBoundCijene;
            brojBodovaDataGridViewTextBoxColumn.HeaderText = "Br.bodova";
            brojBodovaDataGridViewTextBoxColumn.Name = "brojBodovaDataGridViewTextBoxColumn";
            brojBodovaDataGridViewTextBoxColumn.ReadOnly = true;
            brojBodovaDataGridViewTextBoxColumn.Width = 75;
            // 
            // vrijednostBodaDataGridViewTextBoxColumn
            // 
            vrijednostBodaDataGridViewTextBoxColumn.DataPropertyName = "VrijednostBoda";
            dataGridViewCellStyleBoldRight = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldRight.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleBoldRight.Format = "N2";
            dataGridViewCellStyleBoldRight.NullValue = null;
            vrijednostBodaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldRight;
            vrijednostBodaDataGridViewTextBoxColumn.HeaderText = "Vr.Boda";
            vrijednostBodaDataGridViewTextBoxColumn.Name = "vrijednostBodaDataGridViewTextBoxColumn";
            vrijednostBodaDataGridViewTextBoxColumn.ReadOnly = true;
            vrijednostBodaDataGridViewTextBoxColumn.Width = 50;
            // 
            // cijenaDataGridViewTextBoxColumn
            // 
            cijenaDataGridViewTextBoxColumn.DataPropertyName = "Cijena";
            dataGridViewCellStyleTwoDec = new DataGridViewCellStyle();
            dataGridViewCellStyleTwoDec.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleTwoDec.Format = "N2";
            dataGridViewCellStyleTwoDec.NullValue = null;
            cijenaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleTwoDec;
            cijenaDataGridViewTextBoxColumn.HeaderText = "Cijena";
            cijenaDataGridViewTextBoxColumn.Name = "cijenaDataGridViewTextBoxColumn";
            cijenaDataGridViewTextBoxColumn.ReadOnly = true;
            cijenaDataGridViewTextBoxColumn.Width = 70;
            // 
            // iznosDataGridViewTextBoxColumn1
            // 
            iznosDataGridViewTextBoxColumn.DataPropertyName = "Iznos";
            dataGridViewCellStyleBoldRightGray = new DataGridViewCellStyle();
            dataGridViewCellStyleBoldRightGray.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleBoldRightGray.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyleBoldRightGray.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyleBoldRightGray.Format = "N2";
            dataGridViewCellStyleBoldRightGray.NullValue = null;
            iznosDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyleBoldRightGray;
            iznosDataGridViewTextBoxColumn.HeaderText = "Iznos";
            iznosDataGridViewTextBoxColumn.Name = "iznosDataGridViewTextBoxColumn1";
            iznosDataGridViewTextBoxColumn.ReadOnly = true;
            iznosDataGridViewTextBoxColumn.Width = 75;

            dg.Columns.AddRange(new DataGridViewColumn[] { uslugaDataGridViewTextBoxColumn, nazivDataGridViewTextBoxColumn1, kolicinaDataGridViewTextBoxColumn, brojBodovaDataGridViewTextBoxColumn, vrijednostBodaDataGridViewTextBoxColumn, cijenaDataGridViewTextBoxColumn, iznosDataGridViewTextBoxColumn });


        }

         /// <summary>
         /// Appends nine read-only columns in the order Rb, RadJed, Datum, Opis, Potrazuje, Duguje,
         /// PDVStopa, PDVIznosPotrazuje, PDVIznosDuguje, though they are configured in another
         /// order. Opis fills the remaining width and every amount column uses N2 with right
         /// alignment.
         /// </summary>
         public static void SetupKOColumnProperties(ref DataGridView dg)
         {
             DataGridViewCellStyle dataGridViewCellStyle1;
             var PDVStopa = new DataGridViewTextBoxColumn();
             var radnaJedinicaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
             var datumDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
             var opisDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
             var potrazujeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
             var rbrDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
             var Duguje = new DataGridViewTextBoxColumn();
             var PDVPotrazuje = new DataGridViewTextBoxColumn();
             var PDVDuguje = new DataGridViewTextBoxColumn();

             // 
             // pdvStopaDataGridViewTextBoxColumn
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight };

             PDVStopa.DataPropertyName = "PDVStopa";
             PDVStopa.HeaderText = @"PDV Stopa";
             PDVStopa.DefaultCellStyle = dataGridViewCellStyle1;
             PDVStopa.Name = "pdvStopaDataGridViewTextBoxColumn";
             PDVStopa.ReadOnly = true;
             PDVStopa.Width = 100;

             // 
             // pdvIznosPotrazujeDataGridViewTextBoxColumn
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight };
             PDVPotrazuje.DataPropertyName = "PDVIznosPotrazuje";
             PDVPotrazuje.DefaultCellStyle = dataGridViewCellStyle1;
             PDVPotrazuje.HeaderText = @"PDV Potražuje";
             PDVPotrazuje.Name = "pdvPotrazujeDataGridViewTextBoxColumn";
             PDVPotrazuje.ReadOnly = true;
             PDVPotrazuje.Width = 85;

             // 
             // pdvIznosDugujeDataGridViewTextBoxColumn
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight };
             PDVDuguje.DataPropertyName = "PDVIznosDuguje";
             PDVDuguje.HeaderText = @"PDV Duguje";
             PDVDuguje.Name = "pdvDugujeDataGridViewTextBoxColumn";
             PDVDuguje.ReadOnly = true;
             PDVDuguje.DefaultCellStyle = dataGridViewCellStyle1;
             PDVDuguje.Width = 85;

             // 
             // redBrDataGridViewTextBoxColumn
             // 
             rbrDataGridViewTextBoxColumn.DataPropertyName = "Rb";
             rbrDataGridViewTextBoxColumn.HeaderText = @"Rb.";
             rbrDataGridViewTextBoxColumn.Name = "rbDataGridViewTextBoxColumn1";
             rbrDataGridViewTextBoxColumn.ReadOnly = true;
             rbrDataGridViewTextBoxColumn.Width = 35;

             // 
             // radnaJedinicaDataGridViewTextBoxColumn
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle { Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238))), BackColor = System.Drawing.SystemColors.Info, Alignment = DataGridViewContentAlignment.MiddleRight, NullValue = null };
             // RadJed is bold on the Info background, the same emphasis Duguje gets below.
             radnaJedinicaDataGridViewTextBoxColumn.DataPropertyName = "RadJed";
             radnaJedinicaDataGridViewTextBoxColumn.HeaderText = @"Rad.jed.";
             radnaJedinicaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
             radnaJedinicaDataGridViewTextBoxColumn.Name = "radnaJedinicaDataGridViewTextBoxColumn";
             radnaJedinicaDataGridViewTextBoxColumn.ReadOnly = true;
             radnaJedinicaDataGridViewTextBoxColumn.Width = 50;

             // 
             // datumDataGridViewTextBoxColumn
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle { Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238))), Alignment = DataGridViewContentAlignment.MiddleRight, Format = "dd.MM.yyyy", NullValue = null };
             datumDataGridViewTextBoxColumn.DataPropertyName = "Datum";
             datumDataGridViewTextBoxColumn.HeaderText = @"Datum";
             datumDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
             datumDataGridViewTextBoxColumn.Name = "datumDataGridViewTextBoxColumn";
             datumDataGridViewTextBoxColumn.ReadOnly = true;
             datumDataGridViewTextBoxColumn.Width = 70;

             // 
             // opisDataGridViewTextBoxColumn
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle {Alignment = DataGridViewContentAlignment.MiddleRight, NullValue = null};
             opisDataGridViewTextBoxColumn.DataPropertyName = "Opis";
             opisDataGridViewTextBoxColumn.HeaderText = @"Opis";
             opisDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
             opisDataGridViewTextBoxColumn.Name = "opisDataGridViewTextBoxColumn";
             opisDataGridViewTextBoxColumn.ReadOnly = true;
             opisDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
             // 
             // potrazujeDataGridViewTextBoxColumn
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight, NullValue = null };
             potrazujeDataGridViewTextBoxColumn.DataPropertyName = "Potrazuje";
             potrazujeDataGridViewTextBoxColumn.HeaderText = @"Potražuje";
             potrazujeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
             potrazujeDataGridViewTextBoxColumn.Name = "potrazujeDataGridViewTextBoxColumn";
             potrazujeDataGridViewTextBoxColumn.ReadOnly = true;
             potrazujeDataGridViewTextBoxColumn.Width = 75;

             // 
             // duguje - je samo readonly 
             // 
             dataGridViewCellStyle1 = new DataGridViewCellStyle { Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238))), BackColor = System.Drawing.SystemColors.Info, Alignment = DataGridViewContentAlignment.MiddleRight, Format = "N2", NullValue = null };
             Duguje.DataPropertyName = "Duguje";
             Duguje.HeaderText = @"Duguje";
             Duguje.DefaultCellStyle = dataGridViewCellStyle1;
             Duguje.Name = "dugujeDataGridViewTextBoxColumn1";
             Duguje.ReadOnly = true;         
             Duguje.Width = 75;

             // The PDV columns come last in the display even though they are configured first.
             dg.Columns.AddRange(new DataGridViewColumn[] { rbrDataGridViewTextBoxColumn, radnaJedinicaDataGridViewTextBoxColumn, datumDataGridViewTextBoxColumn, opisDataGridViewTextBoxColumn, potrazujeDataGridViewTextBoxColumn, Duguje, PDVStopa, PDVPotrazuje, PDVDuguje });

         }

        /// <summary>
        /// Appends seven read-only columns Godina, Odjeljenje, BrojProtokola, Status, RegBroj,
        /// Filijala and Datum, all fixed width with no fill and no formats, so Datum shows the
        /// bound value's default text.
        /// </summary>
        public static void SetupZamjenaJMBGColumnProperties(ref DataGridView dg)
        {

            var godinaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var odjeljenjeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var brojProtokolaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var statusDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var regBrojDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var filijalaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var datumDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            

            // 
            // godinaDataGridViewTextBoxColumn
            // 
            godinaDataGridViewTextBoxColumn.DataPropertyName = "Godina";
            godinaDataGridViewTextBoxColumn.HeaderText = "Godina";
            godinaDataGridViewTextBoxColumn.Name = "godinaDataGridViewTextBoxColumn";
            godinaDataGridViewTextBoxColumn.ReadOnly = true;
            godinaDataGridViewTextBoxColumn.Width = 50;
            // 
            // odjeljenjeDataGridViewTextBoxColumn
            // 
            odjeljenjeDataGridViewTextBoxColumn.DataPropertyName = "Odjeljenje";
            odjeljenjeDataGridViewTextBoxColumn.HeaderText = "Odjeljenje";
            odjeljenjeDataGridViewTextBoxColumn.Name = "odjeljenjeDataGridViewTextBoxColumn";
            odjeljenjeDataGridViewTextBoxColumn.ReadOnly = true;
            odjeljenjeDataGridViewTextBoxColumn.Width = 75;
            // 
            // brojProtokolaDataGridViewTextBoxColumn
            // 
            brojProtokolaDataGridViewTextBoxColumn.DataPropertyName = "BrojProtokola";
            brojProtokolaDataGridViewTextBoxColumn.HeaderText = "BrojProtokola";
            brojProtokolaDataGridViewTextBoxColumn.Name = "brojProtokolaDataGridViewTextBoxColumn";
            brojProtokolaDataGridViewTextBoxColumn.ReadOnly = true;
            brojProtokolaDataGridViewTextBoxColumn.Width = 50;
            // 
            // statusDataGridViewTextBoxColumn
            // 
            statusDataGridViewTextBoxColumn.DataPropertyName = "Status";
            statusDataGridViewTextBoxColumn.HeaderText = "Status";
            statusDataGridViewTextBoxColumn.Name = "statusDataGridViewTextBoxColumn";
            statusDataGridViewTextBoxColumn.ReadOnly = true;
            statusDataGridViewTextBoxColumn.Width = 75;
            // 
            // regBrojDataGridViewTextBoxColumn
            // 
            regBrojDataGridViewTextBoxColumn.DataPropertyName = "RegBroj";
            regBrojDataGridViewTextBoxColumn.HeaderText = "RegBroj";
            regBrojDataGridViewTextBoxColumn.Name = "regBrojDataGridViewTextBoxColumn";
            regBrojDataGridViewTextBoxColumn.ReadOnly = true;
            regBrojDataGridViewTextBoxColumn.Width = 75;
            // 
            // filijalaDataGridViewTextBoxColumn
            // 
            filijalaDataGridViewTextBoxColumn.DataPropertyName = "Filijala";
            filijalaDataGridViewTextBoxColumn.HeaderText = "Filijala";
            filijalaDataGridViewTextBoxColumn.Name = "filijalaDataGridViewTextBoxColumn";
            filijalaDataGridViewTextBoxColumn.ReadOnly = true;
            filijalaDataGridViewTextBoxColumn.Width = 75;
            // 
            // datumDataGridViewTextBoxColumn
            // 
            datumDataGridViewTextBoxColumn.DataPropertyName = "Datum";
            datumDataGridViewTextBoxColumn.HeaderText = "Datum";
            datumDataGridViewTextBoxColumn.Name = "datumDataGridViewTextBoxColumn";
            datumDataGridViewTextBoxColumn.ReadOnly = true;
            datumDataGridViewTextBoxColumn.Width = 75;

            dg.Columns.AddRange(new DataGridViewColumn[] {
            godinaDataGridViewTextBoxColumn,
            odjeljenjeDataGridViewTextBoxColumn,
            brojProtokolaDataGridViewTextBoxColumn,
            statusDataGridViewTextBoxColumn,
            regBrojDataGridViewTextBoxColumn,
            filijalaDataGridViewTextBoxColumn,
            datumDataGridViewTextBoxColumn});
        }

        /// <summary>
        /// podesava izgled kontrole Intenzivna njega
        /// </summary>
        /// <param name="dg"></param>
        public static void SetupIntenzivnaNjegaColumnProperties(ref DataGridView dg)
        {
            // Appends four read-only columns DatumPrijema, DatumOtpusta, VrstaNjege (fill) and
            // BrojBODana; the last has no Width set and keeps the DataGridViewColumn default of
            // 100 pixels.
            var datumPrijemaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var datumOtpustaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var vrstaIntenzivneNjegeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var brojBODanaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();


            // 
            // datumPrijemaDataGridViewTextBoxColumn
            // 
            datumPrijemaDataGridViewTextBoxColumn.DataPropertyName = "DatumPrijema";
            datumPrijemaDataGridViewTextBoxColumn.HeaderText = "Datum prijema";
            datumPrijemaDataGridViewTextBoxColumn.Name = "datumPrijemaDataGridViewTextBoxColumn";
            datumPrijemaDataGridViewTextBoxColumn.ReadOnly = true;
            datumPrijemaDataGridViewTextBoxColumn.Width = 110;
            // 
            // datumOtpustaDataGridViewTextBoxColumn
            // 
            datumOtpustaDataGridViewTextBoxColumn.DataPropertyName = "DatumOtpusta";
            datumOtpustaDataGridViewTextBoxColumn.HeaderText = "Datum otpusta";
            datumOtpustaDataGridViewTextBoxColumn.Name = "datumOtpustaDataGridViewTextBoxColumn";
            datumOtpustaDataGridViewTextBoxColumn.ReadOnly = true;
            datumOtpustaDataGridViewTextBoxColumn.Width = 110;
            // 
            // vrstaIntenzivneNjegeDataGridViewTextBoxColumn
            // 
            vrstaIntenzivneNjegeDataGridViewTextBoxColumn.DataPropertyName = "VrstaNjege";
            vrstaIntenzivneNjegeDataGridViewTextBoxColumn.HeaderText = "VrstaNjege";
            // Here Name equals the DataPropertyName VrstaNjege instead of following the variable
            // name.
            vrstaIntenzivneNjegeDataGridViewTextBoxColumn.Name = "VrstaNjege";
            vrstaIntenzivneNjegeDataGridViewTextBoxColumn.ReadOnly = true;
            vrstaIntenzivneNjegeDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            
            // 
            // brojBODanaDataGridViewTextBoxColumn
            // 
            brojBODanaDataGridViewTextBoxColumn.DataPropertyName = "BrojBODana";
            // The heading reads Broj IN dana, but printList prints DataPropertyName, so a printout
            // of this grid shows BrojBODana.
            brojBODanaDataGridViewTextBoxColumn.HeaderText = "Broj IN dana";
            brojBODanaDataGridViewTextBoxColumn.Name = "brojBODanaDataGridViewTextBoxColumn";
            brojBODanaDataGridViewTextBoxColumn.ReadOnly = true;

            dg.Columns.AddRange(new DataGridViewColumn[] {
            datumPrijemaDataGridViewTextBoxColumn,
            datumOtpustaDataGridViewTextBoxColumn,
            vrstaIntenzivneNjegeDataGridViewTextBoxColumn,
            brojBODanaDataGridViewTextBoxColumn});
        }

        /// <summary>
        /// podesava izgled kontrole laboratorija 
        /// </summary>
        /// <param name="dg"></param>
        public static void SetupLaboratorijaColumnProperties(ref DataGridView dg)
        {
            // Appends four read-only columns Rb, Test, Rezultat and Napomena, with Napomena the
            // only fill column.
            var rbDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var testDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var rezultatDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            var napomenaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            // 
            // rbDataGridViewTextBoxColumn
            // 
            rbDataGridViewTextBoxColumn.DataPropertyName = "Rb";
            rbDataGridViewTextBoxColumn.HeaderText = "Rb";
            rbDataGridViewTextBoxColumn.Name = "rbDataGridViewTextBoxColumn";
            rbDataGridViewTextBoxColumn.ReadOnly = true;
            rbDataGridViewTextBoxColumn.Width = 35;
            // 
            // testDataGridViewTextBoxColumn
            // 
            testDataGridViewTextBoxColumn.DataPropertyName = "Test";
            testDataGridViewTextBoxColumn.HeaderText = "Test";
            testDataGridViewTextBoxColumn.Name = "testDataGridViewTextBoxColumn";
            testDataGridViewTextBoxColumn.ReadOnly = true;
            testDataGridViewTextBoxColumn.Width = 110;
            // 
            // rezultatDataGridViewTextBoxColumn
            // 
            rezultatDataGridViewTextBoxColumn.DataPropertyName = "Rezlutat";
            rezultatDataGridViewTextBoxColumn.HeaderText = "Rezultat";
            rezultatDataGridViewTextBoxColumn.Name = "rezultatDataGridViewTextBoxColumn";
            rezultatDataGridViewTextBoxColumn.ReadOnly = true;
            rezultatDataGridViewTextBoxColumn.Width = 110;
            // 
            // napomenaDataGridViewTextBoxColumn
            // 
            napomenaDataGridViewTextBoxColumn.DataPropertyName = "Napomena";
            napomenaDataGridViewTextBoxColumn.HeaderText = "Napomena";
            napomenaDataGridViewTextBoxColumn.Name = "napomenaDataGridViewTextBoxColumn";
            napomenaDataGridViewTextBoxColumn.ReadOnly = true;
            napomenaDataGridViewTextBoxColumn.Width = 110;
            // Fill mode takes over Napomena's width when the grid lays out, so the 110 set just
            // above is replaced by its share of the leftover space.
            napomenaDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dg.Columns.AddRange(new DataGridViewColumn[] {
            rbDataGridViewTextBoxColumn,
            testDataGridViewTextBoxColumn,
            rezultatDataGridViewTextBoxColumn,
            napomenaDataGridViewTextBoxColumn});
        }
        #endregion
    }
}
