using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace b
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
        private long _alignment;
    }
}
