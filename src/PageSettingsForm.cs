/*
 * Dialog that edits a caller-supplied PageSettings: paper kind, orientation, which pages to print,
 * the order pages are laid out in, and a row-by-column grid. OnLoad sets the resize limits,
 * InitControls puts default values in the controls, and LoadLastData then overwrites them with
 * values stored by LastData under fixed names. OK runs GetSettingsFromControls, which validates
 * the controls and copies them into Settings; the dialog closes with DialogResult.OK only if that
 * succeeds. Every close, by OK or Cancel, runs SaveLastData to store the current control state.
 * With a single page, InitControls locks the target page to the current page and the grid to 1 x
 * 1.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarroRen
{
    internal class PageSettingsForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label12;
        private Label label13;
        private Label label11;
        private Label label6;
        private Label label5;
        private Panel panel3;
        private RadioButton radioButton_tateyoko;
        private PictureBox pictureBox1;
        private RadioButton radioButton_yokotate;
        private Panel panel2;
        private RadioButton radioButton_current;
        private RadioButton radioButton_all;
        private RadioButton radioButton_pages;
        private TextBox textBox_pages;
        private Label label4;
        private Label label3;
        private TextBox textBox_colcount;
        private Label label7;
        private TextBox textBox_rowcount;
        private Button button_cancel;
        private Label label9;
        private Button button_ok;
        private Label label8;
        private RadioButton radioButton_horizontal;
        private RadioButton radioButton_vertical;
        private Panel panel1;
        private Label label2;
        private ComboBox comboBox1;
        private Label label1;
        private TextBox textBox_pagecount;
        private Label label10;
        private Label label14;

        /// <summary>
        /// Caller-owned object that GetSettingsFromControls writes into. Its fields are assigned in
        /// sequence, so a validation failure after the paper and orientation steps returns false
        /// with those two already changed.
        /// </summary>
        private PageSettings Settings { get; }
        /// <summary>
        /// Total page count from the caller. It is shown in the read-only page-count box and passed
        /// to the All and Specified target-page setters.
        /// </summary>
        private int PageCount { get; }
        /// <summary>
        /// With one page, LoadLastData skips the stored target page and grid counts, and
        /// SaveLastData writes none of the target page, page list, order or grid counts.
        /// </summary>
        private bool CurrentPageOnly => PageCount == 1;

        /// <summary>
        /// Only builds the controls. Defaults and restored values are applied later, in OnLoad.
        /// </summary>
        internal PageSettingsForm(PageSettings settings, int pageCount)
        {
            Settings = settings;
            PageCount = pageCount;

            InitializeComponent();

            
        }

        /// <summary>
        /// Fills the controls with defaults. It must run before LoadLastData so that stored values
        /// override these defaults. SelectedIndex 1 is A4, the second of the five paper kinds added
        /// below.
        /// </summary>
        private void InitControls()
        {
            // PageKindの候補
            comboBox1.Items.Add(System.Drawing.Printing.PaperKind.A3);
            comboBox1.Items.Add(System.Drawing.Printing.PaperKind.A4);
            comboBox1.Items.Add(System.Drawing.Printing.PaperKind.A5);
            comboBox1.Items.Add(System.Drawing.Printing.PaperKind.B4);
            comboBox1.Items.Add(System.Drawing.Printing.PaperKind.B5);

            // コンボボックスの初期値
            comboBox1.SelectedIndex = 1;

            // 方向の初期値
            radioButton_vertical.Checked = true;

            // 印刷対象ページの初期値
            radioButton_current.Checked = true;

            // 配置順序の初期値
            radioButton_tateyoko.Checked = true;

            // 行・列数の初期値
            textBox_colcount.Text = "1";
            textBox_rowcount.Text = "1";

            // ページ数
            textBox_pagecount.Text = PageCount.ToString();

            // With one page, the current-page button stays enabled and every alternative is
            // disabled. This leaves the current page selected and the 1 x 1 grid fixed, while
            // paper and orientation stay editable.
            if (CurrentPageOnly)
            {
                radioButton_pages.Enabled = false;
                radioButton_all.Enabled = false;
                radioButton_tateyoko.Enabled = false;
                radioButton_yokotate.Enabled = false;
                textBox_colcount.Enabled = false;
                textBox_rowcount.Enabled = false;
            }

            // 画像関係
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

            // 画像の設定
            updateImage();

        }

        /// <summary>
        /// Maps the target-page radio group to TargetPage. The getter falls back to Current when no
        /// button is checked, and the setter checks the current-page button for any value outside
        /// the three cases.
        /// </summary>
        private TargetPage SelectedTargetPage
        {
            get
            {
                if (radioButton_all.Checked)
                {
                    return TargetPage.All;
                }
                else if (radioButton_current.Checked)
                {
                    return TargetPage.Current;
                }
                else if (radioButton_pages.Checked)
                {
                    return TargetPage.Specified;
                }
                return TargetPage.Current;
            }

            set
            {
                switch (value)
                {
                    case TargetPage.All:
                        radioButton_all.Checked = true;
                        break;
                    case TargetPage.Current:
                        radioButton_current.Checked = true;
                        break;
                    case TargetPage.Specified:
                        radioButton_pages.Checked = true;
                        break;
                    default:
                        radioButton_current.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the two order buttons to PageOrder. The getter and setter both fall back to
        /// Tateyoko when no match is found.
        /// </summary>
        private PageOrder SelectedPageOrder
        {
            get
            {
                if (radioButton_tateyoko.Checked)
                {
                    return PageOrder.Tateyoko;
                }
                else if (radioButton_yokotate.Checked)
                {
                    return PageOrder.Yokotate;
                }
                return PageOrder.Tateyoko;
            }

            set
            {
                switch (value)
                {
                    case PageOrder.Tateyoko:
                        radioButton_tateyoko.Checked = true;
                        break;
                    case PageOrder.Yokotate:
                        radioButton_yokotate.Checked = true;
                        break;
                    default:
                        radioButton_tateyoko.Checked = true;
                        break;
                }
            }
        }


        /// <summary>
        /// Focuses the faulty box and selects its text before the modal warning, so the user can
        /// retype at once. The message box caption is the form's own title.
        /// </summary>
        private void ShowErr(TextBox textbox, string message)
        {
            textbox.Focus();
            textbox.SelectAll();
            MessageBox.Show(
                this,
                message,
                Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
            );
        }

        /// <summary>
        /// Validates the controls and copies them into Settings in this order: paper, orientation,
        /// target pages, page order, columns, rows. The first failure stops the method and returns
        /// false. A missing paper selection returns false without a message; every other failure
        /// calls ShowErr.
        /// </summary>
        private bool GetSettingsFromControls()
        {
            if (comboBox1.SelectedItem == null)
            {
                return false;
            }
            Settings.PaperKind = (System.Drawing.Printing.PaperKind)comboBox1.SelectedItem;
            Settings.Landscape = radioButton_horizontal.Checked;
            switch (SelectedTargetPage)
            {
                case TargetPage.All:
                    {
                        Settings.TargetPages.SetTargetPageAll(PageCount);
                    }
                    break;
                case TargetPage.Current:
                    {
                        Settings.TargetPages.SetTargetPageCurrent();
                    }
                    break;
                case TargetPage.Specified:
                    {
                        // Only InvalidPage and InvalidFormat are treated as errors. Any other
                        // result from SetTargetPages lets validation continue.
                        var result = Settings.TargetPages.SetTargetPages(textBox_pages.Text, PageCount);
                        switch (result)
                        {
                            case SetTargetPagesResult.InvalidPage:
                                ShowErr(textBox_pages, GarroRen.Properties.Resources.InvalidPageIndex);
                                return false;
                            case SetTargetPagesResult.InvalidFormat:
                                ShowErr(textBox_pages, GarroRen.Properties.Resources.InvalidPagesFormat);
                                return false;
                        }
                    }
                    break;
            }

            // PageOrder
            if (radioButton_tateyoko.Checked)
            {
                // If neither order button is checked, Settings.PageOrder keeps its previous value.
                Settings.PageOrder = PageOrder.Tateyoko;
            }
            else if (radioButton_yokotate.Checked)
            {
                Settings.PageOrder = PageOrder.Yokotate;
            }

            // Columns are checked before rows, so when both boxes are invalid only the column box
            // is reported. For example, "0", "-2" or "abc" is rejected and "3" is accepted.
            if (!int.TryParse(textBox_colcount.Text, out var colcount) || colcount < 1)
            {
                ShowErr(textBox_colcount, GarroRen.Properties.Resources.NotPositiveInteger);
                return false;
            }
            if (!int.TryParse(textBox_rowcount.Text, out var rowcount) || rowcount < 1)
            {
                ShowErr(textBox_rowcount, GarroRen.Properties.Resources.NotPositiveInteger);
                return false;
            }
            // The constructor takes rows first, then columns.
            Settings.ArrayCounts = new ArrayCounts(rowcount, colcount);

            return true;
        }

        /// <summary>
        /// Section and value names used for reading and writing. Renaming any of them means values
        /// saved under the old name are no longer found.
        /// </summary>
        private static string LastDataName = "PageSettingsForm";
        private static string LastData_PageKind = "PageKind";
        private static string LastData_LandScape = "LandScape";
        private static string LastData_TargetPage = "TargetPage";
        private static string LastData_Pages = "Pages";
        private static string LastData_PageOrder = "PageOrder";
        private static string LastData_RowCount = "RowCount";
        private static string LastData_ColCount = "ColCount";

        /// <summary>
        /// Applies each stored value only if it exists and parses; otherwise the default from
        /// InitControls stays. Once loaded, it refreshes the page-list box state, because a
        /// restored selection may not have changed any button. If the store is not open, nothing is
        /// applied.
        /// </summary>
        private void LoadLastData()
        {
            using (var lastdata = new LastData(LastDataName, false))
            {
                if (lastdata.IsOpen)
                {
                    // The Size set here is clamped by the MinimumSize and MaximumSize set in
                    // OnLoad. Since the minimum and maximum heights are equal, only the stored
                    // width can differ from the designer size.
                    if (lastdata.GetWindowRectangle(out var rect))
                    {
                        Location = rect.Location;
                        Size = rect.Size;
                    }

                    // SaveLastData writes the enum name, for example "A4", and Enum.TryParse turns
                    // it back into a PaperKind for the combo box.
                    if (lastdata.GetString(LastData_PageKind, out var pageKind)
                        && Enum.TryParse(pageKind, out System.Drawing.Printing.PaperKind paperKind))
                    {
                        comboBox1.SelectedItem = paperKind;
                    }
                    // 0 restores portrait and any nonzero value restores landscape, matching the
                    // 0/1 written by SaveLastData.
                    if (lastdata.GetUInt(LastData_LandScape, out var landscape))
                    {
                        if (landscape == 0)
                            radioButton_vertical.Checked = true;
                        else
                            radioButton_horizontal.Checked = true;
                    }
                    // A stored number that matches no TargetPage value is ignored, and the default
                    // stays selected.
                    if (!CurrentPageOnly && lastdata.GetUInt(LastData_TargetPage, out var targetPage))
                    {
                        switch (targetPage)
                        {
                            case (uint)TargetPage.All:
                                radioButton_all.Checked = true;
                                break;
                            case (uint)TargetPage.Current:
                                radioButton_current.Checked = true;
                                break;
                            case (uint)TargetPage.Specified:
                                radioButton_pages.Checked = true;
                                break;
                        }
                    }
                    // The page list is restored even for a single page. Its box stays disabled
                    // unless Specified is checked.
                    if (lastdata.GetString(LastData_Pages, out var pages))
                    {
                        textBox_pages.Text = pages;
                    }
                    // The page order is restored without a CurrentPageOnly check, so a value saved
                    // in an earlier multi-page session also sets the disabled buttons.
                    if (lastdata.GetUInt(LastData_PageOrder, out var pageOrder))
                    {
                        switch (pageOrder)
                        {
                            case (uint)PageOrder.Tateyoko:
                                radioButton_tateyoko.Checked = true;
                                break;
                            case (uint)PageOrder.Yokotate:
                                radioButton_yokotate.Checked = true;
                                break;
                        }
                    }
                    // Counts are not range-checked here; GetSettingsFromControls validates them on
                    // OK. A single-page dialog keeps its locked 1 x 1.
                    if (!CurrentPageOnly && lastdata.GetUInt(LastData_RowCount, out var rowcount))
                    {
                        textBox_rowcount.Text = rowcount.ToString();
                    }
                    if (!CurrentPageOnly && lastdata.GetUInt(LastData_ColCount, out var colcount))
                    {
                        textBox_colcount.Text = colcount.ToString();
                    }

                    // 更新
                    updateControlsStates();
                }
            }
        }

        /// <summary>
        /// Runs on every close, whether by OK or Cancel, so it stores what the controls show rather
        /// than only accepted settings. The window bounds are saved only in the Normal state, which
        /// keeps maximized or minimized bounds out of the store.
        /// </summary>
        private void SaveLastData()
        {
            using (var lastdata = new LastData(LastDataName, true))
            {
                if (lastdata.IsOpen)
                {
                    if (WindowState == System.Windows.Forms.FormWindowState.Normal)
                    {
                        lastdata.SetWindowRectangle(new Rectangle(Location, Size));
                    }
                    lastdata.SetString(LastData_PageKind, comboBox1.SelectedItem.ToString());
                    lastdata.SetDWord(LastData_LandScape, radioButton_horizontal.Checked ? 1 : 0);
                    if (!CurrentPageOnly)
                    {
                        lastdata.SetDWord(LastData_TargetPage, SelectedTargetPage);
                        lastdata.SetString(LastData_Pages, textBox_pages.Text);
                        lastdata.SetDWord(LastData_PageOrder, SelectedPageOrder);
                        // A count is written only if it parses as an int. Text such as "abc"
                        // leaves the previously stored count unchanged, while "0" is stored and is
                        // rejected later by validation on OK.
                        if (int.TryParse(textBox_rowcount.Text, out var rowCount))
                        {
                            lastdata.SetDWord(LastData_RowCount, rowCount);
                        }
                        if (int.TryParse(textBox_colcount.Text, out var colCount))
                        {
                            lastdata.SetDWord(LastData_ColCount, colCount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The page-list box is editable only while Specified is the selected target.
        /// </summary>
        private void updateControlsStates()
        {
            textBox_pages.Enabled =
                radioButton_pages.Checked;
        }

        /// <summary>
        /// The minimum size becomes the designer size, and the maximum keeps that same height, so
        /// the window can only be widened. InitControls must run before LoadLastData; in the
        /// reverse order, the defaults would overwrite the restored values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // ウィンドウ最大サイズ等は初期化の前に必要
            MinimumSize = Size;
            MaximumSize = new Size(SystemInformation.MaxWindowTrackSize.Width, Size.Height);

            InitControls();

            LoadLastData();
        }

        /// <summary>
        /// Saving happens after the base close handling, whatever the DialogResult.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            SaveLastData();
        }

        /// <summary>
        /// If validation fails, the dialog stays open and DialogResult is not set.
        /// </summary>
        private void button_ok_Click(object sender, System.EventArgs e)
        {
            if (!GetSettingsFromControls())
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Settings is not touched on this path, but OnFormClosed still stores the control state.
        /// </summary>
        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Shows the picture for the checked order button. If neither button is checked, the
        /// current image is kept.
        /// </summary>
        private void updateImage()
        {
            if (radioButton_tateyoko.Checked)
            {
                pictureBox1.Image = Properties.Resources.tateyoko;
            }
            else if (radioButton_yokotate.Checked)
            {
                pictureBox1.Image = Properties.Resources.yokotate;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both the button that gains the check and the one that loses it,
        /// so one switch redraws the image twice with the same result.
        /// </summary>
        private void radioButton_tateyoko_CheckedChanged(object sender, System.EventArgs e)
        {
            updateImage();
        }

        private void radioButton_yokotate_CheckedChanged(object sender, System.EventArgs e)
        {
            updateImage();
        }

        /// <summary>
        /// All three target-page buttons share this refresh, so any change of target page updates
        /// the page-list box.
        /// </summary>
        private void radioButton_all_CheckedChanged(object sender, System.EventArgs e)
        {
            updateControlsStates();
        }

        private void radioButton_current_CheckedChanged(object sender, System.EventArgs e)
        {
            updateControlsStates();
        }

        private void radioButton_pages_CheckedChanged(object sender, System.EventArgs e)
        {
            updateControlsStates();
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
        /// Designer layout code. Captions, positions and sizes come from the form's resources
        /// through ApplyResources. Only the order buttons, target-page buttons, OK and Cancel get
        /// event handlers. The paper combo box is a DropDownList, so only the listed paper kinds
        /// can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSettingsForm));
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButton_tateyoko = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioButton_yokotate = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_pagecount = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.radioButton_current = new System.Windows.Forms.RadioButton();
            this.radioButton_all = new System.Windows.Forms.RadioButton();
            this.radioButton_pages = new System.Windows.Forms.RadioButton();
            this.textBox_pages = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_colcount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_rowcount = new System.Windows.Forms.TextBox();
            this.button_cancel = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.radioButton_horizontal = new System.Windows.Forms.RadioButton();
            this.radioButton_vertical = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Name = "label13";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Name = "label11";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.radioButton_tateyoko);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.radioButton_yokotate);
            this.panel3.Name = "panel3";
            // 
            // radioButton_tateyoko
            // 
            resources.ApplyResources(this.radioButton_tateyoko, "radioButton_tateyoko");
            this.radioButton_tateyoko.Name = "radioButton_tateyoko";
            this.radioButton_tateyoko.TabStop = true;
            this.radioButton_tateyoko.UseVisualStyleBackColor = true;
            this.radioButton_tateyoko.CheckedChanged += new System.EventHandler(this.radioButton_tateyoko_CheckedChanged);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // radioButton_yokotate
            // 
            resources.ApplyResources(this.radioButton_yokotate, "radioButton_yokotate");
            this.radioButton_yokotate.Name = "radioButton_yokotate";
            this.radioButton_yokotate.TabStop = true;
            this.radioButton_yokotate.UseVisualStyleBackColor = true;
            this.radioButton_yokotate.CheckedChanged += new System.EventHandler(this.radioButton_yokotate_CheckedChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.textBox_pagecount);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.radioButton_current);
            this.panel2.Controls.Add(this.radioButton_all);
            this.panel2.Controls.Add(this.radioButton_pages);
            this.panel2.Controls.Add(this.textBox_pages);
            this.panel2.Name = "panel2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // textBox_pagecount
            // 
            resources.ApplyResources(this.textBox_pagecount, "textBox_pagecount");
            this.textBox_pagecount.Name = "textBox_pagecount";
            this.textBox_pagecount.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // radioButton_current
            // 
            resources.ApplyResources(this.radioButton_current, "radioButton_current");
            this.radioButton_current.Name = "radioButton_current";
            this.radioButton_current.TabStop = true;
            this.radioButton_current.UseVisualStyleBackColor = true;
            this.radioButton_current.CheckedChanged += new System.EventHandler(this.radioButton_current_CheckedChanged);
            // 
            // radioButton_all
            // 
            resources.ApplyResources(this.radioButton_all, "radioButton_all");
            this.radioButton_all.Name = "radioButton_all";
            this.radioButton_all.TabStop = true;
            this.radioButton_all.UseVisualStyleBackColor = true;
            this.radioButton_all.CheckedChanged += new System.EventHandler(this.radioButton_all_CheckedChanged);
            // 
            // radioButton_pages
            // 
            resources.ApplyResources(this.radioButton_pages, "radioButton_pages");
            this.radioButton_pages.Name = "radioButton_pages";
            this.radioButton_pages.TabStop = true;
            this.radioButton_pages.UseVisualStyleBackColor = true;
            this.radioButton_pages.CheckedChanged += new System.EventHandler(this.radioButton_pages_CheckedChanged);
            // 
            // textBox_pages
            // 
            resources.ApplyResources(this.textBox_pages, "textBox_pages");
            this.textBox_pages.Name = "textBox_pages";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_colcount
            // 
            resources.ApplyResources(this.textBox_colcount, "textBox_colcount");
            this.textBox_colcount.Name = "textBox_colcount";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBox_rowcount
            // 
            resources.ApplyResources(this.textBox_rowcount, "textBox_rowcount");
            this.textBox_rowcount.Name = "textBox_rowcount";
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // radioButton_horizontal
            // 
            resources.ApplyResources(this.radioButton_horizontal, "radioButton_horizontal");
            this.radioButton_horizontal.Name = "radioButton_horizontal";
            this.radioButton_horizontal.TabStop = true;
            this.radioButton_horizontal.UseVisualStyleBackColor = true;
            // 
            // radioButton_vertical
            // 
            resources.ApplyResources(this.radioButton_vertical, "radioButton_vertical");
            this.radioButton_vertical.Name = "radioButton_vertical";
            this.radioButton_vertical.TabStop = true;
            this.radioButton_vertical.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.radioButton_horizontal);
            this.panel1.Controls.Add(this.radioButton_vertical);
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PageSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_colcount);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_rowcount);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "PageSettingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
