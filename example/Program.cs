// Does AutoCAD's part and no more: loads the module and starts it, plays the native PDF pages handler
// and the native PDFSHXTEXT settings store from the command line, then stops the module.
// Usage: [WxH ...] [--sample TEXT] [--threshold N] [--best-match] [--current-layer]
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Underlay.PdfServices;
using Autodesk.AutoCAD.Underlay.PdfShxText;

// Parses the command line into page sizes and settings values, then starts the extension
// application. With the application running, it pushes one page notification per size into a
// GetPdfPagesTask, whose events print each page and a final line. It then builds a native settings
// struct around the pinned sample text and reads it back through the view model's ISettingsModel
// interface. Terminate runs last, and the Host line printed after Initialize and after Terminate
// shows what each call did.
var sizes = new List<double[]>();
string sample = null;
uint threshold = 0;
bool bestMatch = false, currentLayer = false;
// Flags that take a value read the next argument through ++i, so their value is never parsed as a
// page size.
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--sample": sample = args[++i]; break;
        case "--threshold": threshold = uint.Parse(args[++i], CultureInfo.InvariantCulture); break;
        case "--best-match": bestMatch = true; break;
        case "--current-layer": currentLayer = true; break;
        // Any other argument is a size such as "210x297", split on 'x' into {210, 297}; the
        // invariant culture keeps '.' as the decimal point.
        default: sizes.Add(Array.ConvertAll(args[i].Split('x'), s => double.Parse(s, CultureInfo.InvariantCulture))); break;
    }
}

// Initialize must run before the tasks below, which work in the state it sets up.
IExtensionApplication app = new ExtensionApplication_App();
app.Initialize();
Console.WriteLine($"Initialize: DwfMarkup.Host is {DwfMarkup.Host?.GetType().Name ?? "null"}");

unsafe
{
    using (GetPdfPagesTask task = new GetPdfPagesTask())
    {
        IGetPdfPagesTask pages = task;
        // Subscribing through the interface prints each page as the task raises PageReady.
        pages.PageReady += page => Console.WriteLine(FormattableString.Invariant($"page {page.PageNumber}: {page.Width} x {page.Height}"));
        pages.Finished += () => Console.WriteLine("finished");
        for (int n = 0; n < sizes.Count; n++)
        {
            // Page numbers are 1-based, so the first size given becomes page 1.
            var info = new AcDwfMarkupCoreServices.PdfPageInfo { m_pageNumber = n + 1, m_width = sizes[n][0], m_height = sizes[n][1] };
            task.NotifyPageReady(&info);
        }
        task.NotifyFinished();
    }

    // Pinning keeps the string's character pointer valid while settings holds it; a null sample
    // yields a null pointer.
    fixed (char* sampleText = sample)
    {
        var settings = new AcPdfShxText.ISettingsManager
        {
            m_isCreateTextOnCurrentLayer = currentLayer,
            m_isBestFontMatch = bestMatch,
            m_sampleText = sampleText,
            m_successThreshold = threshold,
        };
        // The view model gets the address of a local struct, so it is created and disposed while
        // the text is still pinned.
        using (AcPdfShxTextViewModel viewModel = new AcPdfShxTextViewModel(&settings))
        {
            ISettingsModel model = viewModel;
            Console.WriteLine($"font definitions: {model.FontDefinitions.Count}");
            Console.WriteLine($"sample text: {model.SampleText}");
            Console.WriteLine($"threshold: {model.SuccessThreshold}");
            // Prints lowercase true/false instead of the "True"/"False" that bool formatting
            // gives.
            Console.WriteLine($"best match: {(model.IsBestFontMatch ? "true" : "false")}");
            Console.WriteLine($"current layer: {(model.IsCreateTextOnCurrentLayer ? "true" : "false")}");
        }
    }
}

app.Terminate();
// Shows whether Terminate cleared DwfMarkup.Host.
Console.WriteLine(DwfMarkup.Host == null ? "Terminate: DwfMarkup.Host is gone" : $"Terminate: DwfMarkup.Host is still {DwfMarkup.Host.GetType().Name}");
