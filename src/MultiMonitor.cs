/*
 * Keeps a window rectangle inside a screen's working area. DenkiUIM_AdjustRectMM reads a level
 * from the low four bits of the flags, picks the working area of the screen under the window when
 * several monitors exist (otherwise the primary one), and passes it to MoveWindowIfOverArea, which
 * shifts the rectangle back inside and reports whether it moved.
 */
using System;
using System.Linq;

namespace GarroRen
{
    class MultiMonitor
    {
        static bool MoveWindowIfOverArea(System.Drawing.Rectangle pArea, ref System.Drawing.Rectangle crWnd, int nLevel)
        {
            System.Drawing.Rectangle cArea, cVW;
            bool bMove = false;

            //==========================================================
            // その画面に収めるよう、変更
            cVW = crWnd;
            cArea = pArea;
            // Since X and Y drop by 6 and Width and Height grow by 6, only the left and top edges
            // get 6 pixels of slack; right and bottom are unchanged.
            if (nLevel == 1)  // ○○用の画面枠であれば、6ピクセル広くして判定する
            {
                cArea.X -= 6;
                cArea.Y -= 6;
                cArea.Width += 6;
                cArea.Height += 6;
            }
            if (cVW.Left < cArea.Left)
            {
                cVW.X = pArea.Left;
                cVW.Width = crWnd.Width;
                bMove = true;
            }
            if (cVW.Top < cArea.Top)
            {
                cVW.Y = pArea.Top;
                cVW.Height = crWnd.Height;
                bMove = true;
            }
            // Shifts left so the right edge meets the area; in a 1920-wide area a window at X 1800
            // with width 300 moves to 1620, and one wider than the area is pinned to the left
            // edge.
            if (cArea.Right < cVW.Right)
            {
                cVW.X = pArea.Right - crWnd.Width;
                if (cVW.Left < pArea.Left)
                {
                    cVW.X = pArea.Left;
                }
                bMove = true;
            }
            if (cArea.Bottom < cVW.Bottom)
            {
                cVW.Y = pArea.Bottom - crWnd.Height;
                if (cVW.Top < pArea.Top)
                {
                    cVW.Y = pArea.Top;
                }
                bMove = true;
            }
            if (bMove)
            {
                crWnd = cVW;
                return true;
            }
            return false;
        }
        internal static bool DenkiUIM_AdjustRectMM(ref System.Drawing.Rectangle crWnd, uint dwFlags)
        {
            // A low nibble of 0 means no adjustment; 1 becomes level 0 and 2 becomes level 1, the
            // looser check, so flags 0x12 give level 1.
            int nLevel = (int)(dwFlags & 0x0f);
            if (nLevel == 0)
            {
                return false;
            }
            nLevel--;
            System.Drawing.Rectangle cArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            int n = System.Windows.Forms.Screen.AllScreens.Count();
            // The loop always breaks on its first pass, so it acts as a single check for more than
            // one monitor.
            while (n > 1)
            {
                System.Windows.Forms.Screen cScreen = System.Windows.Forms.Screen.FromRectangle(crWnd);
                if (cScreen == null)
                {
                    break;
                }
                cArea = cScreen.WorkingArea;
                break;
            }
            return MoveWindowIfOverArea(cArea, ref crWnd, nLevel);
        }
    }
}
