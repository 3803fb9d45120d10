/*
 * Declares an opaque 8-byte native C++ class type whose only field is a private long.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AcDwfMarkupCoreServices
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IGetPdfPagesHandler
    {
        private long _alignment;
    }
}
