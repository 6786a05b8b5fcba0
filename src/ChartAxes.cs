/*
 * Stores an axis's range, interval and label style when it is built, then either puts them back or
 * shows a scrolled window of the axis. In windowed mode, Position counts steps from AxisMin,
 * AxisRange sets how wide the shown window is, and AxisInterval sets the label spacing. EditAxes,
 * the two ScrollChart overloads and UpdateChart all share Position. After the dialog,
 * UpdateScrollBar must run before UpdateChart, because it resets Position and the page count is
 * read from the updated scroll bar.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen
{
	internal class ChartAxes
	{
		internal string DefaultLabelStyleFormat { get; }

		internal DateTimeIntervalType DefaultLabelStyleIntervalType { get; }

		internal double DefaultLabelStyleInterval { get; }

		internal ChartTimeRange DefaultAxisInterval { get; } = new ChartTimeRange();


		internal double AxisMax { get; }

		internal double AxisMin { get; }

		internal int Position { get; set; }

		internal ChartTimeRange AxisRange { get; } = new ChartTimeRange(ShowResultSettings.Unit.Month, 1);

		internal ChartTimeRange AxisInterval { get; } = new ChartTimeRange(ShowResultSettings.Unit.Day, 1);

		internal AxisName AxisName { get; }

		internal bool UseDefaultValue { get; set; } = true;


		internal ChartAxes(Axis axis)
		{
			AxisName = axis.AxisName;
			AxisMin = axis.Minimum;
			AxisMax = axis.Maximum;
			DefaultAxisInterval = new ChartTimeRange(ShowResultSettings.FromDateTimeIntervalType(axis.IntervalType), (int)axis.Interval);

			DefaultLabelStyleFormat = axis.LabelStyle.Format;
			DefaultLabelStyleIntervalType = axis.LabelStyle.IntervalType;
			DefaultLabelStyleInterval = axis.LabelStyle.Interval;
		}

		internal Axis TargetAxis(ChartArea area)
		{
			// Returns null when the area has no axis with this name.
			return area.Axes.FirstOrDefault(a => a.AxisName == AxisName);
		}

		internal void UpdateChart(Chart chart, int pageCount)
		{
			if (chart.ChartAreas.Count < 1)
			{
				return;
			}

			var area = chart.ChartAreas[0];
			// Assumes the area holds an axis with this AxisName; otherwise axis is null and the
			// next assignment throws.
			var axis = TargetAxis(area);
			// Default mode puts back every value captured by the constructor and clears the page
			// shown in the title.
			if (UseDefaultValue)
			{
				axis.Minimum = AxisMin;
				axis.Maximum = AxisMax;
				axis.IntervalType = DefaultAxisInterval.IntervalType;
				axis.Interval = DefaultAxisInterval.Value;

				axis.LabelStyle.IntervalType = DefaultLabelStyleIntervalType;
				axis.LabelStyle.Interval = DefaultLabelStyleInterval;
				axis.LabelStyle.Format = DefaultLabelStyleFormat;

				ChartUtilities.SetChartTitlePage(chart, -1, -1);
			}
			else
			{
				var min = AxisMin;
				var lastPos = min;
				// Steps the window start forward Position times. A step that reaches or passes
				// AxisMax is undone and ends the loop, so the window never starts at or beyond
				// AxisMax.
				for (var i = 0; i < Position; i++)
				{
					lastPos = min;
					min = AxisRange.NextValue(min, 1);
					if (min >= AxisMax)
					{
						min = lastPos;
						break;
					}
				}

				axis.Minimum = min;
				axis.Maximum = AxisRange.NextValue(min);
				axis.IntervalType = AxisInterval.IntervalType;
				axis.Interval = AxisInterval.Value;

				axis.LabelStyle.IntervalType = axis.IntervalType;
				axis.LabelStyle.Interval = axis.Interval;
				// Vertical labels, with a format that matches the interval unit: year and month
				// for months, a full date for days and weeks, and month, day and time for anything
				// else.
				axis.LabelStyle.Angle = -90;
				switch (axis.IntervalType)
				{
					case DateTimeIntervalType.Months:
						axis.LabelStyle.Format = "yyyy/MM";
						break;
					case DateTimeIntervalType.Days:
					case DateTimeIntervalType.Weeks:
						axis.LabelStyle.Format = "yyyy/MM/dd";
						break;
					default:
						axis.LabelStyle.Format = "MM/dd HH:mm";
						break;
				}

				// Integer division turns a step position into a page index, for example Position 7
				// with an AxisRange value of 3 gives page 2.
				ChartUtilities.SetChartTitlePage(chart, Position / AxisRange.Value, pageCount);
			}

			// AxisのMajorGrid及びMajorTickMarkは設定済みのAxisに応じるように更新
			if (!double.IsNaN(axis.MajorGrid.Interval))
			{
				axis.MajorGrid.Interval = axis.LabelStyle.Interval;
				axis.MajorGrid.IntervalType = axis.LabelStyle.IntervalType;
			}

			if (!double.IsNaN(axis.MajorTickMark.Interval))
			{
				axis.MajorTickMark.Interval = axis.LabelStyle.Interval;
				axis.MajorTickMark.IntervalType = axis.LabelStyle.IntervalType;
			}
		}

		private void UpdateScrollBar(ScrollBar hScrollBar)
		{
			if (UseDefaultValue)
			{
				hScrollBar.Value = 0;
				// Value is reset first so it stays inside the range while Minimum and Maximum drop
				// to zero.
				hScrollBar.Minimum = hScrollBar.Maximum = hScrollBar.Value = 0;
				hScrollBar.LargeChange = 1;
				return;
			}

			var curValue = hScrollBar.Value;
			var curMax = hScrollBar.Maximum + hScrollBar.LargeChange;

			var endPos = AxisMin;
			var maxPosition = 0;
			// Counts how many steps the start can take while the window's end stays below AxisMax;
			// that count is the last valid Position.
			while (AxisRange.NextValue(endPos) < AxisMax)
			{
				maxPosition++;
				endPos = AxisRange.NextValue(endPos, 1);
			}

			hScrollBar.Value = 0;
			Position = 0;
			hScrollBar.LargeChange = AxisRange.Value;
			// A WinForms scroll bar's Value can only reach Maximum - LargeChange + 1, so this
			// Maximum lets Value reach exactly maxPosition.
			hScrollBar.Maximum = (maxPosition + AxisRange.Value - 1);

			if (curValue > 0 && hScrollBar.Maximum > 0)
			{
				// Keeps the old relative position. For example, old Value 5 with an old Maximum of
				// 9 and a LargeChange of 1 gives 5/10, and a new maxPosition of 18 with a
				// LargeChange of 2 then gives 10.
				var curPos = (int)(curValue / (double)curMax * (maxPosition + hScrollBar.LargeChange));
				hScrollBar.Value = curPos;
				Position = curPos;
			}
		}

		internal void EditAxes(Chart chart, ScrollBar hScrollBar)
		{
			using (var ce = new ChartAxesForm(this))
			{
				// The dialog edits this instance; if it is cancelled, neither the scroll bar nor
				// the chart is touched.
				if (ce.ShowDialog(chart.Parent) != DialogResult.OK)
				{
					return;
				}

				UpdateScrollBar(hScrollBar);
				UpdateChart(chart, ChartUtilities.GetPageCount(hScrollBar));
			}
		}

		internal void ScrollChart(Chart chart, ScrollBar hScrollBar)
		{
			Position = hScrollBar.Value;
			UpdateChart(chart, ChartUtilities.GetPageCount(hScrollBar));
		}

		internal void ScrollChart(Chart chart, int page, int pageCount)
		{
			// The reverse of the page calculation in UpdateChart: page 2 with an AxisRange value
			// of 3 gives Position 6.
			Position = AxisRange.Value * page;
			UpdateChart(chart, pageCount);
		}
	}
}
