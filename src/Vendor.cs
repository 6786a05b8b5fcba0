/*
 * A vendor owns the features seen under its name. GetFeature returns the feature with that name,
 * or creates, names and appends a new one, so repeated lookups share one Feature. Vendors order
 * and hash by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarroRen
{
    class Vendor : IComparable<Vendor>
    {
        internal string Name { get; } = "";
        internal List<Feature> Features { get; } = new List<Feature>();

        internal Vendor(string name)
        {
            Name = name;
        }

        internal Feature GetFeature(string featureName)
        {
            // The comparison is case-sensitive under the invariant culture, so "Abc" and "ABC"
            // become two separate features.
            Feature rsltFeature = Features.Where(f => string.Compare(f.Name, featureName, false, System.Globalization.CultureInfo.InvariantCulture) == 0).FirstOrDefault();
            if (rsltFeature == null)
            {
                rsltFeature = new Feature(this);
                rsltFeature.Name = featureName;
                Features.Add(rsltFeature);
            }
            return rsltFeature;
        }

        #region IComparable<Vendor>
        public int CompareTo(Vendor other)
        {
            if (other == null) return 1;

            if (object.ReferenceEquals(this, other)) return 0;

            return string.Compare(Name, other.Name, StringComparison.InvariantCulture);
        }
        #endregion

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
