/*
 * Runs a modal dialog that edits, in place, the ChartFonts object passed in by the caller. A grid
 * lists up to six chart text locations with their font name and size, and a button cell in each
 * row opens a font picker. Two check boxes, each with minimum and maximum size boxes, set label
 * auto-fit for each axis. On load the grid and boxes are filled from the fonts, then overridden
 * from a LastData store; if the store cannot be opened, the fonts are reset to chart defaults
 * instead. OK parses the boxes into the fonts, OnFormClosing checks the ranges and can keep the
 * dialog open, and only an accepted OK writes window, grid and auto-fit state back to the store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#pragma warning disable 1591

namespace GarroRen
{
    internal class ChartFontsForm : Form
    {
        /// <summary>
        /// Inclusive bounds for the auto-fit minimum and maximum, checked only in OnFormClosing;
        /// values from 1 to 4 get past button_ok_Click and are rejected there.
        /// </summary>
        private readonly int MinimumFontSize = 5;
        private readonly int MaximumFontSize = 72;
        /// <summary>
        /// Carries the OK or Cancel decision from the button handlers to OnFormClosing, which
        /// validates only on OK, and to OnFormClosed, which saves only on OK.
        /// </summary>
        private DialogResult m_CloseReason;

        /// <summary>
        /// Fonts must be set before anything reads it; the grid rows and auto-fit boxes are built
        /// from it later, in OnLoad, not here.
        /// </summary>
        internal ChartFontsForm(ChartFonts fonts)
        {
            Fonts = fonts;
            InitializeComponent();
        }

        /// <summary>
        /// Returns true whenever the store opens, even if it holds none of the keys; false makes
        /// OnLoad reset the fonts to defaults instead.
        /// </summary>
        private bool LoadLastData()
        {
            bool result = false;

            // Each value is applied only when its key is present, so anything missing keeps what
            // InitDataGridView and Fonts already supplied.
            using (LastData lastData = new LastData(LastDataName, false))
            {
                if (lastData.IsOpen)
                {
                    result = true;

                    Rectangle rect;
                    if (lastData.GetWindowRectangle(out rect))
                    {
                        this.Location = rect.Location;
                        this.Size = rect.Size;
                    }

                    int i;
                    uint u;
                    // Column widths are stored by column index under keys such as ColumnWidth0 and
                    // ColumnWidth1.
                    for (i = 0; i < dataGridView1.ColumnCount; ++i)
                    {
                        if (lastData.GetUInt(LastData_ColumnWidth + i.ToString(), out u))
                        {
                            dataGridView1.Columns[i].Width = (int)u;
                        }
                    }

                    string s;
                    DataGridViewCellCollection cells;
                    // Rows are matched by index, not by location, so a stored FontName2 lands on
                    // whatever the third grid row is. Only the cell texts change here; the Font
                    // objects in Fonts are left as they are.
                    for (i = 0; i < dataGridView1.RowCount; ++i)
                    {
                        cells = dataGridView1.Rows[i].Cells;
                        if (lastData.GetString(LastData_FontName + i.ToString(), out s))
                        {
                            cells[ColumnFontName].Value = s;
                        }
                        if (lastData.GetUInt(LastData_FontSize + i.ToString(), out u))
                        {
                            cells[ColumnSize].Value = u;
                        }
                    }

                    // The auto-fit setting is read from Fonts, patched field by field and assigned
                    // back, so fields with no stored key keep their current values. A stored flag
                    // of 0 means off and any other number means on.
                    ChartAutoFitLabel autoFit = Fonts.HorizontalAxisLabelAutoFit;
                    if (lastData.GetUInt(LastData_AutoFitH, out u))
                    {
                        bool b = u != 0;
                        autoFit.IsAutoFit = b;
                        this.checkBox_horizontalLabelAutoFit.Checked = b;
                    }
                    if (lastData.GetUInt(LastData_AutoFitHMin, out u))
                    {
                        autoFit.Minimum = (int)u;
                        this.fontSizeComboBox_horzAxis_minimum.Text = u.ToString();
                    }
                    if (lastData.GetUInt(LastData_AutoFitHMax, out u))
                    {
                        autoFit.Maximum = (int)u;
                        this.fontSizeComboBox_horzAxis_maximum.Text = u.ToString();
                    }
                    Fonts.HorizontalAxisLabelAutoFit = autoFit;

                    autoFit = Fonts.VerticalAxisLabelAutoFit;
                    if (lastData.GetUInt(LastData_AutoFitV, out u))
                    {
                        bool b = u != 0;
                        autoFit.IsAutoFit = b;
                        this.checkBox_verticalLabelAutoFit.Checked = b;
                    }
                    if (lastData.GetUInt(LastData_AutoFitVMin, out u))
                    {
                        autoFit.Minimum = (int)u;
                        this.fontSizeComboBox_vertAxis_minimum.Text = u.ToString();
                    }
                    if (lastData.GetUInt(LastData_AutoFitVMax, out u))
                    {
                        autoFit.Maximum = (int)u;
                        this.fontSizeComboBox_vertAxis_maximum.Text = u.ToString();
                    }
                    Fonts.VerticalAxisLabelAutoFit = autoFit;
                }
            }

            return result;
        }
        /// <summary>
        /// Called only from OnFormClosed after an accepted OK, so the auto-fit values stored here
        /// have already passed the 5 to 72 range check.
        /// </summary>
        private void SaveLastData()
        {
            using (LastData lastData = new LastData(LastDataName, true))
            {
                if (lastData.IsOpen)
                {
                    // A maximized or minimized window is not stored, so the next load restores the
                    // last normal bounds.
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        lastData.SetWindowRectangle(new Rectangle(Location, Size));
                    }

                    for (int i = 0; i < dataGridView1.ColumnCount; ++i)
                    {
                        lastData.SetDWord(LastData_ColumnWidth + i.ToString(), dataGridView1.Columns[i].Width);
                    }

                    // Writes each row's name and size cell under an index-suffixed key, the same
                    // scheme LoadLastData reads back.
                    for (int i = 0; i < dataGridView1.RowCount; ++i)
                    {
                        DataGridViewCellCollection cells = dataGridView1.Rows[i].Cells;
                        object fontName = cells[ColumnFontName].Value;
                        object fontSize = cells[ColumnSize].Value;
                        lastData.SetString(LastData_FontName + i.ToString(), fontName.ToString());
                        lastData.SetDWord(LastData_FontSize + i.ToString(), fontSize);
                    }

                    bool b = this.checkBox_horizontalLabelAutoFit.Checked;
                    lastData.SetDWord(LastData_AutoFitH, b ? 1 : 0);
                    uint u;
                    // A minimum or maximum box whose text does not parse as a whole number above
                    // zero writes nothing, so the previous stored value for that key stays.
                    if (uint.TryParse(this.fontSizeComboBox_horzAxis_minimum.Text, out u))
                    {
                        if (u > 0)
                        {
                            lastData.SetDWord(LastData_AutoFitHMin, u);
                        }
                    }
                    if (uint.TryParse(this.fontSizeComboBox_horzAxis_maximum.Text, out u))
                    {
                        if (u > 0)
                        {
                            lastData.SetDWord(LastData_AutoFitHMax, u);
                        }
                    }

                    b = this.checkBox_verticalLabelAutoFit.Checked;
                    lastData.SetDWord(LastData_AutoFitV, b ? 1 : 0);
                    if (uint.TryParse(this.fontSizeComboBox_vertAxis_minimum.Text, out u))
                    {
                        if (u > 0)
                        {
                            lastData.SetDWord(LastData_AutoFitVMin, u);
                        }
                    }
                    if (uint.TryParse(this.fontSizeComboBox_vertAxis_maximum.Text, out u))
                    {
                        if (u > 0)
                        {
                            lastData.SetDWord(LastData_AutoFitVMax, u);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each pair of size boxes is editable only while its auto-fit box is checked; the check
        /// boxes' CheckedChanged handlers and every initialisation path call this.
        /// </summary>
        private void UpdateControlStates()
        {
            bool b = this.checkBox_horizontalLabelAutoFit.Checked;
            this.fontSizeComboBox_horzAxis_maximum.Enabled = b;
            this.fontSizeComboBox_horzAxis_minimum.Enabled = b;

            b = this.checkBox_verticalLabelAutoFit.Checked;
            this.fontSizeComboBox_vertAxis_maximum.Enabled = b;
            this.fontSizeComboBox_vertAxis_minimum.Enabled = b;
        }

        /// <summary>
        /// Order matters: rows must exist before LoadLastData fills them, and InitAutoFit runs
        /// after either loading or resetting so the boxes show the final Fonts values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Locks the minimum to the designed size and the height to it as well, so the window
            // can only grow wider; a taller saved rectangle is then limited by these bounds.
            this.MinimumSize = this.Size;
            this.MaximumSize = new Size(SystemInformation.MaxWindowTrackSize.Width, this.Size.Height);

            InitDataGridView();
            if (false == LoadLastData())
            {
                resetAll();
            }
            InitAutoFit();

            UpdateControlStates();
        }
        /// <summary>
        /// The save depends on m_CloseReason, not on DialogResult, so a cancelled or title-bar
        /// close leaves the store untouched.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (DialogResult.OK == m_CloseReason)
            {
                SaveLastData();
            }
        }
        /// <summary>
        /// button_ok_Click runs before this and copies the parsed sizes into Fonts, so these checks
        /// test what was typed. Setting e.Cancel keeps the dialog open, and OnFormClosed, and
        /// therefore the save, does not run. The OK press is then used up, so a later close from
        /// the title bar is neither checked nor saved.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (DialogResult.OK != m_CloseReason)
            {
                return;
            }
            // Cleared before the checks, so if any check fails the reason stays None, and it is
            // set back to OK only after every check passes.
            m_CloseReason = DialogResult.None;

            ChartAutoFitLabel autoFitLabel = Fonts.HorizontalAxisLabelAutoFit;
            if (autoFitLabel.IsAutoFit)
            {
                // Example: a typed minimum of 3 is below 5, so the horizontal out-of-range message
                // shows and focus moves to the minimum box.
                if (autoFitLabel.Minimum < MinimumFontSize || autoFitLabel.Minimum > MaximumFontSize)
                {
                    MessageBox.Show(this, Properties.Resources.HorizFontSizeOutOfRange, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    this.fontSizeComboBox_horzAxis_minimum.Focus();
                    return;
                }
                if (autoFitLabel.Maximum < MinimumFontSize || autoFitLabel.Maximum > MaximumFontSize)
                {
                    MessageBox.Show(this, Properties.Resources.HorizFontSizeOutOfRange, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    this.fontSizeComboBox_horzAxis_maximum.Focus();
                    return;
                }

                if (autoFitLabel.Minimum > autoFitLabel.Maximum)
                {
                    MessageBox.Show(this, Properties.Resources.HorizFontSizeIllegalRange, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    // Focuses the minimum when it lies nearer the upper limit than the maximum
                    // lies to the lower limit. Example: minimum 70, maximum 40 gives 2 < 35, so
                    // the minimum box gets focus; minimum 60, maximum 10 gives 12 < 5, false, so
                    // the maximum box gets focus.
                    if ((MaximumFontSize - autoFitLabel.Minimum) < (autoFitLabel.Maximum - MinimumFontSize))
                    {
                        this.fontSizeComboBox_horzAxis_minimum.Focus();
                    }
                    else
                    {
                        this.fontSizeComboBox_horzAxis_maximum.Focus();
                    }
                    return;
                }
            }

            // Checked only after the horizontal setting passes, so at most one message shows per
            // OK press.
            autoFitLabel = Fonts.VerticalAxisLabelAutoFit;
            if (autoFitLabel.IsAutoFit)
            {
                if (autoFitLabel.Minimum < MinimumFontSize || autoFitLabel.Minimum > MaximumFontSize)
                {
                    MessageBox.Show(this, Properties.Resources.VertFontSizeOutOfRange, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    this.fontSizeComboBox_vertAxis_minimum.Focus();
                    return;
                }
                if (autoFitLabel.Maximum < MinimumFontSize || autoFitLabel.Maximum > MaximumFontSize)
                {
                    MessageBox.Show(this, Properties.Resources.VertFontSizeOutOfRange, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    this.fontSizeComboBox_vertAxis_maximum.Focus();
                    return;
                }

                if (autoFitLabel.Minimum > autoFitLabel.Maximum)
                {
                    MessageBox.Show(this, Properties.Resources.VertFontSizeIllegalRange, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    if ((MaximumFontSize - autoFitLabel.Minimum) < (autoFitLabel.Maximum - MinimumFontSize))
                    {
                        this.fontSizeComboBox_vertAxis_minimum.Focus();
                    }
                    else
                    {
                        this.fontSizeComboBox_vertAxis_maximum.Focus();
                    }
                    return;
                }
            }
            m_CloseReason = DialogResult.OK;
        }

        /// <summary>
        /// Columns are created only on the first call; later calls from the Default button rebuild
        /// just the rows. The font-name column is widened by a factor of 1.2, for example 100 to
        /// 120 pixels. Sorting is turned off so row order stays fixed, since the Row properties
        /// hold row indexes.
        /// </summary>
        private void InitDataGridView()
        {
            if (dataGridView1.ColumnCount < 1)
            {
                dataGridView1.Columns.Add(ColumnLocation, Properties.Resources.Location);
                dataGridView1.Columns.Add(ColumnFontName, Properties.Resources.FontName);
                dataGridView1.Columns[ColumnFontName].Width = dataGridView1.Columns[ColumnFontName].Width * 12 / 10;
                dataGridView1.Columns.Add(ColumnSize, Properties.Resources.Size);
                DataGridViewButtonColumn btnCol = new DataGridViewButtonColumn();
                btnCol.Name = ColumnChange;
                btnCol.Text = "...";
                btnCol.HeaderText = Properties.Resources.Edit;
                dataGridView1.Columns.Add(btnCol);
                foreach (DataGridViewColumn col in dataGridView1.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }

            // Each Row property receives the new index, or -1 when that font is null and no row is
            // added, so later rows shift up.
            dataGridView1.Rows.Clear();
            RowTitle = AddRow(Fonts.TitleFont, Properties.Resources.Title);
            RowHorizontalAxisTitle = AddRow(Fonts.HorizontalAxisTitleFont, Properties.Resources.HorzAxisTitle);
            RowHorizontalAxisLabel = AddRow(Fonts.HorizontalAxisLabelFont, Properties.Resources.HorzAxisLabel);
            RowVerticalAxisTitle = AddRow(Fonts.VerticalAxisTitleFont, Properties.Resources.VertAxisTitle);
            RowVerticalAxisLabel = AddRow(Fonts.VerticalAxisLabelFont, Properties.Resources.VertAxisLabel);
            RowLegend = AddRow(Fonts.LegendFont, Properties.Resources.Legend);
            // Gives each row's button cell the text that is drawn on it.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Cells[ColumnChange].Value = "...";
            }

            dataGridView1.AutoResizeColumns();
        }
        /// <summary>
        /// Copies both auto-fit settings from Fonts into the check boxes and size boxes; setting
        /// Checked raises CheckedChanged, which updates which boxes are enabled.
        /// </summary>
        private void InitAutoFit()
        {
            checkBox_verticalLabelAutoFit.Checked = Fonts.VerticalAxisLabelAutoFit.IsAutoFit;
            fontSizeComboBox_vertAxis_minimum.Text = Fonts.VerticalAxisLabelAutoFit.Minimum.ToString();
            fontSizeComboBox_vertAxis_maximum.Text = Fonts.VerticalAxisLabelAutoFit.Maximum.ToString();
            checkBox_horizontalLabelAutoFit.Checked = Fonts.HorizontalAxisLabelAutoFit.IsAutoFit;
            fontSizeComboBox_horzAxis_minimum.Text = Fonts.HorizontalAxisLabelAutoFit.Minimum.ToString();
            fontSizeComboBox_horzAxis_maximum.Text = Fonts.HorizontalAxisLabelAutoFit.Maximum.ToString();
        }
        /// <summary>
        /// Returns -1 without adding a row when the font is null, and the caller stores that index
        /// as the row's identity.
        /// </summary>
        private int AddRow(Font font, string location)
        {
            int rowIndex = -1;

            if (font != null)
            {
                rowIndex = dataGridView1.Rows.Add();
                dataGridView1.Rows[rowIndex].Cells[ColumnLocation].Value = location;
                UpdateRow(rowIndex, font);
            }

            return rowIndex;
        }
        private void UpdateRow(int rowIndex, Font font)
        {
            DataGridViewRow row = dataGridView1.Rows[rowIndex];
            row.Cells[ColumnFontName].Value = font.Name;
            // The name cell shows the font's family and style at the form's own size, so every row
            // keeps the same height; the real size is shown in the size column.
            row.Cells[ColumnFontName].Style.Font = new Font(font.FontFamily.Name, this.Font.Size, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            row.Cells[ColumnSize].Value = font.Size;
        }

        /// <summary>
        /// With a read-only grid this handler is the only way to change a font: the bounds checks
        /// drop header clicks, which carry index -1, and only the button column opens the picker.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dataGridView1.Rows.Count)
            {
                return;
            }
            if (e.ColumnIndex < 0 || e.ColumnIndex >= dataGridView1.ColumnCount)
            {
                return;
            }

            if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name == ColumnChange)
            {
                // Maps the clicked row to its font via the stored row indexes; a row index
                // matching none of them returns before the picker is shown.
                if (e.RowIndex == RowTitle)
                {
                    fontDialog1.Font = Fonts.TitleFont;
                }
                else if (e.RowIndex == RowHorizontalAxisTitle)
                {
                    fontDialog1.Font = Fonts.HorizontalAxisTitleFont;
                }
                else if (e.RowIndex == RowHorizontalAxisLabel)
                {
                    fontDialog1.Font = Fonts.HorizontalAxisLabelFont;
                }
                else if (e.RowIndex == RowVerticalAxisTitle)
                {
                    fontDialog1.Font = Fonts.VerticalAxisTitleFont;
                }
                else if (e.RowIndex == RowVerticalAxisLabel)
                {
                    fontDialog1.Font = Fonts.VerticalAxisLabelFont;
                }
                else if (e.RowIndex == RowLegend)
                {
                    fontDialog1.Font = Fonts.LegendFont;
                }
                else
                {
                    return;
                }

                // On OK the chosen font is written straight into Fonts and the row redrawn, so a
                // later Cancel does not undo font changes made here.
                if (fontDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    if (e.RowIndex == RowTitle)
                    {
                        Fonts.TitleFont = fontDialog1.Font;
                    }
                    else if (e.RowIndex == RowHorizontalAxisTitle)
                    {
                        Fonts.HorizontalAxisTitleFont = fontDialog1.Font;
                    }
                    else if (e.RowIndex == RowHorizontalAxisLabel)
                    {
                        Fonts.HorizontalAxisLabelFont = fontDialog1.Font;
                    }
                    else if (e.RowIndex == RowVerticalAxisTitle)
                    {
                        Fonts.VerticalAxisTitleFont = fontDialog1.Font;
                    }
                    else if (e.RowIndex == RowVerticalAxisLabel)
                    {
                        Fonts.VerticalAxisLabelFont = fontDialog1.Font;
                    }
                    else if (e.RowIndex == RowLegend)
                    {
                        Fonts.LegendFont = fontDialog1.Font;
                    }

                    UpdateRow(e.RowIndex, fontDialog1.Font);
                }
            }
        }
        private void checkBox_horizontalLabelAutoFit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }
        private void checkBox_verticalLabelAutoFit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }
        /// <summary>
        /// Each early return on unparsable text or a value below 1 leaves m_CloseReason unchanged
        /// and the dialog open, although the horizontal values may already be stored in Fonts.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // Sizes below 1 stop here; the 5 to 72 range and the minimum-not-above-maximum rule
            // are checked later in OnFormClosing.
            ChartAutoFitLabel autoFit = new ChartAutoFitLabel();

            autoFit.IsAutoFit = this.checkBox_horizontalLabelAutoFit.Checked;
            int minimum, maximum;
            if (false == int.TryParse(this.fontSizeComboBox_horzAxis_minimum.Text, out minimum))
            {
                return;
            }
            if (minimum < 1)
            {
                return;
            }
            autoFit.Minimum = minimum;
            if (false == int.TryParse(this.fontSizeComboBox_horzAxis_maximum.Text, out maximum))
            {
                return;
            }
            if (maximum < 1)
            {
                return;
            }
            autoFit.Maximum = maximum;
            Fonts.HorizontalAxisLabelAutoFit = autoFit;

            // The same variable is refilled with the vertical values, after the horizontal setting
            // was already assigned to Fonts.
            autoFit.IsAutoFit = this.checkBox_verticalLabelAutoFit.Checked;
            if (false == int.TryParse(this.fontSizeComboBox_vertAxis_minimum.Text, out minimum))
            {
                return;
            }
            if (minimum < 1)
            {
                return;
            }
            autoFit.Minimum = minimum;
            if (false == int.TryParse(this.fontSizeComboBox_vertAxis_maximum.Text, out maximum))
            {
                return;
            }
            if (maximum < 1)
            {
                return;
            }
            autoFit.Maximum = maximum;
            Fonts.VerticalAxisLabelAutoFit = autoFit;

            m_CloseReason = DialogResult.OK;
            // Closing is asked for only now, so OnFormClosing checks the sizes just parsed (Mono
            // raises FormClosing as soon as a button's DialogResult is set, before Click).
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The designer gives this button DialogResult Cancel, so the form closes by itself; this
        /// only ensures OnFormClosing skips the checks and OnFormClosed skips the save.
        /// </summary>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            m_CloseReason = DialogResult.Cancel;
        }

        /// <summary>
        /// After a Yes, Fonts is reset and the rows and boxes are rebuilt from it; nothing is saved
        /// until the dialog is accepted with OK.
        /// </summary>
        private void button_default_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Properties.Resources.SetDefaultFontSize, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                resetAll();

                InitDataGridView();
                InitAutoFit();

                UpdateControlStates();
            }
        }

        /// <summary>
        /// A temporary chart with one title, one chart area and one legend is passed to
        /// ComplementFromChart after SetDefault, and is disposed when the using block ends.
        /// </summary>
        private void resetAll()
        {
            using (Chart tmpChart = new Chart())
            {
                tmpChart.Titles.Add("tmp");
                tmpChart.ChartAreas.Add("tmp");
                tmpChart.Legends.Add("tmp");
                Fonts.SetDefault();
                Fonts.ComplementFromChart(tmpChart);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private IContainer components;

        private DataGridView dataGridView1;
        private Button button_cancel;
        private Button button_ok;
        private CheckBox checkBox_horizontalLabelAutoFit;
        private Label label1;
        private Label label2;
        private FontDialog fontDialog1;
        private FontSizeComboBox fontSizeComboBox_horzAxis_minimum;
        private FontSizeComboBox fontSizeComboBox_horzAxis_maximum;
        private CheckBox checkBox_verticalLabelAutoFit;
        private Label label3;
        private Label label4;
        private FontSizeComboBox fontSizeComboBox_vertAxis_minimum;
        private FontSizeComboBox fontSizeComboBox_vertAxis_maximum;
        private Button button_default;

        /// <summary>
        /// Key names in the LastData store; per-column and per-row keys take the index as a suffix,
        /// for example FontName + 2 gives FontName2.
        /// </summary>
        static string LastDataName = "ChartFontsForm";
        static string LastData_ColumnWidth = "ColumnWidth";
        static string LastData_FontName = "FontName";
        static string LastData_FontSize = "FontSize";
        static string LastData_AutoFitH = "AutoFitH";
        static string LastData_AutoFitHMin = "AutoFitHMin";
        static string LastData_AutoFitHMax = "AutoFitHMax";
        static string LastData_AutoFitV = "AutoFitV";
        static string LastData_AutoFitVMin = "AutoFitVMin";
        static string LastData_AutoFitVMax = "AutoFitVMax";

        /// <summary>
        /// Column names shared by the column creation in InitDataGridView and every cell lookup, so
        /// a change here carries through both.
        /// </summary>
        static string ColumnLocation = "column_location";
        static string ColumnFontName = "column_fontName";
        static string ColumnSize = "column_size";
        static string ColumnChange = "column_change";

        /// <summary>
        /// The caller's object, edited in place by the picker, by OK and by reset.
        /// </summary>
        private ChartFonts Fonts { get; }
        /// <summary>
        /// Grid row index for each font location, or -1 while that location has no row; the click
        /// handler relies on these to map rows to fonts.
        /// </summary>
        private int RowTitle { get; set; } = -1;
        private int RowHorizontalAxisTitle { get; set; } = -1;
        private int RowHorizontalAxisLabel { get; set; } = -1;
        private int RowVerticalAxisTitle { get; set; } = -1;
        private int RowVerticalAxisLabel { get; set; } = -1;
        private int RowLegend { get; set; } = -1;

        /// <summary>
        /// Builds the controls and wires the handlers. The grid is read-only and allows no added or
        /// deleted rows. The cancel button carries DialogResult Cancel, while the OK button carries
        /// none and closes the form only through button_ok_Click. The size boxes take their item
        /// lists and layout from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartFontsForm));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.checkBox_horizontalLabelAutoFit = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.checkBox_verticalLabelAutoFit = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.fontSizeComboBox_vertAxis_maximum = new GarroRen.FontSizeComboBox();
            this.fontSizeComboBox_horzAxis_minimum = new GarroRen.FontSizeComboBox();
            this.fontSizeComboBox_horzAxis_maximum = new GarroRen.FontSizeComboBox();
            this.fontSizeComboBox_vertAxis_minimum = new GarroRen.FontSizeComboBox();
            this.button_default = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // checkBox_horizontalLabelAutoFit
            // 
            resources.ApplyResources(this.checkBox_horizontalLabelAutoFit, "checkBox_horizontalLabelAutoFit");
            this.checkBox_horizontalLabelAutoFit.Name = "checkBox_horizontalLabelAutoFit";
            this.checkBox_horizontalLabelAutoFit.UseVisualStyleBackColor = true;
            this.checkBox_horizontalLabelAutoFit.CheckedChanged += new System.EventHandler(this.checkBox_horizontalLabelAutoFit_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBox_verticalLabelAutoFit
            // 
            resources.ApplyResources(this.checkBox_verticalLabelAutoFit, "checkBox_verticalLabelAutoFit");
            this.checkBox_verticalLabelAutoFit.Name = "checkBox_verticalLabelAutoFit";
            this.checkBox_verticalLabelAutoFit.UseVisualStyleBackColor = true;
            this.checkBox_verticalLabelAutoFit.CheckedChanged += new System.EventHandler(this.checkBox_verticalLabelAutoFit_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // fontSizeComboBox_vertAxis_maximum
            // 
            resources.ApplyResources(this.fontSizeComboBox_vertAxis_maximum, "fontSizeComboBox_vertAxis_maximum");
            this.fontSizeComboBox_vertAxis_maximum.FormattingEnabled = true;
            this.fontSizeComboBox_vertAxis_maximum.Items.AddRange(new object[] {
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items1"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items2"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items3"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items4"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items5"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items6"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items7"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items8"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items9"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items10"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items11"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items12"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items13"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items14"),
            resources.GetString("fontSizeComboBox_vertAxis_maximum.Items15")});
            this.fontSizeComboBox_vertAxis_maximum.Name = "fontSizeComboBox_vertAxis_maximum";
            // 
            // fontSizeComboBox_horzAxis_minimum
            // 
            resources.ApplyResources(this.fontSizeComboBox_horzAxis_minimum, "fontSizeComboBox_horzAxis_minimum");
            this.fontSizeComboBox_horzAxis_minimum.FormattingEnabled = true;
            this.fontSizeComboBox_horzAxis_minimum.Items.AddRange(new object[] {
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items1"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items2"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items3"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items4"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items5"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items6"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items7"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items8"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items9"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items10"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items11"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items12"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items13"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items14"),
            resources.GetString("fontSizeComboBox_horzAxis_minimum.Items15")});
            this.fontSizeComboBox_horzAxis_minimum.Name = "fontSizeComboBox_horzAxis_minimum";
            // 
            // fontSizeComboBox_horzAxis_maximum
            // 
            resources.ApplyResources(this.fontSizeComboBox_horzAxis_maximum, "fontSizeComboBox_horzAxis_maximum");
            this.fontSizeComboBox_horzAxis_maximum.FormattingEnabled = true;
            this.fontSizeComboBox_horzAxis_maximum.Items.AddRange(new object[] {
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items1"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items2"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items3"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items4"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items5"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items6"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items7"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items8"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items9"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items10"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items11"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items12"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items13"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items14"),
            resources.GetString("fontSizeComboBox_horzAxis_maximum.Items15")});
            this.fontSizeComboBox_horzAxis_maximum.Name = "fontSizeComboBox_horzAxis_maximum";
            // 
            // fontSizeComboBox_vertAxis_minimum
            // 
            resources.ApplyResources(this.fontSizeComboBox_vertAxis_minimum, "fontSizeComboBox_vertAxis_minimum");
            this.fontSizeComboBox_vertAxis_minimum.FormattingEnabled = true;
            this.fontSizeComboBox_vertAxis_minimum.Items.AddRange(new object[] {
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items1"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items2"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items3"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items4"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items5"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items6"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items7"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items8"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items9"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items10"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items11"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items12"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items13"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items14"),
            resources.GetString("fontSizeComboBox_vertAxis_minimum.Items15")});
            this.fontSizeComboBox_vertAxis_minimum.Name = "fontSizeComboBox_vertAxis_minimum";
            // 
            // button_default
            // 
            resources.ApplyResources(this.button_default, "button_default");
            this.button_default.Name = "button_default";
            this.button_default.UseVisualStyleBackColor = true;
            this.button_default.Click += new System.EventHandler(this.button_default_Click);
            // 
            // ChartFontsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_default);
            this.Controls.Add(this.fontSizeComboBox_vertAxis_maximum);
            this.Controls.Add(this.fontSizeComboBox_horzAxis_maximum);
            this.Controls.Add(this.fontSizeComboBox_vertAxis_minimum);
            this.Controls.Add(this.fontSizeComboBox_horzAxis_minimum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox_verticalLabelAutoFit);
            this.Controls.Add(this.checkBox_horizontalLabelAutoFit);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ChartFontsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
#pragma warning restore 1591
