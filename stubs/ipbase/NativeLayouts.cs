// Stand-in for the CRT, ATL, Win32 and decompiler layouts that Module1's native declarations
// name. None is read or written by managed code; each is an empty struct, in the namespace that
// the using directives of the files naming it imply.
namespace NativeLayouts
{
    public struct OpaqueBlock07 { }
    public struct OpaqueBlock11 { }
    public struct OpaqueBlock12 { }
    public struct OpaqueBlock14 { }
    public struct OpaqueBlock18 { }
    public struct OpaqueBlock22 { }
    public struct HandleSlot { }
    public struct LanguageSupport { }
    public struct Progress { }
}

namespace CrtImplementation
{
    public struct _Fac_node { }
    public struct _Fac_tidy_reg_t { }
}

namespace ATL
{
    public struct CAtlComModule { }
    public struct CAtlBaseModule { }
}

namespace c
{
    public struct eh { }
    public struct el { }
    public struct en { }
    public struct eq { }
    public struct kq { }
    public struct kt { }
}

public struct _iobuf { }
public struct HINSTANCE__ { }
public struct HRSRC__ { }
public struct _EXCEPTION_POINTERS { }
public struct _RTL_CRITICAL_SECTION { }
public struct _WIN32_FIND_DATAW { }
public struct tagVARIANT { }
public struct tm { }
public struct _Mbstatet { }
public struct _Lockit { }
public struct _Locinfo { }
public struct _Cvtvec { }
public struct codecvt_base { }
public struct ios_base { }
public struct __std_exception_data { }
public struct _s__ThrowInfo { }

public struct locale
{
    public struct id { }
    public struct facet { }
    public struct _Locimp { }
}

public static class Interop
{
    public struct rf { }
}
