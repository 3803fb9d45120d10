/*
 * Declares an opaque, sequential 8-byte value type marked as a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct __std_exception_data
{
    private long _alignment;
}
