/*
 * Copies an axis's label auto-fit switch and its minimum and maximum auto-fit font sizes into a
 * small value type, so they can be read or changed apart from the axis.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen
{
	internal struct ChartAutoFitLabel
	{
		private bool isAutoFit;
		private int minimum;
		private int maximum;


		internal bool IsAutoFit
		{
			get { return isAutoFit; }
			set { isAutoFit = value; }
		}


		internal int Minimum
		{
			get { return minimum; }
			set { minimum = value; }
		}

		internal int Maximum
		{
			get { return maximum; }
			set { maximum = value; }
		}

		/// <summary>
		/// Reads the three settings once, so later changes to the axis do not show up here.
		/// </summary>
		internal ChartAutoFitLabel(Axis axis)
		{
			isAutoFit = axis.IsLabelAutoFit;
			minimum = axis.LabelAutoFitMinFontSize;
			maximum = axis.LabelAutoFitMaxFontSize;
		}

	}
}
