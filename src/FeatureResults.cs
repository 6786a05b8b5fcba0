/*
 * Keeps one feature's license activity in time order and turns it into per-bucket and per-user
 * reports. Three lists only grow by appending: usage level changes, user in-use and return events,
 * and denial times. The reports scan them front to back and stop at the first entry past a bound,
 * so they treat each list as sorted by time. GetUsageResult asks GetUsageTimeRange for index
 * bounds and unit-aligned borders, then walks the buckets carrying the last level forward.
 * GetUsageByUserResult pairs each user's in-use and return events into spans through entry and
 * AddSpan, and GetTotalUsageByUserResult sums them per user.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarroRen
{
    /// <summary>
    /// 機能結果のクラス
    /// </summary>
    class FeatureResults
    {
        /// <summary>
        /// 機能
        /// </summary>
        Feature feature;
        /// <summary>
        /// 機能を取得する
        /// </summary>
        Feature Feature
        {
            get
            {
                return this.feature;
            }
        }
        /// <summary>
        /// 変更使用数のリスト
        /// </summary>
        List<ChangeUsage> usageList = new List<ChangeUsage>();
        /// <summary>
        /// ユーザー使用変更のリスト
        /// </summary>
        List<ChangeUserUsage> userUsageList = new List<ChangeUserUsage>();
        /// <summary>
        /// 拒否のリスト
        /// </summary>
        List<DateTime> deniedList = new List<DateTime>();
        /// <summary>
        /// 機能 機能結果のコンストラクタ
        /// </summary>
        /// <param name="feature"></param>
        internal FeatureResults(Feature feature)
        {
            this.feature = feature;
        }
        /// <summary>
        /// 使用時間の範囲を取得する
        /// </summary>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        /// <param name="unit">曜日時間単位</param>
        /// <param name="startBorder">開始日時 out</param>
        /// <param name="endBorder">終了日時 out</param>
        /// <param name="usageStartIndex">使用 開始バウンダリ out</param>
        /// <param name="usageEndIndex">使用 終了バウンダリ out</param>
        /// <returns></returns>
        private bool GetUsageTimeRange(DateTime start, DateTime end, ShowResultSettings.Unit unit, out DateTime startBorder, out DateTime endBorder, out int usageStartIndex, out int usageEndIndex)
        {
            int index;

            // usageStartIndex ends as the number of entries at or before start, and usageEndIndex
            // as the first entry after end; -1 means none has been found yet.
            index = 0;
            usageStartIndex = 0;
            usageEndIndex = -1;
            DateTime actualStart = start;
            DateTime actualEnd = end;

            foreach (ChangeUsage usage in this.usageList)
            {
                if (start < usage.Time)
                {
                    // index is still 0 only when the very first entry is already after start, and
                    // only then does the range start move forward to that entry.
                    if (0 == index)
                    {
                        actualStart = usage.Time;
                    }
                    if (usage.Time <= end)
                    {
                        index++;
                        continue;
                    }
                    // The first entry after end is kept as the end index, so the range reaches the
                    // change that ends the last level in force.
                    usageEndIndex = index;
                    break;
                }
                usageStartIndex++;
                index++;
            }
            // With no entry after end, the last entry closes the range; an empty list gives -1,
            // which skips the next block.
            if (-1 == usageEndIndex)
            {
                //最終位置指定
                usageEndIndex = this.usageList.Count - 1;
            }
            if (0 <= usageEndIndex)
            {
                //実際の結果終了時点
                actualEnd = this.usageList[usageEndIndex].Time;
            }
            // All entries are at or before start, or there are none, so there is nothing to report
            // and the borders echo the inputs.
            if (usageStartIndex == this.usageList.Count)
            {
                //データが存在しない
                startBorder = start;
                endBorder = end;

                return false;
            }
            else
            {
                //有効
                startBorder = DateTimeHelper.GetCurrentBorder(actualStart, unit);
                endBorder = DateTimeHelper.GetNextBorder(actualEnd, unit);

                return true;
            }
        }
        /// <summary>
        /// 使用時間の範囲を取得する
        /// </summary>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        /// <param name="unit">曜日時間単位</param>
        /// <param name="startBorder">開始日時 out</param>
        /// <param name="endBorder">終了日時 out</param>
        /// <param name="usageStartIndex">使用 開始バウンダリ out</param>
        /// <param name="deniedStartIndex">拒否 開始バウンダリ out</param>
        /// <param name="usageEndIndex">使用 終了バウンダリ out</param>
        /// <param name="deniedEndIndex">拒否 終了バウンダリ out</param>
        /// <returns></returns>
        private bool GetUsageTimeRange(
            DateTime start, 
            DateTime end, 
            ShowResultSettings.Unit unit, 
            out DateTime startBorder, 
            out DateTime endBorder, 
            out int usageStartIndex, 
            out int deniedStartIndex,
            out int usageEndIndex,
            out int deniedEndIndex
            )
        {
            int index;

            // The usage list is scanned exactly as in the usage-only overload; the denial list is
            // then scanned the same way and can pull the start earlier and the end later.
            index = 0;
            usageStartIndex = 0;
            usageEndIndex = -1;
            DateTime actualStart = start;
            DateTime actualEnd = end;

            //使用のみからバウンダリを求める
            foreach (ChangeUsage usage in this.usageList)
            {
                // Example: usage times 9:00, 10:00, 11:00, 12:00, start 9:30 and end 11:30. 9:00
                // is counted into usageStartIndex, giving 1; 10:00 and 11:00 advance index; 12:00
                // is past end, so usageEndIndex is 3 and actualEnd is 12:00, while actualStart
                // stays 9:30.
                if (start < usage.Time)
                {
                    if (0 == index)
                    {
                        actualStart = usage.Time;
                    }
                    if (usage.Time <= end)
                    {
                        index++;
                        continue;
                    }
                    usageEndIndex = index;
                    break;
                }
                usageStartIndex++;
                index++;
            }
            if (-1 == usageEndIndex)
            {
                //最終位置指定
                usageEndIndex = this.usageList.Count - 1;
            }
            if (0 <= usageEndIndex)
            {
                //実際の結果終了時点
                actualEnd = this.usageList[usageEndIndex].Time;
            }

            //拒否カウントの開始終了位置を求める
            index = 0;
            deniedStartIndex = 0;
            deniedEndIndex = -1;
            foreach (DateTime denied in this.deniedList)
            {
                if (start < denied)
                {
                    // A denial moves the start only when it is the first denial overall, lies
                    // after start, and comes before the start chosen from usage.
                    if ((index == 0) && (denied < actualStart))
                    {
                        actualStart = denied;
                    }
                    if (denied <= end)
                    {
                        index++;
                        continue;
                    }
                    deniedEndIndex = index;
                    break;
                }
                deniedStartIndex++;
                index++;
            }
            if (-1 == deniedEndIndex)
            {
                //最終位置指定
                deniedEndIndex = this.deniedList.Count - 1;
            }
            if (0 <= deniedEndIndex)
            {
                // The later of the usage end and the denial end becomes the end of the range.
                if (actualEnd < this.deniedList[deniedEndIndex])
                {
                    //実際の結果終了時点
                    actualEnd = this.deniedList[deniedEndIndex];
                }
            }

            // The range is empty only when neither list has anything after start.
            if (((usageStartIndex == this.usageList.Count) && (deniedStartIndex == this.deniedList.Count)))
            {
                //データが存在しない
                startBorder = start;
                endBorder = end;

                return false;
            }
            else
            {
                //有効
                startBorder = DateTimeHelper.GetCurrentBorder(actualStart, unit);
                endBorder = DateTimeHelper.GetNextBorder(actualEnd, unit);

                return true;
            }
        }
        /// <summary>
        /// 使用結果を取得する
        /// </summary>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        /// <param name="unit">曜日時間単位</param>
        internal UsageResult GetUsageResult(DateTime start, DateTime end, ShowResultSettings.Unit unit)
        {
            DateTime startBorder;
            DateTime endBorder;
            int usageStartIndex;
            int deniedStartIndex;
            int usageEndIndex;
            int deniedEndIndex;

            // A null result means neither list has data after start.
            if (!GetUsageTimeRange(start, end, unit, out startBorder, out endBorder, out usageStartIndex, out deniedStartIndex, out usageEndIndex, out deniedEndIndex))
            {
                return null;
            }

            //開始位置のカウントを先に取得する
            int preCount = 0;
            if (0 < this.usageList.Count)
            {
                // Seeds the running count with the level in force when the first bucket opens: the
                // first entry if none lies at or before start, otherwise the last one that does.
                // With an empty list the seed stays 0.
                if (0 == usageStartIndex)
                {
                    preCount = this.usageList[usageStartIndex].UsedCount;
                }
                else if (0 < usageStartIndex)
                {
                    preCount = this.usageList[usageStartIndex - 1].UsedCount;
                }
            }

            List<int> usageResults = new List<int>();
            List<int> deniedResults = new List<int>();

            var tmpUsageStartIndex = usageStartIndex;
            var tmpDeniedStartIndex = deniedStartIndex;
            var tmpTime = startBorder;
            // When the data begin in the same unit as start, the first bucket opens at start
            // itself rather than at the unit border.
            if (startBorder == DateTimeHelper.GetCurrentBorder(start, unit))
            {
                tmpTime = start;
            }
            // One iteration per bucket; each adds exactly one value to each result list and moves
            // tmpTime to the next border.
            for (; tmpTime < endBorder; tmpTime = DateTimeHelper.GetNextBorder(tmpTime, unit))
            {
                // A change or denial exactly at tmpBorder belongs to this bucket, since the tests
                // below use a strict greater-than.
                DateTime tmpBorder = DateTimeHelper.GetNextBorder(tmpTime, unit);

                if (tmpUsageStartIndex < 0)
                {
                    //使用データがなくてuseStartIndex <= 0の場合のみここに入る
                    usageResults.Add(0);
                }
                else
                {
                    int tmpResult = preCount;
                    // The scan resumes where the previous bucket stopped; once the index passes
                    // usageEndIndex, no change falls in the bucket and it reports the carried
                    // level.
                    for (int i = tmpUsageStartIndex; i <= usageEndIndex; i++)
                    {
                        ChangeUsage change = this.usageList[i];
                        // The first change past this bucket's border is left for the next bucket.
                        if (tmpBorder < change.Time)
                        {
                            tmpUsageStartIndex = i;
                            break;
                        }
                        // A bucket reports its peak, the higher of the level it entered with and
                        // each level set inside it. Example: entering at 2 with changes to 5 then
                        // 1 gives 5.
                        if (tmpResult < change.UsedCount)
                        {
                            tmpResult = change.UsedCount;
                        }
                        // preCount follows the last change seen, so in that example the next
                        // bucket enters at 1, the level still in force.
                        preCount = change.UsedCount;
                        tmpUsageStartIndex = i + 1;
                    }
                    usageResults.Add(tmpResult);
                }

                if (tmpDeniedStartIndex < 0)
                {
                    //拒否データがなくてdeniedStartIndex <= 0の場合のみここに入る
                    deniedResults.Add(0);
                }
                else
                {
                    int tmpResult = 0;
                    // Denials are counted rather than peaked; the index persists across buckets so
                    // each denial is counted once, and those at or before start were already
                    // skipped through deniedStartIndex.
                    for (; tmpDeniedStartIndex <= deniedEndIndex; tmpDeniedStartIndex++)
                    {
                        DateTime denied = this.deniedList[tmpDeniedStartIndex];
                        if (tmpBorder < denied)
                        {
                            break;
                        }
                        tmpResult++;
                    }
                    deniedResults.Add(tmpResult);
                }
            }

            // The reported end is startBorder advanced one unit per bucket produced, not
            // endBorder.
            DateTime actualEnd = startBorder;
            for (int i = 0; i < Math.Min(usageResults.Count, deniedResults.Count); i++)
            {
                actualEnd = DateTimeHelper.GetNextBorder(actualEnd, unit);
            }

            return new UsageResult(this.Feature, usageResults, deniedResults, startBorder, actualEnd);
        }
        /// <summary>
        /// spanを加算する
        /// </summary>
        /// <param name="totalDict">合計ディクショナリ</param>
        /// <param name="user">ユーザー</param>
        /// <param name="start">開始日</param>
        /// <param name="end">終了日</param>
        private void AddSpan(Dictionary<User, UserTotalUsage> totalDict, User user, DateTime start, DateTime end)
        {
            // The first span for a user creates the entry; later spans add their length to its
            // Span.
            if (totalDict.TryGetValue(user, out UserTotalUsage result))
            {
                result.Span += end - start;
            }
            else
            {
                totalDict[user] = new UserTotalUsage(user, end - start);
            }
        }
        /// <summary>
        /// spanを追加する
        /// </summary>
        /// <param name="spanDict">spanディクショナリ</param>
        /// <param name="user">ユーザー</param>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        private void AddSpan(Dictionary<User, UsageByUser> spanDict, User user, DateTime start, DateTime end)
        {
            List<DateTimeSpan> spanList;
            // Each span is kept separately in the user's SpanList, and the UsageByUser is created
            // the first time the user appears.
            if (spanDict.TryGetValue(user, out UsageByUser usageByUser))
            {
                spanList = usageByUser.SpanList;
            }
            else
            {
                usageByUser = new UsageByUser(user);
                spanDict[user] = usageByUser;
                spanList = usageByUser.SpanList;
            }
            DateTimeSpan time = new DateTimeSpan
            {
                Start = start,
                End = end
            };
            spanList.Add(time);
        }
        /// <summary>
        /// 使用のエントリー
        /// </summary>
        /// <param name="spanDict">使用期間ディクショナリ</param>
        /// <param name="usage">変更ユーザー使用数</param>
        /// <param name="userUsageDict">ユーザー使用期間ディクショナリ</param>
        /// <param name="start">開始日時</param>
        private void entry(Dictionary<User, UsageByUser> spanDict, ChangeUserUsage usage, Dictionary<User, DateTime> userUsageDict, DateTime start)
        {
            // userUsageDict holds each user's open time, or DateTime.MinValue once the session is
            // closed. A second in-use event before a return moves the open time to the later
            // event.
            if (usage.InUse)
            {
                userUsageDict[usage.User] = usage.Time;
            }
            else
            {
                // A return with no earlier in-range event for this user means the session began
                // before start, so it is counted from start.
                if (!userUsageDict.TryGetValue(usage.User, out DateTime userStart))
                {
                    userStart = start;
                }
                // A return on an already closed session adds no span, so an extra return, such as
                // one written by a reset, is ignored.
                if (userStart != DateTime.MinValue)
                {
                    AddSpan(spanDict, usage.User, userStart, usage.Time);
                }
                userUsageDict[usage.User] = DateTime.MinValue;
            }
        }
        /// <summary>
        /// ユーザーごとの使用数 結果を取得する
        /// </summary>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        /// <param name="filter">NWフィルター</param>
        internal TotalUsageByUserResult GetTotalUsageByUserResult(DateTime start, DateTime end, NWFilter filter)
        {
            // The detailed spans are built first and each user's list is collapsed to its
            // TotalUsageTime; a null detail result passes through as null, and the total keeps the
            // requested start and end.
            UsageByUserResult tmpUsageByUserResult = GetUsageByUserResult(start, end, filter);
            if (null == tmpUsageByUserResult)
            {
                return null;
            }
            List<UserTotalUsage> totalUsageList = new List<UserTotalUsage>();
            foreach (var usageByUser in tmpUsageByUserResult.UserUsageSpanList)
            {
                totalUsageList.Add(new UserTotalUsage(usageByUser.User, usageByUser.TotalUsageTime));
            }
            return new TotalUsageByUserResult(this.feature, totalUsageList, start, end);
        }
        /// <summary>
        /// ユーザーごとの使用数結果を取得する
        /// </summary>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        /// <param name="filter">NWフィルター</param>
        internal UsageByUserResult GetUsageByUserResult(DateTime start, DateTime end, NWFilter filter)
        {
            // spanDict collects closed spans per user, userUsageDict tracks open sessions, and
            // seenUsers records who already had an event at or after start.
            var spanDict = new Dictionary<User, UsageByUser>();
            var userUsageDict = new Dictionary<User, DateTime>();
            var seenUsers = new HashSet<User>();

            //ユーザーごとの時間帯を作る
            bool seenBefore;
            foreach (ChangeUserUsage usage in this.userUsageList)
            {
                // Events before start are dropped, so a session opened before start is recognised
                // only by its return.
                if (usage.Time < start)
                {
                    continue;
                }
                // A null filter keeps every user.
                if ( (null != filter) && (!filter.IsTargetUser(usage.User)) )
                {
                    continue;
                }
                // seenBefore is true when this user already had an event in range.
                seenBefore = seenUsers.Contains(usage.User);
                seenUsers.Add(usage.User);

                // Past end, only a user's first event is still processed, and only if it is a
                // return. It closes a session that crosses end and has no earlier event in range,
                // using start as its open time and end as its close time.
                if ((end < usage.Time) && (seenBefore || usage.InUse))
                {
                    continue;
                }
                if (end < usage.Time)
                {
                    AddSpan(spanDict, usage.User, start, end);
                    continue;
                }

                entry(spanDict, usage, userUsageDict, start);
            }

            // Sessions still open after the scan run to end: in use at 10:00 with no return up to
            // an end of 17:00 gives 10:00 to 17:00. A user whose only events lie before start gets
            // no span.
            foreach (var userStartPair in userUsageDict)
            {
                if (userStartPair.Value != DateTime.MinValue)
                {
                    AddSpan(spanDict, userStartPair.Key, userStartPair.Value, end);
                }
            }

            // No user has a span, so null is returned.
            if (0 == spanDict.Count)
            {
                return null;
            }

            var usageSpan = spanDict.Select(pair => pair.Value);
            return new UsageByUserResult(this.feature, usageSpan.ToList());
        }
        /// <summary>
        /// 最初の利用時間を取得する
        /// </summary>
        internal DateTime FirstLoggedTime
        {
            get
            {
                // Each list's first element is taken as its earliest, following append order; with
                // all lists empty the result stays DateTime.MaxValue.
                var result = DateTime.MaxValue;

                //変更使用リストから取得
                var usage = this.usageList.FirstOrDefault();
                if ((null != usage) && (result > usage.Time))
                {
                    result = usage.Time;
                }

                //ユーザー使用リストから取得
                var userUsage = this.userUsageList.FirstOrDefault();
                if ((null != userUsage) && (result > userUsage.Time))
                {
                    result = userUsage.Time;
                }

                //拒否リストから取得
                var denied = this.deniedList.FirstOrDefault();
                // An empty denial list yields default(DateTime), which is why that value is
                // skipped.
                if ((default(DateTime) != denied) && (result > denied))
                {
                    result = denied;
                }

                return result;
            }
        }
        /// <summary>
        /// 最後の利用時間を取得する
        /// </summary>
        internal DateTime LastLoggedTime
        {
            get
            {
                // Each list's last element is taken as its latest; with all lists empty the result
                // stays DateTime.MinValue.
                var result = DateTime.MinValue;

                //変更使用リストから取得
                var usage = this.usageList.LastOrDefault();
                if ((null != usage) && (result < usage.Time))
                {
                    result = usage.Time;
                }

                //ユーザー使用リストから取得
                var userUsage = this.userUsageList.LastOrDefault();
                if ((null != userUsage) && (result < userUsage.Time))
                {
                    result = userUsage.Time;
                }

                //拒否リストから取得
                var denied = this.deniedList.LastOrDefault();
                if ((default(DateTime) != denied) && (result < denied))
                {
                    result = denied;
                }

                return result;
            }
        }
        /// <summary>
        /// ログに現れたユーザーを取得する
        /// </summary>
        /// <returns>ログに現れたユーザーのリスト</returns>
        internal User[] GetLoggedUsers()
        {
            // One user per event, repeats included; AnalyzedResults.GetLoggedUsers removes the
            // duplicates.
            return this.userUsageList.Select(userUsage => userUsage.User).ToArray();
        }
        /// <summary>
        /// 変更使用数のエントリー
        /// </summary>
        /// <param name="time">時刻</param>
        /// <param name="count">使用数</param>
        /// <param name="checkCount">チェック有無</param>
        internal void entryChangeUsage(DateTime time, int count, bool checkCount = false)
        {
            // With checkCount set, a level equal to the last recorded one is dropped. The first
            // entry is always recorded, and so is every entry when checkCount is false.
            if (checkCount && (null != this.usageList.FirstOrDefault()) && (count == this.usageList.Last().UsedCount))
            {
                //使用数が変わらないときには入力しない
            }
            else
            {
                this.usageList.Add(new ChangeUsage(time, count));
            }
        }
        /// <summary>
        /// 拒否のエントリー
        /// </summary>
        /// <param name="time">時刻</param>
        internal void entryDenied(DateTime time)
        {
            this.deniedList.Add(time);
        }
        /// <summary>
        /// 変更ユーザー使用のエントリー
        /// </summary>
        /// <param name="time">時刻</param>
        /// <param name="user">ユーザー</param>
        /// <param name="inUse">使用中</param>
        internal void entryChangeUserUsage(DateTime time, User user, bool inUse)
        {
            this.userUsageList.Add(new ChangeUserUsage(time, user, inUse));
        }
        /// <summary>
        /// ユーザー使用リセットのエントリー
        /// </summary>
        /// <param name="time">時刻</param>
        /// <param name="userList">ユーザーリスト</param>
        internal void entryResetUserUsage(DateTime time, List<User> userList)
        {
            // Each listed user gets a return event at the reset time, and a null list records
            // nothing; returns for users already closed add no span later in entry.
            if (null != userList)
            {
                foreach (User user in userList)
                {
                    this.userUsageList.Add(new ChangeUserUsage(time, user, false));
                }
            }
        }
    }
}
