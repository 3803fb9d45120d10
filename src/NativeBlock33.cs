using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque 33-byte native-layout value type marked UnsafeValueType; no readable fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock33
{
    private long _alignment;
}
