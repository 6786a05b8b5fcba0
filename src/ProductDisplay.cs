/*
 * Maps a vendor and feature name pair, read once from the ProductDisplay setting, to a display
 * name and sort index; Get and GetIndex fall back to the raw feature name or a large index for
 * unlisted pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarroRen.Properties;
 
namespace GarroRen
{
    internal static class ProductDisplay
    {
        static Dictionary<FeatureKey, FeatureDisplay> dispDict;
 
        static ProductDisplay()
        {
            dispDict = new Dictionary<FeatureKey, FeatureDisplay>();
 
            // Indexes follow line order, so the first accepted line sorts first; skipped lines use
            // up no index.
            int curIndex = 1000;   //override (ignore) setting file
 
            foreach (string line in Settings.Default.ProductDisplay)
            {
                if (line.StartsWith(";") == false) //not comment
                {
                    string[] lineSplit = line.Split('\t'); //0:VendorName  1:TechInfo  2:NewName 3:AttachFileName
                    if (lineSplit.Count() >= 3)
                    {
                        // A repeated key overwrites the earlier entry and takes the newer, higher
                        // index.
                        dispDict[new FeatureKey(lineSplit[0], lineSplit[1])] = new FeatureDisplay(lineSplit[2], curIndex++);
                    }
                }
            }
        }
 
        internal static string Get(string vendorName, string featureName)
        {
            FeatureDisplay fd;
            if (dispDict.TryGetValue(new FeatureKey(vendorName, featureName), out fd) == false)
            {
                return featureName;
            }
            else
            {
                return fd.DisplayName;
            }
        }
 
 
        internal static int GetIndex(string vendorName, string featureName)
        {
            FeatureDisplay fd;
            if (dispDict.TryGetValue(new FeatureKey(vendorName, featureName), out fd) == false)
            {
                // Puts unlisted pairs after every listed one.
                return 1000000;
            }
            else
            {
                return fd.Index;
            }
        }
    }
}
