/*
 * Turns on visual styles, then runs the ExchangeMailBoxRecovery window until it closes.
 */
using System;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{
    internal static class Start
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExchangeMailBoxRecovery());
        }
    }
}
