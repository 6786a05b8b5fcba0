/*
 * Identifies a feature by vendor name and feature name, with both names compared
 * case-insensitively. The hash lowercases each name and XORs the two results, so keys that compare
 * equal also hash alike in a dictionary or set.
 */
using System;

namespace GarroRen
{
    internal class FeatureKey : IEquatable<FeatureKey>
    {
        internal string VendorName { get; }
        internal string FeatureName { get; }

        internal FeatureKey(string vendorName, string featureName)
        {
            VendorName = vendorName;
            FeatureName = featureName;
        }

        public bool Equals(FeatureKey other)
        {
            if (other == null) { return false; }
            return (
                String.Compare(other.FeatureName, FeatureName, true) == 0
                && String.Compare(other.VendorName, VendorName, true) == 0
            );

        }

        public override int GetHashCode()
        {
            return
                FeatureName.ToLower().GetHashCode()
                ^ VendorName.ToLower().GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // Any object that is not a FeatureKey becomes null through the 'as' cast, so the call
            // returns false.
            return Equals(obj as FeatureKey);
        }
    }
}
