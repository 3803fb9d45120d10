/*
 * Declares an opaque 8-byte native C++ class type holding only a private long.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std.ah
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct _Bxty
    {
        private long _alignment;
    }
}
