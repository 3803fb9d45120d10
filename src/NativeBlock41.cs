using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque 41-byte native-layout value type marked UnsafeValueType; no readable fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock41
{
    private long _alignment;
}
