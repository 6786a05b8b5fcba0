/*
 * Parses one lmstat user line into user, host and display names plus a start and end time. Parse
 * takes the first three space-separated tokens, then the integer after "(linger: ", then the next
 * run of digits up to ')'. End is the reference time plus the linger seconds, and Start is End
 * minus the second number in seconds. Parse returns false on any missing or non-numeric piece, and
 * fields set before that point keep their values.
 */
using System;

namespace GarroRen
{
    internal class BorrowState
    {
        private static string lingerSymbol = "(linger: ";
        private static char[] numbers = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        internal BorrowState(string vendorName, string featureName)
        {
            this.VendorName= vendorName;
            this.FeatureName= featureName;
        }
        internal string VendorName { get;}
        internal string FeatureName { get;}
        private string userName;
        internal string UserName { get { return userName; } }
        private string hostName;
        internal string HostName { get { return hostName; } }
        private string displayName;
        internal string DisplayName { get { return displayName; } }
        private DateTime start;
        internal DateTime Start { get { return start; } }
        private DateTime end;
        internal DateTime End { get { return end; } }

        internal bool Parse(string line, DateTime timeGetInfo)
        {
            // Worked example: "u h d (linger: 3600 / 1200)" gives user u, host h, display d, End =
            // reference time + 3600 s and Start = End − 1200 s.
            var l = line.TrimStart();
            var head = 0;
            var tail = l.IndexOf(' ');

            if(tail<0)
            {
                return false;
            }

            userName = l.Substring(head, tail - head);
            head = tail + 1;

            tail = l.IndexOf(' ', head);
            if(tail<0)
            {
                return false;
            }

            hostName=l.Substring(head, tail - head);
            head = tail + 1;

            tail = l.IndexOf(' ', head);
            if (tail < 0)
            {
                return false;
            }

            // Only the third token is read here; head is then reset by searching for the linger
            // marker anywhere in the line.
            displayName = l.Substring(head, tail - head);

            head = l.IndexOf(lingerSymbol);
            // The marker cannot validly sit at index 0 because the three tokens come before it.
            if(head<=0)
            {
                return false;
            }
            head += lingerSymbol.Length;

            tail = l.IndexOf(' ', head);
            if(tail<=0)
            {
                return false;
            }

            if(!int.TryParse(l.Substring(head, tail-head), out var tmpLinger))
            {
                return false;
            }
            end = timeGetInfo + new TimeSpan(0, 0, tmpLinger);

            // The search starts at the space after the linger value, so separators such as "/ "
            // are skipped; -1 (no digit) fails the check below.
            head = l.IndexOfAny(numbers, tail);
            if(head<=tail)
            {
                return false;
            }
            tail = l.IndexOf(')', head);
            if (tail <= head)
            {
                return false;
            }
            if(!int.TryParse(l.Substring(head, tail-head), out var tmpTimeFromStart))
            {
                return false;
            }

            start = end - new TimeSpan(0, 0, tmpTimeFromStart);

            return true;
        }
    }
}
