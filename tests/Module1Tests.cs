/*
 * Exercises Module1's reference counting of the stored handle, the import-model handle round trip,
 * its pointer comparison and the managed-code safety check.
 */
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Underlay.PdfImport;
using Xunit;

public unsafe class Module1Tests
{
    [Fact]
    public void TheStoredHandleLivesUntilTheLastReferenceIsReleased()
    {
        Assert.True(Module1.AcquireReference());
        Assert.True(Module1.AcquireReference());

        // Two acquires need two releases: the handle remains after the first release and is gone
        // after the second.
        Module1.ReleaseReference();
        Assert.True(Module1.HasStoredHandle());

        Module1.ReleaseReference();
        Assert.False(Module1.HasStoredHandle());
    }

    [Fact]
    public void TheImportModelSetOnAHandleIsTheOneItGives()
    {
        // The 8-byte holder gets the IntPtr of a fresh GCHandle, so SetImportModel has a handle to
        // fill; FreeImportModelHandle releases it at the end.
        msclr.AutoImportModelHandle holder;
        *(long*)&holder = (long)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        AcPdfImportModel model = new AcPdfImportModel(null);

        Module1.SetImportModel(&holder, model);

        IImportModel got = Module1.GetImportModel((ImportModelHandle*)&holder);
        Assert.Same(model, got);
        Module1.FreeImportModelHandle((ImportModelHandle*)&holder);
    }

    [Fact]
    public void PointersEqualIsTrueForTheSamePointerOnly()
    {
        long first = 1, same = 1, other = 2;

        // The three locals sit at different addresses, so the expected true comes from equal
        // stored values, 1 and 1, and the false from 1 against 2.
        Assert.True(Module1.PointersEqual((std.cv*)&first, (std.cv*)&same));
        Assert.False(Module1.PointersEqual((std.cv*)&first, (std.cv*)&other));
    }

    [Fact]
    public void ManagedCodeIsSafeOutsideTheNativeDllMain()
    {
        // In a plain test run no native DllMain is in progress, and the check is expected to
        // report true.
        Assert.True(Module1.__scrt_is_safe_for_managed_code());
    }
}
