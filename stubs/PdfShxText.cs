// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Underlay.PdfShxText): only what the module implements.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Autodesk.AutoCAD.Underlay.PdfShxText
{
    public interface IFontDefinition : INotifyPropertyChanged
    {
        string BigFontName { get; }

        string BigFontPath { get; }

        string CacheDwgPath { get; }

        bool IsEnabled { get; }

        string ShxFontName { get; }

        string ShxFontPath { get; }

        string SortKey { get; }
    }

    public interface ISettingsModel : INotifyPropertyChanged
    {
        ObservableCollection<IFontDefinition> FontDefinitions { get; }

        bool IsCreateTextOnCurrentLayer { get; }

        bool IsBestFontMatch { get; }

        string SampleText { get; }

        uint SuccessThreshold { get; }
    }
}
