/*
 * Declares an opaque 56-byte native value type; the Size attribute reserves more than its one long
 * field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    internal struct cb
    {
        private long _alignment;
    }
}
