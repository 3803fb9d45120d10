using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque 60-byte native-layout value type marked UnsafeValueType; no readable fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 60)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock60
{
    private long _alignment;
}
