/*
 * Declares the managed-to-native surface for point-cloud geometry work: pinned static state, two
 * memory helpers, two struct-reset helpers and a long run of extern entry points. Vectors,
 * coordinates, matrices and primitive-element structures cross the boundary as raw pointers, so
 * the caller supplies the storage and calls read or write through those addresses. @new and delete
 * form a matched pair over the global heap through Marshal.AllocHGlobal and Marshal.FreeHGlobal,
 * while FreeVector3 and FreeCoord3 only reset a struct and release nothing. The static fields
 * carry FixedAddressValueType, so each keeps one address for its lifetime and native code may hold
 * a pointer to it. The extern methods have no bodies; each one's marshaling is set by its own
 * attributes, and most use cdecl and capture the last Win32 error.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using c;
using ipbase;
using NativeLayouts;

internal partial class Module1
{
	/// <summary>
	/// Pinned int. FixedAddressValueType keeps this static at one address across garbage
	/// collections, so a pointer taken to it stays valid and native code may read or write it
	/// directly.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitCode;

	/// <summary>
	/// First of four Progress statics. FixedAddressValueType applies to value-type statics, so each
	/// Progress is held inline at a fixed address rather than behind a movable reference.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress ProgressFirst;

	/// <summary>
	/// Second Progress static; it has the same pinned, inline storage as ProgressFirst, and a write
	/// through a pointer to one never touches the others.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress ProgressSecond;

	/// <summary>
	/// Pinned int counter storage. A plain ++ from several threads can lose updates;
	/// Interlocked.Increment(ref CallCount) gives atomic changes, and the address stays fixed for
	/// native readers.
	/// </summary>
	[FixedAddressValueType]
	internal static int CallCount;

	/// <summary>
	/// Pinned bool. In managed memory a bool takes one byte, so native code that reads it through a
	/// pointer must read a single byte, with 0 meaning false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsReady;

	/// <summary>
	/// Third Progress static, pinned and stored inline like the first two.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress ProgressThird;

	/// <summary>
	/// Fourth Progress static, pinned and stored inline like the other three.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress ProgressFourth;

	/// <summary>
	/// Pointer to storage of parameterless function pointers, the same type as
	/// __onexitbegin_app_domain. Because it is pinned, native code may keep the field's own address
	/// and see every later assignment.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Untyped native pointer kept at a fixed address; nothing in its type says what it points to,
	/// so any cast on reading it must match what was stored.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* ExitSentinelHandle;

	/// <summary>
	/// Pinned int. If it is raised and lowered around paired operations, every increment needs a
	/// matching decrement on all paths, including exception paths, or the value drifts.
	/// </summary>
	[FixedAddressValueType]
	internal static int LockDepth;

	/// <summary>
	/// Pinned unsigned 64-bit value stored next to the begin and end function-pointer fields; as a
	/// ulong it cannot go negative, and decrementing it from 0 in an unchecked context wraps to
	/// 18446744073709551615.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Pointer to parameterless function-pointer storage, typed the same as __onexitend_app_domain;
	/// pointer arithmetic on it steps in units of one function pointer, 8 bytes in a 64-bit
	/// process.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Bound to kernel32's DecodePointer, which reverses EncodePointer within the same process. The
	/// reliability contract promises no state corruption and success, so it may be called inside a
	/// constrained execution region.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Bound to kernel32's EncodePointer. The encoded value is meaningful only within this process
	/// and only to DecodePointer, so a stored encoded pointer must be decoded before any call or
	/// dereference.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Overload of fbw taking only the IpbVector3 pointer; the overload further down adds three
	/// doubles. Both are cdecl, and SetLastError captures the thread's last Win32 error, which
	/// Marshal.GetLastWin32Error then reads.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fbw(IpbVector3* p0);

	internal static unsafe void FreeVector3(IpbVector3* p0)
	{
		*p0 = default(IpbVector3);
	}

	/// <summary>
	/// Destroys the coordinate in place; the caller frees its memory with delete.
	/// </summary>
	internal static unsafe void FreeCoord3(IpbCoord3* p0)
	{
		*p0 = default(IpbCoord3);
	}

	/// <summary>
	/// Matches C memmove: copies p2 bytes from p1 to p0 and returns p0. Unlike memcpy it gives
	/// correct results when the two ranges overlap, e.g. shifting bytes 0..9 of a buffer to 2..11.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

	/// <summary>
	/// Win32 LoadImageW shape: module instance, resource or file name, image type, width, height
	/// and load flags. A null result means failure, and since SetLastError is on,
	/// Marshal.GetLastWin32Error gives the reason.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

	/// <summary>
	/// Allocates unmanaged memory that delete frees. Like native operator new, it throws on
	/// exhaustion instead of returning null.
	/// </summary>
	internal static unsafe void* @new(ulong p0)
	{
		// The ulong size is cast to long and then to IntPtr inside checked, so a request of 2^63
		// bytes or more throws OverflowException before any allocation. The result comes from
		// AllocHGlobal, so only delete, which calls FreeHGlobal, may release it.
		return Marshal.AllocHGlobal(checked((IntPtr)(long)p0)).ToPointer();
	}

	/// <summary>
	/// Releases whatever message storage an __std_exception_data owns; it must run once for each
	/// data block filled by __std_exception_copy, or that storage leaks.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

	/// <summary>
	/// C++ runtime helper that copies exception data from the first argument into the second; the
	/// target then owns its own copy and needs its own __std_exception_destroy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	/// <summary>
	/// Raises a native C++ exception from the object at p0, described by the throw information at
	/// p1. Control does not come back to the caller normally; it unwinds to a matching handler.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Takes one IpbMatrix4 pointer and returns nothing, so the caller sees no result value; any
	/// change it makes shows up only through the memory involved.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbz(IpbMatrix4* p0);

	/// <summary>
	/// C runtime routine that reports an invalid parameter and then ends the process; code after
	/// this call never runs.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Takes a single pointer to signed 8-bit characters. A managed string must first be converted
	/// to a null-terminated byte buffer, since sbyte* carries no length.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fca(sbyte* p0);

	/// <summary>
	/// Has no DllImport and binds through MethodImplOptions.Unmanaged with PreserveSig, so the
	/// native return convention is used as is. A one-argument fcb overload appears near the end; C#
	/// picks between them by argument count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fcb(void* p0, ulong p1);

	internal static unsafe void delete(void* p0, ulong p1)
	{
		// FreeHGlobal with a zero pointer does nothing, so delete(null, n) returns quietly; a
		// pointer from calloc or HeapAlloc must not come here, because it belongs to a different
		// allocator.
		Marshal.FreeHGlobal((IntPtr)p0);
	}

	/// <summary>
	/// Win32 WideCharToMultiByte shape. With p3 = -1 the source is read up to its null terminator
	/// and the count includes it; with p5 = 0 nothing is written and the required size comes back,
	/// e.g. 4 for "abc" in a single-byte code page. It returns 0 on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// C++ runtime exception-object helper. Each registration made with
	/// __CxxRegisterExceptionObject is undone by one call here, with the same frame storage as p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Returns the size of the storage the C++ runtime needs to record an in-flight exception
	/// object; that storage is then handed to the register and unregister helpers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// C++ runtime helper that reports through its int result whether the exception at p0 is being
	/// rethrown rather than thrown fresh.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Registers an exception object with the C++ runtime using caller-provided frame storage; the
	/// int result is the runtime's status, and the registration must later be undone with
	/// __CxxUnregisterExceptionObject.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// C++ runtime filter that decides whether a caught exception matches a handler; its int result
	/// follows structured-exception filter codes, where 1 runs the handler and 0 keeps searching.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Takes a matrix pointer and two unsigned 32-bit values and returns a double by value. A
	/// negative int passed in needs an explicit cast, and (uint)(-1) becomes 4294967295.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double fcc(IpbMatrix4* p0, uint p1, uint p2);

	/// <summary>
	/// Takes a vector pointer and an int and returns a double pointer rather than a value. The
	/// result must be dereferenced to obtain a number and is only as valid as the memory it points
	/// to.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fcd(IpbVector3* p0, int p1);

	/// <summary>
	/// One of three single-argument functions on IpbVector3 that return a double pointer; fcf and
	/// fcg follow with the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fce(IpbVector3* p0);

	/// <summary>
	/// Same signature as fce and fcg; the three differ only in name, so passing the right one
	/// cannot be checked by the compiler.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fcf(IpbVector3* p0);

	/// <summary>
	/// Last of the single-argument IpbVector3 functions returning double*; its result may be null
	/// unless the native side guarantees otherwise, and a null dereference faults.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fcg(IpbVector3* p0);

	/// <summary>
	/// Three-double overload of fbw. Integer literals widen implicitly, so fbw(v, 1, 2, 3) binds
	/// here with 1.0, 2.0 and 3.0, not to the single-argument overload.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fbw(IpbVector3* p0, double p1, double p2, double p3);

	/// <summary>
	/// Takes a vector pointer and a double pointer and returns nothing. A local double's address
	/// (&amp;d) needs no fixed statement, since stack locals never move.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fch(IpbVector3* p0, double* p1);

	/// <summary>
	/// Vector pointer plus one double, returning a vector pointer; it has the same shape as the
	/// first fcj overload, so the two are told apart only by name.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fci(IpbVector3* p0, double p1);

	/// <summary>
	/// First fcj overload, taking a double; the second fcj further down takes an IpbMatrix4 pointer
	/// in that place, and C# chooses by the static type of that argument.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fcj(IpbVector3* p0, double p1);

	/// <summary>
	/// First of four fck overloads over IpbVector3, here with a matrix third. A fifth fck overload
	/// takes IpbCoord3 pointers, so the pointer types in the first two slots decide between vector
	/// and coordinate forms.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fck(IpbVector3* p0, IpbVector3* p1, IpbMatrix4* p2);

	/// <summary>
	/// Two-vector form of fcl; a three-argument fcl taking a vector and two coordinates appears
	/// later, and the argument count selects between them.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fcl(IpbVector3* p0, IpbVector3* p1);

	/// <summary>
	/// Three-vector form of fcm; the other fcm takes two coordinates and a vector, so the declared
	/// pointer types pick the overload.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fcm(IpbVector3* p0, IpbVector3* p1, IpbVector3* p2);

	/// <summary>
	/// fck with a double in third place. A call such as fck(r, a, 2) binds here, because the int 2
	/// converts only to double among the third parameters.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fck(IpbVector3* p0, IpbVector3* p1, double p2);

	/// <summary>
	/// fck with the double in the middle: fck(r, 0.5, b) binds here, while fck(r, b, 0.5) binds to
	/// the overload just above, so argument order matters.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fck(IpbVector3* p0, double p1, IpbVector3* p2);

	/// <summary>
	/// All-vector fck overload. With a null literal in third place the call is ambiguous between
	/// this and the matrix overload, so a typed pointer variable or cast is needed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fck(IpbVector3* p0, IpbVector3* p1, IpbVector3* p2);

	/// <summary>
	/// Takes two vector pointers and returns a plain double, unlike the double* functions above;
	/// the returned value is an independent number.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double fcn(IpbVector3* p0, IpbVector3* p1);

	/// <summary>
	/// Coordinate counterpart to fcd: an IpbCoord3 pointer plus an int index, returning double*.
	/// The int is signed, so negative values reach native code unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fco(IpbCoord3* p0, int p1);

	/// <summary>
	/// First of six single-argument IpbCoord3 functions returning double*: fcp, gry, fcq, grz, fcr
	/// and gsa all share this signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fcp(IpbCoord3* p0);

	/// <summary>
	/// Same signature as fcp; only the name distinguishes these coordinate functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* gry(IpbCoord3* p0);

	/// <summary>
	/// Same signature as fcp and gry.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fcq(IpbCoord3* p0);

	/// <summary>
	/// Same signature as the other single-argument coordinate functions returning double*.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* grz(IpbCoord3* p0);

	/// <summary>
	/// Same signature as fcp; a null result should be checked before it is dereferenced.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* fcr(IpbCoord3* p0);

	/// <summary>
	/// Last of the single-argument IpbCoord3 functions returning double*.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* gsa(IpbCoord3* p0);

	/// <summary>
	/// Single-argument fcs overload; the three-double overload follows, and integer literals passed
	/// to it widen to double.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fcs(IpbCoord3* p0);

	/// <summary>
	/// Three-double fcs overload returning an IpbCoord3 pointer; fct right after takes the same
	/// arguments but returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fcs(IpbCoord3* p0, double p1, double p2, double p3);

	/// <summary>
	/// Same parameters as the three-double fcs but with a void result, so nothing comes back for
	/// chaining.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fct(IpbCoord3* p0, double p1, double p2, double p3);

	/// <summary>
	/// Coordinate pointer plus vector pointer, returning a coordinate pointer; it mixes the two
	/// geometry types in one call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fcu(IpbCoord3* p0, IpbVector3* p1);

	/// <summary>
	/// Coordinate form of fck with a matrix; it is chosen over the vector forms only when the first
	/// two arguments are typed IpbCoord3*.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fck(IpbCoord3* p0, IpbCoord3* p1, IpbMatrix4* p2);

	/// <summary>
	/// fcm over two coordinates and a vector, returning a coordinate pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fcm(IpbCoord3* p0, IpbCoord3* p1, IpbVector3* p2);

	/// <summary>
	/// Three-argument fcl: a vector pointer first, then two coordinate pointers, returning a vector
	/// pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fcl(IpbVector3* p0, IpbCoord3* p1, IpbCoord3* p2);

	/// <summary>
	/// Takes an IpmPrimitiveGroup pointer and returns a signed int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fcv(IpmPrimitiveGroup* p0);

	/// <summary>
	/// Takes an IpmPrimitiveElement pointer and returns a signed int; fir further down has the same
	/// signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fcw(IpmPrimitiveElement* p0);

	/// <summary>
	/// First of three predicates over IpmPrimitiveElement.ElementType. The enum crosses as its
	/// underlying integer, and U1 reads a one-byte native bool: 0 is false and any other byte, such
	/// as 2, is true.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool fcx(IpmPrimitiveElement.ElementType p0);

	/// <summary>
	/// Same signature as fcx: ElementType in, one-byte bool out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool fcy(IpmPrimitiveElement.ElementType p0);

	/// <summary>
	/// Third ElementType predicate with fcx's signature. An ElementType value outside the named
	/// members still passes through, since C# enums hold any underlying value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool fcz(IpmPrimitiveElement.ElementType p0);

	/// <summary>
	/// Start of the IpmPrimitiveElementSteel group: fda returns a coordinate pointer, fdb and fdc
	/// return vector pointers and fdd returns a float.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fda(IpmPrimitiveElementSteel* p0);

	/// <summary>
	/// Steel vector-returning function; fdc has the identical signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdb(IpmPrimitiveElementSteel* p0);

	/// <summary>
	/// Second steel vector-returning function, signature-identical to fdb.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdc(IpmPrimitiveElementSteel* p0);

	/// <summary>
	/// Returns a native float. Widening to double keeps the float's exact value, so 0.1f becomes
	/// 0.100000001490116, not 0.1.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fdd(IpmPrimitiveElementSteel* p0);

	/// <summary>
	/// Start of the cylinder group: a coordinate pointer (fde), a vector pointer (fdf), a float
	/// (fdg) and two ints (fdh, fdi).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fde(IpmPrimitiveElementCylinder* p0);

	/// <summary>
	/// Cylinder function returning an IpbVector3 pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdf(IpmPrimitiveElementCylinder* p0);

	/// <summary>
	/// Cylinder function returning a float by value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fdg(IpmPrimitiveElementCylinder* p0);

	/// <summary>
	/// First of two int-returning cylinder functions; fdi shares the signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fdh(IpmPrimitiveElementCylinder* p0);

	/// <summary>
	/// Second int-returning cylinder function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fdi(IpmPrimitiveElementCylinder* p0);

	/// <summary>
	/// Start of the box group: a coordinate pointer, three vector pointers (fdk, fdl, fdm) and an
	/// OpaqueBlock18 pointer (fdn).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fdj(IpmPrimitiveElementBox* p0);

	/// <summary>
	/// First of three box functions returning IpbVector3 pointers with identical signatures.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdk(IpmPrimitiveElementBox* p0);

	/// <summary>
	/// Second box vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdl(IpmPrimitiveElementBox* p0);

	/// <summary>
	/// Third box vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdm(IpmPrimitiveElementBox* p0);

	/// <summary>
	/// Returns an OpaqueBlock18 pointer; fhz in the duct-connection group returns the same block
	/// type.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe OpaqueBlock18* fdn(IpmPrimitiveElementBox* p0);

	/// <summary>
	/// Start of the elbow group: coordinate (fdo), two vectors (fdp, fdq), a float (fdr) and two
	/// ints (fds, fdt). fij further down adds another float-returning function for the same type.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fdo(IpmPrimitiveElementElbow* p0);

	/// <summary>
	/// First elbow vector function; fdq shares the signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdp(IpmPrimitiveElementElbow* p0);

	/// <summary>
	/// Second elbow vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdq(IpmPrimitiveElementElbow* p0);

	/// <summary>
	/// Elbow float function; fij later has the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fdr(IpmPrimitiveElementElbow* p0);

	/// <summary>
	/// First int-returning elbow function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fds(IpmPrimitiveElementElbow* p0);

	/// <summary>
	/// Second int-returning elbow function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fdt(IpmPrimitiveElementElbow* p0);

	/// <summary>
	/// Start of the flange group: coordinate (fdu), vector (fdv), two floats (fdw, fdx) and two
	/// ints (fdy, fdz).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fdu(IpmPrimitiveElementFlange* p0);

	/// <summary>
	/// Flange vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fdv(IpmPrimitiveElementFlange* p0);

	/// <summary>
	/// First flange float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fdw(IpmPrimitiveElementFlange* p0);

	/// <summary>
	/// Second flange float function, signature-identical to fdw.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fdx(IpmPrimitiveElementFlange* p0);

	/// <summary>
	/// First flange int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fdy(IpmPrimitiveElementFlange* p0);

	/// <summary>
	/// Second flange int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fdz(IpmPrimitiveElementFlange* p0);

	/// <summary>
	/// Start of the plane group, which has no coordinate function: fea returns an OpaqueBlock22
	/// pointer, feb a vector pointer, and fec writes through its pointer arguments.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe OpaqueBlock22* fea(IpmPrimitiveElementPlane* p0);

	/// <summary>
	/// Plane function returning an IpbVector3 pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* feb(IpmPrimitiveElementPlane* p0);

	/// <summary>
	/// Returns nothing. Addresses of int locals (&amp;a, &amp;b) can be passed without pinning,
	/// since stack locals do not move, while an int held in a class field needs a fixed statement
	/// first.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fec(IpmPrimitiveElementPlane* p0, IpbVector3* p1, int* p2, int* p3, OpaqueBlock07* p4);

	/// <summary>
	/// Start of the reducer group, opening with a one-byte bool (fed), then a coordinate (fee), two
	/// vectors (fef, feg), two floats (feh, fei) and two ints (fej, fek).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fed(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// Reducer coordinate function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fee(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// First reducer vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fef(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// Second reducer vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* feg(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// First reducer float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float feh(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// Second reducer float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fei(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// First reducer int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fej(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// Second reducer int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fek(IpmPrimitiveElementReducer* p0);

	/// <summary>
	/// Start of the tee group: coordinate (fel), vectors fem and feo, floats fen, fep and feq, and
	/// ints fer, fes and fet.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fel(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// First tee vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fem(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// First tee float function; it sits between the two vector functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fen(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// Second tee vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* feo(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// Second tee float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fep(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// Third tee float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float feq(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// First of three int-returning tee functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fer(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// Second tee int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fes(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// Third tee int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fet(IpmPrimitiveElementTee* p0);

	/// <summary>
	/// Start of the valve group, opening with a one-byte bool (feu), then a coordinate (fev), three
	/// vectors (few, fex, fey), two floats (fez, ffa) and two ints (ffb, ffc).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool feu(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// Valve coordinate function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fev(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// First valve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* few(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// Second valve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fex(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// Third valve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fey(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// First valve float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fez(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// Second valve float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffa(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// First valve int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ffb(IpmPrimitiveElementValve* p0);

	/// <summary>
	/// Second valve int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ffc(IpmPrimitiveElementValve* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffd(IpmPrimitiveElementSteelAngle* p0);

	/// <summary>
	/// Second angle float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffe(IpmPrimitiveElementSteelAngle* p0);

	/// <summary>
	/// Third angle float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fff(IpmPrimitiveElementSteelAngle* p0);

	/// <summary>
	/// Fourth angle float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffg(IpmPrimitiveElementSteelAngle* p0);

	/// <summary>
	/// First of four channel float functions (ffh–ffk).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffh(IpmPrimitiveElementSteelChannel* p0);

	/// <summary>
	/// Second channel float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffi(IpmPrimitiveElementSteelChannel* p0);

	/// <summary>
	/// Third channel float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffj(IpmPrimitiveElementSteelChannel* p0);

	/// <summary>
	/// Fourth channel float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffk(IpmPrimitiveElementSteelChannel* p0);

	/// <summary>
	/// First of two custom-steel float functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffl(IpmPrimitiveElementSteelCustom* p0);

	/// <summary>
	/// Second custom-steel float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffm(IpmPrimitiveElementSteelCustom* p0);

	/// <summary>
	/// First of two flat-steel float functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffn(IpmPrimitiveElementSteelFlat* p0);

	/// <summary>
	/// Second flat-steel float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffo(IpmPrimitiveElementSteelFlat* p0);

	/// <summary>
	/// First of four H-section float functions (ffp–ffs).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffp(IpmPrimitiveElementSteelHSection* p0);

	/// <summary>
	/// Second H-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffq(IpmPrimitiveElementSteelHSection* p0);

	/// <summary>
	/// Third H-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffr(IpmPrimitiveElementSteelHSection* p0);

	/// <summary>
	/// Fourth H-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffs(IpmPrimitiveElementSteelHSection* p0);

	/// <summary>
	/// First of four I-section float functions (fft–ffw).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fft(IpmPrimitiveElementSteelISection* p0);

	/// <summary>
	/// Second I-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffu(IpmPrimitiveElementSteelISection* p0);

	/// <summary>
	/// Third I-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffv(IpmPrimitiveElementSteelISection* p0);

	/// <summary>
	/// Fourth I-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffw(IpmPrimitiveElementSteelISection* p0);

	/// <summary>
	/// First of three square-pipe float functions (ffx–ffz); this group has three where the section
	/// groups around it have four.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffx(IpmPrimitiveElementSteelSquarePipe* p0);

	/// <summary>
	/// Second square-pipe float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffy(IpmPrimitiveElementSteelSquarePipe* p0);

	/// <summary>
	/// Third square-pipe float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ffz(IpmPrimitiveElementSteelSquarePipe* p0);

	/// <summary>
	/// First of four T-section float functions (fga–fgd).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fga(IpmPrimitiveElementSteelTSection* p0);

	/// <summary>
	/// Second T-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fgb(IpmPrimitiveElementSteelTSection* p0);

	/// <summary>
	/// Third T-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fgc(IpmPrimitiveElementSteelTSection* p0);

	/// <summary>
	/// Fourth T-section float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fgd(IpmPrimitiveElementSteelTSection* p0);

	/// <summary>
	/// Start of the straight-duct group: coordinate (fge), three vectors (fgf, fgg, fgh), a float
	/// (fgi), a one-byte bool (fgj) and two ints (fgk, fgl).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fge(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// First straight-duct vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgf(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// Second straight-duct vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgg(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// Third straight-duct vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgh(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// Straight-duct float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fgi(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// Straight-duct one-byte bool function; any nonzero native byte reads as true.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fgj(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// First straight-duct int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgk(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// Second straight-duct int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgl(IpmPrimitiveElementDuctStraight* p0);

	/// <summary>
	/// Start of the duct-elbow group: coordinate (fgm), four vectors (fgn–fgq), a float (fgr), a
	/// bool (fgs) and four ints (fgt–fgw).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fgm(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// First duct-elbow vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgn(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Second duct-elbow vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgo(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Third duct-elbow vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgp(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Fourth duct-elbow vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgq(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Duct-elbow float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fgr(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Duct-elbow one-byte bool function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fgs(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// First of four duct-elbow int functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgt(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Second duct-elbow int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgu(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Third duct-elbow int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgv(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Fourth duct-elbow int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgw(IpmPrimitiveElementDuctElbow* p0);

	/// <summary>
	/// Start of the hopper group, the widest: coordinate (fgx), six vectors (fgy–fhd), a float
	/// (fhe), a bool (fhf) and two ints (fhg, fhh).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fgx(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// First hopper vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgy(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Second hopper vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fgz(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Third hopper vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fha(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Fourth hopper vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhb(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Fifth hopper vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhc(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Sixth hopper vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhd(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Hopper float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fhe(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Hopper one-byte bool function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fhf(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// First hopper int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fhg(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Second hopper int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fhh(IpmPrimitiveElementDuctHopper* p0);

	/// <summary>
	/// Start of the S-curve duct group: coordinate (fhi), five vectors (fhj–fhn), a float (fho), a
	/// bool (fhp) and three ints (fhq–fhs).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fhi(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// First S-curve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhj(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// Second S-curve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhk(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// Third S-curve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhl(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// Fourth S-curve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhm(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// Fifth S-curve vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhn(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// S-curve float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fho(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// S-curve one-byte bool function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fhp(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// First of three S-curve int functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fhq(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// Second S-curve int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fhr(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// Third S-curve int function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fhs(IpmPrimitiveElementDuctScurve* p0);

	/// <summary>
	/// Start of the duct-connection group: coordinate (fht), three vectors (fhu–fhw), a float
	/// (fhx), a bool (fhy) and an OpaqueBlock18 pointer (fhz).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fht(IpmPrimitiveElementDuctConnection* p0);

	/// <summary>
	/// First duct-connection vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhu(IpmPrimitiveElementDuctConnection* p0);

	/// <summary>
	/// Second duct-connection vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhv(IpmPrimitiveElementDuctConnection* p0);

	/// <summary>
	/// Third duct-connection vector function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fhw(IpmPrimitiveElementDuctConnection* p0);

	/// <summary>
	/// Duct-connection float function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fhx(IpmPrimitiveElementDuctConnection* p0);

	/// <summary>
	/// Duct-connection one-byte bool function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fhy(IpmPrimitiveElementDuctConnection* p0);

	/// <summary>
	/// Returns the same OpaqueBlock18 pointer type as the box group's fdn.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe OpaqueBlock18* fhz(IpmPrimitiveElementDuctConnection* p0);

	/// <summary>
	/// Takes a model pointer and a matrix pointer and returns a matrix pointer, so a caller-owned
	/// IpbMatrix4 is passed in as the second argument.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbMatrix4* fia(IpmPrimitiveModel* p0, IpbMatrix4* p1);

	/// <summary>
	/// Model predicate returning a one-byte native bool.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fib(IpmPrimitiveModel* p0);

	/// <summary>
	/// Takes one pointer to 8-bit characters, with the same signature as fca.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fic(sbyte* p0);

	/// <summary>
	/// Win32 GetPrivateProfileStringW shape: section, key, default, buffer, buffer size in
	/// characters and file. It returns the number of characters copied without the terminator; a
	/// too-small buffer truncates, and the result is then the size minus one.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

	/// <summary>
	/// Win32 WritePrivateProfileStringW shape: section, key, value and file. A null value removes
	/// the key, a null key removes the whole section, and a zero result means failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

	/// <summary>
	/// C sqrtf on single precision: sqrtf(2f) gives about 1.4142135, and a negative input yields
	/// NaN rather than an error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern float sqrtf(float p0);

	/// <summary>
	/// Matrix pointer plus one vector pointer, returning a matrix pointer; fie adds a second
	/// vector.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbMatrix4* fid(IpbMatrix4* p0, IpbVector3* p1);

	/// <summary>
	/// Matrix pointer plus two vector pointers, returning a matrix pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbMatrix4* fie(IpbMatrix4* p0, IpbVector3* p1, IpbVector3* p2);

	/// <summary>
	/// Matrix pointer plus three doubles; integer arguments widen to double as with the other
	/// three-double functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbMatrix4* fif(IpbMatrix4* p0, double p1, double p2, double p3);

	/// <summary>
	/// Matrix predicate returning a one-byte native bool.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fig(IpbMatrix4* p0);

	/// <summary>
	/// Matrix pointer plus one double, returning a matrix pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbMatrix4* fih(IpbMatrix4* p0, double p1);

	/// <summary>
	/// Duct-elbow data pointer plus three float pointers, returning a bool. Float locals passed as
	/// &amp;x need no pinning, while float fields of a heap object must be fixed first.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fii(IpmPrimitiveElementDuctElbowData* p0, float* p1, float* p2, float* p3);

	/// <summary>
	/// Second float-returning function on IpmPrimitiveElementElbow, apart from fdr; both have the
	/// same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float fij(IpmPrimitiveElementElbow* p0);

	/// <summary>
	/// Takes an element pointer and an eq pointer and returns an eq pointer; fit and fiu share the
	/// exact shape.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe eq* fik(IpmPrimitiveElement* p0, eq* p1);

	/// <summary>
	/// Model pointer in, OpaqueBlock12 pointer out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe OpaqueBlock12* fil(IpmPrimitiveModel* p0);

	/// <summary>
	/// Element pointer in, group pointer out; a null result should be checked before it is passed
	/// on.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpmPrimitiveGroup* fim(IpmPrimitiveElement* p0);

	/// <summary>
	/// Model pointer in, OpaqueBlock11 pointer out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe OpaqueBlock11* fin(IpmPrimitiveModel* p0);

	/// <summary>
	/// IpmFiles pointer in, OpaqueBlock14 pointer out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe OpaqueBlock14* fio(IpmFiles* p0);

	/// <summary>
	/// Matrix pointer plus an Interop.rf pointer, with no result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fip(IpbMatrix4* p0, Interop.rf* p1);

	/// <summary>
	/// Two coordinate pointers in, one-byte bool out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fiq(IpbCoord3* p0, IpbCoord3* p1);

	/// <summary>
	/// Element pointer in, signed int out; same signature as fcw.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fir(IpmPrimitiveElement* p0);

	/// <summary>
	/// Returns the element type. The native integer is reinterpreted as the enum as is, so a value
	/// that matches no named member still comes back and needs a default case in any switch.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpmPrimitiveElement.ElementType fis(IpmPrimitiveElement* p0);

	/// <summary>
	/// Same element-and-eq signature as fik and fiu.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe eq* fit(IpmPrimitiveElement* p0, eq* p1);

	/// <summary>
	/// Third function with the element-and-eq signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe eq* fiu(IpmPrimitiveElement* p0, eq* p1);

	/// <summary>
	/// Group-pointer form of the eq-returning shape.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe eq* fiv(IpmPrimitiveGroup* p0, eq* p1);

	/// <summary>
	/// eq pointer plus IpmFiles pointer, one-byte bool result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fiw(eq* p0, IpmFiles* p1);

	/// <summary>
	/// Environment pointer, four eq pointers and an untyped pointer, with no result; the void*
	/// accepts any pointer type without a cast.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fix(InfiPointsBaseEnv* p0, eq* p1, eq* p2, eq* p3, eq* p4, void* p5);

	/// <summary>
	/// Takes a UTF-16 character pointer. From a managed string, fixed (char* p = s) gives a pointer
	/// to the first character, and .NET keeps a null character after the last one.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fiy(char* p0);

	/// <summary>
	/// Same char*-to-bool signature as fiy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fiz(char* p0);

	/// <summary>
	/// Three UTF-16 character pointers in, signed int out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fja(char* p0, char* p1, char* p2);

	/// <summary>
	/// Environment pointer, eq pointer and a bool marshaled as one byte, so true crosses as 1 and
	/// false as 0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjb(InfiPointsBaseEnv* p0, eq* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Win32 GetModuleHandleW shape. A null name returns the handle of the process executable, and
	/// the module's reference count is not raised, so no FreeLibrary call matches it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

	/// <summary>
	/// Win32 GetModuleFileNameW shape. It returns the characters copied without the terminator; if
	/// the path does not fit, it truncates and returns p2, e.g. 260 for a 260-character buffer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	/// <summary>
	/// IpmFiles pointer in and IpmFiles pointer out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpmFiles* fjc(IpmFiles* p0);

	/// <summary>
	/// Takes no arguments and returns an environment pointer, the only parameterless function here
	/// returning that type.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe InfiPointsBaseEnv* fjd();

	/// <summary>
	/// Environment pointer in, no result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fje(InfiPointsBaseEnv* p0);

	/// <summary>
	/// Win32 FindClose: closes a search handle from FindFirstFileW. A nonzero result is success,
	/// and each successful FindFirstFileW needs one FindClose.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FindClose(void* p0);

	/// <summary>
	/// Win32 FindNextFileW: fills the find data with the next match and returns nonzero. A zero
	/// result with ERROR_NO_MORE_FILES ends the search normally.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FindNextFileW(void* p0, _WIN32_FIND_DATAW* p1);

	/// <summary>
	/// Win32 FindFirstFileW: the failure value is INVALID_HANDLE_VALUE, which is (void*)-1 and not
	/// null, so a null check misses the error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

	/// <summary>
	/// Two UTF-16 character pointers in, a character pointer out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* fjf(char* p0, char* p1);

	/// <summary>
	/// Matrix pointer in and matrix pointer out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbMatrix4* fjg(IpbMatrix4* p0);

	/// <summary>
	/// Vector pointer plus one double, returning a vector pointer; the same shape as fci and the
	/// first fcj.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fjh(IpbVector3* p0, double p1);

	/// <summary>
	/// Vector pointer in, a plain double out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double fji(IpbVector3* p0);

	/// <summary>
	/// Coordinate pointer plus matrix pointer, returning a coordinate pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbCoord3* fjj(IpbCoord3* p0, IpbMatrix4* p1);

	/// <summary>
	/// Matrix form of fcj; with a double argument, C# picks the earlier fcj instead.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IpbVector3* fcj(IpbVector3* p0, IpbMatrix4* p1);

	/// <summary>
	/// Takes one eh pointer and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjk(eh* p0);

	/// <summary>
	/// Takes an el pointer and an int and returns an el pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe el* fjl(el* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjm(el* p0);

	/// <summary>
	/// Takes one en pointer and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjn(en* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe eh* fjo(eh* p0, kq* p1, int p2);

	/// <summary>
	/// el pointer, kq pointer, one-byte bool and int, returning an el pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe el* fjp(el* p0, kq* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe en* fjq(en* p0);

	/// <summary>
	/// Returns a signed 8-bit value; casting it to byte maps -1 to 255.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte fjr(en* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe kq* fjs(en* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjt(en* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fju(en* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Four-argument fjv overload; a three-argument fjv appears later, chosen by argument count.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjv(kq* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* fjw(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* fjx(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjy(kq* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* fjz(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* fka(kq* p0);

	/// <summary>
	/// Takes an _Mbstatet conversion state by pointer. Passing the same state object across calls
	/// lets a multibyte sequence split between two input chunks carry over.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fkb(kt* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	/// <summary>
	/// Same parameter list as fkb, including the shared _Mbstatet state pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fkc(kt* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe el* fkd(el* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fke(el* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe el* fkf(en* p0);

	/// <summary>
	/// Seven-argument fkg overload; the single-argument fkg follows.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fkg(kq* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fkg(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fjv(kq* p0, sbyte* p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe locale* fkh(kq* p0, locale* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe kq* fki(kq* p0);

	/// <summary>
	/// Five-argument relative of fkb and fkc, with the same conversion state pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fkj(kt* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte fkk(en* p0, sbyte p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* fkl(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe el* fkn(el* p0, sbyte p1);

	/// <summary>
	/// Takes a byte pointer and a signed 64-bit length and returns a signed 64-bit value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long fko(kq* p0, sbyte* p1, long p2);

	/// <summary>
	/// Takes a pointer to a locale facet pointer and a locale pointer and returns an unsigned
	/// 64-bit value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong fkp(locale.facet** p0, locale* p1);

	/// <summary>
	/// Returns the address of the calling thread's errno. The value can change with any C runtime
	/// call, so it is read right after the call of interest.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int* _errno();

	/// <summary>
	/// C runtime invalid-parameter report; unlike the _noreturn variant, the handler may return and
	/// execution then continues.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// Win32 FindResourceW: looks up a resource by name and type in a module. The result is used
	/// with LoadResource and SizeofResource, and a null result means not found.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

	/// <summary>
	/// No DllImport; binds through MethodImplOptions.Unmanaged and takes an ATL base-module pointer
	/// and an int, returning a module instance handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* fkq(CAtlBaseModule* p0, int p1);

	/// <summary>
	/// FindResourceExW adds a 16-bit language identifier to the lookup that FindResourceW does.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HRSRC__* FindResourceExW(HINSTANCE__* p0, char* p1, char* p2, ushort p3);

	/// <summary>
	/// Win32 LoadResource: takes the module and the HRSRC from FindResource. Its result goes only
	/// to LockResource and is not freed separately.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// Win32 LockResource: returns a read-only pointer to the resource bytes, valid while the
	/// module stays loaded; no unlock call is needed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LockResource(void* p0);

	/// <summary>
	/// Win32 SizeofResource: byte count of the resource found by FindResource. Reading past it
	/// through the LockResource pointer goes beyond the resource data.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// C _vscprintf: returns the characters a format would produce, not counting the terminator, so
	/// the buffer needs one more; "%d" with 1234 gives 4, so 5 bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);

	/// <summary>
	/// C vsprintf_s: p1 is the buffer size in bytes including the terminator, so 5 fits "1234".
	/// Overflow is reported as an invalid parameter rather than silently truncated.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int vsprintf_s(sbyte* p0, ulong p1, sbyte* p2, sbyte* p3);

	/// <summary>
	/// Takes a locale.id pointer and returns an unsigned 64-bit value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong fkr(locale.id* p0);

	/// <summary>
	/// Takes no arguments and returns a locale implementation pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe locale._Locimp* fks();

	/// <summary>
	/// Takes a _Lockit pointer and an int and returns the same pointer type; fku takes the _Lockit
	/// pointer alone.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _Lockit* fkt(_Lockit* p0, int p1);

	/// <summary>
	/// _Lockit pointer in, no result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fku(_Lockit* p0);

	/// <summary>
	/// Single-argument fkv over ios_base; the two-argument overload adds a signed 64-bit value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long fkv(ios_base* p0);

	/// <summary>
	/// Two-argument fkv; passing an int widens it to long and selects this overload.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long fkv(ios_base* p0, long p1);

	/// <summary>
	/// kq pointer plus a signed byte, returning int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fkw(kq* p0, sbyte p1);

	/// <summary>
	/// Takes a byte string pointer and two ints and returns a C FILE pointer, which fclose later
	/// closes.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _iobuf* fkx(sbyte* p0, int p1, int p2);

	/// <summary>
	/// C fclose: flushes and closes the stream and returns 0 on success or EOF (-1) on failure; the
	/// FILE pointer is invalid afterwards.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fclose(_iobuf* p0);

	/// <summary>
	/// C runtime helper that hands back pointers to a stream's buffer base, current position and
	/// count through its three out parameters.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);

	/// <summary>
	/// codecvt_base pointer in, one-byte bool out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fky(codecvt_base* p0);

	/// <summary>
	/// Win32 GetProcessHeap: returns the default process heap handle, which is not destroyed with
	/// HeapDestroy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetProcessHeap();

	/// <summary>
	/// Win32 HeapAlloc: allocates p2 bytes from heap p0 with flags p1 and returns null on failure
	/// unless the exception flag is set. Blocks from here go back through HeapFree, not delete.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* HeapAlloc(void* p0, uint p1, ulong p2);

	/// <summary>
	/// Win32 HeapFree: releases a HeapAlloc block to the same heap it came from; nonzero means
	/// success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int HeapFree(void* p0, uint p1, void* p2);

	/// <summary>
	/// Win32 HeapReAlloc: resizes a block. The returned pointer may differ from p2, and on failure
	/// the original block is left as it was.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* HeapReAlloc(void* p0, uint p1, void* p2, ulong p3);

	/// <summary>
	/// Win32 HeapSize: byte size of a heap block; (ulong)-1 signals failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong HeapSize(void* p0, uint p1, void* p2);

	/// <summary>
	/// Win32 HeapDestroy: frees a private heap and every block in it; the default process heap must
	/// not be passed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int HeapDestroy(void* p0);

	/// <summary>
	/// ios_base pointer in, one-byte bool out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool fkz(ios_base* p0);

	/// <summary>
	/// Parameterless one-byte bool function.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool fla();

	/// <summary>
	/// ios_base pointer in, int out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int flb(ios_base* p0);

	/// <summary>
	/// C _lock_file: locks a stream for the calling thread; each call needs a matching
	/// _unlock_file, even on error paths.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _lock_file(_iobuf* p0);

	/// <summary>
	/// C _unlock_file: releases one lock taken by _lock_file on the same stream.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _unlock_file(_iobuf* p0);

	/// <summary>
	/// C fread: returns the number of whole items read. fread(buf, 8, 10, f) returning 7 means 56
	/// bytes, and feof or ferror tells which stopped it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

	/// <summary>
	/// kq pointer in, signed 64-bit value out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long flc(kq* p0);

	/// <summary>
	/// kq pointer in, byte pointer out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* fld(kq* p0);

	/// <summary>
	/// kq pointer, byte pointer and signed 64-bit length in, signed 64-bit value out; same shape as
	/// fko and flh.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long fle(kq* p0, sbyte* p1, long p2);

	/// <summary>
	/// C fwrite: returns the number of whole items written; fewer than p2 means a write error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long flf(kq* p0);

	/// <summary>
	/// kq pointer and int, no result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void flg(kq* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long flh(kq* p0, sbyte* p1, long p2);

	/// <summary>
	/// C fgetpos: stores the current position as a 64-bit value at p1 for a later fsetpos. It
	/// returns 0 on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgetpos(_iobuf* p0, long* p1);

	/// <summary>
	/// C _fseeki64: 64-bit seek where p2 is the origin: 0 for start, 1 for current and 2 for end.
	/// It returns 0 on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _fseeki64(_iobuf* p0, long p1, int p2);

	/// <summary>
	/// C fsetpos: restores a position saved by fgetpos on the same stream.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fsetpos(_iobuf* p0, long* p1);

	/// <summary>
	/// C setvbuf: sets the buffering mode and buffer. It must be called before any other operation
	/// on the stream, and a null buffer lets the runtime allocate one of p3 bytes.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int setvbuf(_iobuf* p0, sbyte* p1, int p2, ulong p3);

	/// <summary>
	/// C fflush: writes pending output. A null stream flushes every output stream, and EOF signals
	/// an error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fflush(_iobuf* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fli(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* flj(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void flk(kq* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* fll(kq* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* flm(kq* p0);

	/// <summary>
	/// C _localtime64_s: converts the time at p1 into local broken-down time at p0. It returns 0 or
	/// an errno value, and on error the tm fields are set to -1.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _localtime64_s(tm* p0, long* p1);

	/// <summary>
	/// C _time64: returns seconds since the epoch and also stores them at p0 when p0 is not null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long _time64(long* p0);

	/// <summary>
	/// C ungetc: pushes one character back onto the stream. Pushing EOF (-1) fails and leaves the
	/// stream as it was.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ungetc(int p0, _iobuf* p1);

	/// <summary>
	/// C fputc: writes the low byte of p0 and returns it, or EOF on error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fputc(int p0, _iobuf* p1);

	/// <summary>
	/// C fgetc: returns the next byte as 0..255, or EOF (-1). The result must be checked as an int
	/// before narrowing to a byte, since 255 and -1 differ only there.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgetc(_iobuf* p0);

	/// <summary>
	/// No DllImport; takes a critical-section pointer and two unsigned ints and returns int,
	/// binding through MethodImplOptions.Unmanaged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fln(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	/// <summary>
	/// ATL COM-module pointer in and out, with no DllImport; flp and flq take the same pointer and
	/// return nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CAtlComModule* flo(CAtlComModule* p0);

	/// <summary>
	/// ATL COM-module pointer, no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void flp(CAtlComModule* p0);

	/// <summary>
	/// ATL COM-module pointer, no result; same signature as flp.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void flq(CAtlComModule* p0);

	/// <summary>
	/// Locale-info pointer plus conversion-vector pointer, returning a conversion-vector pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _Cvtvec* flr(_Locinfo* p0, _Cvtvec* p1);

	/// <summary>
	/// Locale-info pointer in, pointer to unsigned 16-bit values out; flt has the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort* fls(_Locinfo* p0);

	/// <summary>
	/// Second locale-info function returning a ushort pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort* flt(_Locinfo* p0);

	/// <summary>
	/// Win32 DeleteCriticalSection: releases the section's resources. No thread may own or wait on
	/// it, and it must be initialized again before any later use.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* p0);

	/// <summary>
	/// Win32 UnregisterClassW: removes a window class registered by module p1; it fails while
	/// windows of that class still exist.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UnregisterClassW(char* p0, HINSTANCE__* p1);

	/// <summary>
	/// No DllImport; takes an unsigned 64-bit size and returns an untyped pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* flu(ulong p0);

	/// <summary>
	/// OLE SysStringByteLen: byte length of a BSTR without the terminator; a null BSTR gives 0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint SysStringByteLen(char* p0);

	/// <summary>
	/// OLE SysAllocStringByteLen: allocates a BSTR of p1 bytes and copies them from p0 when it is
	/// not null; the result is released with SysFreeString, not free or delete.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// Win32 GetLastError through P/Invoke. The marshaler itself can change the thread's error
	/// between calls, so the value saved by SetLastError = true is read with
	/// Marshal.GetLastWin32Error instead.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	/// <summary>
	/// C++ runtime helper that releases an exception_ptr's reference; every __ExceptionPtrCopy
	/// needs one matching destroy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// OLE VariantCopy: clears the target at p0, then deep-copies p1 into it. It returns an
	/// HRESULT, with 0 meaning success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// Parameterless function with no result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void flv();

	/// <summary>
	/// C++ runtime helper that copies an exception_ptr and adds a reference, balanced later by
	/// __ExceptionPtrDestroy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// C calloc: allocates p0 × p1 zeroed bytes and returns null on failure or when the product
	/// overflows. The block is released with free.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* calloc(ulong p0, ulong p1);

	/// <summary>
	/// C runtime multibyte-to-wide conversion of at most p2 bytes into one UTF-16 unit at p0; p3
	/// holds shift state between calls, and p4 holds the locale conversion data.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _Mbrtowc(char* p0, sbyte* p1, ulong p2, _Mbstatet* p3, _Cvtvec* p4);

	/// <summary>
	/// Single-argument fcb overload; the two-argument form near the top adds an unsigned 64-bit
	/// size.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fcb(void* p0);

	/// <summary>
	/// Returns an untyped pointer identifying the current fiber, with no DllImport.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// C _cexit: runs the registered exit handlers and flushes streams without ending the process.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Win32 Sleep in milliseconds. Sleep(0) gives up the rest of the time slice, and 0xFFFFFFFF
	/// waits forever.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// C abort: ends the process abnormally without running exit handlers; it never returns.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	/// <summary>
	/// Initializes the C runtime's stack-protection cookie. It runs once, before any function that
	/// checks the cookie.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// C++ runtime filter used while unwinding frames; it returns a structured-exception filter
	/// code for the given exception pointers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Returns the address of the slot holding the context record of the exception now being
	/// handled.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception_context();

	/// <summary>
	/// C++ terminate: runs the installed terminate handler, which by default aborts; it does not
	/// return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Returns the address of the slot holding the exception record now being handled.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception();

	/// <summary>
	/// Part of the runtime's thread-safe local static initialization: blocks until a thread that is
	/// initializing finishes and calls _Init_thread_notify.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait_v2();

	/// <summary>
	/// Wakes threads waiting in _Init_thread_wait_v2 once an initialization has finished.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	/// <summary>
	/// Releases the lock taken by _Init_thread_lock; each lock call needs exactly one unlock.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	/// <summary>
	/// Takes the runtime lock that guards thread-safe static initialization; it is paired with
	/// _Init_thread_unlock.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();
}
