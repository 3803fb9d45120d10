/*
 * Declares an opaque 8-byte native value type whose single long field is private.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace c.d.__l2
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cw
    {
        private long _alignment;
    }
}
