using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Underlay.PdfServices;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

unsafe internal class DwfMarkupHost : IDwfMarkupHost
{
    public DwfMarkupHost()
        : base()
    { }


}
