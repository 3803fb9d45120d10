/*
 * Holds five raw character pointers for the big font and SHX font names and paths and a cached
 * drawing path. The struct keeps only addresses, so the text must stay alive elsewhere.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AcPdfShxText
{
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    unsafe internal struct FontDef
    {
        public char* m_bigFontName;

        public char* m_bigFontPath;

        public char* m_cacheDwgPath;

        public char* m_shxFontName;

        public char* m_shxFontPath;
    }
}
