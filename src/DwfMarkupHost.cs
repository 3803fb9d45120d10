/*
 * Empty IDwfMarkupHost implementation whose only member is a parameterless constructor.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Underlay.PdfServices;

using Autodesk.AutoCAD.Runtime;

unsafe internal class DwfMarkupHost : IDwfMarkupHost
{
    public DwfMarkupHost()
        : base()
    { }


}
