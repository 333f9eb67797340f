using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    /// <summary>
    /// Answers a modal dialog from the test: a Windows Forms timer on the test's thread finds the
    /// shown form in Application.OpenForms and runs the answer inside the dialog's own loop; an
    /// answer that throws closes the dialog.
    /// </summary>
    internal static class Dialog
    {
        public static void Answer<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null)
                { return; }
                timer.Dispose();
                try
                { answer(form); }
                catch (Exception ex)
                {
                    // The dialog is closed so that the test goes on and fails on its asserts.
                    Console.Error.WriteLine(ex);
                    form.Close();
                }
            };
            timer.Start();
        }

        public static TControl Find<TControl>(Control parent, string name) where TControl : Control
        {
            return (TControl)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }
    }
}
