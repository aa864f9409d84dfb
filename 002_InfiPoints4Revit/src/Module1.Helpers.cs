/*
 * Static helpers for the partial Module1 class: angle conversion, comparisons of doubles and XYZ
 * points within a fixed 0.00001 tolerance, saving a family document, looking up connector managers
 * and materials, and parsing text. GetMaterialTexturePath reads a material's bitmap path from its
 * rendering asset. IsMaterialQualityMatch passes that path to a folder-name test, so a material
 * matches only when its bitmap's parent folder is named for the wanted quality.
 */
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

	/// <summary>
	/// The comparison is strict, so 0.00001 itself is not near zero but 0.0000099 is; U1 marshals
	/// the bool as one byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNearZero(double d)
	{
		return Math.Abs(d) < 0.00001;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreDoublesEqual(double d1, double d2)
	{
		return Math.Abs(d1 - d2) < 0.00001;
	}

	/// <summary>
	/// Each axis is checked on its own, so points count as equal when every coordinate differs by
	/// less than 0.00001, even if their distance is larger; the first axis that fails returns
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreXyzEqual(XYZ first, XYZ second)
	{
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

	/// <summary>
	/// An existing file at the path is overwritten and at most one backup is kept; after SaveAs the
	/// document is closed without saving again, so callers must not use it afterwards.
	/// </summary>
	internal static void SaveAndCloseFamily(Document editDoc, string familyFilePath)
	{
		SaveAsOptions saveAsOptions = new SaveAsOptions
		{
			OverwriteExistingFile = true,
			MaximumBackups = 1
		};
		editDoc.SaveAs(familyFilePath, saveAsOptions);
		editDoc.Close(false);
	}

	/// <summary>
	/// A family instance whose MEPModel is null makes the access throw, and that exception turns
	/// into a null result, as do elements of any other type.
	/// </summary>
	internal static ConnectorManager GetConnectorManager(Element e)
	{
		try
		{
			MEPCurve mEPCurve = e as MEPCurve;
			FamilyInstance familyInstance = e as FamilyInstance;
			if (mEPCurve != null)
			{
				return mEPCurve.ConnectorManager;
			}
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
		if (CachedDoc != null && matlId != null)
		{
			return CachedDoc.GetElement(matlId) as AMaterial;
		}
		return null;
	}

	/// <summary>
	/// matl must not be null; the result is null when there is no appearance asset, no rendering
	/// asset or no bitmap property.
	/// </summary>
	internal static string GetMaterialTexturePath(Document CachedDoc, AMaterial matl)
	{
		string result = null;
		ElementId elementId = matl.AppearanceAssetId;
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
		int size = renderingAsset.Size;
		int num = 0;
		if (0 < size)
		{
			while (true)
			{
				// Any property with a connected asset named UnifiedBitmapSchema or UnifiedBitmap
				// supplies its bitmap path, and later matches overwrite earlier ones, so the last
				// match wins.
				RAPI.Visual.AssetProperty assetProperty = renderingAsset.Get(num);
				if (assetProperty.NumberOfConnectedProperties >= 1)
				{
					RAPI.Visual.Asset asset = assetProperty.GetConnectedProperty(0) as RAPI.Visual.Asset;
					if (asset.Name == "UnifiedBitmapSchema")
					{
						result = (asset.FindByName(RAPI.Visual.UnifiedBitmap.UnifiedbitmapBitmap) as RAPI.Visual.AssetPropertyString).Value;
					}
					else if (asset.Name == "UnifiedBitmap")
					{
						result = (asset.FindByName(RAPI.Visual.UnifiedBitmap.UnifiedbitmapBitmap) as RAPI.Visual.AssetPropertyString).Value;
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

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMaterialQualityMatch(Document CachedDoc, AMaterial matl, [MarshalAs(UnmanagedType.U1)] bool bQuality)
	{
		if (CachedDoc != null && matl != null)
		{
			string texturePath = GetMaterialTexturePath(CachedDoc, matl);
			if (texturePath != null && texturePath != "")
			{
				string wantedFolder;
				string otherFolder;
				// For example, with bQuality true the path C:\Tex\Simple\brick.png has parent
				// folder Simple, which matches ignoring case, so the result is true.
				if (bQuality)
				{
					wantedFolder = "Simple";
					otherFolder = "Detail";
				}
				else
				{
					wantedFolder = "Detail";
					otherFolder = "Simple";
				}
				string folderName = Path.GetFileName(Path.GetDirectoryName(texturePath));
				if (string.Compare(wantedFolder, folderName, ignoreCase: true) == 0 && string.Compare(otherFolder, folderName, ignoreCase: true) != 0)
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
			return IsMaterialQualityMatch(CachedDoc, matl, bQuality);
		}
		return false;
	}

	internal static double ParseInvariantDouble(string strOrg)
	{
		// Spaces are removed and commas become dots before the invariant parse, so " 1 234,5"
		// gives 1234.5; text that still fails to parse throws FormatException.
		return double.Parse(strOrg.Trim().Replace(" ", "").Replace(",", "."), CultureInfo.InvariantCulture);
	}

	internal static string TrimAfterColon(string strName)
	{
		// Keeps the text before the last colon without the spaces that end it, so "Wall :A" and
		// "Wall:A" give "Wall" and ":A" gives "". Text without a colon is returned unchanged.
		int colon = strName.LastIndexOf(":");
		if (0 <= colon)
		{
			strName = strName.Substring(0, colon).TrimEnd();
		}
		return strName;
	}
}
