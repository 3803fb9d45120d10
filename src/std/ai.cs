/*
 * Declares an opaque 8-byte native value type with no accessible members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ai
    {
        private long _alignment;
    }
}
