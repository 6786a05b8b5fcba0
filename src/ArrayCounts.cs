namespace GarroRen
{
    /// <summary>
    /// 配列カウント
    /// 行数と列数のみを持つ
    /// 構造体なので、ディープコピーが必要
    /// </summary>
    struct ArrayCounts
    {
        /// <summary>
        /// 行数
        /// </summary>
        internal int RowCount;
        /// <summary>
        /// 列数
        /// </summary>
        internal int ColumnCount;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="rows">行数</param>
        /// <param name="columns">列数</param>
        internal ArrayCounts(int rows, int columns)
        {
            // Values are stored as given, with no range check.
            this.RowCount = rows;
            this.ColumnCount = columns;
        }
        /// <summary>
        /// カラム全セル数(行数*列数)
        /// </summary>
        internal int CellCount
        {
            get
            {
                // With a 2 by 3 grid this gives 6 cells.
                return this.RowCount * this.ColumnCount;
            }
        }
    }
}
