using System;
using System.Windows.Forms;
using Common;

namespace Example
{
    internal static class Program
    {
        /// <summary>
        /// The application name is the first argument ("USP" signs in through
        /// AuthentificationForm); the program ends when the sign-in is cancelled.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (!Configuration.AppConfig(args.Length > 0 ? args[0] : "Primjer"))
            { return; }
            Application.Run(new GlavnaForma());
        }
    }
}
