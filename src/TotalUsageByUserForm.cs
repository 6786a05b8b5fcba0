using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen {
	/// <summary>
	/// Each user's total time of use of one feature between the chosen start and end, in hours.
	/// </summary>
	internal class TotalUsageByUserForm : UserChartForm {
		TotalUsageByUserResult Result { get; }

		internal TotalUsageByUserForm(ShowResultSettings settings, TotalUsageByUserResult result, ChartFonts fonts)
			: base("TotalUsageByUserForm", settings, fonts) {
			Result = result;
			InitializeComponent();
		}

		protected override void FillChart(ChartArea ca) {
			var seriesTotal = chart1.Series.Add("TotalUsageByUser");
			seriesTotal.ChartType = SeriesChartType.Bar;
			seriesTotal.LegendText = Properties.Resources.UsageTime;
			seriesTotal.YValueType = ChartValueType.Double;

			ca.AxisY.Title = Properties.Resources.UsageTimeHours;
			ca.AxisY.Minimum = 0;

			// With no result (no user in the range) the chart stays empty; each bar is labelled by
			// the user's name.
			if(Result != null) {
				foreach(UserTotalUsage usage in Result.TotalUsageList) {
					seriesTotal.Points.AddXY(usage.User.Name, usage.Span.TotalHours);
				}
			}
		}

		protected override void OutputCSV(NWCSV nwCSV) {
			nwCSV.OutputTotalByUserCSV(Settings, Result);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TotalUsageByUserForm));
			this.SuspendLayout();
			// 
			// TotalUsageByUserForm
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "TotalUsageByUserForm";
			this.ResumeLayout(false);

		}
	}
}
