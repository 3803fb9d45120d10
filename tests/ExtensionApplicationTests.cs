/*
 * Checks that Initialize installs a DwfMarkupHost as the static DwfMarkup.Host and Terminate sets
 * it back to null.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Underlay.PdfServices;
using Xunit;

public class ExtensionApplicationTests
{
    [Fact]
    public void InitializeRegistersTheDwfMarkupHostAndTerminateRemovesIt()
    {
        IExtensionApplication app = new ExtensionApplication_App();

        app.Initialize();
        Assert.IsType<DwfMarkupHost>(DwfMarkup.Host);

        app.Terminate();
        Assert.Null(DwfMarkup.Host);
    }
}
