using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Reserves 8 opaque bytes, laid out sequentially, for a native C++ class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct WindowHandle
{
    private long _alignment;
}
