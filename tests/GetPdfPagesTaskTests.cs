/*
 * Drives GetPdfPagesTask the way native code would: it feeds PdfPageInfo records through
 * NotifyPageReady, ends with NotifyFinished, and records what the PageReady and Finished events
 * deliver. xUnit builds a new instance for each test, so each test gets a fresh task, page list
 * and finish count.
 */
using System.Collections.Generic;
using System.Linq;
using AcDwfMarkupCoreServices;
using Autodesk.AutoCAD.Underlay.PdfServices;
using Xunit;

public unsafe class GetPdfPagesTaskTests
{
    private readonly GetPdfPagesTask m_task = new GetPdfPagesTask();
    private readonly List<PdfPage> m_pages = new List<PdfPage>();
    private int m_finished;

    public GetPdfPagesTaskTests()
    {
        IGetPdfPagesTask pages = m_task;
        pages.PageReady += m_pages.Add;
        pages.Finished += () => m_finished++;
    }

    private void NotifyPage(int pageNumber, double width, double height)
    {
        // info lives on the stack, so its address is valid only during the call; the later
        // assertions show the task copies the values out.
        PdfPageInfo info = new PdfPageInfo { m_pageNumber = pageNumber, m_width = width, m_height = height };
        m_task.NotifyPageReady(&info);
    }

    [Fact]
    public void EachPageGivenIsRaisedWithItsNumberAndSizeThenFinished()
    {
        NotifyPage(1, 612, 792);
        NotifyPage(2, 842, 595);
        Assert.False(m_task.IsFinished);
        m_task.NotifyFinished();

        // Pages arrive in notify order with number and size unchanged: (1, 612, 792) then (2, 842,
        // 595).
        Assert.Equal(new[] { (1, 612.0, 792.0), (2, 842.0, 595.0) }, m_pages.Select(p => (p.PageNumber, p.Width, p.Height)));
        Assert.Equal(1, m_finished);
        Assert.True(m_task.IsFinished);
    }

    [Fact]
    public void ADisposedTaskRaisesNeitherEventButStillFinishes()
    {
        // After Dispose, notifications raise no events, yet IsFinished still becomes true.
        m_task.Dispose();
        NotifyPage(1, 612, 792);
        m_task.NotifyFinished();

        Assert.Empty(m_pages);
        Assert.Equal(0, m_finished);
        Assert.True(m_task.IsFinished);
    }
}
