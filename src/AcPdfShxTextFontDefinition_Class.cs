/*
 * Holds one font pairing: a main font and an optional big font, each with a name and path, plus a
 * cache drawing path and an enabled flag. Every value lives in a nested FontDefImp, and the outer
 * class only forwards read-only properties and the PropertyChanged event to it. A definition is
 * built from six strings, from a native FontDef record whose strings are copied, or as a copy of
 * another definition. The sort key is fixed at construction from the two names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Underlay.PdfShxText;
using System.Windows.Media.Imaging;
using System.ComponentModel;

unsafe internal partial class AcPdfShxTextFontDefinition : IFontDefinition, IDisposable
{
    /// <summary>
    /// Every constructor creates this object, so it is never null afterwards; all properties and
    /// the event go through it.
    /// </summary>
    private FontDefImp m_imp;

    private partial class FontDefImp : IDisposable
    {
        public string m_bigFontName;

        public string m_bigFontPath;

        public string m_cacheDwgPath;

        public bool m_isEnabled;

        public BitmapSource m_preview;

        public PropertyChangedEventHandler m_propertyChanged;

        public string m_sampleText;

        public string m_shxFontName;

        public string m_shxFontPath;

        public string m_sortKey;

        /// <summary>
        /// Stores the values as given and derives m_sortKey; the preview, the sample text and the
        /// subscriber list start empty.
        /// </summary>
        public FontDefImp(string bigFontName, string bigFontPath, string cacheDwgPath, bool isEnabled, string shxFontName, string shxFontPath)
        {
            this.m_bigFontName = bigFontName;
            this.m_bigFontPath = bigFontPath;
            this.m_cacheDwgPath = cacheDwgPath;
            this.m_isEnabled = isEnabled;
            this.m_preview = null;
            this.m_propertyChanged = null;
            this.m_sampleText = null;
            this.m_shxFontName = shxFontName;
            this.m_shxFontPath = shxFontPath;
            string bigFontKey;
            // A null or empty name becomes "?" so the key always has two parts; other names are
            // lowercased with the invariant culture so the key does not depend on the current
            // culture.
            if (string.IsNullOrEmpty(bigFontName))
            {
                bigFontKey = "?";
            }
            else
            {
                bigFontKey = bigFontName.ToLowerInvariant();
            }
            string shxFontKey;
            if (string.IsNullOrEmpty(shxFontName))
            {
                shxFontKey = "?";
            }
            else
            {
                shxFontKey = shxFontName.ToLowerInvariant();
            }
            // The shx part comes first, then the big font: shxFontName "Txt" with bigFontName null
            // gives "txt-?", and "Romans" with "BigFont" gives "romans-bigfont".
            this.m_sortKey = string.Format("{0}-{1}", shxFontKey, bigFontKey);
            GC.KeepAlive(this);
        }

        // Oup:void Inp:AcPdfShxText::FontDef* fd, bool isEnabled
        public FontDefImp(AcPdfShxText.FontDef* fd, bool isEnabled)
            : this(new string(fd->m_bigFontName), new string(fd->m_bigFontPath), new string(fd->m_cacheDwgPath), isEnabled, new string(fd->m_shxFontName), new string(fd->m_shxFontPath))
        {
        }

        /// <summary>
        /// Leaves every string null and the key empty; the copy constructor starts from this state
        /// before copying fields in.
        /// </summary>
        public FontDefImp()
        {
            this.m_bigFontName = null;
            this.m_bigFontPath = null;
            this.m_cacheDwgPath = null;
            this.m_isEnabled = false;
            this.m_preview = null;
            this.m_propertyChanged = null;
            this.m_sampleText = null;
            this.m_shxFontName = null;
            this.m_shxFontPath = null;
            this.m_sortKey = string.Empty;
            return;
        }

        // Oup:AcPdfShxTextFontDefinition::FontDefImp Inp:AcPdfShxTextFontDefinition::FontDefImp
        [SpecialName]
        public FontDefImp op_Assign(FontDefImp other)
        {
            // Reference comparison skips self-assignment. Every field except m_propertyChanged is
            // copied, so the target keeps its own subscribers, and both objects share the same
            // preview bitmap reference.
            if (this != other)
            {
                this.m_bigFontName = other.m_bigFontName;
                this.m_bigFontPath = other.m_bigFontPath;
                this.m_cacheDwgPath = other.m_cacheDwgPath;
                this.m_isEnabled = other.m_isEnabled;
                this.m_preview = other.m_preview;
                this.m_sampleText = other.m_sampleText;
                this.m_shxFontName = other.m_shxFontName;
                this.m_shxFontPath = other.m_shxFontPath;
                this.m_sortKey = other.m_sortKey;
            }
            return this;
        }

        // Oup:void Inp:char*
        public void notifyPropertyChanged(char* name) 
        {
            // With no subscribers nothing is raised and no event args are allocated.
            if (m_propertyChanged == null) { GC.KeepAlive(this); return; }

            PropertyChangedEventHandler sender = m_propertyChanged;
            // name must point to a null-terminated character string, which is copied into the
            // property name.
            PropertyChangedEventArgs eArgs = new PropertyChangedEventArgs(new string(name));

            // Subscribers receive this inner FontDefImp as sender, not the outer definition they
            // subscribed on.
            sender.Invoke(this, eArgs);

            return;
        }

        // Oup:void Inp:bool disposing
        protected virtual void Dispose(bool disposing)
        {
        }

        // Oup:void 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

    }


    // Oup:void / Oup:AcPdfShxTextFontDefinition
    public AcPdfShxTextFontDefinition(AcPdfShxTextFontDefinition other)
    {
        // A null other leaves an empty definition whose SortKey is the empty string; otherwise
        // every field except the subscriber list is copied.
        this.m_imp = new FontDefImp();
        if (other != null)
        {
            this.m_imp.op_Assign(other.m_imp);
            GC.KeepAlive(this);
        }
    }

    // Oup:void Inp:string bigFontName, string bigFontPath, string cacheDwgPath, bool isEnabled, string shxFontName, string shxFontPath
    public AcPdfShxTextFontDefinition(string bigFontName, string bigFontPath, string cacheDwgPath, bool isEnabled, string shxFontName, string shxFontPath)
    {
        this.m_imp = new FontDefImp(bigFontName, bigFontPath, cacheDwgPath, isEnabled, shxFontName, shxFontPath);
    }

    // Oup:void Inp:AcPdfShxText::FontDef* fd, bool isEnabled
    public AcPdfShxTextFontDefinition(AcPdfShxText.FontDef* fd, bool isEnabled)
    {
        // fd must point to a valid native record during the call; its strings are copied, so no
        // pointer into it is kept.
        this.m_imp = new FontDefImp(fd, isEnabled);
    }

    // Oup:AcPdfShxTextFontDefinition Inp:AcPdfShxTextFontDefinition 
    [SpecialName]
    public AcPdfShxTextFontDefinition op_Assign(AcPdfShxTextFontDefinition other)
    {
        // other must not be null, because other.m_imp is read.
        if (this != other)
        {
            this.m_imp.op_Assign(other.m_imp);
        }
        GC.KeepAlive(this);
        return this;
    }

    // Oup:void 
    private void DisposeImp()
    {
        // m_imp is not cleared, and its Dispose(bool) has no body, so the properties keep
        // returning their values after disposal.
        if (m_imp != null)
        {
            this.m_imp.Dispose();
        }
        GC.KeepAlive(this);
        return;
    }

    // Oup:string 
    public virtual string BigFontName
    {
        get
        {
            return this.m_imp.m_bigFontName;
        }
    }

    // Oup:string 
    public virtual string BigFontPath
    {
        get
        {
            return this.m_imp.m_bigFontPath;
        }
    }

    // Oup:string 
    public virtual string CacheDwgPath
    {
        get
        {
            return this.m_imp.m_cacheDwgPath;
        }
    }

    // Oup:bool 
    public virtual bool IsEnabled
    {
        get
        {
            return this.m_imp.m_isEnabled;
        }
    }

    // Oup:string 
    public virtual string ShxFontName
    {
        get
        {
            return this.m_imp.m_shxFontName;
        }
    }

    // Oup:string 
    public virtual string ShxFontPath
    {
        get
        {
            return this.m_imp.m_shxFontPath;
        }
    }

    // Oup:string 
    public virtual string SortKey
    {
        // The key has the form "<shx>-<big>" in lowercase, with "?" for a missing name, or is
        // empty for a definition copied from null.
        get
        {
            return this.m_imp.m_sortKey;
        }
    }

    // Oup:_EventHandler<_PropertyChangedEventArgs*>* 
    public virtual event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // Handlers are stored on the inner object, where notifyPropertyChanged reads them.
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
