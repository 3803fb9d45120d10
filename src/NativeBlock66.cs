using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque 66-byte native-layout value type marked UnsafeValueType; no readable fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 66)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock66
{
    private long _alignment;
}
