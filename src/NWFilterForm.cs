using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarroRen.Properties;

namespace GarroRen
{
    /// <summary>
    /// ユーザーフィルター設定フォーム
    /// </summary>
    public partial class NWFilterForm : Form
    {
        private static String LastDataName = "NWFilterForm";
        private static String LastDataColumnWidth = "ColumnWidth";
        /// <summary>
        /// The caller's filter; it is written only by OK.
        /// </summary>
        private NWFilter filter;
        /// <summary>
        /// Working copy that keeps the checks of every type while the type is switched.
        /// </summary>
        private NWFilter editFilter = new NWFilter();
        private NWUserLists userLists;
        private NWUserPropertyManager propertyManager = new NWUserPropertyManager();
        /// <summary>
        /// The type whose names the list shows; null until the list is first filled.
        /// </summary>
        private NWFilter.FilterType? shownType = null;
        /// <summary>
        /// Column widths by index, kept across the rebuilds of the columns.
        /// </summary>
        private List<int> columnWidths = new List<int>();

        public NWFilterForm(NWFilter filter, User[] users)
        {
            this.filter = filter;
            editFilter.CopyFrom(filter);
            userLists = new NWUserLists(users);
            InitializeComponent();
            comboBox_type.DisplayMember = "Display";
            comboBox_type.Items.Add(new NWFilterComboData(Resources.FilterTypeFullName, NWFilter.FilterType.Full));
            comboBox_type.Items.Add(new NWFilterComboData(Resources.FilterTypeUserName, NWFilter.FilterType.User));
            comboBox_type.Items.Add(new NWFilterComboData(Resources.FilterTypePCName, NWFilter.FilterType.PC));
        }

        /// <summary>
        /// ウインドウ前回状態取得
        /// </summary>
        private void LoadLastData()
        {
            using (LastData lastData = new LastData(LastDataName, false))
            {
                if (!lastData.IsOpen)
                    return;
                Rectangle wndRect;
                if (lastData.GetWindowRectangle(out wndRect))
                {
                    Location = wndRect.Location;
                    Size = wndRect.Size;
                }
                // Widths are read from index 0 up to the first missing one.
                uint width;
                while (lastData.GetUInt(LastDataColumnWidth + columnWidths.Count.ToString(), out width))
                {
                    columnWidths.Add((int)width);
                }
            }
        }

        /// <summary>
        /// ウインドウ前回状態保存
        /// </summary>
        private void SaveLastData()
        {
            using (LastData lastData = new LastData(LastDataName, true))
            {
                if (!lastData.IsOpen)
                    return;
                if (WindowState == FormWindowState.Normal)
                {
                    lastData.SetWindowRectangle(new Rectangle(Location, Size));
                }
                KeepColumnWidths();
                lastData.RemoveValues(LastDataColumnWidth);
                for (int i = 0; i < columnWidths.Count; i++)
                {
                    lastData.SetDWord(LastDataColumnWidth + i.ToString(), columnWidths[i]);
                }
            }
        }

        private NWFilterComboData SelectedData
        {
            get { return (NWFilterComboData)comboBox_type.SelectedItem; }
        }

        /// <summary>
        /// 表示列幅の退避
        /// </summary>
        private void KeepColumnWidths()
        {
            for (int i = 0; i < listView_names.Columns.Count; i++)
            {
                if (i < columnWidths.Count)
                    columnWidths[i] = listView_names.Columns[i].Width;
                else
                    columnWidths.Add(listView_names.Columns[i].Width);
            }
        }

        /// <summary>
        /// 表示中の種類のチェックをフィルターへ反映
        /// </summary>
        private void StoreChecks()
        {
            if (shownType == null)
                return;
            // Only the listed names change, so names of users absent from these logs stay in the
            // set.
            HashSet<string> targets = editFilter.GetTargetFilter(shownType.Value);
            foreach (ListViewItem item in listView_names.Items)
            {
                if (item.Checked)
                    targets.Add(item.Text);
                else
                    targets.Remove(item.Text);
            }
        }

        /// <summary>
        /// 選択中の種類の名前リスト作成
        /// </summary>
        private void ShowNames()
        {
            NWFilter.FilterType type = SelectedData.Value;
            HashSet<string> targets = editFilter.GetTargetFilter(type);
            KeepColumnWidths();
            listView_names.BeginUpdate();
            listView_names.Items.Clear();
            listView_names.Columns.Clear();
            // The first column holds the name, then one column per property header.
            listView_names.Columns.Add(SelectedData.Display);
            foreach (var header in propertyManager.Headers)
            {
                listView_names.Columns.Add(header);
            }
            for (int i = 0; i < listView_names.Columns.Count; i++)
            {
                listView_names.Columns[i].Width = (i < columnWidths.Count) ? columnWidths[i] : (i == 0 ? 200 : 100);
            }
            foreach (var name in userLists.GetNames(type))
            {
                ListViewItem item = new ListViewItem(name);
                string[] values = propertyManager.GetUserProperty(name, type);
                // A row shorter than the header gets empty cells.
                for (int i = 0; i < propertyManager.Headers.Count; i++)
                {
                    item.SubItems.Add((values != null && i < values.Length) ? values[i] : string.Empty);
                }
                item.Checked = targets.Contains(name);
                listView_names.Items.Add(item);
            }
            listView_names.EndUpdate();
            shownType = type;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MinimumSize = Size;
            LoadLastData();
            // Selecting the item fills the list through SelectedIndexChanged.
            comboBox_type.SelectedItem = comboBox_type.Items.Cast<NWFilterComboData>().First(data => data.Value == editFilter.Type);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            SaveLastData();
        }

        private void comboBox_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            StoreChecks();
            ShowNames();
        }

        private void button_property_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = Resources.SelectPropertyFilter;
            openFileDialog1.CheckFileExists = true;
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                // A refused file leaves the properties loaded before in place.
                if (!propertyManager.Reload(openFileDialog1.FileName))
                {
                    MessageBox.Show(this, Resources.InvalidPropertyFile);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            StoreChecks();
            ShowNames();
        }

        /// <summary>
        /// The checks of every type and the chosen type go into the caller's filter.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            StoreChecks();
            editFilter.Type = SelectedData.Value;
            filter.CopyFrom(editFilter);
            DialogResult = DialogResult.OK;
        }
    }
}
