/*
 * Lets the user build an ordered list of log file paths, each with a check box, and hands the
 * checked ones back to the caller. Paths, their checked states and the window bounds are read from
 * LastData on load and written back on close, so the list carries over between sessions. Buttons
 * add, replace, reorder and remove entries. UpdateControlsState enables the buttons from the
 * current checks and selection on load and on every check or selection change. Analyze copies the
 * checked paths into LogFiles, sets IsAnalyze and ends the dialog with OK; the caller reads both
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarroRen.Properties;

namespace GarroRen
{
    /// <summary>
    /// ログファイル選択フォーム
    /// </summary>
    public partial class SelectLogFilesForm : Form
    {
        /// <summary>
        /// Stays empty until Analyze is pressed, because only GetLogFiles fills it.
        /// </summary>
        private List<String> logFiles = new List<string>();
        private static String LastDataName = "SelectLogFilesForm";
        /// <summary>
        /// Prefixes of the stored value names. An index is appended to each, so entry 3 is stored
        /// as Path3 and Checked3.
        /// </summary>
        private static String LastDataPathNameStartWith = "Path";
        private static String LastDataCheckedNameStartWith = "Checked";

        public SelectLogFilesForm()
        {
            InitializeComponent();
        }

        internal List<string> LogFiles
        {
            get { return logFiles; }
        }

        /// <summary>
        /// True only after Analyze; closing the form any other way leaves it false.
        /// </summary>
        internal bool IsAnalyze
        {
            get;
            set;
        }

        /// <summary>
        /// ログファイルリストを取得する
        /// </summary>
        private void GetLogFiles()
        {
            // CheckedItems follows list order, so the files come out in the order the user
            // arranged them.
            foreach (ListViewItem item in listView_log.CheckedItems)
            {
                logFiles.Add(item.Text);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MinimumSize = Size;
            LoadLastData();
            // Runs after the stored entries are loaded, so Analyze is enabled at once when a
            // restored entry is checked.
            UpdateControlsState();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            SaveLastData();
        }

        /// <summary>
        /// コントロール状態をアップデートする
        /// </summary>
        private void UpdateControlsState()
        {
            // Analyze needs at least one checked entry, Modify needs exactly one selected entry,
            // and Up, Down and Erase need any selection.
            Boolean isChecked = (listView_log.CheckedIndices.Count > 0);
            Boolean isSelected = (listView_log.SelectedIndices.Count > 0);
            Boolean isSingleSelected = (listView_log.SelectedIndices.Count == 1);
            button_analyze.Enabled = isChecked;
            button_modify.Enabled = isSingleSelected;
            button_up.Enabled = button_down.Enabled = button_erase.Enabled = isSelected;
        }

        private static String GetLastDataPathName(int index)
        {
            return String.Format("{0}{1}", LastDataPathNameStartWith, index);
        }
        private static String GetLastDataCheckedName(int index)
        {
            return String.Format("{0}{1}", LastDataCheckedNameStartWith, index);
        }

        private void LoadLastData()
        {
            using (LastData lastData = new LastData(LastDataName, false))
            {
                if (!lastData.IsOpen)
                {
                    return;
                }
                Rectangle wndRect;
                if (lastData.GetWindowRectangle(out wndRect))
                {
                    Location = wndRect.Location;
                    Size = wndRect.Size;
                }
                // Entries are read from index 0 until the first missing path or checked value, up
                // to 10000 entries. A nonzero checked value restores the check mark.
                for (int index = 0; index < 10000; index++)
                {
                    String value;
                    if (!lastData.GetString(GetLastDataPathName(index), out value))
                    {
                        break;
                    }
                    UInt32 intValue;
                    if (!lastData.GetUInt(GetLastDataCheckedName(index), out intValue))
                    {
                        break;
                    }
                    ListViewItem item = listView_log.Items.Add(value);
                    item.Checked = (intValue != 0);
                }
            }
        }

        /// <summary>
        /// Entries are saved as numbered pairs, Path0/Checked0, Path1/Checked1 and so on, under the
        /// names that LoadLastData reads through GetLastDataPathName and GetLastDataCheckedName.
        /// </summary>
        private void SaveLastData()
        {
            using (LastData lastData = new LastData(LastDataName, true))
            {
                if (!lastData.IsOpen)
                {
                    return;
                }
                if (WindowState == FormWindowState.Normal)
                {
                    lastData.SetWindowRectangle(new Rectangle(Location, Size));
                }
                // The stored Path and Checked entries are removed first. LoadLastData stops at the
                // first gap, so without this step, saving two entries after five would leave Path2
                // to Path4 to be read back next time.
                lastData.RemoveValues(LastDataPathNameStartWith);
                lastData.RemoveValues(LastDataCheckedNameStartWith);
                int index = 0;
                foreach (ListViewItem item in listView_log.Items)
                {
                    lastData.SetString(GetLastDataPathName(index), item.Text);
                    // The check state is stored as 1 or 0, and LoadLastData reads it back with
                    // GetUInt.
                    lastData.SetDWord(GetLastDataCheckedName(index), (item.Checked ? 1 : 0));
                    index++;
                }
            }
        }

        private void button_analyze_Click(object sender, EventArgs e)
        {
            GetLogFiles();
            IsAnalyze = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens the file dialog preset to path and accepts only existing files. It returns the
        /// chosen names, or null when the dialog is cancelled; with multiSelect false the array
        /// holds one name.
        /// </summary>
        private String[] selectLog(ref String path, Boolean multiSelect = true)
        {
            openFileDialog1.FileName = path;
            openFileDialog1.Multiselect = multiSelect;
            openFileDialog1.ShowReadOnly = false;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = Properties.Resources.SelectLogFilter;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                return openFileDialog1.FileNames;
            }
            return null;
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            String dir = string.Empty;
            String[] paths;
            if ((paths = selectLog(ref dir, true)) == null)
                return;
            foreach(String path in openFileDialog1.FileNames)
            {
                // The search runs only when the list has items, since start index 0 is valid only
                // then. A path already listed is skipped, and new entries start unchecked.
                if (listView_log.Items.Count > 0)
                {
                    if (listView_log.FindItemWithText(path, false, 0, false) != null)
                    {
                        continue;
                    }
                }
                listView_log.Items.Add(path);
            }
        }

        private void button_modify_Click(object sender, EventArgs e)
        {
            ListViewItem curItem;
            if (listView_log.SelectedItems.Count < 1)
            {
                return;
            }
            // Modify is enabled only for a single selection, so the first selected item is the one
            // to change, and the dialog opens on its current path.
            curItem = listView_log.SelectedItems[0];
            String dir = curItem.Text;
            String[] paths;
            if ((paths = selectLog(ref dir, false)) == null)
                return;
            dir = paths[0];
            // A new path that matches another entry ignoring case drops the change: with C:\a.log
            // and C:\b.log listed, changing b to c:\A.LOG leaves b as it was. Only the text
            // changes, so the check state stays.
            foreach(var item in listView_log.Items.Cast<ListViewItem>().Where(item =>item != curItem))
            {
                if (String.Compare(item.Text, dir, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return;
            }
            curItem.Text = dir;
        }

        private void button_up_Click(object sender, EventArgs e)
        {
            // Each selected item moves up because its upper neighbour is moved below it: with
            // index 2 selected, the item at 1 is removed and inserted at 2. The loop stops once a
            // selected item is already at the top.
            foreach (Int32 index in listView_log.SelectedIndices)
            {
                if (index == 0)
                    break;
                ListViewItem item=listView_log.Items[index - 1];
                listView_log.Items.RemoveAt(index-1);
                listView_log.Items.Insert(index, item);
            }
        }

        private void button_down_Click(object sender, EventArgs e)
        {
            // Indices are taken from the bottom, so the lowest selected item moves first. With 5
            // items and index 3 selected, the item at 4 is reinserted at 3. The loop stops when a
            // selected item is already last.
            foreach (Int32 index in listView_log.SelectedIndices.Cast<Int32>().OrderByDescending(index=>index))
            {
                if (index == (listView_log.Items.Count - 1))
                    break;
                ListViewItem item = listView_log.Items[index + 1];
                listView_log.Items.RemoveAt(index + 1);
                listView_log.Items.Insert(index, item);
            }
        }

        private void button_erase_Click(object sender, EventArgs e)
        {
            // Removing from the highest index down keeps the remaining indices valid. For selected
            // indices 1 and 3, index 3 goes first; removing 1 first would shift the other target
            // to 2.
            foreach (Int32 index in listView_log.SelectedIndices.Cast<Int32>().OrderByDescending(index=>index))
            {
                listView_log.Items.RemoveAt(index);
            }
        }

        /// <summary>
        /// Check changes and selection changes both refresh the button states through
        /// UpdateControlsState.
        /// </summary>
        private void listView_log_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            UpdateControlsState();
        }

        private void listView_log_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateControlsState();
        }
    }
}
