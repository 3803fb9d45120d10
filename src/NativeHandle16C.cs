using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque 16-byte native-layout value type with no readable fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeHandle16C
{
    private long _alignment;
}
