/*
 * Opaque 8-byte sequential struct marked as a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct AcDbTextStyleTableRecord
{
    private long _alignment;
}
