/*
 * Saves a chart to a file the user picks, as PNG, BMP or a PDF laid out by page settings.
 * SaveChartImage runs the flow: SelectPath shows the save dialog, sets OutputPath and Extension
 * from the chosen file and stores the extension for next time. The chart then either writes itself
 * directly, or a PageSettingsForm collects settings for SavePDF. The PDF path renders the chart
 * into EMF+ streams and draws them scaled onto C1PdfDocument pages, as a single image or as
 * several images in a grid.
 */
using C1.C1Pdf;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen
{
    class NWImage
    {
        /// <summary>
        /// An entry's position plus one becomes the dialog's filter index, e.g. "pdf" at position 2
        /// selects filter 3.
        /// </summary>
        static string[] extensions = { "png", "bmp", "pdf" };
        static string LastDataName = "SaveImage";
        static string LastDataFormat = "Format";

        /// <summary>
        /// Held without its dot; the constructor may replace this default with the stored value.
        /// </summary>
        string Extension { get; set; } = "png";

        internal NWImage()
        {
            GetLastData();
        }

        IWin32Window Parent { get; set; }
        string OutputPath {  get; set; }

        /// <summary>
        /// Ignores case, so a typed ".PDF" name still takes the PDF path.
        /// </summary>
        bool isPDF => String.Compare(Extension, "pdf", true) == 0;
        int FilterIndex
        {
            get
            {
                for (int ii = 0; ii < extensions.Length; ii++)
                {
                    if (String.Compare(extensions[ii], Extension, true) == 0)
                    {
                        return ii + 1;
                    }
                }
                // An unknown or empty extension falls back to the first filter.
                return 1;
            }
        }

        /// <summary>
        /// This comparison ignores case, as isPDF and FilterIndex do, so "PNG" or "BMP" is saved in
        /// that format. A PDF falls through to EmfPlus, but the PDF path always renders EmfPlus
        /// itself and never uses this.
        /// </summary>
        ChartImageFormat ChartImageFormat
        {
            get
            {
                if (0 == String.Compare(Extension, "bmp", true))
                {
                    return ChartImageFormat.Bmp;
                }
                if (0 == String.Compare(Extension, "png", true))
                {
                    return ChartImageFormat.Png;
                }
                return ChartImageFormat.EmfPlus;
            }
        }

        /// <summary>
        /// Reads the extension that SetLastData stored; if none is reported, the "png" default
        /// stays.
        /// </summary>
        void GetLastData()
        {
            using (var lastData = new LastData(LastDataName, forWrite: false))
            {
                if (lastData.GetString(LastDataFormat, out string format))
                {
                    Extension = format;
                }
            }
        }

        void SetLastData()
        {
            using (var lastData = new LastData(LastDataName, forWrite: true))
            {
                lastData.SetString(LastDataFormat, Extension);
            }
        }
        bool SelectPath()
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.DefaultExt = Extension;
                dlg.Title = GarroRen.Properties.Resources.SaveAsImage;
                dlg.Filter = GarroRen.Properties.Resources.SelectImageFilter;
                dlg.FilterIndex = FilterIndex;
                if (DialogResult.OK == dlg.ShowDialog(Parent))
                {
                    OutputPath = dlg.FileName;
                    // GetExtension returns the dot, e.g. ".pdf", which is trimmed below. A name
                    // with no extension leaves Extension empty and stores nothing, so isPDF is
                    // false and ChartImageFormat gives EmfPlus.
                    Extension = System.IO.Path.GetExtension(OutputPath);
                    if (!string.IsNullOrEmpty(Extension))
                    {
                        Extension = Extension.TrimStart('.');
                        SetLastData();
                    }
                    return true;
                }
                // Cleared on cancel so no earlier path stays set.
                OutputPath = null;
                return false;
            }
        }

        void SetPDFParameters(C1PdfDocument pdfDoc, PageSettings settings, string title)
        {
            // Paper size and orientation come from the settings form, so the page rectangle used
            // for layout follows them.
            pdfDoc.PaperKind = settings.PaperKind;
            pdfDoc.Landscape = settings.Landscape;
            pdfDoc.DocumentInfo.Author = Environment.UserName;
            pdfDoc.DocumentInfo.Creator = GarroRen.Properties.Resources.ProgramTitle;
            pdfDoc.DocumentInfo.Title = title;
        }
        void SavePDF(System.IO.Stream stream, PageSettings settings, string title)
        {
            using (var pdfDoc = new C1PdfDocument())
            {
                SetPDFParameters(pdfDoc, settings, title);
 
                // The caller rewinds the stream after SaveImage, so the image is read from its
                // start.
                using (var img = Image.FromStream(stream))
                {
                    pdfDoc.DrawImage(img, pdfDoc.PageRectangle, ContentAlignment.MiddleCenter, ImageSizeModeEnum.Scale);
                    pdfDoc.Save(OutputPath);
                }
            }
        }

        void SavePDF(System.IO.Stream[] streams, PageSettings settings, string title, int pageCount)
        {
            using (var pdfDoc = new C1PdfDocument())
            {
                SetPDFParameters(pdfDoc, settings, title);

                // Each cell is an equal share of the page, e.g. 2 columns and 3 rows on a 600 x
                // 900 page give 300 x 300 cells.
                SizeF layoutSizeF = new SizeF(pdfDoc.PageSize.Width / settings.ArrayCounts.ColumnCount, pdfDoc.PageSize.Height / settings.ArrayCounts.RowCount);
                int cellNoV = 0;
                int cellNoH = 0;
                int cellCount = 0;
                foreach (var stream in streams)
                {
                    // Once every cell of a page is used, a new page starts and the position
                    // returns to the top-left cell.
                    if (cellCount >= settings.ArrayCounts.CellCount)
                    {
                        pdfDoc.NewPage();
                        cellNoH = cellNoV = cellCount = 0;
                    }
                    PointF pointF = new PointF(layoutSizeF.Width * cellNoH, layoutSizeF.Height * cellNoV);
                    RectangleF rect = new RectangleF(pointF, layoutSizeF);
                    using (var img = Image.FromStream(stream))
                    {
                        pdfDoc.DrawImage(img, rect, ContentAlignment.MiddleCenter, ImageSizeModeEnum.Scale);
                    }
                    // Each stream is disposed right after drawing, so this method owns the streams
                    // it receives.
                    stream.Dispose();
                    // Tateyoko fills down a column before moving right, and the other order fills
                    // across a row before moving down. With 2 rows and 2 columns, Tateyoko visits
                    // (column, row) as (0,0), (0,1), (1,0), (1,1).
                    if (PageOrder.Tateyoko == settings.PageOrder)
                    {
                        cellNoV++;
                        if (cellNoV >= settings.ArrayCounts.RowCount)
                        {
                            cellNoV = 0;
                            cellNoH++;
                        }
                    }
                    else
                    {
                        cellNoH++;
                        if (cellNoH >= settings.ArrayCounts.ColumnCount)
                        {
                            cellNoH = 0;
                            cellNoV++;
                        }
                    }
                    cellCount++;
                }
                pdfDoc.Save(OutputPath);
            }
        }

        internal void SavePDF(Chart chart, ChartAxes chartAxes, PageSettings settings, int pageCount)
        {
            // A null chartAxes or the current-page choice saves one image of the chart as it is;
            // otherwise ChartUtilities supplies one stream per selected page.
            if (chartAxes == null || settings.TargetPages.TargetPage == TargetPage.Current)
            {
                using (var strm = new System.IO.MemoryStream())
                {
                    chart.SaveImage(strm, ChartImageFormat.EmfPlus);
                    strm.Position = 0;
                    SavePDF(strm, settings, ChartUtilities.GetTitleStrings(chart));
                }

            }
            else
            {
                SavePDF(ChartUtilities.GetChartImageStreams(chart, chartAxes, settings.TargetPages.SpecifiedPages, pageCount), settings, ChartUtilities.GetTitleStrings(chart), pageCount);
            }
        }

        internal void SaveChartImage(Chart chart)
        {
            // Null axes send any PDF made from here down the single-image path.
            SaveChartImage(chart, null, 1);
        }

        internal void SaveChartImage(Chart chart, ChartAxes chartAxes, int pageCount)
        {
            if (SelectPath())
            {
                if (isPDF)
                {
                    var settings = new PageSettings();
                    using (var dlg = new GarroRen.PageSettingsForm(settings, pageCount))
                    {
                        // The PDF is written only when the settings dialog is confirmed;
                        // cancelling there writes nothing, even though a path was chosen.
                        if (DialogResult.OK == dlg.ShowDialog(chart.Parent))
                        {
                            SavePDF(chart, chartAxes, settings, pageCount);
                        }
                    }
                }
                else
                    chart.SaveImage(OutputPath, ChartImageFormat);
            }
        }

    }
}
