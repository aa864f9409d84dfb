using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CrtImplementation;
using ipbase;
using NativeLayouts;

/// <summary>
/// Marks this module for GetThisModuleHandle.
/// </summary>
internal class ThisModule
{
}

internal partial class Module1
{
	internal static int ModuleInitCount;

	internal static unsafe delegate*<void>* ExitListBegin;

	internal static unsafe delegate*<void>* ExitListEnd;

	internal static ulong ExitListSize;

	internal static unsafe _Fac_node* FacetListHead;

	private static object s_hLockObject;

	internal static unsafe IpbCoord3* ConstructCoord3(IpbCoord3* p0)
	{
		*p0 = default(IpbCoord3);
		return p0;
	}

	internal static unsafe void DestroyOpaqueBlock18(OpaqueBlock18* p0)
	{
	}

	/// <summary>
	/// Frees a buffer from an array new, which comes from @new here.
	/// </summary>
	internal static unsafe void DeleteArray(void* p0)
	{
		Marshal.FreeHGlobal((IntPtr)p0);
	}

	/// <summary>
	/// Counts the files in the folder whose names start with the prefix; a missing folder has none.
	/// </summary>
	internal static int CountFiles(string folder, string prefix)
	{
		if (!Directory.Exists(folder))
		{
			return 0;
		}
		return Directory.GetFiles(folder).Count(f => Path.GetFileName(f).StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Reads a value of InfiPoints4Revit.ini beside this assembly, as GetPrivateProfileStringW would:
	/// section and key ignore case, surrounding quotes are dropped, and a missing file, section or
	/// key gives an empty string.
	/// </summary>
	internal static unsafe string LoadRvtString(char* szSection, char* szKey)
	{
		string section = new string(szSection);
		string key = new string(szKey);
		string iniPath = RvtStringFilePath();
		if (!File.Exists(iniPath))
		{
			return "";
		}
		bool inSection = false;
		foreach (string rawLine in File.ReadAllLines(iniPath))
		{
			string line = rawLine.Trim();
			if (line.StartsWith("["))
			{
				inSection = string.Equals(line.TrimStart('[').TrimEnd(']').Trim(), section, StringComparison.OrdinalIgnoreCase);
				continue;
			}
			int eq = line.IndexOf('=');
			if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
			{
				string value = line.Substring(eq + 1).Trim();
				if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
				{
					value = value.Substring(1, value.Length - 2);
				}
				return value;
			}
		}
		return "";
	}

	internal static string RvtStringFilePath()
	{
		return Path.Combine(Path.GetDirectoryName(typeof(Module1).Assembly.Location), "InfiPoints4Revit.ini");
	}

	/// <summary>
	/// Writes a value of InfiPoints4Revit.ini, as WritePrivateProfileStringW would: the key's line
	/// is replaced, or added at the end of its section, and a missing section is added at the
	/// end of the file. Other lines and comments stay as they are.
	/// </summary>
	internal static unsafe void SaveRvtString(char* szSection, char* szKey, string value)
	{
		string section = new string(szSection);
		string key = new string(szKey);
		string iniPath = RvtStringFilePath();
		List<string> lines = File.Exists(iniPath) ? File.ReadAllLines(iniPath).ToList() : new List<string>();
		string entry = key + "=" + value;
		int sectionEnd = -1;
		bool inSection = false;
		for (int i = 0; i < lines.Count; ++i)
		{
			string line = lines[i].Trim();
			if (line.StartsWith("["))
			{
				inSection = string.Equals(line.TrimStart('[').TrimEnd(']').Trim(), section, StringComparison.OrdinalIgnoreCase);
				if (inSection)
				{
					sectionEnd = i + 1;
				}
				continue;
			}
			int eq = line.IndexOf('=');
			if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
			{
				lines[i] = entry;
				File.WriteAllLines(iniPath, lines);
				return;
			}
			if (inSection && line != "")
			{
				sectionEnd = i + 1;
			}
		}
		if (sectionEnd < 0)
		{
			lines.Add("[" + section + "]");
			sectionEnd = lines.Count;
		}
		lines.Insert(sectionEnd, entry);
		File.WriteAllLines(iniPath, lines);
	}

	internal static unsafe void InitializeCore(LanguageSupport* b)
	{
		IsReady = true;
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new TypeLoadException(errorMessage, innerException);
	}

	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new AggregateException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.",
			new[] { innerException, nestedException }.Where(e => e != null));
	}

	/// <summary>
	/// Runs the functions registered with _atexit_m, last first, and empties the list.
	/// </summary>
	internal static unsafe void UninitializeAppDomain()
	{
		if (ExitListBegin == null)
		{
			return;
		}
		while (ExitListEnd > ExitListBegin)
		{
			--ExitListEnd;
			(*ExitListEnd)();
		}
		Marshal.FreeHGlobal((IntPtr)ExitListBegin);
		ExitListBegin = null;
		ExitListEnd = null;
		ExitListSize = 0;
	}

	internal static void UninitializeDefaultDomain()
	{
		IsReady = false;
	}

	/// <summary>
	/// Registers a function for UninitializeAppDomain, growing the list when it is full.
	/// </summary>
	internal static unsafe int _atexit_m(delegate*<void> func)
	{
		if (ExitListBegin == null)
		{
			return -1;
		}
		ulong count = (ulong)(ExitListEnd - ExitListBegin);
		if (count == ExitListSize)
		{
			ExitListSize *= 2;
			ExitListBegin = (delegate*<void>*)Marshal.ReAllocHGlobal((IntPtr)ExitListBegin, (IntPtr)(long)(ExitListSize * 8)).ToPointer();
			ExitListEnd = ExitListBegin + count;
		}
		*ExitListEnd = func;
		++ExitListEnd;
		return 0;
	}

	internal static void StoreLockObject(object value)
	{
		s_hLockObject = value;
	}

	internal static object GetLockObject()
	{
		return s_hLockObject;
	}

	internal static void ClearLockObject()
	{
		s_hLockObject = null;
	}

	internal static unsafe void TidyFacets()
	{
		TidyFacetRegistry(null);
	}

	internal static unsafe void DestroyFacetNode(_Fac_node* node)
	{
	}

	/// <summary>
	/// Destroys count elements of size bytes each, last first, as an array delete does.
	/// </summary>
	internal static unsafe void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
	{
		for (ulong i = count; i > 0; --i)
		{
			destructor((byte*)ptr + (i - 1) * size);
		}
	}
}
