// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Runtime): only what the module uses.
namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();

        void Terminate();
    }
}
