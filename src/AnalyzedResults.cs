/*
 * Collects parsed log events per feature and answers questions that span all features. Each event
 * is routed by its item's Feature to a FeatureResults that GetResults creates on first use, so
 * callers never register features first. A vendor reset reaches every already-known feature of
 * that vendor: it records a zero usage level and a return event for each listed user. The first
 * and last logged times and the logged users are folded over all per-feature results, and Clear
 * empties everything so a new analysis starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarroRen
{
    class AnalyzedResults
    {
        /// <summary>
        /// 結果ディクショナリ
        /// </summary>
        Dictionary<Feature, FeatureResults> resultDict = new Dictionary<Feature, FeatureResults>();
        /// <summary>
        /// 機能を取得する
        /// </summary>
        /// <returns>機能の配列</returns>
        internal Feature[] GetFeatures()
        {
            return this.resultDict.Keys.ToArray();
        }
        /// <summary>
        /// 機能の結果を取得する
        /// </summary>
        /// <param name="feature">機能</param>
        /// <returns>機能の結果</returns>
        internal FeatureResults GetResults(Feature feature)
        {
            // A feature seen for the first time gets an empty FeatureResults stored under it, so
            // every later event for that feature lands in the same object.
            if(!this.resultDict.TryGetValue(feature, out FeatureResults results))
            {
                results = new FeatureResults(feature);
                this.resultDict[feature] = results;
            }
            return results;
        }
        /// <summary>
        /// 使用数変更のエントリー
        /// </summary>
        /// <param name="item">NWLogのアイテム</param>
        /// <param name="count">カウント</param>
        internal void entryChangeUsage(NWLogItem item, int count)
        {
            this.GetResults(item.Feature).entryChangeUsage(item.Time, count);
        }
        /// <summary>
        /// 使用数リセットのエントリー
        /// </summary>
        /// <param name="time">時刻</param>
        /// <param name="vendor">ベンダー</param>
        /// <param name="resetUserDict">リセット対象ユーザーのディクショナリ</param>
        internal void entryResetUsage(DateTime time, Vendor vendor, Dictionary<Feature, List<User>> resetUserDict)
        {
            // Only features already present are reset, so a vendor's feature with no event yet
            // gets no entry. The body changes the FeatureResults values but not the dictionary, so
            // enumerating Keys while it runs is allowed.
            foreach (var feature in this.resultDict.Keys.Where(key => key.Vendor.CompareTo(vendor) == 0))
            {
                FeatureResults result = this.resultDict[feature];
                // Passing true records the zero level only when it differs from the last recorded
                // level, so a reset on an already idle feature adds no entry.
                result.entryChangeUsage(time, 0, true);
                // A feature missing from resetUserDict leaves userList null, which
                // entryResetUserUsage skips, so only the zero level is recorded.
                resetUserDict.TryGetValue(feature, out List<User> userList);
                result.entryResetUserUsage(time, userList);
            }
        }
        /// <summary>
        /// ログの最初の時刻を取得する
        /// </summary>
        internal DateTime LoggedFirstTime
        {
            get
            {
                // With no features, or only empty ones, this stays DateTime.MaxValue.
                DateTime result = DateTime.MaxValue;
                foreach (var featurePair in this.resultDict)
                {
                    var time = featurePair.Value.FirstLoggedTime;
                    if (time < result)
                    {
                        result = time;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// ログの最後の時刻を取得する
        /// </summary>
        internal DateTime LoggedLastTime
        {
            get
            {
                // With no features, or only empty ones, this stays DateTime.MinValue.
                DateTime result = DateTime.MinValue;
                foreach (var featurePair in this.resultDict)
                {
                    var time = featurePair.Value.LastLoggedTime;
                    if (time > result)
                    {
                        result = time;
                    }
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
            // The set drops a user who appears in several features or events, using User's own
            // equality; the array follows the set's order, not log order.
            HashSet<User> result = new HashSet<User>();

            foreach (var featurePair in this.resultDict)
            {
                result.UnionWith(featurePair.Value.GetLoggedUsers());
            }

            return result.ToArray();
        }
        /// <summary>
        /// 拒否のエントリー
        /// </summary>
        /// <param name="item">NWLogのアイテム</param>
        internal void entryDenied(NWLogItem item)
        {
            this.GetResults(item.Feature).entryDenied(item.Time);
        }
        /// <summary>
        /// 変更ユーザー使用のエントリー
        /// </summary>
        /// <param name="item">NWLogのアイテム</param>
        /// <param name="inUse">利用中か</param>
        internal void entryChangeUserUsage(NWLogItem item, bool inUse)
        {
            this.GetResults(item.Feature).entryChangeUserUsage(item.Time, item.User, inUse);
        }
        /// <summary>
        /// 解析結果のクリア
        /// </summary>
        internal void Clear()
        {
            this.resultDict.Clear();
        }
    }
}
