// Stand-in for the C1.C1Pdf PDF library: only the members that NWImage calls, written on
// PDFsharp 6.2.4. Sizes and rectangles are in points (1/72 inch), the origin at the page's top left.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace C1.C1Pdf
{
    /// <summary>
    /// How DrawImage fits an image into its rectangle.
    /// </summary>
    public enum ImageSizeModeEnum
    {
        /// <summary>Scaled to fit inside the rectangle, keeping its aspect.</summary>
        Scale,
    }

    /// <summary>
    /// The document's properties written into the PDF on Save.
    /// </summary>
    public class DocumentInfo
    {
        public string Author { get; set; } = "";
        public string Creator { get; set; } = "";
        public string Title { get; set; } = "";
    }

    /// <summary>
    /// A PDF document that starts with one page. The paper kind and orientation give the size of
    /// the pages that nothing has been drawn on yet and of every page added after.
    /// </summary>
    public class C1PdfDocument : IDisposable
    {
        // Width and height in millimetres, portrait. B4 and B5 are the JIS sizes that PaperKind
        // names.
        static readonly Dictionary<PaperKind, SizeF> paperSizes = new Dictionary<PaperKind, SizeF>
        {
            { PaperKind.A3, new SizeF(297, 420) },
            { PaperKind.A4, new SizeF(210, 297) },
            { PaperKind.A5, new SizeF(148, 210) },
            { PaperKind.B4, new SizeF(257, 364) },
            { PaperKind.B5, new SizeF(182, 257) },
        };

        PdfDocument document = new PdfDocument();
        PdfPage currentPage;
        HashSet<PdfPage> drawnPages = new HashSet<PdfPage>();
        PaperKind paperKind = PaperKind.A4;
        bool landscape;

        public C1PdfDocument()
        {
            NewPage();
        }

        public DocumentInfo DocumentInfo { get; } = new DocumentInfo();

        public PaperKind PaperKind
        {
            get { return paperKind; }
            set { paperKind = value; ResizeBlankPages(); }
        }

        public bool Landscape
        {
            get { return landscape; }
            set { landscape = value; ResizeBlankPages(); }
        }

        /// <summary>
        /// The size of a page of the current paper kind and orientation, in points.
        /// </summary>
        public SizeF PageSize
        {
            get
            {
                SizeF mm = paperSizes[paperKind];
                float width = (float)XUnit.FromMillimeter(mm.Width).Point;
                float height = (float)XUnit.FromMillimeter(mm.Height).Point;
                return landscape ? new SizeF(height, width) : new SizeF(width, height);
            }
        }

        /// <summary>
        /// The whole page, in points.
        /// </summary>
        public RectangleF PageRectangle => new RectangleF(PointF.Empty, PageSize);

        public void NewPage()
        {
            currentPage = document.AddPage();
            SetSize(currentPage);
        }

        void SetSize(PdfPage page)
        {
            SizeF size = PageSize;
            page.Width = XUnit.FromPoint(size.Width);
            page.Height = XUnit.FromPoint(size.Height);
        }

        void ResizeBlankPages()
        {
            foreach (PdfPage page in document.Pages)
            {
                if (!drawnPages.Contains(page))
                {
                    SetSize(page);
                }
            }
        }

        /// <summary>
        /// Draws the image on the current page, scaled to fit the rectangle with its aspect kept,
        /// and placed in the rectangle as the alignment says.
        /// </summary>
        public void DrawImage(Image img, RectangleF rc, ContentAlignment align, ImageSizeModeEnum mode)
        {
            float scale = Math.Min(rc.Width / img.Width, rc.Height / img.Height);
            float width = img.Width * scale;
            float height = img.Height * scale;

            float x = rc.X;
            if (align == ContentAlignment.TopCenter || align == ContentAlignment.MiddleCenter || align == ContentAlignment.BottomCenter)
            {
                x += (rc.Width - width) / 2;
            }
            else if (align == ContentAlignment.TopRight || align == ContentAlignment.MiddleRight || align == ContentAlignment.BottomRight)
            {
                x += rc.Width - width;
            }
            float y = rc.Y;
            if (align == ContentAlignment.MiddleLeft || align == ContentAlignment.MiddleCenter || align == ContentAlignment.MiddleRight)
            {
                y += (rc.Height - height) / 2;
            }
            else if (align == ContentAlignment.BottomLeft || align == ContentAlignment.BottomCenter || align == ContentAlignment.BottomRight)
            {
                y += rc.Height - height;
            }

            // PDFsharp reads a PNG without any font or GDI set-up, so every image goes in as PNG.
            using (var stream = new MemoryStream())
            {
                img.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                using (XImage ximage = XImage.FromStream(stream))
                using (XGraphics gfx = XGraphics.FromPdfPage(currentPage))
                {
                    gfx.DrawImage(ximage, x, y, width, height);
                }
            }
            drawnPages.Add(currentPage);
        }

        public void Save(string path)
        {
            document.Info.Author = DocumentInfo.Author;
            document.Info.Creator = DocumentInfo.Creator;
            document.Info.Title = DocumentInfo.Title;
            document.Save(path);
        }

        public void Dispose()
        {
            document.Dispose();
        }
    }
}
