/*
 * Runs a CameraForm as the main window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace CameraDemoNET
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new CameraLab.CameraForm());
        }
    }
}
