/*
 * Orders products by configured index, then case-insensitively by display name, both looked up
 * through ProductDisplay when the key is built.
 */
using System;
using System.Linq;
 
namespace GarroRen
{
    internal class ProductSortKey : IComparable<ProductSortKey>
    {
        internal int Index { get; }
        internal string Name { get; }
 
        internal ProductSortKey(string vendorName, string featureName)
        {
            Name = ProductDisplay.Get(vendorName, featureName);
            Index = ProductDisplay.GetIndex(vendorName, featureName);
        }
 
        public int CompareTo(ProductSortKey other)
        {
            if (this.Index == other.Index)
            {
                //Nameで比較しておく
                return string.Compare(Name, other.Name, true);
            }
            else
            {
                // Both indexes are small positive values, so the subtraction gives the right sign
                // without overflowing.
                return this.Index - other.Index;
            }
        }
 
        public override int GetHashCode()
        {
            // Lowercasing makes names that differ only in case hash alike, in line with the
            // case-insensitive comparison.
            return this.Index.GetHashCode() ^ this.Name.ToLower().GetHashCode();
        }
    }
}
