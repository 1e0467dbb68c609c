/*
 * Starts the desktop app: sets visual styles, runs the license setup, then shows the license
 * management form until it closes.
 */
using System;
using System.Windows.Forms;

namespace QUAVIVIA
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CommonInitializations.licenseInitialization(true, false);
            Application.Run(new License.LicenseManagementForm());
        }
    }
}
