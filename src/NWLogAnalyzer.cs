/*
 * Analyzes the chosen log files in three steps that must run in order. An external analyzer turns
 * each log into an intermediate file, then the lines of those files are parsed and sorted into
 * NWLogItems, and then NWLogItems.Analyze builds the results exposed as Result. A step that
 * returns false stops the run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace GarroRen
{
    class NWLogAnalyzer
    {
        internal List<string> LogFiles { get; set; }
        internal bool IsAnalyze { get; set; } = true;
        internal AnalyzedResults Result => logItems.ResultDict;

        NWLogItems logItems = new NWLogItems();
        List<string> intermediateFiles = new List<string>();

        internal bool Analyze(string caption)
        {
            if (!MakeIntermediateFiles(caption)) return false;
            if (!ReadIntermediateFiles()) return false;
            if (!logItems.Analyze()) return false;

            return true;
        }

        bool MakeIntermediateFiles(string caption)
        {
            int index = 0;
            intermediateFiles.Clear();
            // Intermediate files from earlier runs are deleted first, so stale files are not read.
            NWLogBaseAnalyzer.Cleanup();
            foreach (var log in LogFiles)
            {
                // The index gives each log its own intermediate file name; an empty result aborts
                // the whole run.
                string intFile = NWLogBaseAnalyzer.analyze(log, index, caption);
                if (string.IsNullOrEmpty(intFile))
                {
                    return false;
                }
                index++;
                intermediateFiles.Add(intFile);
            }
            return true;
        }

        bool ReadIntermediateFiles()
        {
            logItems.Clear();
            foreach (var intFile in intermediateFiles)
            {
                // The first line of each intermediate file is a header and is skipped.
                bool header = true;
                string[] lines = File.ReadAllLines(intFile, Encoding.Unicode);
                foreach (var line in lines)
                {
                    if (header)
                    {
                        header = false;
                        continue;
                    }
                    logItems.Add(line);
                }
            }
            logItems.Sort();

            return true;
        }
    }
}
