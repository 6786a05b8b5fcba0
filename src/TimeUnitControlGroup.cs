/*
 * Links four radio buttons that pick a time unit with four combo boxes that hold a count for each
 * unit. Unit reads which radio button is checked, and Value reads or writes the text of the combo
 * box for that unit. ControlsToObject copies both into a ChartTimeRange. InitComboBoxes fills the
 * choices, and UpdateControlsStates enables only the combo box that matches the checked unit.
 */
using System.Windows.Forms;

namespace GarroRen
{
	internal class TimeUnitControlGroup
	{
		private RadioButton RBHour { get; }

		private RadioButton RBDay { get; }

		private RadioButton RBWeek { get; }

		private RadioButton RBMonth { get; }

		private ComboBox CBHour { get; }

		private ComboBox CBDay { get; }

		private ComboBox CBWeek { get; }

		private ComboBox CBMonth { get; }

		internal TimeUnitControlGroup(RadioButton rbHour, RadioButton rbDay, RadioButton rbWeek, RadioButton rbMonth
			, ComboBox cbHour, ComboBox cbDay, ComboBox cbWeek, ComboBox cbMonth)
		{
			RBHour = rbHour;
			RBDay = rbDay;
			RBWeek = rbWeek;
			RBMonth = rbMonth;

			CBHour = cbHour;
			CBDay = cbDay;
			CBWeek = cbWeek;
			CBMonth = cbMonth;
		}

		/// <summary>
		/// Because the Unit getter always returns one of the four units, this is not null when
		/// reached through the getter.
		/// </summary>
		private ComboBox TargetComboBox
		{
			get
			{
				ComboBox target = null;
				switch (Unit)
				{
					case ShowResultSettings.Unit.Hour:
						target = CBHour;
						break;
					case ShowResultSettings.Unit.Day:
						target = CBDay;
						break;
					case ShowResultSettings.Unit.Week:
						target = CBWeek;
						break;
					case ShowResultSettings.Unit.Month:
						target = CBMonth;
						break;
				}
				return target;
			}
		}

		internal ShowResultSettings.Unit Unit
		{
			get
			{
				// Checked in order from hour to month; if none is checked, the unit is Day.
				if (RBHour.Checked)
				{
					return ShowResultSettings.Unit.Hour;
				}
				if (RBDay.Checked)
				{
					return ShowResultSettings.Unit.Day;
				}
				if (RBWeek.Checked)
				{
					return ShowResultSettings.Unit.Week;
				}
				if (RBMonth.Checked)
				{
					return ShowResultSettings.Unit.Month;
				}
				return ShowResultSettings.Unit.Day;
			}
			set
			{
				RadioButton target = null;
				// A value outside the four units leaves the current selection as it is.
				switch (value)
				{
					case ShowResultSettings.Unit.Hour:
						target = RBHour;
						break;
					case ShowResultSettings.Unit.Day:
						target = RBDay;
						break;
					case ShowResultSettings.Unit.Week:
						target = RBWeek;
						break;
					case ShowResultSettings.Unit.Month:
						target = RBMonth;
						break;
				}
				if (target != null)
				{
					target.Checked = true;
				}
			}
		}

		internal int Value
		{
			get
			{
				var tryValue = 0;
				var target = TargetComboBox;
				if (target != null)
				{
					// Empty or non-numeric text gives 0, because TryParse sets its result to zero
					// when it fails.
					int.TryParse(target.Text, out tryValue);
				}
				return tryValue;
			}
			set
			{
				var text = value.ToString();
				// Writes to the combo box of the current unit, so set Unit before setting Value.
				var target = TargetComboBox;
				if (target != null)
				{
					target.Text = text;
				}
			}
		}

		internal bool Enabled
		{
			get
			{
				// Reports only the hour button, since the setter always changes all eight controls
				// together.
				return RBHour.Enabled;
			}
			set
			{
				RBHour.Enabled = RBDay.Enabled = RBWeek.Enabled = RBMonth.Enabled = value;
				CBHour.Enabled = CBDay.Enabled = CBWeek.Enabled = CBMonth.Enabled = value;
			}
		}

		internal void InitComboBoxes()
		{
			// Each list is filled only while it is empty, so repeated calls add no duplicates:
			// months 1 to 12, weeks 1 to 5, days 1 to 31, hours 1 to 24.
			if (CBMonth.Items.Count == 0)
			{
				for (int index = 1; index <= 12; index++)
				{
					CBMonth.Items.Add(index);
				}
			}
			if (CBWeek.Items.Count == 0)
			{
				for (int index = 1; index <= 5; index++)
				{
					CBWeek.Items.Add(index);
				}
			}
			if (CBDay.Items.Count == 0)
			{
				for (int index = 1; index <= 31; index++)
				{
					CBDay.Items.Add(index);
				}
			}
			if (CBHour.Items.Count == 0)
			{
				for (int index = 1; index <= 24; index++)
				{
					CBHour.Items.Add(index);
				}
			}
		}

		internal void SelectSelectedText()
		{
			TargetComboBox.Focus();
			TargetComboBox.SelectAll();
		}

		internal void UpdateControlsStates()
		{
			// Turning Enabled on enables every combo box; calling this afterwards narrows that to
			// the checked unit's combo box.
			CBMonth.Enabled = Enabled && RBMonth.Checked;
			CBWeek.Enabled = Enabled && RBWeek.Checked;
			CBDay.Enabled = Enabled && RBDay.Checked;
			CBHour.Enabled = Enabled && RBHour.Checked;
		}

		internal void ControlsToObject(ChartTimeRange range)
		{
			range.Unit = Unit;
			range.Value = Value;
		}
	}
}
