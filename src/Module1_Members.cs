/*
 * Keeps the module's process-wide startup state, binds the native functions it calls, and moves
 * values between managed objects and native memory. The static counters and flags start at zero
 * and false, and the startup state starts at its uninitialized member; every caller in the process
 * shares them. Imports bind functions in AcPdfImportMgd.dll and accore.dll with the C calling
 * convention and last-error capture. AllocateStoredHandle and FreeStoredHandle pair up in that
 * order: the first roots an object behind a GCHandle whose raw pointer goes into StoredHandle, and
 * the second frees that handle and clears the pointer. CopyPageInfo turns a native page record
 * into a managed PdfPage.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.AutoCAD.Underlay.PdfServices;

internal partial class Module1
{
   /// <summary>
   /// Startup counter and flags; as statics they begin at 0 and false until code assigns them.
   /// </summary>
   internal static int ManagedInitCount;
   internal static bool DomainInitialized;
   internal static bool PerProcessInitialized;
   internal static bool NativeStartedByModule;
   internal static bool NativeInitialized;
   /// <summary>
   /// Pointers to parameterless native function pointers, both null until assigned.
   /// </summary>
   internal static unsafe delegate*<void>* __onexitbegin_m;
   internal static unsafe delegate*<void>* __onexitend_m;
   internal static ulong __exit_list_size;
   // no reason (UINT_MAX) until the native DllMain sets one: 0 and 1 are detach and attach
   internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
   /// <summary>
   /// Left unassigned, so it starts at the enum's zero member, uninitialized.
   /// </summary>
   internal static __scrt_native_startup_state __scrt_current_native_startup_state;

   /// <summary>
   /// Every import uses Cdecl and SetLastError, so Marshal.GetLastWin32Error right after a call
   /// returns the error code the native function left.
   /// </summary>
   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void UninitializeDefaultDomain();

   /// <summary>
   /// U1 marshals the result as one byte, matching a C++ bool rather than the default 4-byte Win32
   /// BOOL.
   /// </summary>
   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern bool HasPerProcess();

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern bool HasNative();

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void InitializeDefaultDomain();

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void LoadModule(CrtImplementationDetails.LanguageSupport* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void _app_exit_callback();

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void _exit_callback();

   /// <summary>
   /// Each constructor import takes a pointer typed to the 24-byte Imp struct plus a settings
   /// pointer, and returns an Imp pointer.
   /// </summary>
   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcPdfBindSettingsDialogImp* ConstructBindSettingsDialogImp(AcPdfBindSettingsDialogImp* p0, IAcPdfImportSettings* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcPdfImportDialogImp* ConstructImportDialogImp(AcPdfImportDialogImp* p0, IAcPdfImportSettings* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* AllocateLargeBytes(ulong p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void ThrowLengthError();

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void AcStringDestructor(AcString* p0);

   /// <summary>
   /// The char pointer is not marshaled, so it is read as raw 16-bit characters straight from
   /// native memory.
   /// </summary>
   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe char* GetAcStringChars(AcString* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int pa(AcString* p0, char* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void nr(void* p0, ulong p1, void* p2, ulong p3);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void oh(NativeHandle16G* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void oi(NativeHandle16F* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void oj(NativeHandle16C* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void ok(NativeHandle16E* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void ol(NativeHandle16D* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void qi(std.ca* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void qj(std.bw* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void sa(std.ck* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void ss(std.bt* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void su(std.bs* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void ub(std.cu* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void ud(std.bu* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void uf(std.bx* p0);

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void AllocateStoredHandle(object value)
   {
      // GCHandle.Alloc gives a Normal handle, which keeps value alive even with no other managed
      // reference until Free is called. Call only while StoredHandle is empty, since a second call
      // overwrites the earlier pointer and leaves that handle with nothing here to free it.
      nint handle = (nint)GCHandle.Alloc(value);
      StoredHandle = handle.ToPointer();
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void FreeStoredHandle()
   {
      // StoredHandle must hold a live pointer from AllocateStoredHandle; a null pointer makes the
      // GCHandle cast throw InvalidOperationException.
      nint handle = new nint(StoredHandle);
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Free();
      // Clearing the pointer after Free marks the handle as gone, so a later read of StoredHandle
      // does not reach a freed handle.
      StoredHandle = null;
   }

   /// <summary>
   /// Copies the native page number, width and height into page. For example, m_pageNumber 2,
   /// m_width 842 and m_height 595 give page 2 sized 842 by 595. ppi must point to a valid
   /// PdfPageInfo.
   /// </summary>
   internal static unsafe void CopyPageInfo(PdfPage page, AcDwfMarkupCoreServices.PdfPageInfo* ppi)
   {
      page.PageNumber = ppi->m_pageNumber;
      page.Width = ppi->m_width;
      page.Height = ppi->m_height;
   }
}
