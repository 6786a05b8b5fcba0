/*
 * Runs an external analyzer executable, located beside the running assembly, once per log file,
 * and tells it to write an intermediate file named by index into the temp folder. analyze waits
 * for the process to end and returns that file's path. It returns null on a nonzero exit code, or
 * on a start failure after showing a warning. Cleanup deletes every such intermediate file from
 * the temp folder.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace GarroRen
{
    static class NWLogBaseAnalyzer
    {
        static string GetBaseAnalyzerPath()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(dir, "IxvidexLicenseLogAnalyzeRLM.exe");
        }

        static string GetBaseAnalyzedFileName(int index)
        {
            return string.Format("NWIntermediate{0}.log", index);
        }

        static string GetBaseAnalyzedPath(int index)
        {
            return Path.Combine(Path.GetTempPath(), GetBaseAnalyzedFileName(index));
        }

        static string GetArguments(string logPath, int index)
        {
            // Both paths are quoted by Utilities.GetQuotedPath, while the file name is passed
            // bare, e.g. "/IntFile NWIntermediate0.log" for index 0.
            return "/input " + Utilities.GetQuotedPath(logPath)
                + " /outdir " + Utilities.GetQuotedPath(Path.GetTempPath())
                + " /IntFile " + GetBaseAnalyzedFileName(index);
        }

        internal static void Cleanup()
        {
            var files = Directory.GetFiles(Path.GetTempPath(), "NWIntermediate*.log", SearchOption.TopDirectoryOnly);
            if (files != null)
            {
                foreach (var file in files)
                {
                    File.Delete(file);
                }
            }
        }

        internal static string analyze(string logPath, int index, string caption)
        {
            try
            {
                using (Process pi = new Process())
                {
                    ProcessStartInfo sInfo = new ProcessStartInfo(GetBaseAnalyzerPath(), GetArguments(logPath, index));
                    pi.StartInfo = sInfo;
                    pi.Start();
                    // Blocks the calling thread until the analyzer exits, so its output file is
                    // complete before it is read.
                    pi.WaitForExit();
                    if (0 != pi.ExitCode)
                    {
                        return null;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format(GarroRen.Properties.Resources.FailedAnalyzeBase, e.Message), caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return GetBaseAnalyzedPath(index);
        }
    }
}
