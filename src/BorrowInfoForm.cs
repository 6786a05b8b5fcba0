/*
 * Shows one borrowing snapshot in a window. The BorrowInfo passed to the constructor supplies the
 * server name for the read-only text box and the rows of a five-column details list. On load the
 * form restores its last bounds from LastData under its own name and then builds the list; on
 * close it stores the bounds again. The File menu either writes the listed rows, headed by the
 * column captions, to a CSV file through NWCSV, or closes the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarroRen.Properties;

namespace GarroRen
{
    /// <summary>
    /// ライセンス貸し出し状況表示フォーム
    /// </summary>
    public partial class BorrowInfoForm : Form
    {
        /// <summary>
        /// Set once by the constructor and read during OnLoad, so it must not be null by the time
        /// the form loads.
        /// </summary>
        private BorrowInfo borrowInfo = null;
        private static String LastDataName = "BorrowInfoForm";
        /// <summary>
        /// Keys of the list columns. InitListView adds them in product, user, computer, start,
        /// expiration order, and each row's cells follow that same order.
        /// </summary>
        private static String columnUserName = "UserName";
        private static String columnComputerName = "ComputerName";
        private static String columnProductName = "ProductName";
        private static String columnStartDate = "StartDate";
        private static String columnExpirationDate = "ExpirationDate";

        internal BorrowInfoForm(BorrowInfo borrowInfo)
        {
            this.borrowInfo = borrowInfo;
            InitializeComponent();
        }

        /// <summary>
        /// ウインドウ前回状態取得
        /// </summary>
        private void LoadLastData()
        {
            using (LastData lastData = new LastData(LastDataName, false))
            {
                // When the stored data can't be opened, the form keeps its designer location and
                // size.
                if (!lastData.IsOpen)
                    return;
                Rectangle wndRect;
                if (lastData.GetWindowRectangle(out wndRect))
                {
                    Location = wndRect.Location;
                    Size = wndRect.Size;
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
                // Bounds are stored only in the normal state, so closing while minimized or
                // maximized keeps the rectangle saved earlier.
                if (WindowState == FormWindowState.Normal)
                {
                    lastData.SetWindowRectangle(new Rectangle(Location, Size));
                }
            }
        }

        /// <summary>
        /// ライセンス貸し出し状態リストビュー作成
        /// </summary>
        private void InitListView()
        {
            // Clear drops both items and columns, so the list is rebuilt from nothing.
            listView1.Clear();
            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView1.FullRowSelect = true;
            listView1.Columns.Clear();
            listView1.Columns.Add(columnProductName, Properties.Resources.ProductName, 100);
            listView1.Columns.Add(columnUserName, Properties.Resources.UserName, 100);
            listView1.Columns.Add(columnComputerName, Properties.Resources.ComputerName, 120);
            listView1.Columns.Add(columnStartDate, Properties.Resources.BorrowStartDate, 120);
            listView1.Columns.Add(columnExpirationDate, Properties.Resources.BorrowExpirationDate, 120);


            foreach (var state in borrowInfo.BorrowStates)
            {
                // The first cell is the item text, built from the vendor and feature names; the
                // other four cells are sub-items in the same order as the columns above.
                ListViewItem item = listView1.Items.Add(ProductDisplay.Get(state.VendorName, state.FeatureName));
                item.SubItems.Add(state.UserName);
                item.SubItems.Add(state.HostName);
                item.SubItems.Add(state.Start.ToString());
                item.SubItems.Add(state.End.ToString());
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer size becomes the minimum before the saved bounds are applied, so a
            // smaller saved size can't shrink the window below it.
            MinimumSize = Size;
            LoadLastData();
            InitListView();
            textBox_licenseServer.Text = borrowInfo.Server;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            SaveLastData();
        }

        private void saveAsCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The header row uses the resource captions shown in the list header.
            var headerCells = listView1.Columns.Cast<ColumnHeader>().Select(col => col.Text);
            try
            {
                using (NWCSV csv = new NWCSV())
                {
                    csv.Parent = this;
                    // When SelectPath returns false, the method ends here and shows no message.
                    if (!csv.SelectPath(Properties.Resources.OutputBorrowCSVTitle))
                        return;
                    csv.Open();
                    csv.writeLine(headerCells);
                    foreach (ListViewItem row in listView1.Items)
                    {
                        // SubItems holds the item's own text as its first entry, so each line
                        // carries all five cells in column order.
                        var cells = row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text);
                        csv.writeLine(cells);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while selecting, opening or writing shows its message and returns
                // before the success notice.
                MessageBox.Show(this, ex.Message);
                return;
            }
            MessageBox.Show(this, Resources.OutputCSVSucceeded);
        }

        private void eXitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When the form was opened as a dialog, setting DialogResult closes it, which runs
            // OnFormClosed and saves the bounds.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
