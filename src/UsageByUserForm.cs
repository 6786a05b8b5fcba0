using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen {
	/// <summary>
	/// Each user's spans of use of one feature, one row per user, between the chosen start and end.
	/// </summary>
	internal class UsageByUserForm : UserChartForm {
		UsageByUserResult Result { get; }

		internal UsageByUserForm(ShowResultSettings settings, UsageByUserResult result, ChartFonts fonts)
			: base("UsageByUserForm", settings, fonts) {
			Result = result;
			InitializeComponent();
		}

		protected override void FillChart(ChartArea ca) {
			var seriesSpan = chart1.Series.Add("UsageByUser");
			seriesSpan.ChartType = SeriesChartType.RangeBar;
			seriesSpan.LegendText = Properties.Resources.UsagePeriod;
			seriesSpan.YValueType = ChartValueType.DateTime;

			// With no result there are no rows and the user axis runs 0..1.
			int userCount = (Result != null) ? Result.UserUsageSpanList.Count : 0;
			// The users are numbered from 1.
			ca.AxisX.Minimum = 0;
			ca.AxisX.Maximum = userCount + 1;

			ca.AxisY.Title = Properties.Resources.DateAndTime;
			ca.AxisY.Minimum = Settings.Start.ToOADate();
			ca.AxisY.Maximum = Settings.End.ToOADate();
			ChartUtilities.SetAxisXInterval(ca.AxisY);

			if(Result != null) {
				int row = 1;
				foreach(UsageByUser usage in Result.UserUsageSpanList) {
					// Every span of one user shares the user's row, which is labelled by its points.
					foreach(DateTimeSpan span in usage.SpanList) {
						int index = seriesSpan.Points.AddXY(row, span.Start.ToOADate(), span.End.ToOADate());
						seriesSpan.Points[index].AxisLabel = usage.User.Name;
					}
					row++;
				}
			}
		}

		protected override void OutputCSV(NWCSV nwCSV) {
			nwCSV.OutputByUserCSV(Settings, Result);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsageByUserForm));
			this.SuspendLayout();
			// 
			// UsageByUserForm
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UsageByUserForm";
			this.ResumeLayout(false);

		}
	}
}
