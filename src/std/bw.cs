/*
 * Declares an opaque 24-byte native value type, embedded as ISettingsManager.m_definitions.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct bw
    {
        private long _alignment;
    }
}
