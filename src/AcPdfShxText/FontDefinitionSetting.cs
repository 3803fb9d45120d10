/*
 * Pairs a font definition with an enabled flag, with the FontDef placed first in memory.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AcPdfShxText
{
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct FontDefinitionSetting
    {
        public FontDef m_fontDef;

        public bool m_isEnabled;
    }
}
