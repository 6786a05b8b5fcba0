// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own chart
// control throws NotImplementedException, so GarroRen uses this plain one. These are the chart's
// elements with only the members GarroRen uses, holding the defaults the real control documents.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>Base of every element: a change repaints the chart that holds it.</summary>
	public abstract class ChartElement
	{
		internal object Owner;

		internal void Set<T>(ref T field, T value)
		{
			field = value;
			Invalidate();
		}

		internal void Invalidate()
		{
			object o = Owner;
			while (o is ChartElement e)
			{
				o = e.Owner;
			}
			(o as Chart)?.Invalidate();
		}

		internal static Font NewDefaultFont()
		{
			return new Font("Microsoft Sans Serif", 8F);
		}
	}

	public abstract class ChartNamedElement : ChartElement
	{
		private string name = "";

		public string Name
		{
			get { return name; }
			set { Set(ref name, value); }
		}
	}

	public class Title : ChartNamedElement
	{
		private string text = "";
		private Font font = NewDefaultFont();

		public string Text
		{
			get { return text; }
			set { Set(ref text, value); }
		}

		public Font Font
		{
			get { return font; }
			set { Set(ref font, value); }
		}
	}

	public class Legend : ChartNamedElement
	{
		private Font font = NewDefaultFont();

		public Font Font
		{
			get { return font; }
			set { Set(ref font, value); }
		}
	}

	public class ChartArea : ChartNamedElement
	{
		private Color borderColor = Color.Black;
		private ChartDashStyle borderDashStyle = ChartDashStyle.NotSet;

		public ChartArea()
		{
			AxisX = new Axis(this, AxisName.X);
			AxisY = new Axis(this, AxisName.Y);
			AxisX2 = new Axis(this, AxisName.X2);
			AxisY2 = new Axis(this, AxisName.Y2);
		}

		public Axis AxisX { get; }
		public Axis AxisY { get; }
		public Axis AxisX2 { get; }
		public Axis AxisY2 { get; }

		public Axis[] Axes
		{
			get { return new Axis[] { AxisX, AxisY, AxisX2, AxisY2 }; }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { Set(ref borderColor, value); }
		}

		public ChartDashStyle BorderDashStyle
		{
			get { return borderDashStyle; }
			set { Set(ref borderDashStyle, value); }
		}
	}

	public class Axis : ChartElement
	{
		private double minimum = double.NaN;
		private double maximum = double.NaN;
		private double crossing = double.NaN;
		private double interval = 0;
		private DateTimeIntervalType intervalType = DateTimeIntervalType.Auto;
		private string title = "";
		private Font titleFont = NewDefaultFont();
		private TextOrientation textOrientation = TextOrientation.Auto;
		private bool isMarksNextToAxis = true;
		private AxisEnabled enabled = AxisEnabled.Auto;
		private LabelAutoFitStyles labelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont | LabelAutoFitStyles.StaggeredLabels;
		private bool isLabelAutoFit = true;
		private int labelAutoFitMinFontSize = 6;
		private int labelAutoFitMaxFontSize = 10;

		internal Axis(ChartArea area, AxisName name)
		{
			Owner = area;
			AxisName = name;
			LabelStyle = new LabelStyle { Owner = this };
			MajorGrid = new Grid { Owner = this };
			MajorTickMark = new TickMark { Owner = this };
		}

		public AxisName AxisName { get; }
		public LabelStyle LabelStyle { get; }
		public Grid MajorGrid { get; }
		public TickMark MajorTickMark { get; }

		public double Minimum
		{
			get { return minimum; }
			set { Set(ref minimum, value); }
		}

		public double Maximum
		{
			get { return maximum; }
			set { Set(ref maximum, value); }
		}

		public double Crossing
		{
			get { return crossing; }
			set { Set(ref crossing, value); }
		}

		public double Interval
		{
			get { return interval; }
			set { Set(ref interval, value); }
		}

		public DateTimeIntervalType IntervalType
		{
			get { return intervalType; }
			set { Set(ref intervalType, value); }
		}

		public string Title
		{
			get { return title; }
			set { Set(ref title, value); }
		}

		public Font TitleFont
		{
			get { return titleFont; }
			set { Set(ref titleFont, value); }
		}

		public TextOrientation TextOrientation
		{
			get { return textOrientation; }
			set { Set(ref textOrientation, value); }
		}

		public bool IsMarksNextToAxis
		{
			get { return isMarksNextToAxis; }
			set { Set(ref isMarksNextToAxis, value); }
		}

		public AxisEnabled Enabled
		{
			get { return enabled; }
			set { Set(ref enabled, value); }
		}

		public LabelAutoFitStyles LabelAutoFitStyle
		{
			get { return labelAutoFitStyle; }
			set { Set(ref labelAutoFitStyle, value); }
		}

		public bool IsLabelAutoFit
		{
			get { return isLabelAutoFit; }
			set { Set(ref isLabelAutoFit, value); }
		}

		public int LabelAutoFitMinFontSize
		{
			get { return labelAutoFitMinFontSize; }
			set { Set(ref labelAutoFitMinFontSize, value); }
		}

		public int LabelAutoFitMaxFontSize
		{
			get { return labelAutoFitMaxFontSize; }
			set { Set(ref labelAutoFitMaxFontSize, value); }
		}
	}

	public class LabelStyle : ChartElement
	{
		private int angle = 0;
		private string format = "";
		private double interval = double.NaN;
		private DateTimeIntervalType intervalType = DateTimeIntervalType.NotSet;
		private Font font = NewDefaultFont();

		public int Angle
		{
			get { return angle; }
			set { Set(ref angle, value); }
		}

		public string Format
		{
			get { return format; }
			set { Set(ref format, value); }
		}

		public double Interval
		{
			get { return interval; }
			set { Set(ref interval, value); }
		}

		public DateTimeIntervalType IntervalType
		{
			get { return intervalType; }
			set { Set(ref intervalType, value); }
		}

		public Font Font
		{
			get { return font; }
			set { Set(ref font, value); }
		}
	}

	public class Grid : ChartElement
	{
		private bool enabled = true;
		private ChartDashStyle lineDashStyle = ChartDashStyle.Solid;
		private Color lineColor = Color.Black;
		private double interval = double.NaN;
		private DateTimeIntervalType intervalType = DateTimeIntervalType.NotSet;

		public bool Enabled
		{
			get { return enabled; }
			set { Set(ref enabled, value); }
		}

		public ChartDashStyle LineDashStyle
		{
			get { return lineDashStyle; }
			set { Set(ref lineDashStyle, value); }
		}

		public Color LineColor
		{
			get { return lineColor; }
			set { Set(ref lineColor, value); }
		}

		public double Interval
		{
			get { return interval; }
			set { Set(ref interval, value); }
		}

		public DateTimeIntervalType IntervalType
		{
			get { return intervalType; }
			set { Set(ref intervalType, value); }
		}
	}

	public class TickMark : Grid
	{
	}

	public class Series : ChartNamedElement
	{
		/// <summary>
		/// The real Series starts with the Column chart type. This stub starts at Line, and its
		/// chart type enum has no Column member.
		/// </summary>
		private SeriesChartType chartType = SeriesChartType.Line;
		private string legendText = "";
		private MarkerStyle markerStyle = MarkerStyle.None;
		private ChartValueType xValueType = ChartValueType.Auto;
		private ChartValueType yValueType = ChartValueType.Auto;
		private Color color = Color.Empty;
		private AxisType yAxisType = AxisType.Primary;

		public Series()
		{
			Points = new DataPointCollection { Owner = this };
		}

		public DataPointCollection Points { get; }

		public SeriesChartType ChartType
		{
			get { return chartType; }
			set { Set(ref chartType, value); }
		}

		public string LegendText
		{
			get { return legendText; }
			set { Set(ref legendText, value); }
		}

		public MarkerStyle MarkerStyle
		{
			get { return markerStyle; }
			set { Set(ref markerStyle, value); }
		}

		public ChartValueType XValueType
		{
			get { return xValueType; }
			set { Set(ref xValueType, value); }
		}

		public ChartValueType YValueType
		{
			get { return yValueType; }
			set { Set(ref yValueType, value); }
		}

		public Color Color
		{
			get { return color; }
			set { Set(ref color, value); }
		}

		public AxisType YAxisType
		{
			get { return yAxisType; }
			set { Set(ref yAxisType, value); }
		}
	}

	/// <summary>A point: X, its Y values, and the label of a point added with a string X.</summary>
	public class DataPoint : ChartElement
	{
		private string axisLabel = "";

		/// <summary>
		/// Here XValue and YValues are internal fields, so code outside this assembly cannot read
		/// them. The real DataPoint exposes both as public read-write properties. Setting these
		/// fields does not repaint the chart.
		/// </summary>
		internal double XValue;
		internal double[] YValues;

		public string AxisLabel
		{
			get { return axisLabel; }
			set { Set(ref axisLabel, value); }
		}
	}

	/// <summary>
	/// The real DataPointCollection is a full element collection with Add, Insert, Remove, Clear,
	/// Count and a settable indexer. This stub offers only AddXY, a read-only indexer and
	/// enumeration.
	/// </summary>
	public class DataPointCollection : ChartElement, IEnumerable<DataPoint>
	{
		private readonly List<DataPoint> points = new List<DataPoint>();

		/// <summary>
		/// A string X makes the point's X its 1-based index and the string its axis label;
		/// a DateTime becomes an OLE Automation date, as do DateTime Y values.
		/// </summary>
		public int AddXY(object xValue, params object[] yValue)
		{
			var point = new DataPoint { Owner = this };
			if (xValue is string label)
			{
				point.XValue = points.Count + 1;
				point.AxisLabel = label;
			}
			else
			{
				point.XValue = ToDouble(xValue);
			}
			point.YValues = new double[yValue.Length];
			for (int i = 0; i < yValue.Length; i++)
			{
				point.YValues[i] = ToDouble(yValue[i]);
			}
			points.Add(point);
			Invalidate();
			return points.Count - 1;
		}

		public DataPoint this[int index]
		{
			get { return points[index]; }
		}

		private static double ToDouble(object value)
		{
			if (value is DateTime time)
			{
				return time.ToOADate();
			}
			return Convert.ToDouble(value);
		}

		public IEnumerator<DataPoint> GetEnumerator()
		{
			return points.GetEnumerator();
		}

		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return points.GetEnumerator();
		}
	}
}
