using System.Linq;

namespace GarroRen.Tests
{
    /// <summary>
    /// Replays intermediate lines ("yyyy-MM-dd,HH:mm:ss,ACTION,vendor,feature,user") as the
    /// analysis does after reading the analyzer's files.
    /// </summary>
    internal static class TestLog
    {
        internal static AnalyzedResults Replay(params string[] lines)
        {
            var items = new NWLogItems();
            foreach (var line in lines)
            {
                items.Add(line);
            }
            items.Sort();
            items.Analyze();
            return items.ResultDict;
        }

        internal static Feature Feature(AnalyzedResults results, string name)
        {
            return results.GetFeatures().Single(f => f.Name == name);
        }
    }
}
