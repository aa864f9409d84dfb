using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native functions declared in Module1 are compiled into this mixed-mode image itself; they
/// are not exports of a library, so their DllImport lines name none. This attribute, in the global
/// namespace, takes those lines in place of System.Runtime.InteropServices.DllImportAttribute, so
/// they compile as plain extern declarations.
/// </summary>
[AttributeUsage(AttributeTargets.Method, Inherited = false)]
internal sealed class DllImportAttribute : Attribute
{
	public DllImportAttribute(string dllName)
	{
		Value = dllName;
	}

	public string Value { get; }

	public CallingConvention CallingConvention;

	public string EntryPoint;

	public bool SetLastError;
}
