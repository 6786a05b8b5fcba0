/*
 * Parses the analyzer's comma-separated lines into NWLogItem records and replays them in time
 * order to track who holds each feature. Vendors and users are interned in dictionaries so that
 * equal names share one object, which the replay dictionaries need because Feature and User are
 * used as keys without an Equals override. Analyze keeps a per-feature count of open OUT events
 * for each user. A user's first OUT and that user's removal on IN, SHUTDOWN or RESET are reported
 * to AnalyzedResults, and DENIED lines are reported directly. Clear, then Add for each line, then
 * Sort must come before Analyze.
 */
using System;
using System.Collections.Generic;

namespace GarroRen
{
    #region User
    public class User : IComparable<User>
    {
        internal string Name { get; } = "";
        internal string UserName { get; } = "";
        internal string ComputerName { get; } = "";

        internal User(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // Splits at the first '@': "user@pc1" gives UserName "user" and ComputerName
                // "pc1". A leading '@' at index 0, or no '@', keeps the whole text as UserName.
                int atIndex = name.IndexOf('@');
                if (atIndex > 0)
                {
                    ComputerName = name.Substring(atIndex + 1);
                    UserName = name.Substring(0, atIndex);
                }
                else
                {
                    UserName = name;
                }
                Name = name;
            }
        }

        #region IComparable<User>
        public int CompareTo(User other)
        {
            if (other == null) return 1;

            if (object.ReferenceEquals(this, other)) return 0;

            return string.Compare(Name, other.Name, StringComparison.InvariantCulture);
        }
        #endregion

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
    #endregion

    #region Action
    /// <summary>
    /// The event words the analyzer writes. The declared order is the order of events that share
    /// one timestamp; the default value is none of them.
    /// </summary>
    enum Action
    {
        None,
        RESET,
        OUT,
        IN,
        SHUTDOWN,
        DENIED,
    }
    #endregion

    #region NWLogItem

    class NWLogItem : IComparable<NWLogItem>, IEquatable<NWLogItem>
    {
        #region プロパティ
        internal DateTime Time { get; set; }
        internal Action Action { get; set; }
        internal Vendor Vendor => Feature?.Vendor;
        internal Feature Feature { get; set; }
        internal User User { get; set; }
        #endregion

        #region IComparable<NWLogItem>
        public int CompareTo(NWLogItem other)
        {
            if (object.ReferenceEquals(this, other)) return 0;
            if (other == null) return 1;

            int rslt = DateTime.Compare(Time, other.Time); if (rslt != 0) return rslt;
            // Actions at the same instant order by their enum values, e.g. RESET (1) minus IN (3)
            // gives -2, so RESET sorts first.
            if (Action != other.Action) return Action - other.Action;
            rslt = string.Compare(Vendor.Name, other.Vendor.Name, StringComparison.InvariantCulture);
            if (rslt != 0) return rslt;
            rslt = string.Compare(Feature.Name, other.Feature.Name, StringComparison.InvariantCulture);
            if (rslt != 0) return rslt;
            return string.Compare(User.Name, other.User.Name, StringComparison.InvariantCulture);
        }
        #endregion

        #region IEquatable<NWLogItem>
        public bool Equals(NWLogItem other)
        {
            // Equal means the same time, action, vendor name, feature name and user name.
            return CompareTo(other) == 0;
        }
        #endregion

        public override int GetHashCode()
        {
            return Time.GetHashCode() ^ Action.GetHashCode() ^ Vendor.GetHashCode() ^ Feature.GetHashCode() ^ User.GetHashCode();
        }
    }
    #endregion
    #region NWLogItems
    class NWLogItems
    {
        internal List<NWLogItem> Items => items;
        internal AnalyzedResults ResultDict => resultDict;

        List<NWLogItem> items = new List<NWLogItem>();
        Dictionary<string, Vendor> vendors = new Dictionary<string, Vendor>();
        Dictionary<string, User> users = new Dictionary<string, User>();

        AnalyzedResults resultDict = new AnalyzedResults();

        internal void Clear()
        {
            items.Clear();
            vendors.Clear();
            users.Clear();
            resultDict.Clear();
        }

        Feature GetFeature(string vendorName, string featureName)
        {
            if (!vendors.TryGetValue(vendorName, out Vendor vendor))
            {
                vendor = new Vendor(vendorName);
                vendors.Add(vendorName, vendor);
            }
            return vendor.GetFeature(featureName);
        }
        User GetUser(string userName)
        {
            if (!users.TryGetValue(userName, out User user))
            {
                user = new User(userName);
                users.Add(userName, user);
            }
            return user;
        }

        static DateTime toDateTime(string dateString, string timeString)
        {
            // A failed parse leaves DateTime.MinValue, and its year 1 makes Add drop the line at
            // the year check.
            DateTime.TryParse(dateString, out DateTime date);
            DateTime.TryParse(timeString, out DateTime time);
            // Only the time of day from the second field is added to the date part of the first.
            return date.Add(time.TimeOfDay);
        }

