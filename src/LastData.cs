/*
 * Keeps small per-user values, such as window bounds, in a registry subkey named after each
 * caller. The constructor opens or creates the key once. Every getter and setter then works on
 * that key and does nothing while it is not open, and Dispose closes it.
 */
using System;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;

namespace GarroRen
{
    /// <summary>
    /// 前回値の保存先
    /// ユーザーごとのレジストリに、名前ごとに一つのキーを持つ
    /// </summary>
    internal class LastData : IDisposable
    {
        private const string RootKeyName = @"Software\GarroRen\LastData";
        private const string WindowLeft = "WindowLeft";
        private const string WindowTop = "WindowTop";
        private const string WindowWidth = "WindowWidth";
        private const string WindowHeight = "WindowHeight";

        private RegistryKey key;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="forWrite">書き込み用か</param>
        internal LastData(string name, bool forWrite)
        {
            string keyName = RootKeyName + @"\" + name;
            try
            {
                // Writing creates the subkey when it is missing; reading opens it read-only and
                // yields null when it is absent, which leaves IsOpen false.
                key = forWrite
                    ? Registry.CurrentUser.CreateSubKey(keyName)
                    : Registry.CurrentUser.OpenSubKey(keyName, false);
            }
            catch (Exception)
            {
                // Any registry failure also leaves the key null, so the accessors below become
                // no-ops instead of throwing.
                key = null;
            }
        }

        internal bool IsOpen => key != null;

        internal bool GetString(string name, out string value)
        {
            value = key?.GetValue(name) as string;
            return value != null;
        }

        internal void SetString(string name, string value)
        {
            key?.SetValue(name, value ?? string.Empty, RegistryValueKind.String);
        }

        internal bool GetUInt(string name, out uint value)
        {
            object o = key?.GetValue(name);
            // DWord values come back from the registry as int and their bits are reinterpreted, so
            // a stored -1920 is returned as 4294965376.
            if (o is int i)
            {
                value = unchecked((uint)i);
                return true;
            }
            value = 0;
            return false;
        }

        /// <summary>
        /// 数値を保存する
        /// int、uint、列挙型、数値を持つobjectのいずれも受け付ける
        /// </summary>
        internal void SetDWord(string name, object value)
        {
            // Widening to long first lets uint values above int.MaxValue be stored: 4294967295
            // becomes -1 as a DWord and reads back through GetUInt unchanged.
            key?.SetValue(name, unchecked((int)Convert.ToInt64(value)), RegistryValueKind.DWord);
        }

        internal bool GetStringList(string name, out string[] value)
        {
            value = key?.GetValue(name) as string[];
            return value != null;
        }

        internal void SetMultiString(string name, string[] value)
        {
            key?.SetValue(name, value, RegistryValueKind.MultiString);
        }

        /// <summary>
        /// ウィンドウ矩形を取得する
        /// 画面外にはみ出す矩形は、画面内に収まるよう移動する
        /// </summary>
        internal bool GetWindowRectangle(out Rectangle rect)
        {
            rect = Rectangle.Empty;
            if (!GetUInt(WindowLeft, out uint left) || !GetUInt(WindowTop, out uint top)
                || !GetUInt(WindowWidth, out uint width) || !GetUInt(WindowHeight, out uint height))
            {
                return false;
            }
            // The unchecked casts restore negative positions: a stored left of -1920 reads as
            // 4294965376 and returns to -1920 here.
            rect = new Rectangle(unchecked((int)left), unchecked((int)top), (int)width, (int)height);
            MultiMonitor.DenkiUIM_AdjustRectMM(ref rect, 1);
            return true;
        }

        internal void SetWindowRectangle(Rectangle rect)
        {
            SetDWord(WindowLeft, rect.Left);
            SetDWord(WindowTop, rect.Top);
            SetDWord(WindowWidth, rect.Width);
            SetDWord(WindowHeight, rect.Height);
        }

        /// <summary>
        /// 名前が指定の文字列で始まる値を全て削除する
        /// </summary>
        internal void RemoveValues(string prefix)
        {
            if (key == null)
            {
                return;
            }
            foreach (string name in key.GetValueNames().Where(n => n.StartsWith(prefix, StringComparison.Ordinal)))
            {
                // Passing false avoids an exception when the value has already been removed.
                key.DeleteValue(name, false);
            }
        }

        public void Dispose()
        {
            key?.Dispose();
            // Clearing the field makes later calls, and a second Dispose, do nothing.
            key = null;
        }
    }
}
