/*
 * Reserves 48 opaque bytes for a native C++ class; the long field sets 8-byte alignment.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct AcString
{
    private long _alignment;
}
