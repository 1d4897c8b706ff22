/*
 * Starts the Windows Forms application with its Rfid reader form on a single-threaded apartment
 * thread.
 */
using System;
using System.Windows.Forms;

namespace RfidDemoNET
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new RfidReaderLab.RfidReaderForm());
        }
    }
}
