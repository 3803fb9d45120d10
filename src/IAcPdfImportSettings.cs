/*
 * Reserves 8 opaque bytes for a native C++ class value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IAcPdfImportSettings
{
    private long _alignment;
}
