/*
 * Pairs a text label with the FilterType it stands for, one object per choice.
 */
namespace GarroRen
{
    public class NWFilterComboData
    {
        public string Display { get; set; }
        public NWFilter.FilterType Value { get; set; }
        public NWFilterComboData(string display, NWFilter.FilterType type)
        {
            this.Display = display;
            this.Value = type;
        }
    }
}
