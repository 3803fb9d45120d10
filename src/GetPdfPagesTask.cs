/*
 * Tracks one page listing by turning native callbacks into managed events. NotifyPageReady
 * converts native page info into a PdfPage and raises PageReady, and NotifyFinished marks the task
 * finished and raises Finished. Dispose only sets a flag that stops both events from being raised.
 * Adding and removing handlers is synchronized on the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Underlay.PdfServices;
using Autodesk.AutoCAD.Underlay.PdfImport;

using Autodesk.AutoCAD.Runtime;
using System.Timers;



unsafe internal class GetPdfPagesTask : IGetPdfPagesTask
{
    /// <summary>
    /// Only Dispose(true) sets this flag; once it is true, neither event is raised again.
    /// </summary>
    private bool mbDisposed;
    private bool mbFinished;
    private PageReadyHandler preadyHandler;
    private FinishedHandler finishedHandler;

    public virtual bool IsFinished
    {
        get { return this.mbFinished; }
    }

    // Oup:bool 
    public bool IsDisposed()
    {
        return this.mbDisposed;
    }

    // Oup:PageReadyHandler 
    public virtual event PageReadyHandler PageReady
    {
        // Synchronized takes the instance lock, so concurrent add and remove calls cannot lose a
        // handler while the delegate is being recombined.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            Delegate p = Delegate.Combine(this.preadyHandler, value);
            this.preadyHandler = (PageReadyHandler)p;
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            Delegate p = Delegate.Remove(this.preadyHandler, value);
            this.preadyHandler = (PageReadyHandler)p;
            GC.KeepAlive(this);
        }
    }

    // Oup:void Inp:PdfPage 
    [SpecialName]
    protected virtual void raise_PageReady(PdfPage value0)
    {
        // Reading the field into a local first keeps the null check and the call on the same
        // delegate, even if a handler is removed in between.
        PageReadyHandler p = this.preadyHandler;
        if (null != p)
        {
            p(value0);
        }
    }

    // Oup:FinishedHandler 
    public virtual event FinishedHandler Finished
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            Delegate p = Delegate.Combine(this.finishedHandler, value);
            this.finishedHandler = (FinishedHandler)p;
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            Delegate p = Delegate.Remove(this.finishedHandler, value);
            this.finishedHandler = (FinishedHandler)p;
            GC.KeepAlive(this);
        }
    }

    // Oup:void 
    [SpecialName]
    protected virtual void raise_Finished()
    {
        FinishedHandler p = this.finishedHandler;
        if (null != p)
        {
            p();
        }
    }

    // Oup:void Inp:AcDwfMarkupCoreServices::PdfPageInfo* 
    public void NotifyPageReady(AcDwfMarkupCoreServices.PdfPageInfo* ppi)
    {
        // The page is built and filled even when the task is disposed; only the event is skipped.
        PdfPage page = new PdfPage();
        Module1.CopyPageInfo(page, ppi);
        if (!mbDisposed)
        {
            raise_PageReady(page);
        }
    }

    // Oup:void 
    public void NotifyFinished()
    {
        // The flag is set before the disposed check, so IsFinished turns true even for a disposed
        // task.
        this.mbFinished = true;
        if (!mbDisposed)
        {
            raise_Finished();
        }
    }

    // Oup:void / Oup:GetPdfPagesTask 
    public GetPdfPagesTask()
        : base()
    {
        this.mbDisposed = false;
        this.mbFinished = false;
    }

    // Oup:void Inp:bool disposing
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.mbDisposed = true;
        }
    }

    // Oup:void 
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }


}
