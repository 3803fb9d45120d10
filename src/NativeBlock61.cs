using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque 61-byte native-layout value type marked UnsafeValueType; no readable fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 61)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock61
{
    private long _alignment;
}
