namespace GarroRen
{
    /// <summary>
    /// ページの並び順
    /// Tateyoko: 縦に並べてから横へ、Yokotate: 横に並べてから縦へ
    /// </summary>
    enum PageOrder
    {
        Tateyoko,
        Yokotate
    }
    /// <summary>
    /// ページ設定のクラス
    /// </summary>
    class PageSettings
    {
        /// <summary>
        /// 横向きか否か
        /// </summary>
        internal bool Landscape
        {
            // Defaults to portrait.
            get;
            set;
        } = false;
        /// <summary>
        /// ページオーダーを取得/設定する
        /// </summary>
        internal PageOrder PageOrder
        {
            // Left unset, this takes the default value of the PageOrder enum.
            get;
            set;
        }
        /// <summary>
        /// 用紙の種類を取得/設定する
        /// </summary>
        internal System.Drawing.Printing.PaperKind PaperKind
        {
            get;
            set;
        } = System.Drawing.Printing.PaperKind.A4;
        /// <summary>
        /// 出力対象項目を取得する
        /// </summary>
        internal TargetPages TargetPages
        {
            get;
        } = new TargetPages();
        /// <summary>
        /// ページの行列を取得/設定する
        /// </summary>
        internal ArrayCounts ArrayCounts
        {
            // A struct, so reading this property returns a copy, and setting a field on that copy
            // does not change the settings. Assign a whole new value instead.
            get;
            set;
        } = new ArrayCounts(1, 1);
    }
}
