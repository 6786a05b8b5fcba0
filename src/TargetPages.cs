/*
 * Holds which pages to output, all, the current one or a typed list, together with the zero-based
 * page indices that go with the choice. SetTargetPages parses text such as "1,3-5", checks each
 * page against the page count, and replaces SpecifiedPages only when the whole text is valid.
 * SetTargetPageAll fills the list with every index, while SetTargetPageCurrent changes only the
 * mode and leaves the list as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarroRen
{
    /// <summary>
    /// 出力対象項目
    /// </summary>
    enum TargetPage
    {
        All,
        Current,
        Specified
    }
    /// <summary>
    /// 出力対象ページ設定の結果
    /// </summary>
    enum SetTargetPagesResult
    {
        OK,
        InvalidPage,
        InvalidFormat
    }
    /// <summary>
    /// 出力対象項目のクラス
    /// </summary>
    class TargetPages
    {
        /// <summary>
        /// 出力対象項目を取得する
        /// </summary>
        internal TargetPage TargetPage
        {
            get;
            private set;
        }
        /// <summary>
        /// 出力対象項目を全てに設定する
        /// </summary>
        /// <param name="pageCount">ページ数</param>
        internal void SetTargetPageAll(int pageCount)
        {
            this.TargetPage = TargetPage.All;
            this.SpecifiedPages.Clear();
            // A pageCount of 0 or less leaves the list empty.
            for (int i = 0; i < pageCount; i++)
            {
                this.SpecifiedPages.Add(i);
            }
        }
        /// <summary>
        /// 出力対象項目を現在表示に設定する
        /// </summary>
        internal void SetTargetPageCurrent()
        {
            this.TargetPage = TargetPage.Current;
        }
        /// <summary>
        /// 出力対象ページを追加する
        /// </summary>
        /// <param name="pages">出力対象ページのリスト</param>
        /// <param name="page">出力対象ページ</param>
        /// <param name="pageCount">ページ数</param>
        /// <returns></returns>
        private SetTargetPagesResult addPage(List<int> pages, int page, int pageCount)
        {
            // Pages arrive one-based and are stored zero-based: with 5 pages, page 3 is stored as
            // 2, while 0 or 6 is InvalidPage.
            if ((page < 1) || (page > pageCount))
            {
                return SetTargetPagesResult.InvalidPage;
            }
            pages.Add(page - 1);
            return SetTargetPagesResult.OK;
        }
        /// <summary>
        /// 出力対象ページを文字列から追加する
        /// </summary>
        /// <param name="pages">出力対象ページのリスト</param>
        /// <param name="pageString">出力対象ページ文字列</param>
        /// <param name="pageCount">ページ数</param>
        /// <returns></returns>
        private SetTargetPagesResult addPageString(List<int> pages, string pageString, int pageCount)
        {
            // int.TryParse accepts surrounding whitespace and a leading plus sign, so " 3" is page
            // 3; other non-numeric text is InvalidFormat.
            if (!int.TryParse(pageString, out int page))
            {
                return SetTargetPagesResult.InvalidFormat;
            }
            return addPage(pages, page, pageCount);
        }
        /// <summary>
        /// 出力対象ページ 指定ページによって出力対象ページを設定する
        /// </summary>
        /// <param name="formatted">指定ページ</param>
        /// <param name="pageCount">ページ数</param>
        internal SetTargetPagesResult SetTargetPages(string formatted, int pageCount)
        {
            List<int> pages = new List<int>();

            // The mode becomes Specified before parsing, so it stays Specified even when the text
            // is rejected, while SpecifiedPages keeps its old contents.
            TargetPage = TargetPage.Specified;

            // formatted must not be null, because Split is called on it directly.
            string[] parts = formatted.Split(',');
            if (null == parts)
            {
                return SetTargetPagesResult.InvalidFormat;
            }

            foreach (string part in parts)
            {
                // Empty parts from doubled or trailing commas, as in "1,,3,", are skipped.
                if (!string.IsNullOrEmpty(part))
                {
                    // The hyphen count picks the form: none is a single page, one is a range, more
                    // is InvalidFormat. A leading minus, as in "-3", is read as a range with an
                    // empty lower bound and fails to parse.
                    int hyphenCount = part.Count(c => c == '-');
                    switch (hyphenCount)
                    {
                        case 0:
                            SetTargetPagesResult result = this.addPageString(pages, part, pageCount);
                            if(result != SetTargetPagesResult.OK)
                            {
                                return result;
                            }
                            break;
                        case 1:
                            string[] array = part.Split('-');
                            if (array.Length != 2)
                            {
                                return SetTargetPagesResult.InvalidFormat;
                            }
                            if (!int.TryParse(array[0], out int lower) || !int.TryParse(array[1], out int upper))
                            {
                                return SetTargetPagesResult.InvalidFormat;
                            }
                            // A range needs its lower bound below its upper bound, so "3-3" and
                            // "5-2" are rejected, while "2-4" adds indices 1, 2 and 3.
                            if (lower >= upper)
                            {
                                return SetTargetPagesResult.InvalidFormat;
                            }
                            // The first page out of range stops the whole call with InvalidPage.
                            for (int i = lower; i <= upper; i++)
                            {
                                 result = this.addPage(pages, i, pageCount);
                                if (result != SetTargetPagesResult.OK)
                                {
                                    return result;
                                }
                            }
                            break;
                        default:
                            return SetTargetPagesResult.InvalidFormat;
                    }
                }
            }

            // Duplicates are removed in first-occurrence order: "3,1-3" collects 2, 0, 1, 2 and
            // stores 2, 0, 1.
            this.SpecifiedPages.Clear();
            foreach (int page in pages.Distinct())
            {
                this.SpecifiedPages.Add(page);
            }

            return SetTargetPagesResult.OK;
        }
        /// <summary>
        /// 指定ページを取得する
        /// </summary>
        internal List<int> SpecifiedPages
        {
            get;
        } = new List<int>();
    }
}