        internal void Add(string logLine)
        {
            string[] fields = logLine.Split(',');
            // A line is kept only with exactly six fields: date, time, action, vendor, feature and
            // user.
            if (fields == null || fields.Length != 6)
            {
                return;
            }
            NWLogItem lineItem = new NWLogItem();
            lineItem.Time = toDateTime(fields[0], fields[1]);
            if (lineItem.Time.Year < 1900)
            {
                return;
            }
            // Matching is case-sensitive; an unrecognized word leaves Action.None, which Analyze
            // skips.
            Action.TryParse(fields[2], out Action action);
            lineItem.Action = action;
            // Interned lookups mean that repeated vendor, feature and user names return the same
            // objects.
            lineItem.Feature = GetFeature(fields[3], fields[4]);
            lineItem.User = GetUser(fields[5]);
            this.items.Add(lineItem);
        }

        internal void Sort()
        {
            // Uses NWLogItem.CompareTo, so the replay sees events by time, then action order, then
            // names.
            items.Sort();
        }

        internal bool Analyze()
        {
            // Maps each feature to its current holders, each with the number of OUT events not yet
            // matched by IN.
            Dictionary<Feature, Dictionary<User, int>> dict = new Dictionary<Feature, Dictionary<User, int>>();
            foreach (NWLogItem item in items)
            {
                switch (item.Action)
                {
                    case Action.OUT:
                        addOUT(item, dict);
                        break;
                    case Action.IN:
                        addIN(item, dict);
                        break;
                    case Action.SHUTDOWN:
                        addShutdown(item, dict);
                        break;
                    case Action.RESET:
                        addRESET(item, dict);
                        break;
                    case Action.DENIED:
                        addDENIED(item);
                        break;
                }
            }
            return true;
        }

        bool addOUT(NWLogItem item, Dictionary<Feature, Dictionary<User, int>> dict)
        {
            if (!dict.TryGetValue(item.Feature, out Dictionary<User, int> userList))
            {
                userList = new Dictionary<User, int>();
                dict[item.Feature] = userList;
            }
            // A repeated OUT from a holder only raises that holder's count. Changes are reported
            // only when a user newly becomes a holder, with the new holder count, e.g. a third
            // holder reports 3.
            if (userList.TryGetValue(item.User, out int outCount))
            {
                userList[item.User] = (outCount + 1);
            }
            else
            {
                userList.Add(item.User, 1);
                resultDict.entryChangeUsage(item, userList.Count);
                resultDict.entryChangeUserUsage(item, true);
            }
            return true;
        }

        bool addIN(NWLogItem item, Dictionary<Feature, Dictionary<User, int>> dict)
        {
            if (dict.TryGetValue(item.Feature, out Dictionary<User, int> userList)
                && userList.TryGetValue(item.User, out int inCount))
            {
                // Only the IN that matches the last open OUT releases the user. After two OUTs,
                // the first IN lowers the count to 1 and the second IN removes the user and
                // reports the smaller holder count. An IN with no open OUT is ignored.
                if (inCount == 1)
                {
                    userList.Remove(item.User);
                    resultDict.entryChangeUsage(item, userList.Count);
                    resultDict.entryChangeUserUsage(item, false);
                    if (userList.Count == 0)
                    {
                        // Dropping empty entries keeps dict to features that are in use, which
                        // RESET walks when it collects a vendor's features.
                        dict.Remove(item.Feature);
                    }
                }
                else
                {
                    userList[item.User] = inCount - 1;
                }
            }
            return true;
        }

        bool addDENIED(NWLogItem item)
        {
            resultDict.entryDenied(item);
            return true;
        }

        bool addRESET(NWLogItem item, Dictionary<Feature, Dictionary<User, int>> dict)
        {
            // Features are collected first because dict cannot be changed while its keys are being
            // enumerated.
            List<Feature> delFeatures = new List<Feature>();
            foreach (var feature in dict.Keys)
            {
                // Every held feature of the line's vendor is ended, whichever feature the line
                // itself names.
                if (feature.Vendor.CompareTo(item.Vendor) == 0)
                {
                    delFeatures.Add(feature);
                }
            }
            Dictionary<Feature, List<User>> endUsers = new Dictionary<Feature, List<User>>();
            foreach (var feature in delFeatures)
            {
                List<User> lstUsers = new List<User>();
                Dictionary<User, int> users = dict[feature];
                if (users != null)
                {
                    foreach (var user in dict[feature].Keys)
                    {
                        lstUsers.Add(user);
                    }
                    endUsers[feature] = lstUsers;
                }
                dict.Remove(feature);
            }
            // One report carries the time, the vendor and, for each removed feature, the users who
            // still held it.
            resultDict.entryResetUsage(item.Time, item.Vendor, endUsers);
            return true;
        }

        /// <summary>
        /// Removes only the named user. The feature entry is dropped once no user holds it, so
        /// each other holder's own SHUTDOWN line still ends that holder's use.
        /// </summary>
        bool addShutdown(NWLogItem item, Dictionary<Feature, Dictionary<User, int>> dict)
        {
            if (dict.TryGetValue(item.Feature, out Dictionary<User, int> userList)
                && userList.ContainsKey(item.User))
            {
                userList.Remove(item.User);
                resultDict.entryChangeUsage(item, userList.Count);
                resultDict.entryChangeUserUsage(item, false);
                if (userList.Count == 0)
                {
                    dict.Remove(item.Feature);
                }
            }
            return true;
        }
    }
    #endregion
}
