/*
 * Models a named feature owned by a Vendor, which creates each one through Vendor.GetFeature and
 * sets its Name afterwards. Features sort by vendor and then by name, and print as the text
 * ProductDisplay builds from the vendor name and the feature name.
 */
using System;

namespace GarroRen
{
    class Feature : IComparable<Feature>
    {
        internal string Name { get; set; } = "";
        internal Vendor Vendor { get; }
        internal Feature(Vendor vendor) { this.Vendor = vendor; }


        #region 派生パラメータ
        internal string VendorName
        {
            get
            {
                if (this.Vendor == null) return "";
                return this.Vendor.Name;
            }
        }
        #endregion

        internal string Display => ProductDisplay.Get(VendorName, Name);

        #region IComparable<Feature>
        public int CompareTo(Feature other)
        {
            if (other == null) return 1;

            if (object.ReferenceEquals(this, other)) return 0;

            // Vendor order is compared first, so all features of one vendor sort together before
            // their names are compared.
            int rslt = this.Vendor.CompareTo(other.Vendor);
            if (rslt != 0) return rslt;

            return string.Compare(Name, other.Name, StringComparison.InvariantCulture);
        }
        #endregion

        public override int GetHashCode()
        {
            return this.Vendor.GetHashCode() ^ Name.GetHashCode();
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
