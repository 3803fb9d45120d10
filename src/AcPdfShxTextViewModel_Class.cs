/*
 * Presents a managed snapshot of native text settings as an ISettingsModel. The nested
 * ViewModelImp keeps a pointer to the native settings manager. Its rebuild method clears an
 * observable collection and refills it with one font definition per native entry, then copies the
 * layer flag, the best-match flag, the sample text and the success threshold. The outer
 * constructor runs rebuild once, and the properties only read the copied values, so later native
 * changes appear only after another rebuild.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Underlay.PdfShxText;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.AccessControl;

unsafe internal partial class AcPdfShxTextViewModel : ISettingsModel, IDisposable
{
    private ViewModelImp m_imp;

    public partial class ViewModelImp : IDisposable
    {
        public ObservableCollection<IFontDefinition> m_definitions;

        public bool m_isCreateTextOnCurrentLayer;

        public bool m_isBestFontMatch;

        public PropertyChangedEventHandler m_propertyChanged;

        public string m_sampleText;

        /// <summary>
        /// This object does not own the pointer; it is stored as given and must stay valid for
        /// every rebuild call.
        /// </summary>
        public AcPdfShxText.ISettingsManager* m_settings;

        public uint m_successThreshold;

        // Oup:void Inp:AcPdfShxText::ISettingsManager* settingsManager
        public ViewModelImp(AcPdfShxText.ISettingsManager* settingsManager) 
        {
            // The flags and the threshold keep their defaults, false and 0, until rebuild copies
            // them.
            this.m_definitions = new ObservableCollection<IFontDefinition>();
            this.m_propertyChanged = null;
            this.m_sampleText = null;
            this.m_settings = settingsManager;
        }

        // Oup:void 
        public void rebuild()
        {
            // Clearing first lets rebuild run repeatedly without duplicating entries; observers
            // see a reset followed by one add per entry.
            this.m_definitions.Clear();
            std.bw* definitions = &this.m_settings->m_definitions;
            // The second 64-bit word of the native container is read as the end pointer and the
            // helper supplies the start. The loop steps one FontDefinitionSetting at a time until
            // it reaches the end, so a start equal to the end adds nothing.
            AcPdfShxText.FontDefinitionSetting* last = (AcPdfShxText.FontDefinitionSetting*)(*((long*)definitions + 1));
            for (AcPdfShxText.FontDefinitionSetting* p = Module1.GetDefinitionSettingPtr(definitions); p != last; p++)
            {
                // Each entry's embedded font record and enabled flag become a new definition with
                // copied strings, so the collection does not depend on native memory afterwards.
                this.m_definitions.Add(new AcPdfShxTextFontDefinition(&p->m_fontDef, p->m_isEnabled));
            }
            this.m_isCreateTextOnCurrentLayer = this.m_settings->m_isCreateTextOnCurrentLayer;
            this.m_isBestFontMatch = this.m_settings->m_isBestFontMatch;
            // The native sample text must be a null-terminated character string.
            this.m_sampleText = new string(this.m_settings->m_sampleText);
            this.m_successThreshold = this.m_settings->m_successThreshold;
            GC.KeepAlive(this);
        }

        // Oup:void 
        private void DisposeDefinitions()
        {
            // Only the collection itself is checked for IDisposable; the definitions it holds are
            // not disposed one by one here.
            var notifyPropChanged = m_definitions as IDisposable;
            if (notifyPropChanged != null)
                notifyPropChanged.Dispose();
            GC.KeepAlive(this);
            return;
        }

        // Oup:void Inp:char*
        public void notifyPropertyChanged(char* name)
        {
            if (m_propertyChanged == null) { GC.KeepAlive(this); return; }
            PropertyChangedEventHandler sender = m_propertyChanged;
            PropertyChangedEventArgs eArgs = new PropertyChangedEventArgs(new string(name));

            // The sender is this ViewModelImp, not the outer view model.
            sender.Invoke(this, eArgs);


            return;
        }

        // Oup:void Inp:bool disposing
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                DisposeDefinitions();
        }

        // Oup:void 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

    }

    // Oup:void / Oup:AcPdfShxTextViewModel, Inp:AcPdfShxText::ISettingsManager* settingsManager
    public AcPdfShxTextViewModel(AcPdfShxText.ISettingsManager* settingsManager)
    {
        // rebuild runs at once, so the properties hold the native values as they were at
        // construction.
        this.m_imp = new ViewModelImp(settingsManager);
        this.m_imp.rebuild();
        GC.KeepAlive(this);
        return;
    }


    // Oup:void 
    private void DisposeImp()
    {
        if (m_imp != null)
        {
            this.m_imp.Dispose();
        }
        GC.KeepAlive(this);
        return;
    }

    // Oup:ObservableCollection<IFontDefinition> 
    public virtual ObservableCollection<IFontDefinition> FontDefinitions
    {
        get
        {
            // Each call returns the same collection instance, which rebuild clears and refills in
            // place.
            return this.m_imp.m_definitions;
        }
    }

    // Oup:bool 
    public virtual bool IsCreateTextOnCurrentLayer
    {
        get
        {
            return this.m_imp.m_isCreateTextOnCurrentLayer;
        }
    }

    // Oup:bool 
    public virtual bool IsBestFontMatch
    {
        get
        {
            return this.m_imp.m_isBestFontMatch;
        }
    }

    // Oup:string 
    public virtual string SampleText
    {
        get
        {
            return this.m_imp.m_sampleText;
        }
    }

    // Oup:unsigned int 
    public virtual uint SuccessThreshold
    {
        get
        {
            return this.m_imp.m_successThreshold;
        }
    }

    //Oup:_EventHandler<_PropertyChangedEventArgs*>* 
    public virtual event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // Handlers are kept on the inner object, which notifyPropertyChanged invokes.
            Delegate p = Delegate.Combine(this.m_imp.m_propertyChanged, value);
            this.m_imp.m_propertyChanged = (PropertyChangedEventHandler)p;
            GC.KeepAlive(this);
        }
        remove
        {
            Delegate p = Delegate.Remove(this.m_imp.m_propertyChanged, value);
            this.m_imp.m_propertyChanged = (PropertyChangedEventHandler)p;
            GC.KeepAlive(this);
        }
    }

    // Oup:void Inp:bool disposing
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            DisposeImp();
    }

    // Oup:void 
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

}
