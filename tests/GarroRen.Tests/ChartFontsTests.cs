/*
 * Tests ChartFonts, which carries the title, axis and legend fonts and the label auto-fit
 * settings. ToChart writes them to a chart, FromChart reads them back, ComplementFromChart fills
 * only the unset ones, and SetDefault clears them. NewChart builds the smallest chart with a
 * title, legend, chart area and one series.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace GarroRen.Tests
{
    public class ChartFontsTests
    {
        static Chart NewChart(SeriesChartType type)
        {
            var chart = new Chart();
            chart.Titles.Add("title");
            chart.Legends.Add("Legend1");
            chart.ChartAreas.Add("ChartArea1");
            chart.Series.Add("s").ChartType = type;
            return chart;
        }

        [Fact]
        public void FontsGoToTheChartAndComeBack()
        {
            var fonts = new ChartFonts();
            // Filling from a chart first gives every font a value, so only the fonts set below
            // differ from the chart's own.
            fonts.ComplementFromChart(NewChart(SeriesChartType.Line));
            fonts.TitleFont = new Font(FontFamily.GenericSansSerif, 15f);
            fonts.HorizontalAxisTitleFont = new Font(FontFamily.GenericSansSerif, 11f);
            fonts.VerticalAxisLabelFont = new Font(FontFamily.GenericSansSerif, 7f);
            fonts.LegendFont = new Font(FontFamily.GenericSansSerif, 13f);
            fonts.HorizontalAxisLabelAutoFit = new ChartAutoFitLabel { IsAutoFit = false, Minimum = 8, Maximum = 20 };

            var chart = NewChart(SeriesChartType.Line);
            fonts.ToChart(chart);
            var area = chart.ChartAreas[0];
            Assert.Equal(15f, chart.Titles[0].Font.Size);
            Assert.Equal(11f, area.AxisX.TitleFont.Size);
            // The vertical label font also reaches the secondary Y axis, and the horizontal
            // auto-fit setting reaches both X axes.
            Assert.Equal(7f, area.AxisY2.LabelStyle.Font.Size);
            Assert.Equal(13f, chart.Legends[0].Font.Size);
            Assert.False(area.AxisX2.IsLabelAutoFit);
            Assert.Equal(20, area.AxisX.LabelAutoFitMaxFontSize);

            var back = new ChartFonts();
            // Reading the chart back returns the values written, including the auto-fit minimum.
            back.FromChart(chart);
            Assert.Equal(11f, back.HorizontalAxisTitleFont.Size);
            Assert.Equal(7f, back.VerticalAxisLabelFont.Size);
            Assert.Equal(8, back.HorizontalAxisLabelAutoFit.Minimum);
        }

        [Fact]
        public void DefaultsComeFromTheSettingsAndUnsetFontsFromTheChart()
        {
            var fonts = new ChartFonts();
            fonts.TitleFont = new Font(FontFamily.GenericSansSerif, 30f);
            fonts.SetDefault();
            // SetDefault leaves the title font unset and turns vertical auto-fit on.
            Assert.Null(fonts.TitleFont);
            Assert.True(fonts.VerticalAxisLabelAutoFit.IsAutoFit);

            var chart = NewChart(SeriesChartType.Line);
            // Unset values are then taken from the chart, such as its title font and the Y axis
            // auto-fit maximum.
            fonts.ComplementFromChart(chart);
            Assert.Equal(chart.Titles[0].Font.Size, fonts.TitleFont.Size);
            Assert.Equal(chart.ChartAreas[0].AxisY.LabelAutoFitMaxFontSize, fonts.VerticalAxisLabelAutoFit.Maximum);
        }
    }
}
