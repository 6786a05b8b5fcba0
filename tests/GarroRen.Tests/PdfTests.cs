/*
 * Checks the sheets NWImage.SavePDF writes by reading their drawing operators back with PdfSharp,
 * and also checks the PageSettingsForm dialog and ChartUtilities.GetChartImageStreams behind it.
 * SaveAllPages builds a chart running from January 1 to June 1, which is five pages. ImageOrigins
 * treats the translation of each "cm" operator as the place where one page image is drawn. The
 * tests compare these origins to tell the down-first order (Tateyoko) from the across-first order
 * (Yokotate).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;

namespace GarroRen.Tests
{
    public class PdfTests
    {
        /// <summary>
        /// Saves a five-month chart paged by one month, all pages, two by two on A4 landscape.
        /// </summary>
        static PdfDocument SaveAllPages(PageOrder order)
        {
            var chart = new Chart();
            chart.Titles.Add("cad");
            var area = chart.ChartAreas.Add("ChartArea1");
            area.AxisX.Minimum = new DateTime(2026, 1, 1).ToOADate();
            area.AxisX.Maximum = new DateTime(2026, 6, 1).ToOADate();
            var axes = new ChartAxes(area.AxisX) { UseDefaultValue = false };

            var settings = new PageSettings { Landscape = true, PageOrder = order, ArrayCounts = new ArrayCounts(2, 2) };
            settings.TargetPages.SetTargetPageAll(5);

            string path = Path.GetTempFileName();
            var image = new NWImage();
            // OutputPath is not public, so it is set by reflection, and SavePDF writes to the
            // temporary file.
            typeof(NWImage).GetProperty("OutputPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(image, path);
            image.SavePDF(chart, axes, settings, 5);
            var doc = PdfReader.Open(path, PdfDocumentOpenMode.Import);
            File.Delete(path);
            return doc;
        }

        static List<PointF> ImageOrigins(PdfPage page)
        {
            var origins = new List<PointF>();
            foreach (CObject o in ContentReader.ReadContent(page))
            {
                // A "cm" operator's six operands form the matrix a b c d e f, and e and f are its
                // translation. PDF Y grows upward, so a smaller Y means an image placed lower on
                // the sheet.
                if (o is COperator op && op.OpCode.Name == "cm")
                {
                    origins.Add(new PointF((float)Number(op.Operands[4]), (float)Number(op.Operands[5])));
                }
            }
            return origins;
        }

        /// <summary>
        /// An operand can be written as an integer or as a real, and both are read as double. Any
        /// other kind fails the cast.
        /// </summary>
        static double Number(CObject o) => o is CReal r ? r.Value : ((CInteger)o).Value;

        [Fact]
        public void FourPagesASheetThenANewSheetDownFirst()
        {
            var doc = SaveAllPages(PageOrder.Tateyoko);
            // With five pages and a 2 × 2 grid, the first sheet holds four images and the second
            // holds the one left over.
            Assert.Equal(2, doc.PageCount);
            Assert.True(doc.Pages[0].Width.Point > doc.Pages[0].Height.Point);
            var first = ImageOrigins(doc.Pages[0]);
            Assert.Equal(4, first.Count);
            // Down first: the second image keeps the X of the first and sits lower, and the third
            // starts a new column to the right.
            Assert.Equal(first[0].X, first[1].X);
            Assert.True(first[1].Y < first[0].Y);
            Assert.True(first[2].X > first[0].X);
            Assert.Single(ImageOrigins(doc.Pages[1]));
        }

        /// <summary>
        /// Opens the page settings dialog as NWImage does, types the grid counts when given and
        /// presses OK.
        /// </summary>
        static PageSettings ChoosePageSettings(int pageCount, string columns, string rows)
        {
            var settings = new PageSettings();
            // ShowDialog blocks this thread, so the WinForms timer fills in the dialog and clicks
            // OK on its Tick. The Tick returns until the form is visible and stops itself, so OK
            // is pressed once.
            using (var timer = new Timer { Interval = 50 })
            using (var dlg = new PageSettingsForm(settings, pageCount))
            {
                timer.Tick += (s, e) =>
                {
                    if (!dlg.Visible)
                    {
                        return;
                    }
                    timer.Stop();
                    // With null counts, the grid values are left as the dialog shows them.
                    if (columns != null)
                    {
                        dlg.Controls.Find("textBox_colcount", true).Single().Text = columns;
                        dlg.Controls.Find("textBox_rowcount", true).Single().Text = rows;
                    }
                    ((Button)dlg.Controls.Find("button_ok", true).Single()).PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            }
            return settings;
        }

        [Fact]
        public void ASinglePageIsNotTiledByTheGridOfAnEarlierSave()
        {
            // Each call starts from a new PageSettings. The one-page dialog, with nothing typed,
            // must give one cell even after the first dialog chose 2 × 2.
            Assert.Equal(4, ChoosePageSettings(3, "2", "2").ArrayCounts.CellCount);
            Assert.Equal(1, ChoosePageSettings(1, null, null).ArrayCounts.CellCount);
        }

        [Fact]
        public void EachPageImageHoldsOnlyItsOwnPage()
        {
            var chart = new Chart();
            var area = chart.ChartAreas.Add("ChartArea1");
            area.AxisX.Minimum = new DateTime(2026, 1, 1).ToOADate();
            area.AxisX.Maximum = new DateTime(2026, 4, 1).ToOADate();
            var series = chart.Series.Add("s");
            series.ChartType = SeriesChartType.Line;
            for (int day = 1; day <= 31; day++)
            {
                series.Points.AddXY(new DateTime(2026, 1, day).ToOADate(), day % 5);
            }
            var axes = new ChartAxes(area.AxisX) { UseDefaultValue = false };

            // Data lies only in January of a three-page chart. Each stream of the three-page
            // render must equal, byte for byte, the same page rendered alone, so one page's image
            // carries nothing from the others.
            var all = ChartUtilities.GetChartImageStreams(chart, axes, new List<int> { 0, 1, 2 }, 3);
            for (int page = 0; page < 3; page++)
            {
                var alone = ChartUtilities.GetChartImageStreams(chart, axes, new List<int> { page }, 3)[0];
                Assert.Equal(((MemoryStream)alone).ToArray(), ((MemoryStream)all[page]).ToArray());
            }
        }

        [Fact]
        public void AcrossFirstFillsARowBeforeMovingDown()
        {
            // Across first: the second image keeps the Y of the first and moves right, and the
            // third returns to the first X one row lower.
            var first = ImageOrigins(SaveAllPages(PageOrder.Yokotate).Pages[0]);
            Assert.Equal(first[0].Y, first[1].Y);
            Assert.True(first[1].X > first[0].X);
            Assert.Equal(first[0].X, first[2].X);
            Assert.True(first[2].Y < first[0].Y);
        }
    }
}
