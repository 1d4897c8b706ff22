/*
 * Runs a BarcodeReaderForm as the main window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace BarcodeDemoNET
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new BarcodeReaderLab.BarcodeReaderForm());
        }
    }
}
