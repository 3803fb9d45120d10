// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Underlay.PdfServices): only what the module uses.
using System;

namespace Autodesk.AutoCAD.Underlay.PdfServices
{
    public interface IDwfMarkupHost
    {
    }

    public static class DwfMarkup
    {
        public static IDwfMarkupHost Host { get; set; }
    }

    public class PdfPage
    {
        public int PageNumber { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }

    public delegate void PageReadyHandler(PdfPage page);

    public delegate void FinishedHandler();

    public interface IGetPdfPagesTask : IDisposable
    {
        bool IsFinished { get; }

        event PageReadyHandler PageReady;

        event FinishedHandler Finished;
    }
}
