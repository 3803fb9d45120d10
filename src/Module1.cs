/*
 * Declares native entry points in the host's core library, the C and C++ runtimes, Win32 and a
 * companion native library, and wraps them in helpers for native memory, container access and
 * bounds-checked copies. Managed objects that native structures refer to (windows, models, view
 * models, tasks, failure messages) sit behind GCHandles whose raw value is kept in the first eight
 * bytes of a holder struct. The Get helpers read the handle's target, the Set and Store helpers
 * retarget that same handle, and the Free helpers release it and zero the slot. The rest drives
 * module start-up and shutdown. LoadModuleSafely counts the load in ManagedInitCount and rolls it
 * back on failure. OnDomainUnload and ReleaseLanguageSupport run the exit callbacks and let only
 * the last user uninitialize the default domain, while a reference-counted stored handle decides
 * whether the encoded exit-function lists are allocated.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows;

internal partial class Module1
{
   /// <summary>
   /// FixedAddressValueType keeps each of these statics at one address for the lifetime of the app
   /// domain. exitGuard is flipped from 0 to 1 by Interlocked.Exchange in OnDomainUnload, so the
   /// exit sequence runs at most once until ResetExitGuard clears it.
   /// </summary>
   [FixedAddressValueType()]
   internal static int exitGuard;
   [FixedAddressValueType()]
   internal static CrtImplementationDetails.Progress LoadProgress;
   [FixedAddressValueType()]
   internal static CrtImplementationDetails.Progress UnloadProgress;
   /// <summary>
   /// OnDomainUnload does nothing while this is 0; ResetExitRegistration puts it back to 0.
   /// </summary>
   [FixedAddressValueType()]
   internal static int ExitRegistration;
   [FixedAddressValueType()]
   internal static bool ExitPending;
   [FixedAddressValueType()]
   internal static CrtImplementationDetails.Progress InitProgress;
   [FixedAddressValueType()]
   internal static CrtImplementationDetails.Progress CleanupProgress;
   /// <summary>
   /// End of the app-domain exit list. _initatexit_app_domain starts it equal to the begin pointer,
   /// so it is in encoded form too, and equality of the two means the list is empty.
   /// </summary>
   [FixedAddressValueType()]
   internal static unsafe delegate*<void>* __onexitend_app_domain;
   /// <summary>
   /// Raw GCHandle value behind the reference count below. Null means no handle exists, which
   /// HasStoredHandle reports as false and IncrementReference treats as the cue to create one.
   /// </summary>
   [FixedAddressValueType()]
   internal static unsafe void* StoredHandle;
   /// <summary>
   /// Counts AcquireReference calls not yet matched by ReleaseReference; reaching 0 in
   /// DecrementReference frees the stored handle.
   /// </summary>
   [FixedAddressValueType()]
   internal static int ReferenceCount;
   /// <summary>
   /// Capacity in entries, not bytes: the 256-byte block holds 8-byte function pointers, and 256 /
   /// 8 = 32.
   /// </summary>
   [FixedAddressValueType()]
   internal static ulong __exit_list_size_app_domain;
   /// <summary>
   /// Start of the app-domain exit list, held in EncodePointer form, so it must pass through
   /// DecodePointer before being dereferenced.
   /// </summary>
   [FixedAddressValueType()]
   internal static unsafe delegate*<void>* __onexitbegin_app_domain;

   /// <summary>
   /// Win32 pair that scrambles a pointer with a per-process secret and restores it; only a value
   /// produced by EncodePointer in this process decodes back to the pointer that was encoded.
   /// </summary>
   [DllImport("KERNEL32.dll")]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   [SuppressUnmanagedCodeSecurity()]
   [SecurityCritical()]
   public static extern unsafe void* DecodePointer(void* _Ptr);

   [DllImport("KERNEL32.dll")]
   [SuppressUnmanagedCodeSecurity()]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   [SecurityCritical()]
   public static extern unsafe void* EncodePointer(void* _Ptr);

   /// <summary>
   /// Entry points of the C++ runtime's exception machinery: registering, filtering, detecting
   /// rethrows and sizing native C++ exception objects.
   /// </summary>
   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern int __CxxQueryExceptionSize();

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int __CxxDetectRethrow(void* p0);

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void delete(void* p0, ulong p1);

   [DllImport("GDI32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int DeleteObject(void* p0);

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void xe(void* p0, ulong p1);

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool acrxLoadReferencedModule(char* p0);

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool xf(AcRxClass* p0, AcRxClass* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcRxDictionary* acrxSysRegistry();

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool acrxServiceIsRegistered(char* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void xg(sbyte* p0);

   /// <summary>
   /// Operator new; the dialog factories check its result for null before constructing anything in
   /// the block.
   /// </summary>
   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* @new(ulong p0);

   [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void _invoke_watson(char* p0, char* p1, char* p2, uint p3, ulong p4);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcRxClass* xh();

   /// <summary>
   /// Host heap allocator pair; FreeHeapBlock and FreeAcString pass a null heap pointer as the
   /// first argument to acHeapFree.
   /// </summary>
   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* acHeapAlloc(void* p0, ulong p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void acHeapFree(void* p0, void* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void xi(CAdUiPathname* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool xj(CAdUiPathname* p0, AcString* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void xk(CAdUiPathname* p0, CAdUiPathname* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcDbTextStyleTableRecord* xl(AcDbTextStyleTableRecord* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* xm(ulong p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void xn(void* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus xo(AcDbTextStyleTableRecord* p0, char* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe CCaptureSnapshot* xp(CCaptureSnapshot* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void xq(CCaptureSnapshot* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int xr(CCaptureSnapshot* p0, AcTcImage* p1, int p2, int p3, NativeRecord24* p4, int p5, int p6, uint* p7);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcDbSymbolUtilities.Services* xs();

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcTcImage* xt(AcTcImage* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void xu(AcTcImage* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int xv(AcTcImage* p0, uint p1, HBITMAP__** p2);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus xw(AcDbBlockTableRecord* p0, AcDbObjectId* p1, AcDbEntity* p2);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus xx(AcDbSymbolTable* p0, AcDbSymbolTableRecord* p1);

   /// <summary>
   /// Returns the address of the calling thread's errno, which SafeMemoryCopy writes before
   /// reporting a bad argument.
   /// </summary>
   [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int* _errno();

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void delete(void* p0);

   /// <summary>
   /// Invokes the C runtime's invalid-parameter handler; SafeMemoryCopy still returns its error
   /// code afterwards, for the case where the handler returns.
   /// </summary>
   [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void _invalid_parameter_noinfo();

   [DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern uint GetSysColor([MarshalAs(UnmanagedType.I4)] int p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcDbDatabase* xy(AcDbDatabase* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcDbObjectId* xz(AcDbDatabase* p0, AcDbObjectId* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus ya(AcDbSymbolTableRecord* p0, char* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus acdbOpenObject(AcDbEntity** p0, AcDbObjectId p1, AcDb.OpenMode p2, [MarshalAs(UnmanagedType.U1)] bool p3);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcDbText* yb(AcDbText* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* yc(ulong p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void yd(void* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus ye(AcDbText* p0, AcGePoint3d* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus yf(AcDbText* p0, double p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus yg(AcDbText* p0, double p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus yh(AcDbText* p0, char* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus yi(AcDbText* p0, AcDbObjectId p1);

   /// <summary>
   /// Copies with overlapping ranges allowed, which lets SafeMemoryCopy move data inside a single
   /// buffer.
   /// </summary>
   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcDbObjectId* yj(AcDbObject* p0, AcDbObjectId* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe Acad.ErrorStatus yk(AcDbObject* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void yl(AcPdfShxText.FontDef* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe AcPdfShxText.FontDefinitionSetting* ym(AcPdfShxText.FontDefinitionSetting* p0, AcPdfShxText.FontDef* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void yn(AcPdfShxText.ISettingsReader* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe IAcPdfShxTextSettings* yo(AcPdfShxText.ISettingsManager* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool yp(std.bw* p0, std.ca* p1);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe uint acudGetSpecialFolder(AcUdSpecialFolder.Folders p0, char* p1, ulong p2);

   [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern ushort towlower(ushort p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe CAdUiPathname* nk(CAdUiPathname* p0);

   [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe PathErr yq(CAdUiPathname* p0, char* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe f.SummaryInfo* yr(f.SummaryInfo* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void ys(f.SummaryInfo* p0, std.bs* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void yt(f.g.__l2.co* p0, AcPdfShxText.AddFontResult* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe c.SummaryInfo* yu(c.SummaryInfo* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void yv(c.SummaryInfo* p0, std.bx* p1);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void yw(c.d.__l2.cw* p0, AcPdfShxText.RemoveFontResult* p1);

   [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern unsafe void* _getFiberPtrId();

   /// <summary>
   /// Runs the C runtime's termination routines without ending the process; ExitCallbackCookie
   /// calls it only when this module started the native runtime.
   /// </summary>
   [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void _cexit();

   [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void Sleep(uint p0);

   [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void abort();

   [DllImport("AcPdfImportMgd.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
   internal static extern void __security_init_cookie();

   internal static unsafe AcPdfBindSettingsDialog* CreateBindSettingsDialog(IAcPdfImportSettings* settings)
   {
      // Raw 24-byte block for the implementation object; this method releases it only if
      // construction throws.
      AcPdfBindSettingsDialogImp* ptr = (AcPdfBindSettingsDialogImp*)@new(24uL);
      // Stays false only when ConstructBindSettingsDialogImp throws. That is the one path on which
      // the finally block frees the block, and the exception then continues to the caller.
      bool isSuccess = false;
      AcPdfBindSettingsDialogImp* result;
      try
      {
         if (ptr != null)
         {
            result = ConstructBindSettingsDialogImp(ptr, settings);
            isSuccess = true;
         }
         else
         {
            // Allocation failed, so there is nothing to construct or free; the caller receives
            // null and has to check for it.
            result = null;
            isSuccess = true;
         }
      }
      finally
      {
         if (!isSuccess)
         {
            delete(ptr, 24uL);
         }
      }
      // The implementation pointer is returned typed as the dialog base pointer; this method keeps
      // no reference to it.
      return (AcPdfBindSettingsDialog*)result;
   }

   internal static unsafe AcPdfImportDialog* CreateImportDialog(IAcPdfImportSettings* pSettings)
   {
      AcPdfImportDialogImp* ptr = (AcPdfImportDialogImp*)@new(24uL);
      bool isSuccess = false;
      AcPdfImportDialogImp* result;
      try
      {
         if (ptr != null)
         {
            result = ConstructImportDialogImp(ptr, pSettings);
            isSuccess = true;
         }
         else
         {
            result = null;
            isSuccess = true;
         }
      }
      finally
      {
         if (!isSuccess)
         {
            delete(ptr, 24uL);
         }
      }
      return (AcPdfImportDialog*)result;
   }

   internal static unsafe void ls(std.ag* p0)
   {
   }

   internal static unsafe void lv(std.ah._Bxty* p0)
   {
   }

   /// <summary>
   /// Allocates room for *_Capacity wide characters plus one terminator without changing the
   /// caller's capacity. The count is bumped, checked, doubled to bytes and then restored. Example:
   /// a capacity of 15 becomes 16, 32 bytes are requested, and 15 is written back.
   /// </summary>
   internal static unsafe char* GrowBufferCapacity(std.ai* _Al, ulong* _Capacity)
   {
      *(long*)_Capacity = *(long*)_Capacity + 1L;
      ulong num = (ulong)(*(long*)_Capacity);
      // The bound keeps num * 2 inside ulong: the largest accepted value, long.MaxValue (2^63 -
      // 1), doubles to 2^64 - 2.
      if (num > long.MaxValue)
      {
         ThrowLengthError();
      }
      // Two bytes per UTF-16 character; AllocateBytes then picks the allocator by size.
      void* result = AllocateBytes(num * 2uL);
      *(long*)_Capacity = *(long*)_Capacity + (-1L);
      return (char*)result;
   }

   internal static unsafe void CopyPointer(char** _Obj, char** p2)
   {
      *(long*)_Obj = *(long*)p2;
   }

   internal static unsafe ulong MaxSizeAd(std.ad* p0)
   {
      return 9223372036854775806uL;
   }

   internal static unsafe void* AllocateBytes(ulong _Bytes)
   {
      if (_Bytes == 0L)
      {
         return null;
      }
      if (_Bytes >= 4096uL)
      {
         return AllocateLargeBytes(_Bytes);
      }
      return @new(_Bytes);
   }

   /// <summary>
   /// True when the handle's target is null, either because nothing was ever stored or because
   /// SetWindow stored null.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool IsHandleNull(msclr.AutoWindowHandle* p)
   {
      return GetWindow((WindowHandle*)p) == null;
   }

   /// <summary>
   /// The inverse of IsHandleNull, expressed as one of two shared marker strings instead of a bool.
   /// </summary>
   internal static unsafe string NullCheckText(msclr.AutoWindowHandle* p)
   {
      return ((GetWindow((WindowHandle*)p) != null) ? msclr._detail_class._safe_true : msclr._detail_class._safe_false);
   }

   /// <summary>
   /// The holder's first eight bytes keep a GCHandle as a raw integer. The cast rebuilds the
   /// handle, and Target yields the window, or null if none is stored.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe Window GetWindow(WindowHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      return (Window)_thisHandle.Target;
   }

   /// <summary>
   /// Frees the GCHandle and zeroes the slot, so the holder no longer keeps the window alive.
   /// GCHandle rejects a zero value, so Free must be the last call made on a holder.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void FreeWindowHandle(WindowHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Free();
      *(long*)p = 0L;
   }

   [SecuritySafeCritical]
   internal static unsafe AcPdfImportModel GetImportModel(ImportModelHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      return (AcPdfImportModel)_thisHandle.Target;
   }

   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe void FreeImportModelHandle(ImportModelHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Free();
      *(long*)p = 0L;
   }

   /// <summary>
   /// Retargets the existing GCHandle instead of allocating a new one. The old window is disposed
   /// first when it implements IDisposable. Passing the window already held changes nothing, so a
   /// window is never disposed while it stays stored.
   /// </summary>
   internal static unsafe void SetWindow(msclr.AutoWindowHandle* p, Window _new_ptr)
   {
      if (GetWindow((WindowHandle*)p) != _new_ptr)
      {
         IDisposable disposable = GetWindow((WindowHandle*)p) as IDisposable;
         if (disposable != null)
         {
            disposable.Dispose();
         }
         StoreWindow((WindowHandle*)p, _new_ptr);
      }
   }

   /// <summary>
   /// Same replace-and-dispose rule as SetWindow for the import model: a non-null old model is
   /// disposed before the new one is stored, and passing the current model again does nothing.
   /// </summary>
   internal static unsafe void SetImportModel(msclr.AutoImportModelHandle* p, AcPdfImportModel _new_ptr)
   {
      if (GetImportModel((ImportModelHandle*)p) != _new_ptr)
      {
         AcPdfImportModel acPdfImportModel = GetImportModel((ImportModelHandle*)p);
         if (acPdfImportModel != null)
         {
            ((IDisposable)acPdfImportModel).Dispose();
         }
         StoreImportModel((ImportModelHandle*)p, _new_ptr);
      }
   }

   /// <summary>
   /// Changes only the target of the handle already in the slot, so the slot must hold a live
   /// handle. The holder pointer is returned for chaining.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe WindowHandle* StoreWindow(WindowHandle* p, Window t)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Target = t;
      return p;
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe ImportModelHandle* StoreImportModel(ImportModelHandle* p, AcPdfImportModel t)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Target = t;
      return p;
   }

   /// <summary>
   /// Runs only the string's destructor; the memory is left to its owner, unlike FreeAcString.
   /// </summary>
   internal static unsafe void DestroyAcString(AcString* p)
   {
      AcStringDestructor(p);
   }

   /// <summary>
   /// A memmove with bounds checks that returns 0 on success or an errno-style code. It returns 22,
   /// the C runtime's invalid-argument code, for a null pointer, and 34, its out-of-range code,
   /// when the destination is too small.
   /// </summary>
   internal static unsafe int SafeMemoryCopy(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
   {
      // A zero-length copy succeeds before any pointer is checked, so null buffers are accepted
      // when nothing is copied.
      if (_SourceSize == 0L)
      {
         return 0;
      }
      if (_Destination == null)
      {
         *_errno() = 22;
         _invalid_parameter_noinfo();
         return 22;
      }
      if (_Source == null)
      {
         *_errno() = 22;
         _invalid_parameter_noinfo();
         return 22;
      }
      // Sizes are in bytes. Example: a 16-byte destination and a 24-byte source set errno to 34
      // and copy nothing.
      if (_DestinationSize < _SourceSize)
      {
         *_errno() = 34;
         _invalid_parameter_noinfo();
         return 34;
      }
      // memmove tolerates overlap, which is what CopyPointerArray needs when it copies within one
      // buffer.
      memmove(_Destination, _Source, _SourceSize);
      return 0;
   }

   /// <summary>
   /// A null block is skipped; any other block goes back to the host heap with a null heap
   /// argument, as on FreeAcString's heap path.
   /// </summary>
   internal static unsafe void FreeHeapBlock(void* p)
   {
      if (p != null)
      {
         acHeapFree(IntPtr.Zero.ToPointer(), p);
      }
   }

   /// <summary>
   /// The first pointer-sized field serves as the empty marker: when it is zero nothing is released
   /// and the entry is left as is. ReleaseEntryB through ReleaseEntryE follow the same pattern with
   /// their own release helpers.
   /// </summary>
   internal static unsafe void ReleaseEntryA(NativeHandle16J* p)
   {
      if (*(long*)p != 0L)
      {
         oh((NativeHandle16G*)p);
      }
   }

   internal static unsafe void ReleaseEntryB(NativeHandle16H* p)
   {
      if (*(long*)p != 0L)
      {
         oi((NativeHandle16F*)p);
      }
   }

   internal static unsafe void ReleaseEntryC(NativeHandle16I* p)
   {
      if (*(long*)p != 0L)
      {
         oj((NativeHandle16C*)p);
      }
   }

   internal static unsafe void ReleaseEntryD(NativeHandle16B* p)
   {
      if (*(long*)p != 0L)
      {
         ok((NativeHandle16E*)p);
      }
   }

   internal static unsafe void ReleaseEntryE(NativeHandle16A* p)
   {
      if (*(long*)p != 0L)
      {
         ol((NativeHandle16D*)p);
      }
   }

   /// <summary>
   /// Copies nCount pointer slots into a buffer of nBufLen slots, converting both counts to bytes
   /// at 8 per slot. Example: nBufLen 4 and nCount 3 give a 32-byte destination and 24 bytes to
   /// copy. A count of 0 or less copies nothing.
   /// </summary>
   internal static unsafe void CopyPointerArray(void** pDest, int nBufLen, void** pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
   {
      if (nCount > 0)
      {
         // When source and destination lie in one buffer, the copy goes through SafeMemoryCopy,
         // whose memmove allows the overlap; separate buffers go to nr.
         if (bSameBuffer)
         {
            SafeMemoryCopy(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
         }
         else
         {
            nr(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
         }
      }
   }

   /// <summary>
   /// Same raw-GCHandle holder pattern as GetWindow, here returning the text view model.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe AcPdfShxTextViewModel GetViewModel(ViewModelRef* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      return (AcPdfShxTextViewModel)_thisHandle.Target;
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void FreeViewModelRef(ViewModelRef* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Free();
      *(long*)p = 0L;
   }

   /// <summary>
   /// Passes the character data of acs to pa and reports true for any non-zero result.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool ContainsString(AcString* p, AcString* acs)
   {
      return pa(p, GetAcStringChars(acs)) != 0;
   }

   /// <summary>
   /// Elements are 56 bytes apart, starting at the pointer kept in the container's first field; for
   /// example, position 3 lies 168 bytes past that base. There is no bounds check, so _Pos must be
   /// below the element count.
   /// </summary>
   internal static unsafe std.cb* GetElementAt(std.ca* p, ulong _Pos)
   {
      return (std.cb*)((long)(_Pos * 56uL) + *(long*)p);
   }

   internal static unsafe void DestroyBufferCa(std.ca* p)
   {
      qi(p);
   }

   /// <summary>
   /// Returns the pointer held in the container's first field exactly as stored.
   /// </summary>
   internal static unsafe AcPdfShxText.FontDefinitionSetting* GetDefinitionSettingPtr(std.bw* p)
   {
      return (AcPdfShxText.FontDefinitionSetting*)(*(long*)p);
   }

   internal static unsafe void DestroyBufferBw(std.bw* p)
   {
      qj(p);
   }

   [SecuritySafeCritical]
   internal static unsafe AcPdfShxTextViewModel.ViewModelImp GetViewModelImp(ViewModelHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      return (AcPdfShxTextViewModel.ViewModelImp)_thisHandle.Target;
   }

   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe void FreeViewModelHandle(ViewModelHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Free();
      *(long*)p = 0L;
   }

   /// <summary>
   /// Like the other MaxSize helpers, this returns a fixed limit and ignores the container passed
   /// in.
   /// </summary>
   internal static unsafe ulong MaxSizeCa(std.ca* p)
   {
      return 329406144173384850uL;
   }

   internal static unsafe ulong MaxSizeBw(std.bw* p)
   {
      return 62320081330099836uL;
   }

   /// <summary>
   /// Returns false whatever handler is passed.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool HasPdfPagesHandler(AcDwfMarkupCoreServices.IGetPdfPagesHandler* p)
   {
      return false;
   }

   /// <summary>
   /// Installs a new host object in the static Host property; terminateDwfMarkupHost clears it, so
   /// the two are paired around the period the host is in use.
   /// </summary>
   internal static void initializeDwfMarkupHost()
   {
      Autodesk.AutoCAD.Underlay.PdfServices.DwfMarkup.Host = new DwfMarkupHost();
   }

   internal static void terminateDwfMarkupHost()
   {
      Autodesk.AutoCAD.Underlay.PdfServices.DwfMarkup.Host = null;
   }

   /// <summary>
   /// Same holder pattern as GetWindow, returning the pages task.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe GetPdfPagesTask GetPagesTask(PagesTaskHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      return (GetPdfPagesTask)_thisHandle.Target;
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void FreePagesTaskHandle(PagesTaskHandle* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Free();
      *(long*)p = 0L;
   }

   internal static unsafe void DestroyVectorCk(std.ck* p)
   {
      sa(p);
   }

   internal static unsafe void AssignIterator(std.cm** _Obj, std.cm** p2)
   {
      *(long*)_Obj = *(long*)p2;
   }

   internal static unsafe std.cq* AssignContainer(std.cq* p0, std.bs* _Cont)
   {
      *(long*)p0 = *(long*)_Cont;
      return p0;
   }

   internal static unsafe void DestroyStringBt(std.bt* p)
   {
      ss(p);
   }

   internal static unsafe void DestroyContainerBs(std.bs* p)
   {
      su(p);
   }

   internal static unsafe AcPdfShxText.IFailure* GetFailureInterface(std.bm* p)
   {
      return (AcPdfShxText.IFailure*)(*(long*)p);
   }

   internal static unsafe ulong MaxSizeBt(std.bt* p)
   {
      return 384307168202282325uL;
   }

   /// <summary>
   /// Destroy-then-free helper driven by flag bits. The string is always destroyed; bit 0 asks for
   /// the memory to be freed, and bit 2 chooses a sized delete of 48 bytes over the host heap.
   /// Examples: 0 or 4 destroy only, 1 frees through acHeapFree, and 5 calls delete(p, 48).
   /// </summary>
   internal static unsafe void* FreeAcString(AcString* p, uint A_0)
   {
      AcStringDestructor(p);
      if ((A_0 & 1) != 0)
      {
         if ((A_0 & 4) == 0)
         {
            if (p != null)
            {
               acHeapFree(IntPtr.Zero.ToPointer(), p);
            }
         }
         else
         {
            delete(p, 48uL);
         }
      }
      // The same pointer is returned even after its memory has been freed, so callers must not
      // dereference it in that case.
      return p;
   }

   /// <summary>
   /// Compares only the first pointer-sized field of each iterator, i.e. the position each one
   /// refers to.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool PointersEqual(std.cv* p0, std.cv* p1)
   {
      return *(long*)p0 == *(long*)p1;
   }

   internal static unsafe std.da* AssignContainerDa(std.da* p0, std.bx* _Cont)
   {
      *(long*)p0 = *(long*)_Cont;
      return p0;
   }

   internal static unsafe void DestroyBufferCu(std.cu* p)
   {
      ub(p);
   }

   internal static unsafe void DestroyBufferBu(std.bu* p)
   {
      ud(p);
   }

   internal static unsafe void DestroyBufferBx(std.bx* p)
   {
      uf(p);
   }

   /// <summary>
   /// Stores just the node pointer; the list argument is not recorded, so the iterator keeps no
   /// link to its owner.
   /// </summary>
   internal static unsafe std.de* MakeNodeIterator(std.de* p0, std.dc* _Pnode, std.dd* _Plist)
   {
      *(long*)p0 = (long)_Pnode;
      return p0;
   }

   internal static unsafe ulong MaxSizeBu(std.bu* p)
   {
      return 128102389400760775uL;
   }

   internal static unsafe std.df* MakeVectorIterator(std.df* p0, int* _Parg, std._Container_base0* _Pvector)
   {
      *(long*)p0 = (long)_Parg;
      return p0;
   }

   internal static unsafe void AssignInt(int* _Obj, int* p2)
   {
      *_Obj = *p2;
   }

   internal static unsafe ulong MaxSizeCu(std.cu* p)
   {
      return 4611686018427387903uL;
   }

   /// <summary>
   /// Used when cleanup after a failed load itself throws. The resulting exception carries both the
   /// first failure and the cleanup failure, and the latter is null when the thrown object was not
   /// an Exception.
   /// </summary>
   internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException)
   {
      throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
   }

   internal static void ThrowModuleLoadException(string errorMessage)
   {
      throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
   }

   internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException)
   {
      throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
   }

   internal static void AddUninitializeHandler(EventHandler handler)
   {
      CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
   }

   /// <summary>
   /// Reasons 0 and 1 are the DllMain process-detach and process-attach notifications; during those
   /// this reports false, and for any other value it reports true.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool __scrt_is_safe_for_managed_code()
   {
      switch (__scrt_native_dllmain_reason)
      {
      case 0u:
      case 1u:
         return false;
      default:
         return true;
      }
   }

   /// <summary>
   /// Ignores the cookie and always returns 0.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe int KeepAliveCookie(void* cookie)
   {
      GC.KeepAlive(int.MaxValue);
      return 0;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   [SecuritySafeCritical]
   internal static bool NeedsInitialization()
   {
      // True when a per-process part exists and has not run yet, or when a native part exists, is
      // not initialized and native start-up has not begun. Example: with no per-process part and
      // native start-up already in progress, the result is false.
      return (HasPerProcess() && !PerProcessInitialized) || (HasNative() && !NativeInitialized && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool IsDomainInitialized()
   {
      return DomainInitialized;
   }

   /// <summary>
   /// These resets return the shutdown and progress statics to their defaults, so a later load
   /// starts with no exit registered, the guard open and no progress recorded.
   /// </summary>
   internal static void ResetExitRegistration()
   {
      ExitRegistration = 0;
   }

   internal static void ResetExitGuard()
   {
      exitGuard = 0;
   }

   internal static void ResetExitPending()
   {
      ExitPending = false;
   }

   internal static void ResetInitProgress()
   {
      InitProgress = default(CrtImplementationDetails.Progress);
   }

   internal static void ResetLoadProgress()
   {
      LoadProgress = default(CrtImplementationDetails.Progress);
   }

   internal static void ResetCleanupProgress()
   {
      CleanupProgress = default(CrtImplementationDetails.Progress);
   }

   internal static void ResetUnloadProgress()
   {
      UnloadProgress = default(CrtImplementationDetails.Progress);
   }

   /// <summary>
   /// The message is set before InitializeDefaultDomain, so a failure raised there is reported with
   /// the default-domain wording rather than the generic load message.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe void InitFailureHandler(CrtImplementationDetails.LanguageSupport* p)
   {
      SetFailureMessage((MessageHolder*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
      InitializeDefaultDomain();
   }

   [SecurityCritical]
   internal static void RunAppExitCallback()
   {
      _app_exit_callback();
   }

   /// <summary>
   /// Runs the exit callbacks, then clears the initialization flags so NeedsInitialization reports
   /// true again. _cexit runs only when this module started the C runtime. The start-up state is
   /// then put back to uninitialized so a later load can start the runtime again.
   /// </summary>
   [SecurityCritical]
   internal static unsafe int ExitCallbackCookie(void* cookie)
   {
      _exit_callback();
      PerProcessInitialized = false;
      if (NativeStartedByModule)
      {
         _cexit();
         __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
         NativeStartedByModule = false;
      }
      NativeInitialized = false;
      return 0;
   }

   /// <summary>
   /// Acts only when an exit has been registered, and the exchange on exitGuard lets just the first
   /// call through even if the handler is raised more than once. isLast is taken from the decrement
   /// before the callbacks run, and only the caller whose decrement reached 0 uninitializes the
   /// default domain; with two loads, only the second unload tears it down.
   /// </summary>
   [PrePrepareMethod]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   [SecurityCritical]
   internal static void OnDomainUnload(object _obj, EventArgs _event)
   {
      if (ExitRegistration != 0 && Interlocked.Exchange(ref exitGuard, 1) == 0)
      {
         bool isLast = Interlocked.Decrement(ref ManagedInitCount) == 0;
         RunAppExitCallback();
         if (isLast)
         {
            UninitializeDefaultDomain();
         }
      }
   }

   /// <summary>
   /// Undoes the count taken in LoadModuleSafely after a failed load. If this cleanup throws, the
   /// new exception wraps both failures rather than hiding the first one.
   /// </summary>
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe void ReleaseLanguageSupport(CrtImplementationDetails.LanguageSupport* p, Exception innerException)
   {
      try
      {
         bool isLast = Interlocked.Decrement(ref ManagedInitCount) == 0;
         RunAppExitCallback();
         if (isLast)
         {
            UninitializeDefaultDomain();
         }
      }
      catch (Exception nestedException)
      {
         ThrowNestedLoadException(innerException, nestedException);
      }
      catch
      {
         ThrowNestedLoadException(innerException, null);
      }
   }

   [SecurityCritical]
   internal static unsafe CrtImplementationDetails.LanguageSupport* AllocateMessageHolder(CrtImplementationDetails.LanguageSupport* p)
   {
      AllocateMessageHandle((MessageHolder*)p);
      return p;
   }

   [SecurityCritical]
   internal static unsafe void FreeMessageHolder(CrtImplementationDetails.LanguageSupport* p)
   {
      FreeMessageHandle((MessageHolder*)p);
   }

   /// <summary>
   /// Loads the module with rollback. The generic failure message is set first, ManagedInitCount is
   /// raised, and then LoadModule runs. On any failure the count is undone only if it was raised,
   /// and the failure is rethrown as a module-load exception. That exception carries the current
   /// failure message, which a later stage may have replaced with a more specific one.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   internal static unsafe void LoadModuleSafely(CrtImplementationDetails.LanguageSupport* p)
   {
      bool needsDecreaseManagedInitCount = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
         SetFailureMessage((MessageHolder*)p, "The C++ module failed to load.\n");
         RuntimeHelpers.PrepareConstrainedRegions();
         try
         {
         }
         finally
         {
            // Doing the increment and setting the flag inside the finally of a constrained region
            // keeps a thread abort from splitting them, so the catch blocks never undo a count
            // that was not taken.
            Interlocked.Increment(ref ManagedInitCount);
            needsDecreaseManagedInitCount = true;
         }
         LoadModule(p);
      }
      catch (Exception innerException)
      {
         if (needsDecreaseManagedInitCount)
         {
            ReleaseLanguageSupport(p, innerException);
         }
         ThrowModuleLoadExceptionWithInner(GetFailureMessage((MessageHolder*)p), innerException);
      }
      catch
      {
         if (needsDecreaseManagedInitCount)
         {
            ReleaseLanguageSupport(p, null);
         }
         ThrowModuleLoadExceptionWithInner(GetFailureMessage((MessageHolder*)p), null);
      }
   }

   /// <summary>
   /// The holder's GCHandle target is the current failure message; AllocateMessageHandle must have
   /// run first so that the slot holds a live handle.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe string GetFailureMessage(MessageHolder* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      return (string)_thisHandle.Target;
   }

   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe MessageHolder* SetFailureMessage(MessageHolder* p, string t)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Target = t;
      return p;
   }

   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe void FreeMessageHandle(MessageHolder* p)
   {
      nint handle = new nint((void*)(*(long*)p));
      GCHandle _thisHandle = (GCHandle)handle;
      _thisHandle.Free();
      *(long*)p = 0L;
   }

   [DebuggerStepThrough]
   [SecuritySafeCritical]
   internal static unsafe MessageHolder* AllocateMessageHandle(MessageHolder* p)
   {
      // Allocates a normal, unpinned handle with a null target and writes its raw value into the
      // holder. SetFailureMessage later retargets it, and FreeMessageHandle releases it.
      nint handle = (nint)GCHandle.Alloc(null);
      *(long*)p = (long)handle.ToPointer();
      return p;
   }

   /// <summary>
   /// Returns the stored handle boxed as a GCHandle, or null when StoredHandle is null;
   /// HasStoredHandle depends on that null.
   /// </summary>
   [SecurityCritical]
   internal static unsafe ValueType GetStoredHandleValue()
   {
      if (StoredHandle != null)
      {
         nint value = new nint(StoredHandle);
         return GCHandle.FromIntPtr(value);
      }
      return null;
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void StoreHandleValue(object value)
   {
      // The slot is cleared before AllocateStoredHandle runs, so no value from an earlier handle
      // remains in it.
      StoredHandle = null;
      AllocateStoredHandle(value);
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool HasStoredHandle()
   {
      return GetStoredHandleValue() != null;
   }

   /// <summary>
   /// On first use, or after the handle was freed, a new handle around a fresh object is stored and
   /// the count restarts at 0 before the increment. Example: two calls from the empty state leave a
   /// count of 2, and two DecrementReference calls then free the handle.
   /// </summary>
   [SecurityCritical]
   internal static void IncrementReference()
   {
      if (!HasStoredHandle())
      {
         StoreHandleValue(new object());
         ReferenceCount = 0;
      }
      ReferenceCount++;
   }

   /// <summary>
   /// Nothing checks for a count that is already 0, so every decrement must match an earlier
   /// increment.
   /// </summary>
   [SecurityCritical]
   internal static void DecrementReference()
   {
      ReferenceCount--;
      if (ReferenceCount == 0)
      {
         FreeStoredHandle();
      }
   }

   [SecurityCritical]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool AcquireReference()
   {
      IncrementReference();
      return HasStoredHandle();
   }

   [SecurityCritical]
   internal static void ReleaseReference()
   {
      DecrementReference();
   }

   /// <summary>
   /// Allocates the managed exit list: 256 bytes hold 32 eight-byte function pointers, matching
   /// __exit_list_size. Begin is stored in EncodePointer form, and end starts equal to it, which
   /// means no entries. Returns 1 after allocating and 0 when no reference was obtained, in which
   /// case nothing is allocated; AllocHGlobal itself throws OutOfMemoryException if memory runs
   /// out.
   /// </summary>
   [SecurityCritical]
   internal static unsafe int _initatexit_m()
   {
      if (AcquireReference())
      {
         nint s = Marshal.AllocHGlobal((nint)256);
         __onexitbegin_m = (delegate*<void>*)EncodePointer(s.ToPointer());
         __onexitend_m = __onexitbegin_m;
         __exit_list_size = 32uL;
         return 1;
      }
      return 0;
   }

   /// <summary>
   /// Mirrors _initatexit_m for the app-domain list, except that its return value is 1 in both
   /// branches.
   /// </summary>
   [SecurityCritical]
   internal static unsafe int _initatexit_app_domain()
   {
      if (AcquireReference())
      {
         nint s = Marshal.AllocHGlobal((nint)256);
         __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(s.ToPointer());
         __onexitend_app_domain = __onexitbegin_app_domain;
         __exit_list_size_app_domain = 32uL;
      }
      return 1;
   }

   /// <summary>
   /// Returns the handle of the module that defines CrtImplementationDetails.ThisModule.
   /// </summary>
   [DebuggerStepThrough]
   internal static ModuleHandle GetThisModuleHandle()
   {
      return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
   }

   /// <summary>
   /// The incoming pointer value is treated as a method metadata token rather than an address. It
   /// is narrowed to int, resolved against the module's metadata, and replaced by that method's
   /// native entry point.
   /// </summary>
   [SecurityCritical]
   internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
   {
      ModuleHandle moduleHandle = GetThisModuleHandle();
      return (delegate*<void*>)moduleHandle.ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
   }
}
