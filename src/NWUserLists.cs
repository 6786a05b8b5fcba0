/*
 * Builds three sorted lists of distinct names from an array of users: full names, user names and
 * computer names. GetNames returns a copy of the list that matches a filter type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarroRen
{
    internal class NWUserLists
    {
        internal List<string> FullNameList { get; } = new List<string>();
        internal List<string> UserNameList { get; } = new List<string>();
        internal List<string> PCNameList { get; } = new List<string>();
        internal NWUserLists(User[] users)
        {
            // Distinct keeps the first of each value in order, so sorting first leaves the list
            // sorted and unique; for example, b, a, b becomes a, b.
            var fulls = users.OrderBy(user => user.Name).Select(user => user.Name);
            FullNameList.AddRange(fulls.Distinct());

            var names = users.OrderBy(user => user.UserName).Select(user => user.UserName);
            UserNameList.AddRange(names.Distinct());

            var pcs = users.OrderBy(user => user.ComputerName).Select(user => user.ComputerName);
            PCNameList.AddRange(pcs.Distinct());
        }
        internal string[] GetNames(GarroRen.NWFilter.FilterType type)
        {
            switch (type)
            {
                case NWFilter.FilterType.Full: return FullNameList.ToArray();
                case NWFilter.FilterType.User: return UserNameList.ToArray();
                case NWFilter.FilterType.PC: return PCNameList.ToArray();
            }
            // A type outside the enum yields an empty array rather than null.
            return new string[0];
        }
    }
}
