/*
 * Declares an opaque, sequential 8-byte value type marked as a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AcDbSymbolUtilities
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct Services
    {
        private long _alignment;
    }
}
