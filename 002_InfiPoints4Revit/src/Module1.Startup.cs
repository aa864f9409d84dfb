/*
 * Support routines for module startup and shutdown. InitializeModule counts loaded modules and
 * reports failures through a string held in a GCHandle slot. The handle-slot helpers store that
 * GCHandle in the first 8 bytes of a native block. A lazily created lock object with a depth count
 * guards the exit lists, which the _initatexit routines allocate. The remaining routines empty a
 * linked list of facet nodes and turn method tokens into native function pointers.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using CrtImplementation;
using NativeLayouts;

internal partial class Module1
{
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void DecrementAndCleanup(LanguageSupport* b, Exception innerException)
	{
		try
		{
			// The counter is decremented before cleanup. Only the caller that brings it to zero
			// also tears down the default domain; every caller tears down its app domain.
			bool lastModule = Interlocked.Decrement(ref ModuleInitCount) == 0;
			UninitializeAppDomain();
			if (lastModule)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception ex)
		{
			// A failure during cleanup is wrapped together with the original load failure, so
			// neither error is lost.
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal static unsafe LanguageSupport* CreateHandleSlot(LanguageSupport* b)
	{
		AllocHandleSlot((HandleSlot*)b);
		return b;
	}

	[SecurityCritical]
	internal static unsafe void ReleaseHandleSlot(LanguageSupport* b)
	{
		FreeHandleSlot((HandleSlot*)b);
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void InitializeModule(LanguageSupport* b)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The default message is stored before any work. If InitializeCore throws,
			// ReadHandleString then yields this text for the load exception.
			WriteHandleString((HandleSlot*)b, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment sits in a finally block of a constrained region so it cannot be
			// interrupted halfway; counted then records exactly whether a matching decrement is owed.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref ModuleInitCount);
				counted = true;
			}
			// If this throws, counted is already true, so the catch blocks undo the increment
			// through DecrementAndCleanup before rethrowing.
			InitializeCore(b);
		}
		catch (Exception ex)
		{
			// If the failure happened before the increment, no decrement is owed and cleanup is
			// skipped.
			if (counted)
			{
				DecrementAndCleanup(b, ex);
			}
			ThrowModuleLoadException(ReadHandleString((HandleSlot*)b), ex);
		}
		catch
		{
			if (counted)
			{
				DecrementAndCleanup(b, null);
			}
			ThrowModuleLoadException(ReadHandleString((HandleSlot*)b), null);
		}
	}

	[SecuritySafeCritical]
	internal static unsafe string ReadHandleString(HandleSlot* b)
	{
		// The slot's first 8 bytes hold a GCHandle as an integer. AllocHandleSlot must have run
		// first, or there is no handle to convert.
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)b);
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe HandleSlot* WriteHandleString(HandleSlot* b, string t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)b);
		gCHandle.Target = t;
		return b;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeHandleSlot(HandleSlot* b)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)b);
		// After Free, the slot is zeroed so the stale handle value is not left in it.
		gCHandle.Free();
		*(long*)b = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe HandleSlot* AllocHandleSlot(HandleSlot* b)
	{
		// Allocated with a null target. WriteHandleString later sets the target to the message
		// string.
		GCHandle gCHandle = GCHandle.Alloc(null);
		*(long*)b = (long)(IntPtr)gCHandle;
		return b;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		// Widens the int count and forwards it to the overload that takes a ulong count.
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetSentinelValue()
	{
		if (ExitSentinelHandle != null)
		{
			// Returns the GCHandle boxed as a ValueType when a sentinel handle exists, and null
			// otherwise.
			return GCHandle.FromIntPtr(new IntPtr(ExitSentinelHandle));
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void SetSentinelValue(object value)
	{
		ExitSentinelHandle = null;
		StoreLockObject(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockObjectSet()
	{
		return GetLockObject() != null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void IncrementLockDepth()
	{
		// The first call creates the lock object and resets the depth to 0, so it finishes at
		// depth 1. For example, two EnsureLockInitialized calls give depth 2.
		if (!IsLockObjectSet())
		{
			SetSentinelValue(new object());
			LockDepth = 0;
		}
		LockDepth++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void DecrementLockDepth()
	{
		LockDepth--;
		// The lock object is cleared only when the depth returns to 0. With depth 2, the first
		// ReleaseLockDepth leaves the lock in place and the second clears it.
		if (LockDepth == 0)
		{
			ClearLockObject();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		// With no lock object set, this returns false without locking, so the caller must not call
		// ExitLock afterwards.
		if (IsLockObjectSet())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockObjectSet())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureLockInitialized()
	{
		IncrementLockDepth();
		return IsLockObjectSet();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockDepth()
	{
		DecrementLockDepth();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		if (EnsureLockInitialized())
		{
			// 256 bytes hold 32 eight-byte function pointers, matching ExitListSize = 32. The
			// begin pointer is stored in encoded form, and end equal to begin means the list
			// starts empty.
			ExitListBegin = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
			ExitListEnd = ExitListBegin;
			ExitListSize = 32uL;
			return 1;
		}
		// Returns 0 when no lock object exists. The app-domain variant below returns 1 in both
		// cases.
		return 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureLockInitialized())
		{
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	internal unsafe static void TidyFacetRegistry(_Fac_tidy_reg_t* registry)
	{
		if (FacetListHead != null)
		{
			// The first word of each node is its next pointer. It is read before the node is
			// destroyed and its 16 bytes deleted, and the loop ends with FacetListHead null.
			do
			{
				_Fac_node* ptr = FacetListHead;
				FacetListHead = *(_Fac_node**)FacetListHead;
				DestroyFacetNode(ptr);
				delete(ptr, 16uL);
			}
			while (FacetListHead != null);
		}
	}

	internal unsafe static void* ReleaseFacetNode(_Fac_node* node, uint flags)
	{
		DestroyFacetNode(node);
		// The node is always destroyed, but its memory is returned only when bit 0 of flags is
		// set. The same pointer is returned either way.
		if ((flags & 1) != 0)
		{
			delete(node, 16uL);
		}
		return node;
	}

	internal unsafe static void RegisterFacetTidy()
	{
		// Registers TidyFacets with _atexit_m instead of calling it now.
		_atexit_m((delegate*<void>)(&TidyFacets));
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		// The pointer value is read as a metadata method token, resolved in this module and turned
		// into its native entry point.
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer()
			.ToPointer();
	}
}
