// Stand-in for the LookUp control of the outside Privitec.Controls library, which no registry
// serves: a UserControl holding a TextBox, with only the member that the library calls.
using System.Windows.Forms;

namespace Privitec.Controls
{
    public class LookUp : UserControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };

        public LookUp()
        {
            Controls.Add(textBox);
            Height = textBox.Height;
        }

        /// <summary>
        /// Selects the text of the lookup field.
        /// </summary>
        public void SelectAll()
        {
            textBox.SelectAll();
        }
    }
}
