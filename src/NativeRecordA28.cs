using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Opaque 28-byte native-layout value type with no readable fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeRecordA28
{
    private int _alignment;
}
