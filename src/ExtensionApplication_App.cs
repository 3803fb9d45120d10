using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

public class ExtensionApplication_App : IExtensionApplication
{
    public virtual void Initialize()
    {
    }

    public virtual void Terminate()
    {
    }
}
