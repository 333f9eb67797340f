/*
 * Unit tests for static helpers in Global: amounts in words, the JMBG check digit, zero padding,
 * key filtering for numeric fields, the patient-save permission, the fiscal receipt file and the
 * forced garbage collection. Most tests call a helper with fixed input and compare the result. The
 * fiscal tests point Configuration.FISCAL_PRINTER_DIRECTORY at a fresh temp folder or at an empty
 * string, and the warning case answers the modal message box through Dialog.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Common.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Slovima_WritesAmountsInWords()
        {
            Assert.Equal("jednahiljadadvijestotinetridesetčetiri 0/100", Global.Slovima(1234.00m));
            Assert.Equal("dvamiliona 50/100", Global.Slovima(2000000.5m));
            Assert.Equal("jedanmilion 0/100", Global.Slovima(1000000m));
            Assert.Equal("petstotina 0/100", Global.Slovima(500m));
            Assert.Equal("trihiljade 0/100", Global.Slovima(3000m));
            Assert.Equal("dvijemilijarde 0/100", Global.Slovima(2000000000m));
            // 14.349 gives 34/100, so the fraction is cut, not rounded. 0.50 has no whole part and
            // gives nothing before the cents, and -5 gets a leading " - ".
            Assert.Equal("četrnaest 34/100", Global.Slovima(14.349m));
            Assert.Equal(" 50/100", Global.Slovima(0.50m));
            Assert.Equal(" - pet 0/100", Global.Slovima(-5m));
            // Zero alone gives nula with no cents part at all.
            Assert.Equal("nula", Global.Slovima(0m));
        }

        [Fact]
        public void JmbgControlNum_WeightsTheFirstTwelveDigits()
        {
            Assert.Equal(5, Global.JmbgControlNum("123456789012"));
            // The thirteenth digit is ignored: both strings give 5. Fewer than twelve digits
            // throws.
            Assert.Equal(5, Global.JmbgControlNum("1234567890129"));
            // 11 - 0 is 11, which comes back as 0.
            Assert.Equal(0, Global.JmbgControlNum("000000000000"));
            Assert.ThrowsAny<Exception>(() => Global.JmbgControlNum("12345"));
        }

        [Fact]
        public void PocNule_PadsUpToSevenZeros()
        {
            Assert.Equal("00042", Global.PocNule("42", 5));
            Assert.Equal("42", Global.PocNule("42", 2));
            // Padding goes up to seven zeros. "1" to width 8 needs seven and passes; to width 9 it
            // needs eight and gives an empty string, as does a string already longer than the
            // width.
            Assert.Equal("00000001", Global.PocNule("1", 8));
            Assert.Equal("", Global.PocNule("1", 9));
            Assert.Equal("", Global.PocNule("123", 2));
        }

        [Fact]
        public void CheckForNumeric_AcceptsDigitsDotAndBackspace()
        {
            Assert.True("0123456789.\b".All(Global.CheckForNumeric));
            // Comma and minus are rejected, so a decimal can only be typed with a dot and a
            // negative sign can't be typed.
            Assert.False(",-a /".Any(Global.CheckForNumeric));
        }

        [Fact]
        public void CanSavePatient_OutsideTheHospitalDomainAlways()
        {
            // The result only holds off that domain, so the test first asserts that the machine
            // isn't in it.
            Assert.NotEqual("MIDAVO", Environment.UserDomainName);
            Assert.True(Global.CanSavePatient(""));
            Assert.True(Global.CanSavePatient("Hirurgija"));
        }

        [Fact]
        public void PrintFiscalDocument_WritesTheReceiptFile()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add().Columns.Add("Stavka");
            ds.Tables[0].Rows.Add("S,1,______,_,__;Hljeb;1.50;1.000;1;1;2;0;");
            ds.Tables[0].Rows.Add("S,1,______,_,__;Mlijeko;2.00;2.000;1;1;2;0;");
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            Configuration.FISCAL_PRINTER_DIRECTORY = directory;

            Global.PrintFiscalDocument(ds, "R-17");

            // The receipt is directory/R-17.eln: an N line, then each row's Stavka text unchanged
            // and in order, then a T line.
            Assert.Equal(new[] { "N,1,______,_,__;", "S,1,______,_,__;Hljeb;1.50;1.000;1;1;2;0;", "S,1,______,_,__;Mlijeko;2.00;2.000;1;1;2;0;", "T,1,______,_,__;" },
                File.ReadAllLines(Path.Combine(directory, "R-17.eln")));
        }

        [Fact]
        public void PrintFiscalDocument_WithoutDirectoryWarnsAndWritesNothing()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add().Columns.Add("Stavka");
            Configuration.FISCAL_PRINTER_DIRECTORY = "";
            string warning = null;
            // The answer must be set up before the call, because PrintFiscalDocument blocks in the
            // modal warning. The answer records the title and closes the box.
            Dialog.Answer<Form>(f => { warning = f.Text; f.Close(); }, f => f.Text == "Upozorenje");

            Global.PrintFiscalDocument(ds, "R-18");

            Assert.Equal("Upozorenje", warning);
            // Besides the warning, no R-18.eln may appear at the root path.
            Assert.False(File.Exists(@"\R-18.eln"));
        }

        [Fact]
        public void GCFullCollect_ReclaimsUnreachableObjects()
        {
            // The object is created inside a lambda so that no local of this method holds it. Only
            // the weak reference points to it when GCFullCollect runs.
            WeakReference weak = new Func<WeakReference>(() => new WeakReference(new object()))();
            Global.GCFullCollect();
            Assert.False(weak.IsAlive);
        }
    }
}
