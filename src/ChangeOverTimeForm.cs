/*
 * Shows one feature's usage count and denied count per aggregation period as line charts over the
 * chosen time range, plus a flat line at the peak usage. The constructor only stores the settings,
 * the result and the fonts; OnLoad builds the whole chart, so the axes, series and ChartAxes exist
 * only after the form has loaded. The window bounds are read from LastData on load and written
 * back on close. The menu handlers export the chart as an image or CSV and edit fonts and axes,
 * and the scroll bar hands scrolling to the ChartAxes created in OnLoad.
 */
using C1.C1Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen {
	internal class ChangeOverTimeForm : Form {
		/// <summary>
		/// Key under which LastData stores this window's bounds.
		/// </summary>
		private static string LastDataName = "ChangeOverTimeForm";

		private IContainer components = null;

		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem saveAsImageToolStripMenuItem;
		private ToolStripMenuItem saveAsCSVToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private Chart chart1;

		/// <summary>
		/// Settings supplies the feature, the time range and the aggregation unit; Result may be
		/// null, which OnLoad handles by drawing empty series with zero maxima.
		/// </summary>
		ShowResultSettings Settings;
		UsageResult Result { get; }
		ChartFonts Fonts { get; }

		private ToolStripMenuItem formatToolStripMenuItem;
		private ToolStripMenuItem fontsToolStripMenuItem;
		private HScrollBar hScrollBar1;
		private ChartAxes chartAxes;
		private ToolStripMenuItem axesToolStripMenuItem;

		internal ChangeOverTimeForm(ShowResultSettings settings, UsageResult result, ChartFonts fonts) {
			Settings = settings;
			Result = result;
			Fonts = fonts;
			InitializeComponent();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			// When the form is shown with ShowDialog, setting DialogResult closes it.
			DialogResult = DialogResult.Cancel;
		}

		private string GetHeaderText() {
			// Two-line chart title: the feature's display name, then the start and end as
			// yyyy/MM/dd HH:mm.
			return string.Format("{0}\n{1:yyyy/MM/dd HH:mm} - {2:yyyy/MM/dd HH:mm}",
				Settings.Feature.Display, Settings.Start, Settings.End);
		}

		/// <summary>
		/// Chooses the X label pattern for the aggregation unit; any unit not listed keeps "{D}".
		/// </summary>
		private string AxisXLabelFormat {
			get {
				string format = "{D}";
				switch(Settings.AggUnit) {
				default:
					break;
				case ShowResultSettings.Unit.Month:
					format = "{yyyy/MM}";
					break;
				case ShowResultSettings.Unit.Week:
					format = "{yyyy/MM/dd}";
					break;
				case ShowResultSettings.Unit.Day:
					format = "{MM/dd}";
					break;
				case ShowResultSettings.Unit.Hour:
					format = "{MM/dd HH:mm}";
					break;
				}
				return format;
			}
		}
		/// <summary>
		/// Maps the aggregation unit to a chart interval type, falling back to Hours.
		/// </summary>
		private DateTimeIntervalType AxisXIntervalType {
			get {
				var type = DateTimeIntervalType.Hours;
				switch(Settings.AggUnit) {
				default:
					break;
				case ShowResultSettings.Unit.Month:
					type = DateTimeIntervalType.Months;
					break;
				case ShowResultSettings.Unit.Week:
					type = DateTimeIntervalType.Weeks;
					break;
				case ShowResultSettings.Unit.Day:
					type = DateTimeIntervalType.Days;
					break;
				case ShowResultSettings.Unit.Hour:
					type = DateTimeIntervalType.Hours;
					break;
				}
				return type;
			}
		}

		/// <summary>
		/// Returns the smallest step from 1, 2, 5, 10, 20, 50 and so on whose tenfold value reaches
		/// maximum, which keeps the axis to about ten ticks. For maximum 37 the first round tests
		/// 10, 20 and 50, and returns 5. For 120 the first round fails, then 100 fails and 200
		/// fits, giving 20. If nothing fits in nine rounds, the last a is returned.
		/// </summary>
		private double GetAxisYInterval(double maximum) {
			int a = 1;
			int b = 2;
			int c = 5;
			for(int i = 1 ; i < 10 ; i++) {
				if(maximum <= a * 10) {
					return a;
				}
				if(maximum <= b * 10) {
					return b;
				}
				if(maximum <= c * 10) {
					return c;
				}
				a *= 10;
				b *= 10;
				c *= 10;
			}
			return a;
		}

		/// <summary>
		/// Applies the stored location and size only when the store opened and holds a rectangle;
		/// otherwise the designer bounds stay.
		/// </summary>
		private void LoadLastData() {
			using(LastData lastData = new LastData(LastDataName, false)) {
				if(lastData.IsOpen) {
					Rectangle rect;
					if(lastData.GetWindowRectangle(out rect)) {
						Location = rect.Location;
						Size = rect.Size;
					}
				}
			}
		}

		private void SaveLastData() {
			using(LastData lastData = new LastData(LastDataName, true)) {
				if(lastData.IsOpen) {
					// Only a normal-state window is saved, so minimized or maximized bounds never
					// replace the stored rectangle.
					if(WindowState == FormWindowState.Normal) {
						lastData.SetWindowRectangle(new Rectangle(Location, Size));
					}
				}
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Taken before the stored bounds are applied, so a restored window can't shrink below
			// the designed size.
			MinimumSize = Size;
			LoadLastData();

			ChartUtilities.ClearChart(chart1);

			chart1.Titles.Add(GetHeaderText());

			chart1.Legends.Add("Legend1");

			//	Usage
			var seriesUsage = chart1.Series.Add("ChangeOverTime");
			seriesUsage.ChartType = SeriesChartType.Line;
			seriesUsage.LegendText = Properties.Resources.NumOfUse;
			seriesUsage.MarkerStyle = MarkerStyle.Square;
			seriesUsage.XValueType = ChartValueType.DateTime;
			seriesUsage.YValueType = ChartValueType.Int32;

			//	Denied Count
			var seriesDenied = chart1.Series.Add("Denied");
			seriesDenied.ChartType = SeriesChartType.Line;
			seriesDenied.Color = Color.Red;
			seriesDenied.LegendText = Properties.Resources.DeniedCount;
			seriesDenied.XValueType = ChartValueType.DateTime;
			seriesDenied.YValueType = ChartValueType.Int32;
			// Denied counts use the secondary Y axis, so the two series scale independently.
			seriesDenied.YAxisType = AxisType.Secondary;

			// Gets two points, at the X minimum and maximum, forming a horizontal line at the peak
			// usage count.
			var seriesMax = chart1.Series.Add("Max");
			seriesMax.ChartType = SeriesChartType.Line;
			seriesMax.Color = Color.Orange;
			seriesMax.LegendText = Properties.Resources.MaxUsage;

			int maximumY = (Result != null) ? Result.UsageCount.Max() : 0;
			int maximumY2 = (Result != null) ? Result.DeniedCount.Max() : 0;
			int maximum = Math.Max(maximumY, maximumY2);

			ChartArea ca = chart1.ChartAreas.Add("ChartArea1");
			ca.AxisX.Minimum = Settings.Start.ToOADate();
			ca.AxisX.Maximum = Settings.End.ToOADate();
			// Makes the Y axis sit at the start of the range.
			ca.AxisX.Crossing = ca.AxisX.Minimum;
			ca.AxisX.LabelStyle.Angle = -90;
			ca.AxisX.LabelStyle.Format = AxisXLabelFormat;
			ChartUtilities.SetAxisXInterval(ca.AxisX);
			chartAxes = new ChartAxes(ca.AxisX);
			// The scroll bar is collapsed to one position; its range is later read as the page
			// count for image export.
			hScrollBar1.Minimum = hScrollBar1.Maximum = 0;
			hScrollBar1.LargeChange = hScrollBar1.SmallChange = 1;

			ca.AxisY.Title = Properties.Resources.NumOfUse;
			ca.AxisY.Minimum = 0;
			// The +1 keeps the peak below the top edge and gives a nonzero range when every count
			// is 0, e.g. maximum 0 becomes 1 with interval 1.
			ca.AxisY.Maximum = maximumY + 1;
			ca.AxisY.Crossing = 0;
			ca.AxisY.TextOrientation = TextOrientation.Stacked;
			ca.AxisY.IntervalType = DateTimeIntervalType.Number;
			ca.AxisY.Interval = GetAxisYInterval(ca.AxisY.Maximum);

			ca.AxisY2.Title = Properties.Resources.DeniedCount;
			ca.AxisY2.Minimum = 0;
			ca.AxisY2.Maximum = maximumY2 + 1;
			// Crossing at the X maximum puts the denied-count axis on the right edge.
			ca.AxisY2.Crossing = ca.AxisX.Maximum;
			ca.AxisY2.IsMarksNextToAxis = false;
			ca.AxisY2.TextOrientation = TextOrientation.Stacked;
			ca.AxisY2.MajorGrid.Enabled = false;
			ca.AxisY2.Enabled = AxisEnabled.True;
			ca.AxisY2.IntervalType = DateTimeIntervalType.Number;
			ca.AxisY2.Interval = GetAxisYInterval(ca.AxisY2.Maximum);

			if(Result != null) {
				DateTime start = Result.Start;
				DateTime next = DateTimeHelper.GetNextBorder(start, Settings.AggUnit);

				// Walks only the periods present in both lists, so a longer list's extra entries
				// are not plotted.
				int count = Math.Min(Result.UsageCount.Count, Result.DeniedCount.Count);
				for(int i = 0 ; i < count ; i++) {
					// Each point sits at the middle of its period in OLE date units; if the next
					// border is one day later, the point lands at noon.
					var middle = (start.ToOADate() + next.ToOADate()) / 2;
					seriesUsage.Points.AddXY(middle, Result.UsageCount[i]);
					seriesDenied.Points.AddXY(middle, Result.DeniedCount[i]);

					start = next;
					next = DateTimeHelper.GetNextBorder(start, Settings.AggUnit);
				}
			}

			seriesMax.Points.AddXY(ca.AxisX.Minimum, maximumY);
			seriesMax.Points.AddXY(ca.AxisX.Maximum, maximumY);

			ChartUtilities.SetDefaultProperties(chart1);

			// Set after SetDefaultProperties so these values are the last written.
			ca.BorderColor = Color.LightGray;
			ca.BorderDashStyle = ChartDashStyle.Dash;

			// Fills unset fonts from the chart's current fonts, then writes the full set back to
			// the chart.
			Fonts.ComplementFromChart(chart1);
			Fonts.ToChart(chart1);
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			base.OnFormClosed(e);
			SaveLastData();
		}


		private void saveAsImageToolStripMenuItem_Click(object sender, EventArgs e) {
			NWImage nwImage = new NWImage();
			try {
				// The page count comes from the scroll bar range, which the axes editor can
				// change.
				nwImage.SaveChartImage(chart1, chartAxes, ChartUtilities.GetPageCount(hScrollBar1));
			} catch(Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void saveAsCSVToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				// The writer is disposed after output; any exception is shown as a warning rather
				// than closing the form.
				using(NWCSV nwCSV = new NWCSV(this)) {
					nwCSV.OutputUsageCSV(Settings, Result);
				}
			} catch(Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void fontsToolStripMenuItem_Click(object sender, EventArgs e) {
			Fonts.EditFonts(chart1, this);
		}

		private void axesToolStripMenuItem_Click(object sender, EventArgs e) {
			chartAxes.EditAxes(chart1, hScrollBar1);
		}

		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e) {
			// Scrolling is delegated to ChartAxes, which shifts the visible X range.
			chartAxes.ScrollChart(chart1, sender as ScrollBar);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: builds the menus and scroll bar, applies localized resources and wires
		/// the click and scroll handlers.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeOverTimeForm));
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fontsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.axesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.formatToolStripMenuItem});
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsImageToolStripMenuItem,
            this.saveAsCSVToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			// 
			// saveAsImageToolStripMenuItem
			// 
			this.saveAsImageToolStripMenuItem.Name = "saveAsImageToolStripMenuItem";
			resources.ApplyResources(this.saveAsImageToolStripMenuItem, "saveAsImageToolStripMenuItem");
			this.saveAsImageToolStripMenuItem.Click += new System.EventHandler(this.saveAsImageToolStripMenuItem_Click);
			// 
			// saveAsCSVToolStripMenuItem
			// 
			this.saveAsCSVToolStripMenuItem.Name = "saveAsCSVToolStripMenuItem";
			resources.ApplyResources(this.saveAsCSVToolStripMenuItem, "saveAsCSVToolStripMenuItem");
			this.saveAsCSVToolStripMenuItem.Click += new System.EventHandler(this.saveAsCSVToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// formatToolStripMenuItem
			// 
			this.formatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontsToolStripMenuItem,
            this.axesToolStripMenuItem});
			this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
			resources.ApplyResources(this.formatToolStripMenuItem, "formatToolStripMenuItem");
			// 
			// fontsToolStripMenuItem
			// 
			this.fontsToolStripMenuItem.Name = "fontsToolStripMenuItem";
			resources.ApplyResources(this.fontsToolStripMenuItem, "fontsToolStripMenuItem");
			this.fontsToolStripMenuItem.Click += new System.EventHandler(this.fontsToolStripMenuItem_Click);
			// 
			// axesToolStripMenuItem
			// 
			this.axesToolStripMenuItem.Name = "axesToolStripMenuItem";
			resources.ApplyResources(this.axesToolStripMenuItem, "axesToolStripMenuItem");
			this.axesToolStripMenuItem.Click += new System.EventHandler(this.axesToolStripMenuItem_Click);
			// 
			// chart1
			// 
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			resources.ApplyResources(this.chart1, "chart1");
			this.chart1.Name = "chart1";
			// 
			// hScrollBar1
			// 
			resources.ApplyResources(this.hScrollBar1, "hScrollBar1");
			this.hScrollBar1.LargeChange = 3;
			this.hScrollBar1.Maximum = 10;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// ChangeOverTimeForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.chart1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "ChangeOverTimeForm";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
