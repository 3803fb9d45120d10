/*
 * Checks that AcPdfShxTextViewModel, built over a native settings struct, passes every setting
 * through ISettingsModel unchanged and starts with no font definitions.
 */
using AcPdfShxText;
using Autodesk.AutoCAD.Underlay.PdfShxText;
using Xunit;

public unsafe class AcPdfShxTextViewModelTests
{
    [Fact]
    public void TheModelReadsTheSettingsItIsGiven()
    {
        // fixed pins the literal, so the char pointer stored in the settings stays valid for the
        // model's construction and for every read below.
        fixed (char* sampleText = "ABC")
        {
            ISettingsManager settings = new ISettingsManager
            {
                m_isCreateTextOnCurrentLayer = true,
                m_isBestFontMatch = true,
                m_sampleText = sampleText,
                m_successThreshold = 80,
            };

            ISettingsModel model = new AcPdfShxTextViewModel(&settings);

            Assert.Empty(model.FontDefinitions);
            Assert.True(model.IsCreateTextOnCurrentLayer);
            Assert.True(model.IsBestFontMatch);
            // The native char pointer comes back as a managed string with the same text.
            Assert.Equal("ABC", model.SampleText);
            Assert.Equal(80u, model.SuccessThreshold);
        }
    }
}
