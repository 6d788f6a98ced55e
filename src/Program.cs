/*
 * Runs the application service either interactively, held open by a dialog, or as a Windows
 * service, disposing it afterwards.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using VelbeRo.AppicationServices;

namespace VelbeRo
{
    static class Program
    {
        static void Main()
        {
            using (var appService = new VelbeRoAppService())
            {
                if (Environment.UserInteractive)
                {
                    appService.Start();
                    // MessageBox.Show blocks until the dialog is closed, so the server keeps
                    // running until the user dismisses it.
                    MessageBox.Show(@"VelbeRo is running, close the dialog to EXIT", @"", MessageBoxButtons.OK);
                    appService.Stop();
                }
                else
                {
                    var winService = new VelbeRoWinService(appService);
                    ServiceBase.Run(new ServiceBase[] { winService });
                }
            }
        }
    }
}
