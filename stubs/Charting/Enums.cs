// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own chart
// control throws NotImplementedException, so GarroRen uses this plain one. Only the enum members that
// GarroRen uses (and the defaults the real control documents) are here, under the real names.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum SeriesChartType
	{
		Line,
		Bar,
		RangeBar,
	}

	public enum ChartImageFormat
	{
		Png,
		Bmp,
		EmfPlus,
	}

	public enum DateTimeIntervalType
	{
		Auto,
		Number,
		Months,
		Weeks,
		Days,
		Hours,
		NotSet,
	}

	public enum AxisType
	{
		Primary,
		Secondary,
	}

	public enum AxisEnabled
	{
		Auto,
		True,
	}

	public enum AxisName
	{
		X,
		Y,
		X2,
		Y2,
	}

	public enum ChartDashStyle
	{
		NotSet,
		Dash,
		Solid,
	}

	public enum MarkerStyle
	{
		None,
		Square,
	}

	public enum ChartValueType
	{
		Auto,
		Double,
		Int32,
		DateTime,
	}

	public enum TextOrientation
	{
		Auto,
		Stacked,
	}

	[Flags]
	public enum LabelAutoFitStyles
	{
		IncreaseFont = 1,
		DecreaseFont = 2,
		StaggeredLabels = 4,
	}

	[Flags]
	public enum AntiAliasingStyles
	{
		All = 3,
	}
}
