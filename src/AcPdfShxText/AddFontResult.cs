/*
 * Declares an opaque 8-byte native value type with nothing readable from managed code.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AcPdfShxText
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct AddFontResult
    {
        private long _alignment;
    }
}
