/*
 * Reserves 8 opaque bytes for a native C++ class value in the CrtImplementationDetails namespace.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CrtImplementationDetails
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ThisModule
    {
        private long _alignment;
    }
}
