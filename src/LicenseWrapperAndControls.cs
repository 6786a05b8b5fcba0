/*
 * Wraps a native license library so managed code can read a license caption, walk the licensed
 * application names and map a feature name to an application name, choosing the 32-bit or 64-bit
 * DLL to match the running process. Every wrapper method follows the same pattern: it calls the
 * matching import by pointer size and turns any returned UTF-16 pointer into a string. License
 * enumeration must go in order: first, then next until it returns false, then close on the same
 * handle. The file also holds three WinForms controls: a font-size combo box, a checkbox list view
 * that keeps clicks outside the checkbox column from toggling checks and copies rows on Ctrl+C,
 * and a combo box of sorted Feature objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarroRen.Properties;

namespace GarroRen
{
    // ライセンスサーバー情報取得
    internal static class alfaLMWrapper
    {
        /// <summary>
        /// Returns the native caption for appName as a managed string, or null when the native call
        /// returns a zero pointer.
        /// </summary>
        internal static string LmGetLicenseCaption(string appName)
        {
            string strRetval = null;

            IntPtr ptrRet;
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so only the DLL matching
            // the process bitness is called.
            if (IntPtr.Size == 4)
            {
                ptrRet = alfaLMWrapper32.LmGetLicenseCaptionW(appName);
            }
            else
            {
                ptrRet = alfaLMWrapper64.LmGetLicenseCaptionW(appName);
            }

            // A null native pointer becomes a null string rather than an empty one.
            if (ptrRet != IntPtr.Zero)
            {
                strRetval = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrRet);
            }

            return strRetval;
        }

        /// <summary>
        /// Starts an enumeration and gives the first application name; Marshal.PtrToStringUni
        /// yields null for a zero pointer, so appName can be null here.
        /// </summary>
        internal static IntPtr LmFindFirstLicense(out string appName)
        {
            // The returned handle is used with LmFindNextLicense and released with
            // LmFindCloseLicense.
            IntPtr handle, ptrStrApp;
            if (IntPtr.Size == 4)
            {
                handle = alfaLMWrapper32.LmFindFirstLicenseW(out ptrStrApp);
            }
            else
            {
                handle = alfaLMWrapper64.LmFindFirstLicenseW(out ptrStrApp);
            }
            appName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrStrApp);
            return handle;
        }

        /// <summary>
        /// Advances an enumeration begun by LmFindFirstLicense; callers keep calling it until it
        /// returns false.
        /// </summary>
        internal static bool LmFindNextLicense(IntPtr handle, out string appName)
        {
            bool success;
            IntPtr ptrStrApp;
            if (IntPtr.Size == 4)
            {
                success = alfaLMWrapper32.LmFindNextLicenseW(handle, out ptrStrApp);
            }
            else
            {
                success = alfaLMWrapper64.LmFindNextLicenseW(handle, out ptrStrApp);
            }
            if (success)
            {
                appName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrStrApp);
            }
            else
            {
                // An empty name is returned when there are no more licenses, so the caller checks
                // the result, not the name.
                appName = string.Empty;
            }
            return success;
        }

        /// <summary>
        /// Ends the enumeration for a handle from LmFindFirstLicense and passes back the native
        /// success flag unchanged.
        /// </summary>
        internal static bool LmFindCloseLicense(IntPtr handle)
        {
            bool success;
            if (IntPtr.Size == 4)
            {
                success = alfaLMWrapper32.LmFindCloseLicense(handle);
            }
            else
            {
                success = alfaLMWrapper64.LmFindCloseLicense(handle);
            }
            return success;
        }

        /// <summary>
        /// Same pattern as LmGetLicenseCaption: a zero native pointer gives null, otherwise the
        /// UTF-16 text at that pointer.
        /// </summary>
        internal static string LmGetAppNameFromFeatureName(string featureName)
        {
            string strRetval = null;

            IntPtr ptrRet;
            if (IntPtr.Size == 4)
            {
                ptrRet = alfaLMWrapper32.LmGetAppNameFromFeatureNameW(featureName);
            }
            else
            {
                ptrRet = alfaLMWrapper64.LmGetAppNameFromFeatureNameW(featureName);
            }

            if (ptrRet != IntPtr.Zero)
            {
                strRetval = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrRet);
            }

            return strRetval;
        }
    }

    // ネイティブのライセンスサーバー情報取得(32bit)
    internal static class alfaLMWrapper32
    {
        /// <summary>
        /// The 32-bit and 64-bit classes declare the same entry points and differ only in this DLL
        /// name.
        /// </summary>
        private const string DllName = "alfaLMWrapper32.dll";

        /// <summary>
        /// CharSet.Unicode marshals string arguments as UTF-16, matching the W suffix of the entry
        /// points.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode)]
        internal static extern IntPtr LmGetLicenseCaptionW(string appName);

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        internal static extern IntPtr LmFindFirstLicenseW(out IntPtr appName);

        /// <summary>
        /// The native result is read as a 4-byte Win32 BOOL, where any nonzero value becomes true.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool LmFindNextLicenseW(IntPtr handle, out IntPtr appName);

        /// <summary>
        /// This entry point takes no string, so no CharSet is given.
        /// </summary>
        [DllImport(DllName)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool LmFindCloseLicense(IntPtr handle);

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        internal static extern IntPtr LmGetAppNameFromFeatureNameW(string featureName);
    }

    // ネイティブのライセンスサーバー情報取得(64bit)
    internal static class alfaLMWrapper64
    {
        /// <summary>
        /// The DLL picked when IntPtr.Size is not 4.
        /// </summary>
        private const string DllName = "alfaLMWrapper64.dll";

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        internal static extern IntPtr LmGetLicenseCaptionW(string appName);

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        internal static extern IntPtr LmFindFirstLicenseW(out IntPtr appName);

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool LmFindNextLicenseW(IntPtr handle, out IntPtr appName);

        [DllImport(DllName)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool LmFindCloseLicense(IntPtr handle);

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        internal static extern IntPtr LmGetAppNameFromFeatureNameW(string featureName);
    }

    /// <summary>
    /// Combo box that fills itself with common font point sizes as text when it first gets a window
    /// handle.
    /// </summary>
    internal class FontSizeComboBox : ComboBox
    {
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Items are filled only once, so items set in the designer or by code before creation
            // are kept.
            if (Items.Count == 0)
            {
                InitItems();
            }
        }

        void InitItems()
        {
            // All sizes are whole numbers, so ToString gives plain digits such as "8" or "72" with
            // no decimal separator.
            float[] sizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
            foreach (var nSize in sizes)
            {
                Items.Add(nSize.ToString());
            }
        }
    }

    /// <summary>
    /// List view with checkboxes where only a click in the checkbox column may change a check; it
    /// also supports Ctrl+A to select all and Ctrl+C to copy the selected rows.
    /// </summary>
    internal class CheckedListViewEx : ListView
    {
        /// <summary>
        /// Check states saved at mouse down and restored at mouse up, so a click outside the
        /// checkbox column cannot toggle a check.
        /// </summary>
        List<bool> checkedStates = new List<bool>();
        /// <summary>
        /// Only the width and height are reset on each mouse press; the rectangle always starts at
        /// the control's top-left corner.
        /// </summary>
        Rectangle checksRect = new Rectangle(0, 0, 0, 0);

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Set at creation, so these values replace whatever the designer set.
            this.CheckBoxes = true;
            this.FullRowSelect = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Cleared on every press so a state saved earlier is never restored.
            checkedStates.Clear();   // もし前回の状態が載っていたなら、クリアしておく

            if (Items.Count < 1)
            {
                return;
            }
            // ヘッダを含めたリストの左上と右下から、ヘッダを含まないチェックボックスの矩形を求める
            Rectangle lastIconRect = GetItemRect(Items.Count - 1, ItemBoundsPortion.Icon);
            // Example: if the last item's icon bounds are X=20, Y=100, Height=16, the area is 19
            // wide and 116 high, and a press at x=18 counts as inside while x=19 does not.
            checksRect.Width = lastIconRect.X - 1;
            checksRect.Height = lastIconRect.Y + lastIconRect.Height;

            // チェックボックスの矩形に含まれていないクリックならば、チェックの状態を退避しておく
            if (!checksRect.Contains(e.Location))
            {
                // States are saved in item order, so index i matches Items[i] when the button is
                // released.
                foreach (ListViewItem item in this.Items)
                {
                    checkedStates.Add(item.Checked);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // An empty list means the press was inside the checkbox column, so checks changed by
            // it are kept.
            if (checkedStates.Count > 0)
            {
                // Items can be removed between press and release, so only indexes present in both
                // are restored.
                int n = Math.Min(this.checkedStates.Count, this.Items.Count);
                for (int i = 0; i < n; i++)
                {
                    // Only items whose check differs from the saved state are written back.
                    if (this.Items[i].Checked != this.checkedStates[i])
                    {
                        this.Items[i].Checked = this.checkedStates[i];
                    }
                }
                checkedStates.Clear();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // A double click drops the saved states, so a check toggled by it is kept.
            checkedStates.Clear();
        }

        /// <summary>
        /// Runs the base handler first, then acts only on Ctrl combinations; other keys are left as
        /// they are.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        foreach (ListViewItem item in this.Items)
                        {
                            item.Selected = true;
                        }
                        break;
                    case Keys.C:
                        // Builds tab-separated text: a header row of the Checked resource text
                        // followed by the column headers, then one row for each selected item.
                        if (this.SelectedItems.Count > 0)
                        {
                            System.Text.StringBuilder sbTxt = new System.Text.StringBuilder();
                            sbTxt.Append(Resources.Checked);
                            foreach (ColumnHeader header in this.Columns)
                            {
                                sbTxt.Append("\t");
                                sbTxt.Append(header.Text);
                            }
                            sbTxt.Append(System.Environment.NewLine);
                            foreach (ListViewItem item in this.SelectedItems)
                            {
                                // Checked rows get "1" and unchecked rows an empty cell, under the
                                // Checked resource heading, tab separated.
                                sbTxt.Append(item.Checked ? "1" : "");
                                // SubItems includes the item's own text as its first entry, so
                                // with columns Name and Size a checked row copies as "1", tab,
                                // name, tab, size.
                                foreach (ListViewItem.ListViewSubItem subitem in item.SubItems)
                                {
                                    sbTxt.Append("\t");
                                    sbTxt.Append(subitem.Text);
                                }
                                sbTxt.Append(System.Environment.NewLine);
                            }
                            System.Windows.Forms.Clipboard.SetText(sbTxt.ToString());
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Combo box whose items are Feature objects, shown sorted.
    /// </summary>
    internal class NWFeatureComboBox : ComboBox
    {
        internal void SetFeatures(Feature[] features)
        {
            // Cleared first, so each call replaces the list instead of adding to it.
            Items.Clear();
            // Sorted by vendor and name through ProductSortKey, so entries of one vendor sit
            // together in name order.
            foreach (var item in features.OrderBy(f => new ProductSortKey(f.VendorName, f.Name)))  // named生成列ではvendorが同じ項目は"名称"順に並ぶように
            {
                Items.Add(item);
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected item is not a Feature.
        /// </summary>
        internal Feature SelectedFeature { get { return SelectedItem as Feature; } }
    }
}
