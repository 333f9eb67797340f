/*
 * Checks Global.Kretanje, which takes a key event and a container and moves the container's active
 * control. Enter and Down go forward in tab order, Up and Shift+Enter go back, and the field
 * reached has its text selected. Each test builds controls and hosts them in a shown form. It then
 * sets the active control, sends keys and asserts where focus lands, including fields that must
 * keep the key for themselves.
 */
using System.Windows.Forms;
using Privitec.Controls;
using Xunit;

namespace Common.Tests
{
    public class NavigationTests
    {
        /// <summary>
        /// Builds the event argument Kretanje reads; modifiers such as Shift are combined into the
        /// same Keys value.
        /// </summary>
        private static KeyEventArgs Key(Keys keys)
        {
            return new KeyEventArgs(keys);
        }

        [Fact]
        public void Kretanje_OnAForm_MovesBetweenFields()
        {
            // TabIndex 0 to 4 give the forward order the assertions below expect.
            TextBox prvo = new TextBox { Text = "prvo", TabIndex = 0 };
            NumericUpDown broj = new NumericUpDown { Value = 12, TabIndex = 1 };
            LookUp lookUp = new LookUp { TabIndex = 2 };
            // The LookUp's first child is the text box that gets its text selected when focus
            // reaches the LookUp, as asserted after the Down key.
            lookUp.Controls[0].Text = "šifra";
            TextBox napomena = new TextBox { Multiline = true, TabIndex = 3 };
            DataGridView tabela = new DataGridView { TabIndex = 4 };
            using (Form forma = new Form())
            {
                forma.Controls.AddRange(new Control[] { prvo, broj, lookUp, napomena, tabela });
                // Each control is placed 30 pixels below the previous one, so none of them share
                // the form's top-left corner.
                for (int i = 0; i < forma.Controls.Count; i++)
                { forma.Controls[i].Top = i * 30; }
                // The form is shown before the active control is set, since focus can only move
                // between visible controls.
                forma.Show();
                forma.ActiveControl = prvo;

                Global.Kretanje(null, Key(Keys.Enter), forma);
                Assert.Same(broj, forma.ActiveControl);

                Global.Kretanje(null, Key(Keys.Down), forma);
                Assert.Same(lookUp, forma.ActiveControl);
                Assert.Equal("šifra".Length, ((TextBox)lookUp.Controls[0]).SelectionLength);

                // Shift turns Enter into a step back, from the LookUp to the numeric field.
                Global.Kretanje(null, Key(Keys.Enter | Keys.Shift), forma);
                Assert.Same(broj, forma.ActiveControl);

                Global.Kretanje(null, Key(Keys.Up), forma);
                Assert.Same(prvo, forma.ActiveControl);
                Assert.Equal("prvo".Length, prvo.SelectionLength);

                // Shift also reverses Up, so this step goes forward from the first field to the
                // second.
                Global.Kretanje(null, Key(Keys.Up | Keys.Shift), forma);
                Assert.Same(broj, forma.ActiveControl);

                // Keys other than Enter and the arrows up and down are left alone.
                Global.Kretanje(null, Key(Keys.Tab), forma);
                Assert.Same(broj, forma.ActiveControl);

                // A multiline text box keeps Enter and a grid keeps Down, so in both cases focus
                // stays where it is.
                forma.ActiveControl = napomena;
                Global.Kretanje(null, Key(Keys.Enter), forma);
                Assert.Same(napomena, forma.ActiveControl);

                forma.ActiveControl = tabela;
                Global.Kretanje(null, Key(Keys.Down), forma);
                Assert.Same(tabela, forma.ActiveControl);
            }
        }

        [Fact]
        public void Kretanje_OnAUserControl_MovesBetweenItsFields()
        {
            TextBox prvo = new TextBox { Text = "prvo", TabIndex = 0 };
            TextBox drugo = new TextBox { Text = "drugo", Top = 30, TabIndex = 1 };
            TextBox napomena = new TextBox { Multiline = true, Top = 60, TabIndex = 2 };
            UserControl kontrola = new UserControl { Height = 120 };
            kontrola.Controls.AddRange(new Control[] { prvo, drugo, napomena });
            using (Form forma = new Form())
            {
                forma.Controls.Add(kontrola);
                forma.Show();
                // The user control's own ActiveControl is set and read, so Kretanje moves focus
                // inside the container passed to it, not only on a form.
                kontrola.ActiveControl = prvo;

                Global.Kretanje(null, Key(Keys.Enter), kontrola);
                Assert.Same(drugo, kontrola.ActiveControl);
                Assert.Equal("drugo".Length, drugo.SelectionLength);

                Global.Kretanje(null, Key(Keys.Enter | Keys.Shift), kontrola);
                Assert.Same(prvo, kontrola.ActiveControl);

                kontrola.ActiveControl = napomena;
                // Up in a multiline text box is left to the box itself.
                Global.Kretanje(null, Key(Keys.Up), kontrola);
                Assert.Same(napomena, kontrola.ActiveControl);
            }
        }
    }
}
