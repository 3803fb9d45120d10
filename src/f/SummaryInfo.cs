/*
 * Declares an opaque 8-byte native C++ class type with no accessible members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace f
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SummaryInfo
    {
        private long _alignment;
    }
}
