/*
 * Holds a PDF page's number and its width and height in sequential layout, matching the fields the
 * example fills before notifying the pages task.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AcDwfMarkupCoreServices
{
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct PdfPageInfo
    {
        public int m_pageNumber;

        public double m_width;

        public double m_height;
    }
}
