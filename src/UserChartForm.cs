using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen {
	/// <summary>
	/// A chart window of one feature's use per user between the chosen start and end: a row per user,
	/// the File (image, CSV, exit) and Format (fonts) menus, and its bounds kept under LastDataName.
	/// </summary>
	internal abstract class UserChartForm : Form {
		private readonly string LastDataName;

		private IContainer components = null;

		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem saveAsImageToolStripMenuItem;
		private ToolStripMenuItem saveAsCSVToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem formatToolStripMenuItem;
		private ToolStripMenuItem fontsToolStripMenuItem;
		protected Chart chart1;

		protected ShowResultSettings Settings { get; }
		ChartFonts Fonts { get; }

		protected UserChartForm(string lastDataName, ShowResultSettings settings, ChartFonts fonts) {
			LastDataName = lastDataName;
			Settings = settings;
			Fonts = fonts;
			InitializeComponent();
		}

		/// <summary>
		/// Adds the series of the result; the X axis of the area lists the users.
		/// </summary>
		protected abstract void FillChart(ChartArea ca);

		/// <summary>
		/// Writes the result through the CSV output of its kind.
		/// </summary>
		protected abstract void OutputCSV(NWCSV nwCSV);

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			// Setting DialogResult closes the form only when it was shown with ShowDialog.
			DialogResult = DialogResult.Cancel;
		}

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
					// Only the normal state is stored, so a maximized or minimized window never
					// becomes the saved bounds.
					if(WindowState == FormWindowState.Normal) {
						lastData.SetWindowRectangle(new Rectangle(Location, Size));
					}
				}
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// This is taken before the saved bounds are restored, so the designer size stays the
			// floor even when a smaller rectangle was stored.
			MinimumSize = Size;
			LoadLastData();

			ChartUtilities.ClearChart(chart1);

			chart1.Titles.Add(ChartUtilities.GetHeaderText(Settings));

			chart1.Legends.Add("Legend1");

			ChartArea ca = chart1.ChartAreas.Add("ChartArea1");
			// Bar and RangeBar charts draw the X axis vertically: one row per user.
			ca.AxisX.Title = Properties.Resources.UserName;
			// An interval of 1 gives every user row its own label rather than every few rows.
			ca.AxisX.Interval = 1;

			FillChart(ca);

			ChartUtilities.SetDefaultProperties(chart1);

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
				nwImage.SaveChartImage(chart1);
			} catch(Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void saveAsCSVToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				using(NWCSV nwCSV = new NWCSV(this)) {
					OutputCSV(nwCSV);
				}
			} catch(Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void fontsToolStripMenuItem_Click(object sender, EventArgs e) {
			Fonts.EditFonts(chart1, this);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserChartForm));
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fontsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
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
            this.fontsToolStripMenuItem});
			this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
			resources.ApplyResources(this.formatToolStripMenuItem, "formatToolStripMenuItem");
			// 
			// fontsToolStripMenuItem
			// 
			this.fontsToolStripMenuItem.Name = "fontsToolStripMenuItem";
			resources.ApplyResources(this.fontsToolStripMenuItem, "fontsToolStripMenuItem");
			this.fontsToolStripMenuItem.Click += new System.EventHandler(this.fontsToolStripMenuItem_Click);
			// 
			// chart1
			// 
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			resources.ApplyResources(this.chart1, "chart1");
			this.chart1.Name = "chart1";
			// 
			// UserChartForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chart1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "UserChartForm";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
