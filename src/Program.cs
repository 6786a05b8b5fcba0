/*
 * Starts the Windows Forms app by migrating saved settings and then showing a dialog for picking
 * log files. It optionally runs an analysis and opens a results window. If the dialog is cancelled
 * or the analysis returns false, the process ends without showing results.
 */
using System;
using System.Windows.Forms;

namespace GarroRen
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, because it throws once a window exists.
            Application.SetCompatibleTextRenderingDefault(false);

            SettingsUtilities.Upgrade();

            var nwLogAnalyzer = new NWLogAnalyzer();
            var selectLogFilesForm = new SelectLogFilesForm();
            if (selectLogFilesForm.ShowDialog() == DialogResult.OK)
            {
                nwLogAnalyzer.IsAnalyze = selectLogFilesForm.IsAnalyze;
                nwLogAnalyzer.LogFiles = selectLogFilesForm.LogFiles;
                if (selectLogFilesForm.IsAnalyze)
                {
                    // The dialog's Text is passed in as the argument.
                    if (!nwLogAnalyzer.Analyze(selectLogFilesForm.Text))
                    {
                        Application.Exit();
                        return;
                    }
                }
                Application.Run(new ShowResultForm(nwLogAnalyzer.Result));
            }
            else
            {
                Application.Exit();
            }
        }
    }
    static class SettingsUtilities
    {
        internal static void Upgrade()
        {
            // Any exception is swallowed, so a settings failure never stops startup.
            try
            {
                var ds = Properties.Settings.Default;
                if (ds.UpgradeRequired)
                {
                    ds.Upgrade();
                    // Clearing and saving the flag after Upgrade keeps the migration from running
                    // again on later starts.
                    ds.UpgradeRequired = false;
                    ds.Save();
                }
            }
            catch { }
        }
    }
}
