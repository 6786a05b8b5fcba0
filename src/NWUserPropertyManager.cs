/*
 * Loads a comma- or tab-separated table whose first line is a header starting with "USER/PC" and
 * whose other lines each start with a key, then returns a row's values looked up by full name,
 * user name or computer name. Reload parses into fresh collections and swaps them in only after
 * the whole file is read, so a file with a bad header leaves the earlier data in place. Keys are
 * compared ignoring case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GarroRen
{
    internal class NWUserPropertyManager
    {
        /// <summary>
        /// Column names taken from the header after its first field, in the same order as each
        /// row's values.
        /// </summary>
        internal List<string> Headers { get; private set; } = new List<string>();
        private Dictionary<string, string[]> PropertiesByFullName = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
        private Dictionary<string, string[]> PropertiesByUserName = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
        private Dictionary<string, string[]> PropertiesByComputerName = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
        private void Clear()
        {
            PropertiesByFullName.Clear();
            PropertiesByUserName.Clear();
            PropertiesByComputerName.Clear();
            Headers.Clear();
        }
        private bool ReadHeaders(List<string> headers, string line)
        {
            headers.Clear();
            var fields = GetFields(line);
            // The first field must equal "USER/PC" exactly, including case; header names keep any
            // quotes, unlike row values.
            if (fields.Length < 1 || string.Compare(fields[0], "USER/PC") != 0)
                return false;
            foreach (var str in fields.Skip(1))
                headers.Add(str);
            return true;
        }
        private void ReadProperties(Dictionary<string, string[]> propertiesByFullName, Dictionary<string, string[]> propertiesByUserName, Dictionary<string, string[]> propertiesByComputerName, string line)
        {
            var fields = GetFields(line);
            if (fields.Length < 1)
                return;
            var name = fields[0];
            // Rows with an empty key, such as blank lines, are skipped.
            if (name.Length < 1)
                return;
            var values = new List<string>();
            foreach (var str in fields.Skip(1))
                values.Add(str.Trim('"'));
            var retVals = values.ToArray();
            // A key that starts with @ is a computer name, a key with no @ is a user name, and any
            // other key is a full name, stored under itself and under the user and computer names
            // that User gives for it.
            var atIndex = name.IndexOf('@');
            if (atIndex == 0)
            {
                // Dictionary.Add throws on a repeated key and the empty catch drops the row, so
                // the first row for a key wins, even when a later full-name row would share that
                // user or computer name.
                try { propertiesByComputerName.Add(name.Substring(1), retVals); }
                catch { }
            }
            else if (atIndex < 0)
            {
                try { propertiesByUserName.Add(name, retVals); }
                catch { }
            }
            else
            {
                var user = new User(name);
                try { propertiesByFullName.Add(name, retVals); }
                catch { }
                try { propertiesByUserName.Add(user.UserName, retVals); }
                catch { }
                try { propertiesByComputerName.Add(user.ComputerName, retVals); }
                catch { }
            }
        }
        private string[] GetFields(string line)
        {
            return line.Split(new char[] { ',', '\t' });
        }
        internal bool Reload(string fileName)
        {
            // Encoding.Default is used unless a byte order mark names another encoding.
            using (var stream = new StreamReader(fileName, Encoding.Default, true))
            {
                var newHeaders = new List<string>();
                var propertiesByFullName = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
                var propertiesByUserName = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
                var propertiesByComputerName = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
                var headerRead = false;
                // An empty file skips the loop and still returns true, swapping in empty tables
                // and headers.
                while (stream.Peek() != -1)
                {
                    var line = stream.ReadLine();
                    // The first line read is the header, even one with no column after "USER/PC".
                    if (!headerRead)
                    {
                        if (!ReadHeaders(newHeaders, line))
                            return false;
                        headerRead = true;
                        continue;
                    }
                    ReadProperties(propertiesByFullName, propertiesByUserName, propertiesByComputerName, line);
                }
                PropertiesByFullName = propertiesByFullName;
                PropertiesByUserName = propertiesByUserName;
                PropertiesByComputerName = propertiesByComputerName;
                Headers = newHeaders;
            }
            return true;
        }
        internal string[] GetUserProperty(string key, NWFilter.FilterType type)
        {
            string[] values;
            switch (type)
            {
                case NWFilter.FilterType.Full:
                    // For a full name, an exact row is tried first, then a row for its user name,
                    // then one for its computer name.
                    if (PropertiesByFullName.TryGetValue(key, out values))
                        return values;
                    var user = new User(key);
                    if (PropertiesByUserName.TryGetValue(user.UserName, out values))
                        return values;
                    if (PropertiesByComputerName.TryGetValue(user.ComputerName, out values))
                        return values;
                    break;
                case NWFilter.FilterType.User:
                    if (PropertiesByUserName.TryGetValue(key, out values))
                        return values;
                    break;
                case NWFilter.FilterType.PC:
                    if (PropertiesByComputerName.TryGetValue(key, out values))
                        return values;
                    break;
            }
            // Null means no row matched or the type is outside the enum.
            return null;
        }
    }
}
