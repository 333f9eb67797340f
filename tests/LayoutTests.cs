/*
 * Checks the column layouts that Global's Setup...ColumnProperties methods give a grid. Each
 * method is run on a new DataGridView, and its columns' bound properties are read in display
 * order. The FluxDataGridView overload of the Usluge layout is also compared with the plain one,
 * column by column.
 */
using System.Linq;
using System.Windows.Forms;
using Common.Controls;
using Xunit;

namespace Common.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// Matches the ref-parameter signature of the Global setup methods, so they can be passed
        /// as method groups.
        /// </summary>
        private delegate void Setup(ref DataGridView dg);

        private static string Bound(Setup setup)
        {
            DataGridView dg = new DataGridView();
            setup(ref dg);
            // Ordering by DisplayIndex gives the order the user sees, which can differ from the
            // order of the Columns collection.
            return string.Join(",", dg.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.DataPropertyName));
        }

        [Fact]
        public void SetupColumnProperties_GiveTheStandardLayouts()
        {
            Assert.Equal("Usluga,Naziv,Veza,Komitent,Kolicina,BrojBodova,VrijednostBoda,Cijena,Iznos", Bound(Global.SetupUslugeColumnProperties));
            Assert.Equal("RedBr,Tip,Naziv,Iznos,Opis", Bound(Global.SetupParticipacijaColumnProperties));
            Assert.Equal("Sifra,NazivDijagnoze,LatinskiNaziv,Ind", Bound(Global.SetupDijagnozeColumnProperties));
            Assert.Equal("Rb,Usluga,Naziv,Kolicina,Cijena,Iznos", Bound(Global.SetupKonzultantskeUslugeColumnProperties));
            Assert.Equal("Usluga,Naziv,Kolicina,BrojBodova,VrijednostBoda,Cijena,Iznos", Bound(Global.SetupKUColumnProperties));
            Assert.Equal("Rb,RadJed,Datum,Opis,Potrazuje,Duguje,PDVStopa,PDVIznosPotrazuje,PDVIznosDuguje", Bound(Global.SetupKOColumnProperties));
            Assert.Equal("Godina,Odjeljenje,BrojProtokola,Status,RegBroj,Filijala,Datum", Bound(Global.SetupZamjenaJMBGColumnProperties));
            Assert.Equal("DatumPrijema,DatumOtpusta,VrstaNjege,BrojBODana", Bound(Global.SetupIntenzivnaNjegaColumnProperties));
            Assert.Equal("Rb,Test,Rezlutat,Napomena", Bound(Global.SetupLaboratorijaColumnProperties));
        }

        [Fact]
        public void SetupUslugeColumnProperties_GivesAFluxGridTheSameColumns()
        {
            DataGridView grid = new DataGridView();
            FluxDataGridView flux = new FluxDataGridView();
            Global.SetupUslugeColumnProperties(ref grid);
            Global.SetupUslugeColumnProperties(ref flux);

            // Compares name, bound property, header, width, format and alignment of each column in
            // collection order, so both overloads must add the same columns in the same order.
            string Describe(DataGridView dg) => string.Join(";", dg.Columns.Cast<DataGridViewColumn>().Select(c =>
                c.Name + "|" + c.DataPropertyName + "|" + c.HeaderText + "|" + c.Width + "|" + c.DefaultCellStyle.Format + "|" + c.DefaultCellStyle.Alignment));
            Assert.Equal(Describe(grid), Describe(flux));
            // Also pins one column's number format, since equal descriptions alone would still
            // pass if both grids lost it.
            Assert.Equal("N2", flux.Columns["iznosDataGridViewTextBoxColumn1"].DefaultCellStyle.Format);
        }
    }
}
