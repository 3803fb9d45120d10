// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Underlay.PdfImport): only what the module uses.
namespace Autodesk.AutoCAD.Underlay.PdfImport
{
    public interface IImportModel
    {
    }
}
