/*
 * Wraps a native import-settings pointer as an IImportModel; the pointer is stored unchanged and
 * nothing in disposal releases it.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Underlay.PdfImport;

unsafe internal class AcPdfImportModel : IImportModel, IDisposable
{
    private IAcPdfImportSettings* m_pSettings;




    public AcPdfImportModel(IAcPdfImportSettings* pSettings)
    {
        this.m_pSettings = pSettings;
    }

    // Oup:void 
    private void ReleaseManaged()
    {
    }

    // Oup:void / Inp:bool disposing
    protected virtual void Dispose(bool disposing)
    {
        if ( disposing ) 
            ReleaseManaged();
    }

    // Oup:void 
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        // Keeps the instance reachable until Dispose has finished running.
        GC.KeepAlive(this);
    }

}
