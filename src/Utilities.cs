/*
 * Wraps a path in double quotes if it contains a space, unless it starts or ends with a backslash.
 */
using System;
using System.Windows.Forms;

namespace GarroRen {
    internal static class Utilities {
        internal static string GetQuotedPath(string path) {
            if (path.IndexOf(' ') >= 0 && path[0] != '\\' && path[path.Length - 1] != '\\') {
                return "\"" + path + "\"";
            } else {
                return path;
            }
        }
    }
}
