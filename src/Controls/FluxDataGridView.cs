using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// The grid of the project's forms, laid out by Global.SetupUslugeColumnProperties.
    /// </summary>
    public class FluxDataGridView : DataGridView
    {
    }
}
