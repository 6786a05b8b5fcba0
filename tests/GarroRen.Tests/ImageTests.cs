using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace GarroRen.Tests
{
    public class ImageTests
    {
        /// <summary>
        /// What SaveChartImage does once the dialog has given "x.BMP": the extension, without its dot,
        /// picks the format the chart is saved in.
        /// </summary>
        [Fact]
        public void AnUpperCaseBmpNameIsSavedAsABitmap()
        {
            var chart = new Chart();
            chart.ChartAreas.Add("ChartArea1");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".BMP");
            var image = new NWImage();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(NWImage).GetProperty("Extension", flags).SetValue(image, "BMP");
            var format = (ChartImageFormat)typeof(NWImage).GetProperty("ChartImageFormat", flags).GetValue(image);

            chart.SaveImage(path, format);
            byte[] bytes = File.ReadAllBytes(path);
            File.Delete(path);
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
        }
    }
}
