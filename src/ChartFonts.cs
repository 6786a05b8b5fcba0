/*
 * Keeps the fonts for a chart's title, horizontal and vertical axis titles, axis labels and
 * legend, plus the label auto-fit settings for both axes. Each font is held as an
 * invariant-culture string and turned into a Font through one shared FontConverter each time it is
 * read. The constructor loads the strings from the application settings, SetDefault resets them
 * from the settings' default values, and SaveSettings writes them back and persists them.
 * ComplementFromChart fills only the missing values from a chart, FromChart reads every value, and
 * ToChart applies them; all three map "horizontal" and "vertical" to the X or Y axis by whether
 * the X axis is drawn vertically. EditFonts reads a chart into a separate instance, edits it in a
 * dialog, applies it on OK and then reloads this instance from the chart.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


namespace GarroRen
{
    /// <summary>
    /// アプリケーション全体のフォント設定
    /// </summary>
    internal class ChartFonts
    {
        /// <summary>
        /// タイトルフォント
        /// </summary>
        internal Font TitleFont {
            // Every read parses the stored string again, so each get returns a new Font object; if
            // the converter throws, or gives back something that is not a Font, the result is
            // null.
            get { return ConvertToFont(TitleFontString ); }
            // Assigning null stores an empty string, not null, because ConvertToString maps null
            // to "".
            set { TitleFontString = ConvertToString(value); }
        }

        /// <summary>
        /// 横軸校正フォント
        /// </summary>
        internal Font HorizontalAxisTitleFont {
            // Same string-backed pattern as TitleFont; a null result here is what
            // ComplementFromChart treats as "not set".
            get { return ConvertToFont(HorizontalAxisTitleFontString ); }
            set { HorizontalAxisTitleFontString = ConvertToString(value); }
        }

        /// <summary>
        /// 横軸目盛フォント
        /// </summary>
        internal Font HorizontalAxisLabelFont {
            get { return ConvertToFont(HorizontalAxisLabelFontString ); }
            set { HorizontalAxisLabelFontString = ConvertToString(value); }
        }

        /// <summary>
        /// 縦軸校正フォント
        /// </summary>
        internal Font VerticalAxisTitleFont {
            get { return ConvertToFont(VerticalAxisTitleFontString ); }
            set { VerticalAxisTitleFontString = ConvertToString(value); }
        }

        /// <summary>
        /// 縦軸目盛フォント
        /// </summary>
        internal Font VerticalAxisLabelFont {
            get { return ConvertToFont(VerticalAxisLabelFontString ); }
            set { VerticalAxisLabelFontString = ConvertToString(value); }
        }

        /// <summary>
        /// 凡例フォント
        /// </summary>
        internal Font LegendFont {
            // A null legend font makes ToChart leave every legend's font untouched.
            get { return ConvertToFont(LegendFontString ); }
            set { LegendFontString = ConvertToString(value); }
        }       // LegendFont

        /// <summary>
        /// タイトルフォント(文字列形式)
        /// </summary>
        private string TitleFontString { get; set; }

        /// <summary>
        /// 横軸校正フォント(文字列形式)
        /// </summary>
        private string HorizontalAxisTitleFontString { get; set; }

        /// <summary>
        /// 横軸目盛フォント(文字列形式)
        /// </summary>
        private string HorizontalAxisLabelFontString { get; set; }

        /// <summary>
        /// 縦軸校正フォント(文字列形式)
        /// </summary>
        private string VerticalAxisTitleFontString { get; set; }

        /// <summary>
        /// 縦軸目盛フォント(文字列形式)
        /// </summary>
        private string VerticalAxisLabelFontString { get; set; }

        /// <summary>
        /// 凡例フォント(文字列形式)
        /// </summary>
        private string LegendFontString { get; set; }


        /// <summary>
        /// 横軸の自動フィッティング
        /// </summary>
        internal ChartAutoFitLabel HorizontalAxisLabelAutoFit { get; set; }


        /// <summary>
        /// 縦軸の自動フィッティング
        /// </summary>
        internal ChartAutoFitLabel VerticalAxisLabelAutoFit { get; set; }


        /// <summary>
        /// One converter serves both directions; because only the invariant-string methods are
        /// used, a stored value such as a family name with a size like 9.75pt reads back the same
        /// whatever the user's culture and decimal separator.
        /// </summary>
        private FontConverter converter = new FontConverter();


        /// <summary>
        /// 文字列からフォントを生成する
        /// </summary>
        /// <param name="fontString"></param>
        /// <returns></returns>
        private Font ConvertToFont(string fontString)
        {
            // エラー発生時はフォントを直接代入することがあるので、
            // 文字列からフォントを作成できなくてもエラーにはせず、nullを返す
            try {
                // The `as` cast turns a non-Font or null conversion result into null instead of
                // throwing.
                return converter.ConvertFromInvariantString(fontString) as Font;
            }
            catch {
                // Every failure is swallowed so that a bad stored string behaves like a missing
                // one and can be filled from the chart later.
                return null;
            }
        }       // ConvertToFont


        /// <summary>
        /// フォントを文字列に変換する
        /// </summary>
        /// <param name="font"></param>
        /// <returns></returns>
        private string ConvertToString(Font font)
        {
            // Only a real font is serialized.
            if (font != null) {
                return converter.ConvertToInvariantString(font);
            }
            else {
                // An empty string, not null, is what SaveSettings will then write for a cleared
                // font.
                return "";
            }
        }       // ConvertToString


        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ChartFonts()
        {
            // The settings object is the shared default instance, so values read here are the ones
            // SaveSettings later overwrites and saves.
            Properties.Settings setting = Properties.Settings.Default;

            // フォント文字列の設定
            try {
                // Each font is read in its own try block so one missing setting leaves the others
                // loaded; a missing one stays null until ComplementFromChart or SetDefault fills
                // it.
                TitleFontString = setting.TitleFont;
            }
            catch (System.Configuration.SettingsPropertyNotFoundException) {
                // デフォルト値での新規作成時などに、設定値が見つからない場合がある。
                // この場合はnullを設定しておいて、デフォルト値は呼出し後に設定する
                TitleFontString = null;
            }       // try-catch
            try {
                HorizontalAxisTitleFontString = setting.HorizontalAxisTitleFont;
            }
            catch (System.Configuration.SettingsPropertyNotFoundException) {
                // デフォルト値での新規作成時などに、設定値が見つからない場合がある。
                // この場合はnullを設定しておいて、デフォルト値は呼出し後に設定する
                HorizontalAxisTitleFontString = null;
            }       // try-catch
            try {
                HorizontalAxisLabelFontString = setting.HorizontalAxisLabelFont;
            }
            catch (System.Configuration.SettingsPropertyNotFoundException) {
                // デフォルト値での新規作成時などに、設定値が見つからない場合がある。
                // この場合はnullを設定しておいて、デフォルト値は呼出し後に設定する
                HorizontalAxisLabelFontString = null;
            }       // try-catch
            try {
                VerticalAxisTitleFontString = setting.VerticalAxisTitleFont;
            }
            catch (System.Configuration.SettingsPropertyNotFoundException) {
                // デフォルト値での新規作成時などに、設定値が見つからない場合がある。
                // この場合はnullを設定しておいて、デフォルト値は呼出し後に設定する
                VerticalAxisTitleFontString = null;
            }       // try-catch
            try {
                VerticalAxisLabelFontString = setting.VerticalAxisLabelFont;
            }
            catch (System.Configuration.SettingsPropertyNotFoundException) {
                // デフォルト値での新規作成時などに、設定値が見つからない場合がある。
                // この場合はnullを設定しておいて、デフォルト値は呼出し後に設定する
                VerticalAxisLabelFontString = null;
            }       // try-catch

            // ラベルの自動フィッティング
            HorizontalAxisLabelAutoFit = new ChartAutoFitLabel();
            // These start as plain new instances, not values read from settings;
            // ComplementFromChart replaces either one whose Minimum is below 0.0001 with the chart
            // axis's own values.
            VerticalAxisLabelAutoFit = new ChartAutoFitLabel();

            try {
                // The legend font is loaded last, but the order does not matter because each
                // property is independent.
                LegendFontString = setting.LegendFont;
            }
            catch (System.Configuration.SettingsPropertyNotFoundException) {
                // デフォルト値での新規作成時などに、設定値が見つからない場合がある。
                // この場合はnullを設定しておいて、デフォルト値はChart描画時に設定する
                LegendFontString = null;
            }       // try-catch
        }       // ChartFonts


        /// <summary>
        /// デフォルト値に設定する
        /// </summary>
        internal void SetDefault()
        {
            // Fonts here come from each settings property's DefaultValue, the designed default,
            // not from the value currently stored.
            Properties.Settings setting = Properties.Settings.Default;

            // フォント
            TitleFontString = setting.Properties["TitleFont"].DefaultValue as string;
            // The lookup is by property name, so the string must match the settings property
            // exactly.
            HorizontalAxisTitleFontString = setting.Properties["HorizontalAxisTitleFont"].DefaultValue as string;
            HorizontalAxisLabelFontString = setting.Properties["HorizontalAxisLabelFont"].DefaultValue as string;
            VerticalAxisTitleFontString = setting.Properties["VerticalAxisTitleFont"].DefaultValue as string;
            VerticalAxisLabelFontString = setting.Properties["VerticalAxisLabelFont"].DefaultValue as string;

            // 横軸ラベルの自動フィッティング
            ChartAutoFitLabel hlAuto = new ChartAutoFitLabel();
            // Unlike the fonts, the auto-fit values come from the current settings values, not
            // from their DefaultValue.
            hlAuto.IsAutoFit = setting.HorizontalAxisAutoFit;
            hlAuto.Minimum = setting.HorizontalAxisAutoFitMin;
            hlAuto.Maximum = setting.HorizontalAxisAutoFitMax;
            // A new object is assigned instead of changing the existing one, so any object
            // previously read through this property is not modified.
            HorizontalAxisLabelAutoFit = hlAuto;

            // 縦軸ラベルの自動フィッティング
            ChartAutoFitLabel vlAuto = new ChartAutoFitLabel();
            vlAuto.IsAutoFit = setting.VerticalAxisAutoFit;
            vlAuto.Minimum = setting.VerticalAxisAutoFitMin;
            vlAuto.Maximum = setting.VerticalAxisAutoFitMax;
            VerticalAxisLabelAutoFit = vlAuto;

            // Restores the legend default the same way as the other fonts.
            LegendFontString =  setting.Properties["LegendFont"].DefaultValue as string;
        }       // SetDefault


        /// <summary>
        /// 設定を保存する
        /// </summary>
        internal void SaveSettings()
        {
            // Only the six font strings are written here; the auto-fit objects are not copied into
            // the settings by this method.
            Properties.Settings setting = Properties.Settings.Default;

            // フォント
            setting.TitleFont = TitleFontString;
            setting.HorizontalAxisTitleFont = HorizontalAxisTitleFontString;
            setting.HorizontalAxisLabelFont = HorizontalAxisLabelFontString;
            setting.VerticalAxisTitleFont = VerticalAxisTitleFontString;
            setting.VerticalAxisLabelFont = VerticalAxisLabelFontString;
            // A legend font that was never filled is written as null; one cleared through
            // LegendFont is written as "".
            setting.LegendFont = LegendFontString;

            // 次回起動時にも設定を有効にするため、設定を保存しておく
            setting.Save();
        }       // SaveSettings


        /// <summary>
        /// Chartのフォント設定を読み取る。
        /// フォント情報が設定されていないときは、既定の値で補完する
        /// </summary>
        /// <param name="chart">読み取り対象Chart</param>
        internal void ComplementFromChart(Chart chart)
        {
            // nullの場合は設定する
            // Title
            if (TitleFont == null) TitleFont = chart.Titles[0].Font;

            // 縦軸と横軸を入れ替えるかどうか
            Axis axisHorizontal, axisVertical;
            // The horizontal and vertical settings follow the axes as drawn, as in ToChart and
            // FromChart: a Bar or RangeBar chart draws its X axis vertically.
            if (ChartUtilities.IsXAxisVertical(chart)) {
                // 横向き棒グラフ
                axisVertical = chart.ChartAreas[0].AxisX;
                // For a horizontal bar chart the settings called horizontal come from the Y axis,
                // because X is drawn vertically.
                axisHorizontal = chart.ChartAreas[0].AxisY;
            }
            else {
                // 横向き棒グラフ以外
                axisVertical = chart.ChartAreas[0].AxisY;
                // For other chart types X is the horizontal axis and Y the vertical one.
                axisHorizontal = chart.ChartAreas[0].AxisX;
            }       // if-else

            // Each axis font is taken from the chart only when the stored one is missing or
            // unparsable; a loaded setting is kept.
            if (HorizontalAxisTitleFont == null) HorizontalAxisTitleFont = axisHorizontal.TitleFont;
            if (VerticalAxisTitleFont == null) VerticalAxisTitleFont = axisVertical.TitleFont;
            if (HorizontalAxisLabelFont == null) HorizontalAxisLabelFont = axisHorizontal.LabelStyle.Font;
            if (VerticalAxisLabelFont == null) VerticalAxisLabelFont = axisVertical.LabelStyle.Font;

            // ラベルの自動フィッティング
            if (HorizontalAxisLabelAutoFit.Minimum < 0.0001) HorizontalAxisLabelAutoFit = new ChartAutoFitLabel(axisHorizontal);
            // A Minimum below 0.0001 counts as unset: a Minimum of 0 is replaced by the axis's own
            // auto-fit values, while a Minimum of 6 keeps the stored object.
            if (VerticalAxisLabelAutoFit.Minimum < 0.0001) VerticalAxisLabelAutoFit = new ChartAutoFitLabel(axisVertical);

            // Legend
            // No Legendの場合は存在しないことがあるのでチェック
            if (LegendFont == null && chart.Legends.Count > 0) LegendFont = chart.Legends[0].Font;
        }       // ComplementFromChart


        /// <summary>
        /// Chartのフォント設定を読み取る
        /// </summary>
        /// <param name="chart">読み取り対象Chart</param>
        internal void FromChart(Chart chart)
        {
            // Assumes the chart has at least one title and one chart area; only the first of each
            // is read.
            TitleFont = chart.Titles[0].Font;

            // 縦軸と横軸を入れ替えるかどうか
            Axis axisHorizontal, axisVertical;
            // Same orientation test as ToChart, so the values read back land in the same
            // horizontal and vertical slots that were applied.
            if (ChartUtilities.IsXAxisVertical(chart)) {
                // 横向き棒グラフ
                axisVertical = chart.ChartAreas[0].AxisX;
                axisHorizontal = chart.ChartAreas[0].AxisY;
            }
            else {
                // 横向き棒グラフ以外
                axisVertical = chart.ChartAreas[0].AxisY;
                axisHorizontal = chart.ChartAreas[0].AxisX;
            }       // if-else

            // This uses the same mapping as ComplementFromChart. After ToChart, calling
            // FromChart gives back the same values.
            HorizontalAxisTitleFont = axisHorizontal.TitleFont;
            // Unlike ComplementFromChart, every value is overwritten regardless of what was
            // stored.
            VerticalAxisTitleFont = axisVertical.TitleFont;
            HorizontalAxisLabelFont = axisHorizontal.LabelStyle.Font;
            VerticalAxisLabelFont = axisVertical.LabelStyle.Font;

            // ラベルの自動フィッティング
            HorizontalAxisLabelAutoFit = new ChartAutoFitLabel(axisHorizontal);
            // The auto-fit objects are rebuilt from the axes every time, even when the stored ones
            // had valid values.
            VerticalAxisLabelAutoFit = new ChartAutoFitLabel(axisVertical);

            // Legend
            // No Legendの場合は存在しないことがあるのでチェック
            if (chart.Legends.Count > 0) LegendFont = chart.Legends[0].Font;
        }       // FromChart
         

        /// <summary>
        /// ChartにChartFonts設定を反映させる
        /// </summary>
        /// <param name="chart">反映対象Chart</param>
        internal void ToChart(Chart chart)
        {
            // Title
            chart.Titles[0].Font = TitleFont;

            // 縦軸と横軸を入れ替えるかどうか
            Axis[] axisVertical, axisHorizontal;
            // Both the primary and the secondary axis on each side get the same settings, so X2
            // and Y2 match X and Y.
            if (ChartUtilities.IsXAxisVertical(chart)) {
                // 横向き棒グラフ
                axisVertical = new Axis[] { chart.ChartAreas[0].AxisX, chart.ChartAreas[0].AxisX2 };
                axisHorizontal = new Axis[] { chart.ChartAreas[0].AxisY, chart.ChartAreas[0].AxisY2 };
            }
            else {
                // 横向き棒グラフ以外
                axisVertical = new Axis[] { chart.ChartAreas[0].AxisY, chart.ChartAreas[0].AxisY2 };
                axisHorizontal = new Axis[] { chart.ChartAreas[0].AxisX, chart.ChartAreas[0].AxisX2 };
            }       // if-else

            // The vertical settings go to both axes on the vertical side.
            foreach (Axis axis in axisVertical) {
                // 縦軸
                axis.TitleFont = VerticalAxisTitleFont;
                axis.LabelStyle.Font = VerticalAxisLabelFont;
                ChartAutoFitLabel auto = VerticalAxisLabelAutoFit;
                // The auto-fit flag and the min and max font sizes are copied one by one from the
                // stored object into the chart axis.
                axis.IsLabelAutoFit = auto.IsAutoFit;
                axis.LabelAutoFitMinFontSize = auto.Minimum;
                axis.LabelAutoFitMaxFontSize = auto.Maximum;
            }       // foreach
            // The horizontal settings are applied the same way to both axes on the horizontal
            // side.
            foreach (Axis axis in axisHorizontal) {
                // 横軸
                axis.TitleFont = HorizontalAxisTitleFont;
                // A null font from an unparsable string is assigned as it is; nothing is filled in
                // at this step.
                axis.LabelStyle.Font = HorizontalAxisLabelFont;
                ChartAutoFitLabel auto = HorizontalAxisLabelAutoFit;
                axis.IsLabelAutoFit = auto.IsAutoFit;
                axis.LabelAutoFitMinFontSize = auto.Minimum;
                axis.LabelAutoFitMaxFontSize = auto.Maximum;
            }       // foreach


            // Legend
            if (LegendFont != null) {
                // 存在する場合のみ
                foreach (Legend legend in chart.Legends) {
                    // 存在しない場合があるので、存在する場合のみ
                    legend.Font = LegendFont;
                }       // foreach
            }       // if

        }       // ToChart


        /// <summary>
        /// 凡例やタイトルのフォントを設定する機能
        /// </summary>
        internal void EditFonts(Chart chart, IWin32Window parent)
        {
            // A separate instance is edited so that cancelling the dialog leaves both this
            // instance and the chart unchanged.
            ChartFonts fonts = new ChartFonts();
            // Chartのフォントを読み込む
            fonts.FromChart(chart);

            // The dialog receives the fonts instance and edits it; the using block disposes the
            // form on either outcome.
            using (ChartFontsForm f = new ChartFontsForm(fonts)) {
                // Changes reach the chart only when the dialog returns OK.
                if (f.ShowDialog(parent) == DialogResult.OK) {
                    // Chartにフォント設定を反映させる
                    fonts.ToChart(chart);
                    // After applying, this instance is reloaded from the chart so that it holds
                    // the same values the chart now shows.
                    FromChart(chart);
                }
            }
        }       // EditFonts
    }       // ChartFonts


}       // GarroRen
