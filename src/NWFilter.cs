/*
 * Keeps three name sets, one for each way of naming a user (full name, user name, computer name),
 * and a Type that picks the active set. IsTargetUser checks the matching name of a user against
 * that set. The sets and Type can be stored and restored through LastData under one name, or
 * copied from another filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Media;
namespace GarroRen
{
    public class NWFilter
    {
        public enum FilterType
        {
            Full = 0,
            User = 1,
            PC = 2,
        }
        private static string LastDataName { get; } = "NWFilter";
        private static string LastDataFullFilter { get; } = "FullFilter";
        private static string LastDataUserFilter { get; } = "UserFilter";
        private static string LastDataPCFilter { get; } = "PCFilter";
        private static string LastDataTarget { get; } = "TargetType";

        /// <summary>
        /// Selects both the set that TargetFilter returns and which name of a User IsTargetUser
        /// compares.
        /// </summary>
        internal NWFilter.FilterType Type {get;set;} = FilterType.Full;
        /// <summary>
        /// Returns the live set, so adding to it changes this filter; for a Type outside the enum
        /// it is a new empty set on each call, and additions are lost.
        /// </summary>
        internal HashSet<string> TargetFilter => GetTargetFilter(Type);
        private HashSet<string> UserFilter { get; } = new HashSet<string>();
        private HashSet<string> PCFilter { get; } = new HashSet<string>();
        private HashSet<string> FullFilter { get; } = new HashSet<string>();
        internal HashSet<string> GetTargetFilter(FilterType type)
        {
            switch (type)
            {
                case FilterType.Full: return FullFilter;
                case FilterType.PC: return PCFilter;
                case FilterType.User: return UserFilter;
            }
            return new HashSet<string>();
        }
        internal void Clear()
        {
            UserFilter.Clear();
            PCFilter.Clear();
            FullFilter.Clear();
        }
        private string GetTargetName(User user)
        {
            switch (Type)
            {
                case FilterType.Full: return user.Name;
                case FilterType.PC: return user.ComputerName;
                case FilterType.User: return user.UserName;
            }
            // Falls back to the full name when Type holds a value outside the enum.
            return user.Name;
        }
        internal bool IsTargetUser(User user)
        {
            // The HashSet uses its default comparer, so this match is case-sensitive, unlike the
            // lookups in NWUserPropertyManager.
            return TargetFilter.Contains(GetTargetName(user));
        }
        internal void LoadLastData()
        {
            // Clearing first means a missing stored list leaves that set empty rather than keeping
            // old entries.
            Clear();
            using (var last = new LastData(LastDataName, false))
            {
                if (last.GetStringList(LastDataFullFilter, out var strs))
                    FullFilter.UnionWith(strs);
                if (last.GetStringList(LastDataUserFilter, out strs))
                    UserFilter.UnionWith(strs);
                if (last.GetStringList(LastDataPCFilter, out strs))
                    PCFilter.UnionWith(strs);
                // Type keeps its current value when none is stored or the stored number is not 0,
                // 1 or 2.
                if (last.GetUInt(LastDataTarget, out var type) && Enum.IsDefined(typeof(FilterType), (int)type))
                    Type = (FilterType)type;
            }
        }
        internal void SaveLastData()
        {
            using (var last = new LastData(LastDataName, true))
            {
                last.SetMultiString(LastDataFullFilter, FullFilter.ToArray());
                last.SetMultiString(LastDataUserFilter, UserFilter.ToArray());
                last.SetMultiString(LastDataPCFilter, PCFilter.ToArray());
                last.SetDWord(LastDataTarget, Type);
            }
        }
        internal void CopyFrom(NWFilter filter)
        {
            // Copies set contents rather than references, so later edits to either filter leave
            // the other unchanged.
            Clear();
            Type = filter.Type;
            UserFilter.UnionWith(filter.UserFilter);
            PCFilter.UnionWith(filter.PCFilter);
            FullFilter.UnionWith(filter.FullFilter);
        }
    }
}
