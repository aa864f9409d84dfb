using Autodesk.Revit.DB;
using System;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using RAPI = Autodesk.Revit.DB; // Revit API
using AMaterial = Autodesk.Revit.DB.Material;

internal partial class Module1
{
	internal static double DegreesToRadians(double dDeg)
	{
		return dDeg * Math.PI / 180.0;
	}

	internal static double RadiansToDegrees(double dRad)
	{
		return dRad * 180.0 / Math.PI;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNearZero(double d)
	{
		int result;
		// The absolute tolerance is 1e-5 in whatever units the caller passes.
		if (Math.Abs(d) < 0.00001)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreDoublesEqual(double d1, double d2)
	{
		int result;
		if (Math.Abs(d1 - d2) < 0.00001)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreXyzEqual(XYZ first, XYZ second)
	{
		// Each axis is compared separately against 1e-5, so this is a box test rather than a
		// distance test.
		if (Math.Abs(first.X - second.X) >= 0.00001)
		{
			return false;
		}
		if (Math.Abs(first.Y - second.Y) >= 0.00001)
		{
			return false;
		}
		return Math.Abs(first.Z - second.Z) < 0.00001;
	}

	internal static void SaveAndCloseFamily(Document editDoc, string familyFilePath)
	{
		SaveAsOptions saveAsOptions = new SaveAsOptions
		{
			OverwriteExistingFile = true,
			MaximumBackups = 1
		};
		// Overwrites any existing file at the path and keeps at most one backup.
		editDoc.SaveAs(familyFilePath, saveAsOptions);
		// Closes without saving again. editDoc must not be used after this call.
		editDoc.Close(false);
	}

	internal static ConnectorManager GetConnectorManager(Element e)
	{
		// Any failure reading connectors yields null instead of propagating, so callers must check
		// for null.
		try
		{
			MEPCurve mEPCurve = e as MEPCurve;
			FamilyInstance familyInstance = e as FamilyInstance;
			if (mEPCurve != null)
			{
				return mEPCurve.ConnectorManager;
			}
			// A FamilyInstance with no MEP model throws here, and the catch turns that into null.
			if (familyInstance != null)
			{
				return familyInstance.MEPModel.ConnectorManager;
			}
			return null;
		}
		catch (Exception)
		{
			return null;
		}
	}

	internal static AMaterial GetMaterialById(Document CachedDoc, ElementId matlId)
	{
		AMaterial result = null;
		if (CachedDoc != null && !(matlId == null))
		{
			return CachedDoc.GetElement(matlId) as AMaterial;
		}
		return result;
	}

	internal static string GetMaterialTexturePath(Document CachedDoc, AMaterial matl)
	{
		string result = null;
		ElementId elementId = matl.AppearanceAssetId;
		checked
		{
			if (elementId == null)
			{
				return result;
			}
			AppearanceAssetElement appearanceAssetElement = CachedDoc.GetElement(elementId) as AppearanceAssetElement;
			if (appearanceAssetElement == null)
			{
				return result;
			}
			RAPI.Visual.Asset renderingAsset = appearanceAssetElement.GetRenderingAsset();
			if (renderingAsset == null)
			{
				return result;
			}
			int size = ((RAPI.Visual.AssetProperties)renderingAsset).Size;
			int num = 0;
			if (0 < size)
			{
				// Every property is scanned without stopping early, so the last bitmap found wins.
				while (true)
				{
					RAPI.Visual.AssetProperty assetProperty = ((RAPI.Visual.AssetProperties)renderingAsset).Get(num);
					if (assetProperty.NumberOfConnectedProperties >= 1)
					{
						RAPI.Visual.Asset asset = assetProperty.GetConnectedProperty(0) as RAPI.Visual.Asset;
						// Both schema names hold the bitmap path under the same property key.
						if (((RAPI.Visual.AssetProperty)asset).Name == "UnifiedBitmapSchema")
						{
							result = (((RAPI.Visual.AssetProperties)asset).FindByName(RAPI.Visual.UnifiedBitmap.UnifiedbitmapBitmap) as RAPI.Visual.AssetPropertyString).Value;
						}
						else if (((RAPI.Visual.AssetProperty)asset).Name == "UnifiedBitmap")
						{
							result = (((RAPI.Visual.AssetProperties)asset).FindByName(RAPI.Visual.UnifiedBitmap.UnifiedbitmapBitmap) as RAPI.Visual.AssetPropertyString).Value;
						}
					}
					num++;
					if (num >= size)
					{
						break;
					}
				}
			}
			return result;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMaterialQualityMatch(Document CachedDoc, AMaterial matl, [MarshalAs(UnmanagedType.U1)] bool bQuality)
	{
		if (CachedDoc != null && matl != null)
		{
			string text = GetMaterialTexturePath(CachedDoc, matl);
			// A missing or empty texture path never matches either quality.
			if (text != null && !(text == ""))
			{
				string text4;
				string text2;
				if (bQuality)
				{
					text4 = "Simple";
					text2 = "Detail";
				}
				else
				{
					text4 = "Detail";
					text2 = "Simple";
				}
				// True only when the texture's immediate parent folder is "Simple" (bQuality true)
				// or "Detail" (false), ignoring case. For example, "C:\Tex\Simple\brick.png"
				// matches when bQuality is true.
				string directoryName = Path.GetDirectoryName(Path.GetDirectoryName(text));
				string fileName = Path.GetFileName(Path.GetDirectoryName(text));
				Path.GetFileName(text);
				if (string.Compare(text4, fileName, ignoreCase: true) == 0 && string.Compare(text2, fileName, ignoreCase: true) != 0)
				{
					return true;
				}
				return false;
			}
			return false;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMaterialQualityMatchFlag(Document CachedDoc, AMaterial matl, [MarshalAs(UnmanagedType.U1)] bool bQuality)
	{
		if (CachedDoc != null && matl != null)
		{
			int result;
			if (IsMaterialQualityMatch(CachedDoc, matl, bQuality))
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return (byte)result != 0;
		}
		return false;
	}

	internal static double ParseInvariantDouble(string strOrg)
	{
		// Spaces are removed and commas become dots before invariant parsing, so "1 234,5" reads
		// as 1234.5. A string holding both separators, such as "1.234,5", becomes "1.234.5" and
		// throws.
		return checked(double.Parse(strOrg.Trim().Replace(" ", "").Replace(",", "."), (IFormatProvider)CultureInfo.InvariantCulture));
	}

	internal static string TrimAfterColon(string strName)
	{
		// Keeps the text before the last colon without the spaces that end it, so "Wall :A" and
		// "Wall:A" give "Wall" and ":A" gives "". Text without a colon is returned unchanged.
		int num = strName.LastIndexOf(":");
		if (0 <= num)
		{
			strName = strName.Substring(0, num).TrimEnd();
		}
		return strName;
	}
}
