/*
 * Holds the display name and sort index for one configured feature.
 */
using System;
 
 
namespace GarroRen
{
    internal class FeatureDisplay
    {
        internal string DisplayName { get; }
        internal int Index { get; }
 
        internal FeatureDisplay(string displayName, int index)
        {
            this.DisplayName = displayName;
            this.Index = index;
        }
    }
}
