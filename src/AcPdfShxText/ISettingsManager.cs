/*
 * Holds the PDF SHX text settings in native layout: a 24-byte opaque definitions block, two flags,
 * a sample-text pointer and a success threshold. The example fills this struct on the stack and
 * passes its address.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AcPdfShxText
{
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    unsafe internal struct ISettingsManager
    {
        public std.bw m_definitions;

        public bool m_isCreateTextOnCurrentLayer;

        public bool m_isBestFontMatch;

        public char* m_sampleText;

        public uint m_successThreshold;
    }
}
