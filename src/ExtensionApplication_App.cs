/*
 * AutoCAD extension entry point: Initialize and Terminate call Module1's markup-host setup and
 * teardown.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;

public class ExtensionApplication_App : IExtensionApplication
{
    public virtual void Initialize()
    {
        Module1.initializeDwfMarkupHost();
    }

    public virtual void Terminate()
    {
        Module1.terminateDwfMarkupHost();
    }
}
