using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
    //
    // Summary:
    //     Maintains a stack of delegates to be called each time an AppDomain is unloaded.
    //     This class implements the singleton pattern.
    internal class ModuleUninitializer : Stack
    {
        //
        // Summary:
        //     Adds a System.EventHandler to the ModuleUninitializer
        //     stack.
        //
        // Parameters:
        //   handler:
        //     The event handler to be added.
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Records whether the lock was actually taken, so finally releases only a held lock.
            bool p = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref p);
                // Prepares the handler now, so running it at unload needs no further JIT work.
                RuntimeHelpers.PrepareDelegate(handler);
                // A stack: handlers added last run first at unload.
                Push(handler);
            }
            finally
            {
                if (p)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Created before the singleton, so the lock exists before any handler can take it.
            @lock = new Object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler value = SingletonDomainUnload;
            // The same handler runs on domain unload and on process exit.
            AppDomain.CurrentDomain.DomainUnload += value;
            AppDomain.CurrentDomain.ProcessExit += value;
        }


        //
        // Summary:
        //     This method is called each time an AppDomain is unloaded.
        //
        // Parameters:
        //   source:
        //     The method that raised the event.
        //
        //   arguments:
        //     The event arguments.
        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool p = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref p);

                // The lock is held across every handler call; a handler that throws stops the ones
                // after it.
                IEnumerator enumerator = GetEnumerator();
                try
                {

                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (p)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        /// <summary>
        /// Set once by the static constructor.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;
        private static Object @lock;
    }
}
