/*
 * Builds report requests from a loaded AnalyzedResults and shows them as graph dialogs, CSV
 * exports or a borrowed-license list, chosen by which of three tab pages is selected. On load,
 * SetInitialValues fills the combo boxes and date pickers from the logged time span and features.
 * The form is then locked in height, and LoadLastData restores earlier choices; OnClosed writes
 * them back through SaveLastData. When Show is clicked, CheckInput validates the selected page's
 * dates, GetSettings turns that page's controls into a ShowResultSettings, and button_show_Click
 * dispatches on its ResultType. The tab pages' Name strings are shared keys: CurrentTabType,
 * IsUsagePageValid, IsUserPageValid and the saved Page value all look pages up by them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen
{
    internal partial class ShowResultForm : Form
    {
        /// <summary>
        /// Source of the feature list, logged time span, logged users and per-feature results; set
        /// once in the constructor and read by every report path.
        /// </summary>
        private AnalyzedResults Results;
        /// <summary>
        /// Handed to each graph form; its settings are persisted in OnClosed after the form's own
        /// last data.
        /// </summary>
        private ChartFonts chartFonts = new ChartFonts();
        /// <summary>
        /// One filter instance for the form's lifetime: NWFilterForm receives it for editing, and
        /// GetFilter passes it into the settings only when the user page exists and its checkbox is
        /// ticked.
        /// </summary>
        private NWFilter Filter { get; } = new NWFilter();
        /// <summary>
        /// Only stores the results; control values are filled later in OnLoad, once
        /// InitializeComponent has created the controls.
        /// </summary>
        internal ShowResultForm(AnalyzedResults results)
        {
            this.Results = results;
            InitializeComponent();
        }

        /// <summary>
        /// Must run before LoadLastData, because saved values are matched against the items and
        /// ranges set up here.
        /// </summary>
        private void SetInitialValues()
        {
            // Index 0 is selected only when there is at least one feature, since setting
            // SelectedIndex to 0 on an empty list throws ArgumentOutOfRangeException.
            comboBox_product.SetFeatures(Results.GetFeatures());
            if (comboBox_product.Items.Count > 0)
            {
                comboBox_product.SelectedIndex = 0;
            }
            comboBox_product2.SetFeatures(Results.GetFeatures());
            if (comboBox_product2.Items.Count > 0)
            {
                comboBox_product2.SelectedIndex = 0;
            }

            // The item order is load-bearing: GetOutputType and SetOutputType map index 0 to Graph
            // and index 1 to CSV.
            comboBox_type.Items.AddRange(new object[] {
                Properties.Resources.Graph,
                Properties.Resources.OutputCSV
            });
            comboBox_type.SelectedIndex = 0;

            comboBox_type2.Items.AddRange(new object[] {
                Properties.Resources.Graph,
                Properties.Resources.OutputCSV
            });
            comboBox_type2.SelectedIndex = 0;

            // CurrentUserResultType maps index 0 to User and any other index to UserTotal, so this
            // order must match.
            comboBox_resultType.Items.AddRange(new object[] {
                Properties.Resources.ChangeOverTime,
                Properties.Resources.UsageTime
            });
            comboBox_resultType.SelectedIndex = 0;

            // Defaults that LoadLastData may override: daily aggregation and no user filter.
            radioButton_day.Checked = true;
            checkBox_filter.Checked = false;

            // MaxValue as the first time and MinValue as the last time mean no log entries; the
            // read-only text boxes are then left as the designer set them.
            DateTime dtStart = Results.LoggedFirstTime;
            DateTime dtEnd = Results.LoggedLastTime;
            if (dtStart != DateTime.MaxValue)
            {
                textBox_logstart.Text
                    = textBox_logstart2.Text
                    = dtStart.ToString("yyyy/MM/dd HH:mm");
            }
            if (dtEnd != DateTime.MinValue)
            {
                textBox_logend.Text
                    = textBox_logend2.Text
                    = dtEnd.ToString("yyyy/MM/dd HH:mm");
            }
            // Pickers receive only the date part. For example, a log starting at 14:20 on some day
            // puts the start picker at midnight of that day, and a log ending at 09:05 puts the
            // end picker at midnight of its last day.
            if (dtStart != DateTime.MaxValue && dtEnd != DateTime.MinValue)
            {
                DateTime dt = dtStart.Date;
                dateTimePicker_start2.Value = dt;
                dateTimePicker_start.Value = dt;

                dt = dtEnd.Date;
                dateTimePicker_end2.Value = dt;
                dateTimePicker_end.Value = dt;
            }
            else
            {
                // Without log data, both pages default to January 1 of the current year through
                // January 1 of the next year.
                dateTimePicker_start.Value
                    = new DateTime(DateTime.Now.Year, 1, 1);
                dateTimePicker_end.Value
                    = dateTimePicker_start.Value.AddYears(1);
                dateTimePicker_start2.Value
                    = dateTimePicker_start.Value;
                dateTimePicker_end2.Value
                    = dateTimePicker_end.Value;
            }

            // Remove Usage/User page, if product is not found
            if(comboBox_product.Items.Count == 0)
            {
                // With no features, only the borrow page is useful. It is selected first, then
                // page 1 is removed before page 0, so that index 0 still refers to the usage page
                // when it is removed.
                tabControl1.SelectedIndex = 2;
                tabControl1.TabPages.RemoveAt(1);
                tabControl1.TabPages.RemoveAt(0);
            }
        }

        /// <summary>
        /// ContainsKey matches the page's Name, so pages removed in SetInitialValues report false
        /// here and their load and save steps are skipped.
        /// </summary>
        private bool IsUsagePageValid
            => tabControl1.TabPages.ContainsKey("tabPage_usage");
        private bool IsUserPageValid
            => tabControl1.TabPages.ContainsKey("tabPage_user");


        /// <summary>
        /// The order matters: initial values first, then the size limits taken from the designer
        /// size, then the restored window rectangle and selections.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetInitialValues();

            // Size Lock
            this.MinimumSize = this.Size;
            // The maximum height equals the current height, so the window can only be resized in
            // width.
            this.MaximumSize = new Size(
                SystemInformation.MaxWindowTrackSize.Width, this.Size.Height);

            LoadLastData();
        }

        /// <summary>
        /// Persists the current selections after the base close handling; both the exit button and
        /// any other close path reach this.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            SaveLastData();

            chartFonts.SaveSettings();
        }

        /// <summary>
        /// Section name and value keys for persisted state; the keys ending in _User hold the user
        /// page's copies of product, dates, result type and output type.
        /// </summary>
        private const string LastDataName = "ShowResult";
        private const string LastDataPage = "Page";
        private const string LastDataProduct = "Product";
        private const string LastDataUnit = "Unit";
        private const string LastDataStart = "Start";
        private const string LastDataEnd = "End";
        private const string LastDataOutputType = "OutputType";
        private const string LastDataProduct2 = "Product_User";
        private const string LastDataStart2 = "Start_User";
        private const string LastDataEnd2 = "End_User";
        private const string LastDataResultType = "ResultType_User";
        private const string LastDataOutputType2 = "OutputType_User";
        private const string LastDataUseFilter = "UseFilter";
        private const string LastDataServer = "LicenseServer";

        /// <summary>
        /// If the saved value is missing or does not parse, the picker keeps its SetInitialValues
        /// value. Without log data, a parsed value is used as is. A value inside the logged span is
        /// kept. Otherwise the start picker gets the first logged date and the end picker the last.
        /// For example, a saved midnight on the first logged day, with logging starting at 14:20,
        /// falls before the span and is replaced by that same midnight.
        /// </summary>
        private void LastDataToDateTimePicker(
            LastData ld, string name, DateTimePicker picker, bool isStart)
        {
            if(ld.GetString(name, out string s) && DateTime.TryParse(s, out DateTime dt))
            {
                // input is valid
                DateTime start = Results.LoggedFirstTime;
                DateTime end = Results.LoggedLastTime;
                if (start == DateTime.MaxValue || end == DateTime.MinValue)
                {
                    // No data in selected target
                    picker.Value = dt;
                    return;
                }
                if(start <= dt && dt <= end)
                {
                    picker.Value = dt;
                    return;
                }
                // Out of range
                picker.Value = isStart ? start.Date : end.Date;
            }
        }

        /// <summary>
        /// FindStringExact ignores case; an unknown saved text leaves the current selection
        /// untouched.
        /// </summary>
        private void LastDataToComboBox(
            LastData ld, string name, ComboBox comboBox)
        {
            if (ld.GetString(name, out string s))
            {
                int index = comboBox.FindStringExact(s);
                if (index >= 0)
                {
                    comboBox.SelectedIndex = index;
                }
            }
        }


        /// <summary>
        /// Opened with false here and with true in SaveLastData; disposed at the end of the block
        /// before the filter loads its own data.
        /// </summary>
        private void LoadLastData()
        {
            using (LastData lastData = new LastData(LastDataName, false))
            {
                // Window sizes
                if (lastData.GetWindowRectangle(out Rectangle rect))
                {
                    this.Location = rect.Location;
                    this.Size = rect.Size;
                }

                string s;
                if (IsUsagePageValid)
                {
                    // The saved page is resolved by Name through IndexOfKey, so renaming a page's
                    // Name makes older saved values be ignored.
                    if (lastData.GetString(LastDataPage, out s))
                    {
                        int index = tabControl1.TabPages.IndexOfKey(s);
                        if (index >= 0)
                        {
                            tabControl1.SelectedIndex = index;
                        }
                    }
                    LastDataToComboBox(
                        lastData, LastDataProduct, comboBox_product);
                    if (lastData.GetString(LastDataUnit, out s))
                    {
                        // Parsed by enum name, matching the CurrentUnit.ToString() value that
                        // SaveLastData writes; the setter then checks the matching radio button.
                        if (Enum.TryParse(s, out ShowResultSettings.Unit unit))
                        {
                            CurrentUnit = unit;
                        }
                    }
                    LastDataToDateTimePicker(
                        lastData, LastDataStart, dateTimePicker_start, true);
                    LastDataToDateTimePicker(
                        lastData, LastDataEnd, dateTimePicker_end, false);
                    if (lastData.GetString(LastDataOutputType, out s))
                    {
                        if (Enum.TryParse(s, out ShowResultSettings.ResultOutputType outputType))
                        {
                            SetOutputType(comboBox_type, outputType);
                        }
                    }
                }
                if (IsUserPageValid)
                {
                    LastDataToComboBox(
                        lastData, LastDataProduct2, comboBox_product2);
                    LastDataToDateTimePicker(
                        lastData, LastDataStart2, dateTimePicker_start2, true);
                    LastDataToDateTimePicker(
                        lastData, LastDataEnd2, dateTimePicker_end2, false);
                    if (lastData.GetString(LastDataResultType, out s))
                    {
                        if (Enum.TryParse(s, out ShowResultSettings.ShowResultType resultType))
                        {
                            CurrentUserResultType = resultType;
                        }
                    }
                    if (lastData.GetString(LastDataOutputType2, out s))
                    {
                        if (Enum.TryParse(s, out ShowResultSettings.ResultOutputType outputType))
                        {
                            SetOutputType(comboBox_type2, outputType);
                        }
                    }
                    // Stored as a number in SaveLastData; any nonzero value means the filter was
                    // on.
                    if (lastData.GetUInt(LastDataUseFilter, out uint v))
                    {
                        checkBox_filter.Checked = (v != 0);
                    }
                }
                // Restored outside the page checks, because the borrow page is never removed.
                if (lastData.GetString(LastDataServer, out s))
                {
                    textBox_server.Text = s;
                }
            }
            // The filter keeps its own persisted state and loads it after the form's values.
            Filter.LoadLastData();
        }
        /// <summary>
        /// Mirrors LoadLastData key for key; each page's values are written only if that page still
        /// exists, so values from an earlier session survive a run without features.
        /// </summary>
        private void SaveLastData()
        {
            using (LastData lastData = new LastData(LastDataName, true))
            {
                // Bounds are saved only in the Normal state, so a maximized or minimized window
                // does not overwrite the last normal rectangle.
                if (this.WindowState == FormWindowState.Normal)
                {
                    lastData.SetWindowRectangle(
                        new Rectangle(this.Location, this.Size));
                }

                if (IsUsagePageValid)
                {
                    lastData.SetString(LastDataPage, tabControl1.SelectedTab.Name);
                    lastData.SetString(LastDataProduct, comboBox_product.Text);
                    lastData.SetString(LastDataUnit, CurrentUnit.ToString());
                    // Dates are stored as the picker's display text in its custom format and read
                    // back with DateTime.TryParse, so the saved text must stay parseable in that
                    // format.
                    lastData.SetString(LastDataStart, dateTimePicker_start.Text);
                    lastData.SetString(LastDataEnd, dateTimePicker_end.Text);
                    lastData.SetString(LastDataOutputType, GetOutputType(comboBox_type).ToString());
                }
                if (IsUserPageValid)
                {
                    lastData.SetString(LastDataProduct2, comboBox_product2.Text);
                    lastData.SetString(LastDataStart2, dateTimePicker_start2.Text);
                    lastData.SetString(LastDataEnd2, dateTimePicker_end2.Text);
                    lastData.SetString(LastDataResultType, CurrentUserResultType.ToString());
                    lastData.SetString(LastDataOutputType2, GetOutputType(comboBox_type2).ToString());
                    // Written as 1 or 0; LoadLastData treats any nonzero value as checked.
                    lastData.SetDWord(LastDataUseFilter, checkBox_filter.Checked ? 1 : 0);
                }
                lastData.SetString(LastDataServer, textBox_server.Text);
            }
            Filter.SaveLastData();
        }

        /// <summary>
        /// Error stands for no selected tab or a page name not listed in CurrentTabType.
        /// </summary>
        private enum TabType
        {
            Usage,
            User,
            Borrow,
            Error
        }

        /// <summary>
        /// Start must be strictly before end on the active page, so equal values are rejected. The
        /// borrow page and the Error case have no dates and always pass.
        /// </summary>
        private bool CheckInput(out string error)
        {
            error = null;

            switch (CurrentTabType)
            {
                case TabType.Usage:
                    if (dateTimePicker_start.Value
                        >= dateTimePicker_end.Value)
                    {
                        error = Properties.Resources.EndTimeMustAfterStartTime;
                        return false;
                    }
                    break;
                case TabType.User:
                    if (dateTimePicker_start2.Value
                        >= dateTimePicker_end2.Value)
                    {
                        error = Properties.Resources.EndTimeMustAfterStartTime;
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Null means no filtering; the filter applies only when the user page exists and its
        /// checkbox is ticked.
        /// </summary>
        private NWFilter GetFilter()
        {
            if(IsUserPageValid && checkBox_filter.Checked)
            {
                return Filter;
            }
            return null;
        }

        /// <summary>
        /// Create ShowResultSettings
        /// </summary>
        /// <returns>created settings</returns>
        private ShowResultSettings GetSettings()
        {
            // The filter is fixed at construction, and each page then fills its own fields; only
            // the usage page sets AggUnit.
            ShowResultSettings settings = new ShowResultSettings(GetFilter());

            switch (CurrentTabType)
            {
                case TabType.Usage:
                    settings.ResultType = ShowResultSettings.ShowResultType.Usage;
                    settings.OutputType = CurrentOutputType;
                    settings.AggUnit = CurrentUnit;
                    settings.Feature = comboBox_product.SelectedFeature;
                    settings.Start = dateTimePicker_start.Value;
                    settings.End = dateTimePicker_end.Value;
                    break;
                case TabType.User:
                    settings.ResultType = CurrentUserResultType;
                    settings.OutputType = CurrentOutputType;
                    settings.Feature = comboBox_product2.SelectedFeature;
                    settings.Start = dateTimePicker_start2.Value;
                    settings.End = dateTimePicker_end2.Value;
                    break;
                // The borrow result sets only ResultType and the server; feature, dates and output
                // type stay as the constructor left them.
                case TabType.Borrow:
                    settings.ResultType = ShowResultSettings.ShowResultType.Borrow;
                    settings.LicenseServer = textBox_server.Text;
                    break;
                default:
                    // Error
                    break;
            }

            return settings;
        }

        /// <summary>
        /// Derived on each access from the selected tab's Name, so it always follows the current
        /// selection; a null SelectedTab yields Error.
        /// </summary>
        private TabType CurrentTabType
        {
            get
            {
                TabType type = TabType.Error;

                switch (tabControl1.SelectedTab?.Name)
                {
                    case "tabPage_usage":
                        type = TabType.Usage;
                        break;
                    case "tabPage_user":
                        type = TabType.User;
                        break;
                    case "tabPage_borrow":
                        type = TabType.Borrow;
                        break;
                    default:
                        // Error
                        break;
                }

                return type;
            }
        }

        /// <summary>
        /// An unexpected index, such as -1 with nothing selected, falls back to Graph.
        /// </summary>
        private static ShowResultSettings.ResultOutputType GetOutputType(ComboBox combobox)
        {
            ShowResultSettings.ResultOutputType type = ShowResultSettings.ResultOutputType.Graph;
            switch (combobox.SelectedIndex)
            {
                case 0: // Graph
                    type = ShowResultSettings.ResultOutputType.Graph;
                    break;
                case 1: // CSV
                    type = ShowResultSettings.ResultOutputType.CSV;
                    break;
                default:
                    // Error
                    break;
            }
            return type;
        }

        /// <summary>
        /// Any enum value other than Graph or CSV selects index 0, the Graph item.
        /// </summary>
        private static void SetOutputType(ComboBox combobox, ShowResultSettings.ResultOutputType type)
        {
            int index = 0;
            switch (type)
            {
                case ShowResultSettings.ResultOutputType.Graph:
                    index = 0;
                    break;
                case ShowResultSettings.ResultOutputType.CSV:
                    index = 1;
                    break;
            }
            combobox.SelectedIndex = index;
        }

        /// <summary>
        /// Only the usage and user pages have an output-type combo box; the borrow page and the
        /// Error case report Graph, which the borrow path does not read.
        /// </summary>
        private ShowResultSettings.ResultOutputType CurrentOutputType
        {
            get
            {
                ShowResultSettings.ResultOutputType type = ShowResultSettings.ResultOutputType.Graph;
                switch (CurrentTabType)
                {
                    case TabType.Usage:
                        type = GetOutputType(comboBox_type);
                        break;
                    case TabType.User:
                        type = GetOutputType(comboBox_type2);
                        break;
                    default:
                        // Error
                        break;
                }
                return type;
            }
        }

        private ShowResultSettings.Unit CurrentUnit
        {
            get
            {
                // The checks run month, week, then day; if none of these is checked, the result is
                // Hour, even when no radio button is checked.
                if (radioButton_month.Checked)
                {
                    return ShowResultSettings.Unit.Month;
                }
                else if (radioButton_week.Checked)
                {
                    return ShowResultSettings.Unit.Week;
                }
                else if (radioButton_day.Checked)
                {
                    return ShowResultSettings.Unit.Day;
                }
                else
                {
                    return ShowResultSettings.Unit.Hour;
                }
            }
            // Checking one radio button clears the others in the same group box; unknown values
            // select Hour.
            set
            {
                switch (value)
                {
                    case ShowResultSettings.Unit.Month:
                        radioButton_month.Checked = true;
                        break;
                    case ShowResultSettings.Unit.Week:
                        radioButton_week.Checked = true;
                        break;
                    case ShowResultSettings.Unit.Day:
                        radioButton_day.Checked = true;
                        break;
                    case ShowResultSettings.Unit.Hour:
                    default:
                        radioButton_hour.Checked = true;
                        break;
                }
            }
        }

        private ShowResultSettings.ShowResultType CurrentUserResultType
        {
            get
            {
                // Any index other than 0, including -1 with no selection, is treated as the
                // usage-time total.
                if (comboBox_resultType.SelectedIndex == 0) // Change Over Time
                {
                    return ShowResultSettings.ShowResultType.User;
                }
                else // Useage Time
                {
                    return ShowResultSettings.ShowResultType.UserTotal;
                }
            }
            set
            {
                int index = 0;
                if (value == ShowResultSettings.ShowResultType.UserTotal)
                {
                    index = 1;
                }
                comboBox_resultType.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Fetches the selected feature's results, aggregated by the chosen unit over the picked
        /// range, and shows them in a modal dialog owned by this form, disposed when it closes.
        /// </summary>
        private void ShowUsageGraph(ShowResultSettings settings)
        {
            UsageResult ur
                = Results.GetResults(settings.Feature).GetUsageResult(
                    settings.Start, settings.End, settings.AggUnit);
            using (var form = new ChangeOverTimeForm(
                    settings, ur, chartFonts))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Routes the usage page to a graph dialog or a CSV export; NWCSV receives this form and is
        /// disposed after the export.
        /// </summary>
        private void ShowUsage(ShowResultSettings settings)
        {
            switch (settings.OutputType)
            {
                case ShowResultSettings.ResultOutputType.Graph:
                    ShowUsageGraph(settings);
                    break;
                case ShowResultSettings.ResultOutputType.CSV:
                    using(var csv = new NWCSV(this))
                    {
                        csv.OutputUsageCSV(settings, Results);
                    }
                    break;
                default:
                    // Error
                    break;
            }
        }

        /// <summary>
        /// Unlike the usage graph, the per-user queries receive settings.Filter, which is null when
        /// filtering is off.
        /// </summary>
        private void ShowByUserTotalGraph(ShowResultSettings settings)
        {
            TotalUsageByUserResult ter
                = Results.GetResults(settings.Feature).GetTotalUsageByUserResult(
                    settings.Start, settings.End, settings.Filter);
            using (var form = new TotalUsageByUserForm(
                settings, ter, chartFonts))
            {
                form.ShowDialog(this);
            }
        }

        private void ShowByUserGraph(ShowResultSettings settings)
        {
            UsageByUserResult ubur
                = Results.GetResults(settings.Feature).GetUsageByUserResult(
                    settings.Start, settings.End, settings.Filter);
            using (var form = new UsageByUserForm(settings, ubur, chartFonts))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The same Graph and CSV split as ShowUsage, for the change-over-time view of the user
        /// page.
        /// </summary>
        private void ShowByUser(ShowResultSettings settings)
        {
            switch (settings.OutputType)
            {
                case ShowResultSettings.ResultOutputType.Graph:
                    ShowByUserGraph( settings);
                    break;
                case ShowResultSettings.ResultOutputType.CSV:
                    using (var csv = new NWCSV(this))
                    {
                        csv.OutputByUserCSV(settings, Results);
                    }
                    break;
                default:
                    // Error
                    break;
            }
        }

        /// <summary>
        /// Graph and CSV split for the user page's usage-time totals.
        /// </summary>
        private void ShowByUserTotal(ShowResultSettings settings)
        {
            switch (settings.OutputType)
            {
                case ShowResultSettings.ResultOutputType.Graph:
                    ShowByUserTotalGraph(settings);
                    break;
                case ShowResultSettings.ResultOutputType.CSV:
                    using (var csv = new NWCSV(this))
                    {
                        csv.OutputTotalByUserCSV(settings, Results);
                    }
                    break;
                default:
                    // Error
                    break;
            }
        }

        /// <summary>
        /// Three outcomes each show a message and stop before any dialog opens: an exception from
        /// GetBorrowInfo, an error reported by BorrowInfo, or an empty borrow list. Only a
        /// non-empty result opens BorrowInfoForm.
        /// </summary>
        private void ShowBorrow(ShowResultSettings settings)
        {
            BorrowInfo borrow = new BorrowInfo();
            try
            {
                borrow.GetBorrowInfo(settings.LicenseServer);
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, string.Format(Properties.Resources.ShowBorrowFailedFormat, ex.Message), Text);
                return;
            }

            if(borrow.HasError)
            {
                MessageBox.Show(this, string.Format(Properties.Resources.lmutilErrorFormat, borrow.Error), Text);
                return;
            }
            if (borrow.BorrowStates.Count < 1)
            {
                MessageBox.Show(this, Properties.Resources.NoBorrowedLicense, Text);
                return;
            }
            using (var form = new BorrowInfoForm(borrow))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Validation runs first and shows a warning on failure; the settings are then built once
        /// and dispatched on ResultType, which GetSettings derived from the active tab.
        /// </summary>
        private void button_show_Click(object sender, EventArgs e)
        {
            if(!CheckInput(out string e_message))
            {
                MessageBox.Show(this, e_message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var s = GetSettings();
            switch (s.ResultType)
            {
                case ShowResultSettings.ShowResultType.Usage:
                    ShowUsage(s);
                    break;
                case ShowResultSettings.ShowResultType.User:
                    ShowByUser(s);
                    break;
                case ShowResultSettings.ShowResultType.UserTotal:
                    ShowByUserTotal(s);
                    break;
                case ShowResultSettings.ShowResultType.Borrow:
                    ShowBorrow(s);
                    break;
                default:
                    // Error
                    break;
            }
        }

        /// <summary>
        /// All change handlers route here; it currently enables the Show button in every case.
        /// </summary>
        private void UpdateControlsStates()
        {
            button_show.Enabled = true;
        }

        private void radioButton_user_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsStates();
        }

        private void radioButton_allUsers_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsStates();
        }

        private void radioButton_PC_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsStates();
        }

        private void radioButton_user_PC_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsStates();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlsStates();
        }

        private void textBox_server_TextChanged(object sender, EventArgs e)
        {
            UpdateControlsStates();
        }

        /// <summary>
        /// Closing here triggers OnClosed, so the selections are saved on exit as well.
        /// </summary>
        private void button_exit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The dialog receives the same Filter instance that GetFilter later returns, together with
        /// the users found in the log.
        /// </summary>
        private void button_filter_Click(object sender, EventArgs e)
        {
            using(NWFilterForm fb = new NWFilterForm(Filter, Results.GetLoggedUsers()))
            {
                fb.ShowDialog(this);
            }
        }
    }
}
