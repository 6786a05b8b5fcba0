// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own chart
// control throws NotImplementedException, so GarroRen uses this plain one. This draws a chart plainly:
// the titles, a legend, the plot area of the first chart area with each series on the axis ranges, and
// the titles and end labels of the axes. It is no copy of the real renderer.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
	internal static class ChartPainter
	{
		private const float Gap = 4;
		private const float MarkerSize = 5;

		private static readonly Color[] Palette = {
			Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
			Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105),
			Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221), Color.FromArgb(202, 107, 75),
		};

		private enum Side { Left, Right, Bottom, Top }

		/// <summary>One axis as drawn: its range and where it lies.</summary>
		private class AxisView
		{
			internal Axis Axis;
			internal Side Side;
			internal bool Shown;
			internal bool IsDate;
			internal bool IsX;
			internal double Min;
			internal double Max;
			internal float Start;
			internal float Length;

			internal bool Vertical => Side == Side.Left || Side == Side.Right;

			/// <summary>Horizontal axes run left to right, vertical ones bottom to top.</summary>
			internal float Map(double value)
			{
				float offset = (float)((value - Min) / (Max - Min) * Length);
				return Vertical ? Start + Length - offset : Start + offset;
			}
		}

		private class Label
		{
			internal double Value;
			internal string Text;
			internal int End;   // -1 at the minimum, 1 at the maximum, 0 centred on its value
		}

		private static Font FontOf(Font font)
		{
			return font ?? Control.DefaultFont;
		}

		private static Color ColorOf(Chart chart, Series series)
		{
			return series.Color.IsEmpty ? Palette[chart.Series.IndexOf(series) % Palette.Length] : series.Color;
		}

		private static bool IsBar(SeriesChartType type)
		{
			return type == SeriesChartType.Bar || type == SeriesChartType.RangeBar;
		}

		internal static void Draw(Chart chart, Graphics g, Rectangle bounds)
		{
			if (chart.AntiAliasing == AntiAliasingStyles.All)
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
			}
			using (var back = new SolidBrush(chart.BackColor))
			{
				g.FillRectangle(back, bounds);
			}

			var rest = new RectangleF(bounds.X + Gap, bounds.Y + Gap, bounds.Width - 2 * Gap, bounds.Height - 2 * Gap);
			using (var center = new StringFormat { Alignment = StringAlignment.Center })
			{
				foreach (Title title in chart.Titles)
				{
					Font font = FontOf(title.Font);
					SizeF size = g.MeasureString(title.Text, font, Math.Max((int)rest.Width, 1), center);
					g.DrawString(title.Text, font, Brushes.Black, new RectangleF(rest.X, rest.Y, rest.Width, size.Height), center);
					rest.Y += size.Height;
					rest.Height -= size.Height;
				}
			}
			rest.Y += Gap;
			rest.Height -= Gap;

			if (chart.Legends.Count > 0 && chart.Series.Count > 0)
			{
				rest.Width -= DrawLegend(chart, g, rest) + Gap;
			}
			if (chart.ChartAreas.Count > 0 && rest.Width > 1 && rest.Height > 1)
			{
				// Only the first chart area is drawn, whereas the real control draws every area.
				DrawArea(chart, chart.ChartAreas[0], g, rest);
			}
		}

		/// <summary>Lists each series' LegendText (or Name) beside its colour at the right; returns the width.</summary>
		private static float DrawLegend(Chart chart, Graphics g, RectangleF rest)
		{
			Font font = FontOf(chart.Legends[0].Font);
			float lineHeight = font.GetHeight(g);
			var texts = chart.Series.Select(s => string.IsNullOrEmpty(s.LegendText) ? s.Name : s.LegendText).ToList();
			float textWidth = texts.Max(t => g.MeasureString(t, font).Width);
			float width = Gap + lineHeight + Gap + textWidth + Gap;
			float height = texts.Count * lineHeight + 2 * Gap;
			float x = rest.Right - width;
			float y = rest.Y + Math.Max((rest.Height - height) / 2, 0);
			for (int i = 0; i < texts.Count; i++)
			{
				float lineY = y + Gap + i * lineHeight;
				using (var brush = new SolidBrush(ColorOf(chart, chart.Series[i])))
				{
					g.FillRectangle(brush, x + Gap, lineY + 2, lineHeight, lineHeight - 4);
				}
				g.DrawString(texts[i], font, Brushes.Black, x + Gap + lineHeight + Gap, lineY);
			}
			return width;
		}

		private static void Resolve(AxisView view, IEnumerable<double> data, double pad)
		{
			var values = data.ToList();
			double dataMin = values.Count > 0 ? values.Min() - pad : 0;
			double dataMax = values.Count > 0 ? values.Max() + pad : 1;
			view.Min = double.IsNaN(view.Axis.Minimum) ? dataMin : view.Axis.Minimum;
			view.Max = double.IsNaN(view.Axis.Maximum) ? dataMax : view.Axis.Maximum;
			if (!(view.Max > view.Min))
			{
				view.Max = view.Min + 1;
			}
		}

		private static IEnumerable<double> YData(Series series)
		{
			foreach (var point in series.Points)
			{
				// Types other than Line, Bar and RangeBar add nothing to the axis range, unlike
				// the real control, which plots many more types.
				switch (series.ChartType)
				{
					case SeriesChartType.Line:
						yield return point.YValues[0];
						break;
					case SeriesChartType.Bar:
						yield return 0;
						yield return point.YValues[0];
						break;
					case SeriesChartType.RangeBar:
						foreach (var y in point.YValues)
						{
							yield return y;
						}
						break;
				}
			}
		}

		private static void DrawArea(Chart chart, ChartArea area, Graphics g, RectangleF rest)
		{
			var series = chart.Series.ToList();
			// As in the real control, bar charts turn the X axis upright.
			bool bars = series.Count > 0 && IsBar(series[0].ChartType);
			var primary = series.Where(s => s.YAxisType == AxisType.Primary).ToList();
			var secondary = series.Where(s => s.YAxisType == AxisType.Secondary).ToList();

			var x = new AxisView { Axis = area.AxisX, IsX = true, Side = bars ? Side.Left : Side.Bottom, Shown = true };
			var y = new AxisView { Axis = area.AxisY, Side = bars ? Side.Bottom : Side.Left, Shown = true };
			var x2 = new AxisView { Axis = area.AxisX2, IsX = true, Side = bars ? Side.Right : Side.Top, Shown = area.AxisX2.Enabled == AxisEnabled.True };
			var y2 = new AxisView { Axis = area.AxisY2, Side = bars ? Side.Top : Side.Right, Shown = area.AxisY2.Enabled == AxisEnabled.True || secondary.Count > 0 };

			Resolve(x, series.SelectMany(s => s.Points.Select(p => p.XValue)), bars ? 0.5 : 0);
			Resolve(x2, series.SelectMany(s => s.Points.Select(p => p.XValue)), bars ? 0.5 : 0);
			Resolve(y, primary.SelectMany(YData), 0);
			Resolve(y2, (secondary.Count > 0 ? secondary : primary).SelectMany(YData), 0);
			x.IsDate = x2.IsDate = series.Any(s => s.XValueType == ChartValueType.DateTime);
			y.IsDate = primary.Any(s => s.YValueType == ChartValueType.DateTime);
			y2.IsDate = secondary.Any(s => s.YValueType == ChartValueType.DateTime);

			var views = new[] { x, y, x2, y2 }.Where(v => v.Shown).ToList();
			var labels = views.ToDictionary(v => v, v => GetLabels(v, series));

			// Room on each side: the labels next to the plot, the axis title beyond them.
			var margin = new Dictionary<Side, float> { { Side.Left, Gap }, { Side.Right, Gap }, { Side.Bottom, Gap }, { Side.Top, Gap } };
			foreach (var view in views)
			{
				Font labelFont = FontOf(view.Axis.LabelStyle.Font);
				float labelSize = view.Vertical
					? labels[view].Select(l => g.MeasureString(l.Text, labelFont).Width).DefaultIfEmpty(0).Max()
					: labelFont.GetHeight(g);
				margin[view.Side] = Math.Max(margin[view.Side], labelSize + TitleSize(view, g) + 2 * Gap);
			}

			var plot = RectangleF.FromLTRB(rest.Left + margin[Side.Left], rest.Top + margin[Side.Top], rest.Right - margin[Side.Right], rest.Bottom - margin[Side.Bottom]);
			if (plot.Width < 1 || plot.Height < 1)
			{
				return;
			}
			foreach (var view in new[] { x, y, x2, y2 })
			{
				view.Start = view.Vertical ? plot.Top : plot.Left;
				view.Length = view.Vertical ? plot.Height : plot.Width;
			}

			if (area.BorderDashStyle != ChartDashStyle.NotSet)
			{
				// Every border style but Dash is drawn solid here, whereas the real control draws
				// dotted and dash-dot borders as set.
				using (var pen = new Pen(area.BorderColor) { DashStyle = area.BorderDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid })
				{
					g.DrawRectangle(pen, plot.X, plot.Y, plot.Width, plot.Height);
				}
			}

			// Only the part of each series within the axis ranges (a page, when the axis is paged) shows.
			GraphicsState state = g.Save();
			g.SetClip(plot, CombineMode.Intersect);
			foreach (var s in series)
			{
				DrawSeries(chart, s, x, s.YAxisType == AxisType.Secondary ? y2 : y, bars, g);
			}
			g.Restore(state);

			foreach (var view in views)
			{
				DrawAxis(view, labels[view], plot, rest, g);
			}
		}

		private static void DrawSeries(Chart chart, Series series, AxisView x, AxisView y, bool bars, Graphics g)
		{
			PointF At(double xValue, double yValue)
			{
				return bars ? new PointF(y.Map(yValue), x.Map(xValue)) : new PointF(x.Map(xValue), y.Map(yValue));
			}

			Color color = ColorOf(chart, series);
			using (var pen = new Pen(color))
			using (var brush = new SolidBrush(color))
			{
				if (series.ChartType == SeriesChartType.Line)
				{
					var points = series.Points.Select(p => At(p.XValue, p.YValues[0])).ToArray();
					if (points.Length >= 2)
					{
						g.DrawLines(pen, points);
					}
					// Only square markers are drawn, unlike the real control, which draws every
					// MarkerStyle.
					if (series.MarkerStyle == MarkerStyle.Square)
					{
						foreach (var p in points)
						{
							g.FillRectangle(brush, p.X - MarkerSize / 2, p.Y - MarkerSize / 2, MarkerSize, MarkerSize);
						}
					}
					return;
				}

				// Bars are 0.8 of a row thick, as the real control's default point width.
				float thickness = 0.8f * Math.Abs(x.Map(1) - x.Map(0));
				foreach (var p in series.Points)
				{
					double from = series.ChartType == SeriesChartType.Bar ? 0 : p.YValues[0];
					double to = series.ChartType == SeriesChartType.Bar ? p.YValues[0] : p.YValues[1];
					PointF a = At(p.XValue, from);
					PointF b = At(p.XValue, to);
					RectangleF rect = bars
						? new RectangleF(Math.Min(a.X, b.X), a.Y - thickness / 2, Math.Abs(b.X - a.X), thickness)
						: new RectangleF(a.X - thickness / 2, Math.Min(a.Y, b.Y), thickness, Math.Abs(b.Y - a.Y));
					g.FillRectangle(brush, rect);
				}
			}
		}

		/// <summary>
		/// An X axis whose points carry labels (added with a string X) shows those labels at their
		/// rows; every other axis shows its minimum and maximum.
		/// </summary>
		private static List<Label> GetLabels(AxisView view, List<Series> series)
		{
			var labels = new List<Label>();
			if (view.IsX)
			{
				foreach (var point in series.SelectMany(s => s.Points))
				{
					if (!string.IsNullOrEmpty(point.AxisLabel) && point.XValue >= view.Min && point.XValue <= view.Max
						&& !labels.Any(l => l.Value == point.XValue))
					{
						labels.Add(new Label { Value = point.XValue, Text = point.AxisLabel, End = 0 });
					}
				}
				if (labels.Count > 0)
				{
					return labels;
				}
			}
			// A numeric axis gets only its two end labels here, while the real control places
			// labels along the axis at its interval.
			labels.Add(new Label { Value = view.Min, Text = FormatValue(view.Min, view.Axis.LabelStyle.Format, view.IsDate), End = -1 });
			labels.Add(new Label { Value = view.Max, Text = FormatValue(view.Max, view.Axis.LabelStyle.Format, view.IsDate), End = 1 });
			return labels;
		}

		/// <summary>
		/// A format holding date letters ("yyyy/MM", "{MM/dd}": braces are dropped) or an axis of
		/// DateTime values formats the value as the date it holds (an OLE Automation date).
		/// </summary>
		private static string FormatValue(double value, string format, bool isDate)
		{
			string f = (format ?? "").Replace("{", "").Replace("}", "");
			if (isDate || f.IndexOfAny(new[] { 'y', 'M', 'd', 'H', 'h', 'm' }) >= 0)
			{
				DateTime time = DateTime.FromOADate(value);
				return f.Length > 0 ? time.ToString(f) : time.ToString("g");
			}
			if (f.Length == 0)
			{
				return value.ToString("0.##");
			}
			try
			{
				return value.ToString(f);
			}
			catch (FormatException)
			{
				return value.ToString("0.##");
			}
		}

		private static string TitleText(Axis axis)
		{
			return axis.TextOrientation == TextOrientation.Stacked ? string.Join("\n", axis.Title.ToCharArray()) : axis.Title;
		}

		/// <summary>How far the axis title reaches out from the labels.</summary>
		private static float TitleSize(AxisView view, Graphics g)
		{
			if (string.IsNullOrEmpty(view.Axis.Title))
			{
				return 0;
			}
			Font font = FontOf(view.Axis.TitleFont);
			if (view.Vertical && view.Axis.TextOrientation == TextOrientation.Stacked)
			{
				return g.MeasureString(TitleText(view.Axis), font).Width;
			}
			return font.GetHeight(g);
		}

		private static void DrawAxis(AxisView view, List<Label> labels, RectangleF plot, RectangleF rest, Graphics g)
		{
			switch (view.Side)
			{
				case Side.Left: g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom); break;
				case Side.Right: g.DrawLine(Pens.Black, plot.Right, plot.Top, plot.Right, plot.Bottom); break;
				case Side.Bottom: g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom); break;
				case Side.Top: g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Right, plot.Top); break;
			}

			Font labelFont = FontOf(view.Axis.LabelStyle.Font);
			float height = labelFont.GetHeight(g);
			foreach (var label in labels)
			{
				SizeF size = g.MeasureString(label.Text, labelFont);
				float pos = view.Map(label.Value);
				float lx, ly;
				if (view.Vertical)
				{
					lx = view.Side == Side.Left ? plot.Left - Gap - size.Width : plot.Right + Gap;
					ly = label.End < 0 ? plot.Bottom - height : label.End > 0 ? plot.Top : pos - height / 2;
				}
				else
				{
					ly = view.Side == Side.Bottom ? plot.Bottom + Gap : plot.Top - Gap - height;
					lx = label.End < 0 ? plot.Left : label.End > 0 ? plot.Right - size.Width : pos - size.Width / 2;
				}
				g.DrawString(label.Text, labelFont, Brushes.Black, lx, ly);
			}

			if (string.IsNullOrEmpty(view.Axis.Title))
			{
				return;
			}
			Font titleFont = FontOf(view.Axis.TitleFont);
			string text = TitleText(view.Axis);
			using (var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				float titleSize = TitleSize(view, g);
				if (!view.Vertical)
				{
					float ty = view.Side == Side.Bottom ? rest.Bottom - titleSize : rest.Top;
					g.DrawString(text, titleFont, Brushes.Black, new RectangleF(plot.Left, ty, plot.Width, titleSize), center);
				}
				else if (view.Axis.TextOrientation == TextOrientation.Stacked)
				{
					float tx = view.Side == Side.Left ? rest.Left : rest.Right - titleSize;
					g.DrawString(text, titleFont, Brushes.Black, new RectangleF(tx, plot.Top, titleSize, plot.Height), center);
				}
				else
				{
					float cx = view.Side == Side.Left ? rest.Left + titleSize / 2 : rest.Right - titleSize / 2;
					GraphicsState state = g.Save();
					g.TranslateTransform(cx, plot.Top + plot.Height / 2);
					g.RotateTransform(view.Side == Side.Left ? -90 : 90);
					g.DrawString(text, titleFont, Brushes.Black, 0, 0, center);
					g.Restore(state);
				}
			}
		}
	}
}
