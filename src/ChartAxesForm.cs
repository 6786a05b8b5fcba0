/*
 * Lets the user edit a ChartAxes in a modal dialog, and restores and saves the window bounds under
 * a per-form registry name. The constructor wraps the range and interval radio buttons and combo
 * boxes into two TimeUnitControlGroup objects. OnLoad restores the bounds, copies the axes into
 * the groups, then enables or disables the groups from the default check box. Every check change
 * goes through UpdateControlsStates. OK runs ControlsToObject and closes only when it succeeds,
 * while closing by any route saves the bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarroRen
{
	/// <summary>
	/// Dialog that edits the passed ChartAxes: the default range on or off, the display range
	/// (AxisRange) and the scale interval (AxisInterval). The ChartAxes is written only when OK
	/// passes the checks.
	/// </summary>
	internal class ChartAxesForm : Form
	{
		/// <summary>
		/// Name of the registry subkey under which LastData keeps this form's window bounds; load
		/// and save both use it, so changing it loses the saved bounds.
		/// </summary>
		private static string LastDataName = "ChartAxesForm";

		private System.ComponentModel.IContainer components = null;

		private CheckBox checkBox_default;
		private GroupBox groupBox_range;
		private RadioButton radioButton_rangeHour;
		private RadioButton radioButton_rangeDay;
		private RadioButton radioButton_rangeWeek;
		private RadioButton radioButton_rangeMonth;
		private ComboBox comboBox_rangeHour;
		private ComboBox comboBox_rangeDay;
		private ComboBox comboBox_rangeWeek;
		private ComboBox comboBox_rangeMonth;
		private GroupBox groupBox_interval;
		private RadioButton radioButton_intervalHour;
		private RadioButton radioButton_intervalDay;
		private RadioButton radioButton_intervalWeek;
		private RadioButton radioButton_intervalMonth;
		private ComboBox comboBox_intervalHour;
		private ComboBox comboBox_intervalDay;
		private ComboBox comboBox_intervalWeek;
		private ComboBox comboBox_intervalMonth;
		private Button button_ok;
		private Button button_cancel;

		private ChartAxes Axes { get; }

		private TimeUnitControlGroup RangeGroup { get; }

		private TimeUnitControlGroup IntervalGroup { get; }

		/// <summary>
		/// Only stores the axes and binds the controls; the values are set in OnLoad.
		/// </summary>
		internal ChartAxesForm(ChartAxes axes)
		{
			Axes = axes;
			// InitializeComponent must run before the groups are built, since the control fields
			// stay null until it creates them.
			InitializeComponent();

			RangeGroup = new TimeUnitControlGroup(radioButton_rangeHour, radioButton_rangeDay, radioButton_rangeWeek, radioButton_rangeMonth
				, comboBox_rangeHour, comboBox_rangeDay, comboBox_rangeWeek, comboBox_rangeMonth);
			IntervalGroup = new TimeUnitControlGroup(radioButton_intervalHour, radioButton_intervalDay, radioButton_intervalWeek, radioButton_intervalMonth
				, comboBox_intervalHour, comboBox_intervalDay, comboBox_intervalWeek, comboBox_intervalMonth);
		}

		private void LoadLastData()
		{
			using (LastData lastData = new LastData(LastDataName, false))
			{
				if (lastData.IsOpen)
				{
					Rectangle rect;
					if (lastData.GetWindowRectangle(out rect))
					{
						Location = rect.Location;
						Size = rect.Size;
					}
				}
			}
		}

		private void SaveLastData()
		{
			using (LastData lastData = new LastData(LastDataName, true))
			{
				if (lastData.IsOpen)
				{
					// Bounds are stored only in the normal state.
					if (WindowState == FormWindowState.Normal)
					{
						lastData.SetWindowRectangle(new Rectangle(Location, Size));
					}
				}
			}
		}

		/// <summary>
		/// The unit is set before the value, because the value goes to the combo box of the
		/// checked unit.
		/// </summary>
		private void ObjectToControls()
		{
			RangeGroup.InitComboBoxes();
			RangeGroup.Unit = Axes.AxisRange.Unit;
			RangeGroup.Value = Axes.AxisRange.Value;

			IntervalGroup.InitComboBoxes();
			IntervalGroup.Unit = Axes.AxisInterval.Unit;
			IntervalGroup.Value = Axes.AxisInterval.Value;

			checkBox_default.Checked = Axes.UseDefaultValue;
		}

		/// <summary>
		/// The range and interval can be edited only while the default range is off.
		/// </summary>
		private void UpdateControlsStates()
		{
			RangeGroup.Enabled = !checkBox_default.Checked;
			RangeGroup.UpdateControlsStates();
			IntervalGroup.Enabled = !checkBox_default.Checked;
			IntervalGroup.UpdateControlsStates();
		}

		/// <summary>
		/// Returns false and selects the offending box when a value is under 1. With the default
		/// range on, the disabled boxes are neither checked nor written, so the axes keep their
		/// last range and interval.
		/// </summary>
		private bool ControlsToObject()
		{
			if (!checkBox_default.Checked)
			{
				// Range is checked before interval, so when both are under 1 only the range box is
				// reported.
				if (RangeGroup.Value < 1)
				{
					ShowErr(RangeGroup, Properties.Resources.NotPositiveInteger);
					return false;
				}
				if (IntervalGroup.Value < 1)
				{
					ShowErr(IntervalGroup, Properties.Resources.NotPositiveInteger);
					return false;
				}
				RangeGroup.ControlsToObject(Axes.AxisRange);
				IntervalGroup.ControlsToObject(Axes.AxisInterval);
			}
			Axes.UseDefaultValue = checkBox_default.Checked;
			return true;
		}

		private void ShowErr(TimeUnitControlGroup group, string message)
		{
			group.SelectSelectedText();
			MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The designer size becomes the minimum before the saved bounds are applied, so a
			// stored size smaller than the layout is raised to it.
			MinimumSize = Size;
			LoadLastData();

			// Setting Unit and the check box in ObjectToControls fires control_CheckedChanged only
			// when a state actually changes, so the explicit UpdateControlsStates afterwards
			// covers an unchanged check box.
			ObjectToControls();
			UpdateControlsStates();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Runs after OK and Cancel alike, so the bounds are saved even when the edits are
			// discarded.
			SaveLastData();
		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			// On failure the dialog stays open with the offending box selected, and the axes are
			// left unchanged because nothing was written before the check failed.
			if (!ControlsToObject())
			{
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Every check box and radio button shares this handler; switching a radio button fires it
		/// on both buttons, and each call reads the current state.
		/// </summary>
		private void control_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControlsStates();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Positions and texts come from the form's resources. The check box and all eight radio
		/// buttons are wired to control_CheckedChanged, while the combo boxes have no handlers, so
		/// a typed value is read only when OK is pressed.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartAxesForm));
			this.checkBox_default = new System.Windows.Forms.CheckBox();
			this.groupBox_range = new System.Windows.Forms.GroupBox();
			this.radioButton_rangeHour = new System.Windows.Forms.RadioButton();
			this.radioButton_rangeDay = new System.Windows.Forms.RadioButton();
			this.radioButton_rangeWeek = new System.Windows.Forms.RadioButton();
			this.radioButton_rangeMonth = new System.Windows.Forms.RadioButton();
			this.comboBox_rangeHour = new System.Windows.Forms.ComboBox();
			this.comboBox_rangeDay = new System.Windows.Forms.ComboBox();
			this.comboBox_rangeWeek = new System.Windows.Forms.ComboBox();
			this.comboBox_rangeMonth = new System.Windows.Forms.ComboBox();
			this.groupBox_interval = new System.Windows.Forms.GroupBox();
			this.radioButton_intervalHour = new System.Windows.Forms.RadioButton();
			this.radioButton_intervalDay = new System.Windows.Forms.RadioButton();
			this.radioButton_intervalWeek = new System.Windows.Forms.RadioButton();
			this.radioButton_intervalMonth = new System.Windows.Forms.RadioButton();
			this.comboBox_intervalHour = new System.Windows.Forms.ComboBox();
			this.comboBox_intervalDay = new System.Windows.Forms.ComboBox();
			this.comboBox_intervalWeek = new System.Windows.Forms.ComboBox();
			this.comboBox_intervalMonth = new System.Windows.Forms.ComboBox();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.groupBox_range.SuspendLayout();
			this.groupBox_interval.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBox_default
			// 
			resources.ApplyResources(this.checkBox_default, "checkBox_default");
			this.checkBox_default.Name = "checkBox_default";
			this.checkBox_default.UseVisualStyleBackColor = true;
			this.checkBox_default.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// groupBox_range
			// 
			this.groupBox_range.Controls.Add(this.radioButton_rangeHour);
			this.groupBox_range.Controls.Add(this.comboBox_rangeHour);
			this.groupBox_range.Controls.Add(this.radioButton_rangeDay);
			this.groupBox_range.Controls.Add(this.comboBox_rangeDay);
			this.groupBox_range.Controls.Add(this.radioButton_rangeWeek);
			this.groupBox_range.Controls.Add(this.comboBox_rangeWeek);
			this.groupBox_range.Controls.Add(this.radioButton_rangeMonth);
			this.groupBox_range.Controls.Add(this.comboBox_rangeMonth);
			resources.ApplyResources(this.groupBox_range, "groupBox_range");
			this.groupBox_range.Name = "groupBox_range";
			this.groupBox_range.TabStop = false;
			// 
			// radioButton_rangeHour
			// 
			resources.ApplyResources(this.radioButton_rangeHour, "radioButton_rangeHour");
			this.radioButton_rangeHour.Name = "radioButton_rangeHour";
			this.radioButton_rangeHour.TabStop = true;
			this.radioButton_rangeHour.UseVisualStyleBackColor = true;
			this.radioButton_rangeHour.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_rangeHour
			// 
			resources.ApplyResources(this.comboBox_rangeHour, "comboBox_rangeHour");
			this.comboBox_rangeHour.FormattingEnabled = true;
			this.comboBox_rangeHour.Name = "comboBox_rangeHour";
			// 
			// radioButton_rangeDay
			// 
			resources.ApplyResources(this.radioButton_rangeDay, "radioButton_rangeDay");
			this.radioButton_rangeDay.Name = "radioButton_rangeDay";
			this.radioButton_rangeDay.TabStop = true;
			this.radioButton_rangeDay.UseVisualStyleBackColor = true;
			this.radioButton_rangeDay.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_rangeDay
			// 
			resources.ApplyResources(this.comboBox_rangeDay, "comboBox_rangeDay");
			this.comboBox_rangeDay.FormattingEnabled = true;
			this.comboBox_rangeDay.Name = "comboBox_rangeDay";
			// 
			// radioButton_rangeWeek
			// 
			resources.ApplyResources(this.radioButton_rangeWeek, "radioButton_rangeWeek");
			this.radioButton_rangeWeek.Name = "radioButton_rangeWeek";
			this.radioButton_rangeWeek.TabStop = true;
			this.radioButton_rangeWeek.UseVisualStyleBackColor = true;
			this.radioButton_rangeWeek.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_rangeWeek
			// 
			resources.ApplyResources(this.comboBox_rangeWeek, "comboBox_rangeWeek");
			this.comboBox_rangeWeek.FormattingEnabled = true;
			this.comboBox_rangeWeek.Name = "comboBox_rangeWeek";
			// 
			// radioButton_rangeMonth
			// 
			resources.ApplyResources(this.radioButton_rangeMonth, "radioButton_rangeMonth");
			this.radioButton_rangeMonth.Name = "radioButton_rangeMonth";
			this.radioButton_rangeMonth.TabStop = true;
			this.radioButton_rangeMonth.UseVisualStyleBackColor = true;
			this.radioButton_rangeMonth.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_rangeMonth
			// 
			resources.ApplyResources(this.comboBox_rangeMonth, "comboBox_rangeMonth");
			this.comboBox_rangeMonth.FormattingEnabled = true;
			this.comboBox_rangeMonth.Name = "comboBox_rangeMonth";
			// 
			// groupBox_interval
			// 
			this.groupBox_interval.Controls.Add(this.radioButton_intervalHour);
			this.groupBox_interval.Controls.Add(this.comboBox_intervalHour);
			this.groupBox_interval.Controls.Add(this.radioButton_intervalDay);
			this.groupBox_interval.Controls.Add(this.comboBox_intervalDay);
			this.groupBox_interval.Controls.Add(this.radioButton_intervalWeek);
			this.groupBox_interval.Controls.Add(this.comboBox_intervalWeek);
			this.groupBox_interval.Controls.Add(this.radioButton_intervalMonth);
			this.groupBox_interval.Controls.Add(this.comboBox_intervalMonth);
			resources.ApplyResources(this.groupBox_interval, "groupBox_interval");
			this.groupBox_interval.Name = "groupBox_interval";
			this.groupBox_interval.TabStop = false;
			// 
			// radioButton_intervalHour
			// 
			resources.ApplyResources(this.radioButton_intervalHour, "radioButton_intervalHour");
			this.radioButton_intervalHour.Name = "radioButton_intervalHour";
			this.radioButton_intervalHour.TabStop = true;
			this.radioButton_intervalHour.UseVisualStyleBackColor = true;
			this.radioButton_intervalHour.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_intervalHour
			// 
			resources.ApplyResources(this.comboBox_intervalHour, "comboBox_intervalHour");
			this.comboBox_intervalHour.FormattingEnabled = true;
			this.comboBox_intervalHour.Name = "comboBox_intervalHour";
			// 
			// radioButton_intervalDay
			// 
			resources.ApplyResources(this.radioButton_intervalDay, "radioButton_intervalDay");
			this.radioButton_intervalDay.Name = "radioButton_intervalDay";
			this.radioButton_intervalDay.TabStop = true;
			this.radioButton_intervalDay.UseVisualStyleBackColor = true;
			this.radioButton_intervalDay.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_intervalDay
			// 
			resources.ApplyResources(this.comboBox_intervalDay, "comboBox_intervalDay");
			this.comboBox_intervalDay.FormattingEnabled = true;
			this.comboBox_intervalDay.Name = "comboBox_intervalDay";
			// 
			// radioButton_intervalWeek
			// 
			resources.ApplyResources(this.radioButton_intervalWeek, "radioButton_intervalWeek");
			this.radioButton_intervalWeek.Name = "radioButton_intervalWeek";
			this.radioButton_intervalWeek.TabStop = true;
			this.radioButton_intervalWeek.UseVisualStyleBackColor = true;
			this.radioButton_intervalWeek.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_intervalWeek
			// 
			resources.ApplyResources(this.comboBox_intervalWeek, "comboBox_intervalWeek");
			this.comboBox_intervalWeek.FormattingEnabled = true;
			this.comboBox_intervalWeek.Name = "comboBox_intervalWeek";
			// 
			// radioButton_intervalMonth
			// 
			resources.ApplyResources(this.radioButton_intervalMonth, "radioButton_intervalMonth");
			this.radioButton_intervalMonth.Name = "radioButton_intervalMonth";
			this.radioButton_intervalMonth.TabStop = true;
			this.radioButton_intervalMonth.UseVisualStyleBackColor = true;
			this.radioButton_intervalMonth.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
			// 
			// comboBox_intervalMonth
			// 
			resources.ApplyResources(this.comboBox_intervalMonth, "comboBox_intervalMonth");
			this.comboBox_intervalMonth.FormattingEnabled = true;
			this.comboBox_intervalMonth.Name = "comboBox_intervalMonth";
			// 
			// button_ok
			// 
			resources.ApplyResources(this.button_ok, "button_ok");
			this.button_ok.Name = "button_ok";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			resources.ApplyResources(this.button_cancel, "button_cancel");
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// ChartAxesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox_default);
			this.Controls.Add(this.groupBox_range);
			this.Controls.Add(this.groupBox_interval);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChartAxesForm";
			this.ShowInTaskbar = false;
			this.groupBox_range.ResumeLayout(false);
			this.groupBox_range.PerformLayout();
			this.groupBox_interval.ResumeLayout(false);
			this.groupBox_interval.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
