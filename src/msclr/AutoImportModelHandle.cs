/*
 * Opaque 8-byte native C++ class value in msclr; the test writes a GCHandle pointer into it.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace msclr
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct AutoImportModelHandle
    {
        private long _alignment;
    }
}
