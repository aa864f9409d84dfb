using System;
using System.Collections.Generic;
using System.Linq;
using ipbase;

namespace InfiPoints4Revit
{
    public unsafe partial class InfiPoints4RevitWrap
    {
        /// <summary>
        /// Frees the loaded model files and the primitives built from them. Safe to call twice.
        /// </summary>
        public void ReleaseResources()
        {
            IpmModelReader.Release(m_pPlaneFiles);
            IpmModelReader.Release(m_pSteelFiles);
            IpmModelReader.Release(m_pPipeFiles);
            IpmModelReader.Release(m_pDuctFiles);
            m_pPlaneFiles = null;
            m_pSteelFiles = null;
            m_pPipeFiles = null;
            m_pDuctFiles = null;

            foreach (List<ConnectData> list in new[] { m_hSteelElements, m_hColumnElements, m_hPipeConnectList, m_hDuctConnectList })
            {
                list?.ForEach(data => data.Dispose());
            }
            m_hPlaneElements?.ForEach(data => data.Dispose());
            m_hSteelElements = null;
            m_hColumnElements = null;
            m_hPipeConnectList = null;
            m_hDuctConnectList = null;
            m_hPlaneElements = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Saves a value of the settings file that LoadRvtStringFile reads.
        /// </summary>
        public void SaveRvtStringFile(char* szSection, char* szKey, String sValue)
        {
            Module1.SaveRvtString(szSection, szKey, sValue);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The unit label of a display unit system (0: metric, 1: imperial); empty when unknown.
        /// </summary>
        String GetUnitStr(Int32 iDisplayUnitSystem)
        {
            if (iDisplayUnitSystem == 0)
            {
                return InfiPoints4RevitContracts.StringCommon.Unit_Metric;
            }
            if (iDisplayUnitSystem == 1)
            {
                return InfiPoints4RevitContracts.StringCommon.Unit_Imperial;
            }
            return "";
        }

        /// <summary>
        /// Points the material's appearance bitmap at the texture file, with its real-world size
        /// (dLenU x dLenV), offsets (all in millimetres) and rotation (degrees). bReuseAsset edits
        /// the material's own appearance asset where it has one; otherwise the material gets a new
        /// one from the library's generic appearance.
        /// </summary>
        Boolean AddTexture(Autodesk.Revit.DB.Document CachedDoc, Autodesk.Revit.DB.Material matl, String sTexturePath,
            Double dLenU, Double dLenV, Double dOffsetU, Double dOffsetV, Double dAngle, Boolean bReuseAsset)
        {
            if (CachedDoc == null || matl == null || String.IsNullOrEmpty(sTexturePath))
            {
                GC.KeepAlive(this);
                return false;
            }

            if (bReuseAsset == false || GetAppearanceAsset(CachedDoc, matl) == null)
            {
                Autodesk.Revit.DB.Visual.Asset generic = CachedDoc.Application.GetAssets(Autodesk.Revit.DB.Visual.AssetType.Appearance).FirstOrDefault();
                if (generic == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                String sAssetName = matl.Name;
                for (Int32 i = 1; GetAppearanceAsset(CachedDoc, sAssetName) != null; ++i)
                {
                    sAssetName = matl.Name + "_" + i.ToString();
                }
                matl.AppearanceAssetId = Autodesk.Revit.DB.AppearanceAssetElement.Create(CachedDoc, sAssetName, generic).Id;
            }

            using (Autodesk.Revit.DB.Visual.AppearanceAssetEditScope editScope = new Autodesk.Revit.DB.Visual.AppearanceAssetEditScope(CachedDoc))
            {
                Autodesk.Revit.DB.Visual.Asset editableAsset = editScope.Start(matl.AppearanceAssetId);
                Autodesk.Revit.DB.Visual.AssetProperty diffuse = editableAsset.FindByName(Autodesk.Revit.DB.Visual.Generic.GenericDiffuse);
                if (diffuse == null)
                {
                    editScope.Cancel();
                    GC.KeepAlive(this);
                    return false;
                }
                if (diffuse.NumberOfConnectedProperties == 0)
                {
                    diffuse.AddConnectedAsset("UnifiedBitmapSchema");
                }
                Autodesk.Revit.DB.Visual.Asset bitmap = diffuse.GetConnectedProperty(0) as Autodesk.Revit.DB.Visual.Asset;

                ((Autodesk.Revit.DB.Visual.AssetPropertyString)bitmap.FindByName(Autodesk.Revit.DB.Visual.UnifiedBitmap.UnifiedbitmapBitmap)).Value = sTexturePath;
                ((Autodesk.Revit.DB.Visual.AssetPropertyDistance)bitmap.FindByName(Autodesk.Revit.DB.Visual.UnifiedBitmap.TextureRealWorldScaleX)).Value = dLenU / 304.8;
                ((Autodesk.Revit.DB.Visual.AssetPropertyDistance)bitmap.FindByName(Autodesk.Revit.DB.Visual.UnifiedBitmap.TextureRealWorldScaleY)).Value = dLenV / 304.8;
                ((Autodesk.Revit.DB.Visual.AssetPropertyDistance)bitmap.FindByName(Autodesk.Revit.DB.Visual.UnifiedBitmap.TextureRealWorldOffsetX)).Value = dOffsetU / 304.8;
                ((Autodesk.Revit.DB.Visual.AssetPropertyDistance)bitmap.FindByName(Autodesk.Revit.DB.Visual.UnifiedBitmap.TextureRealWorldOffsetY)).Value = dOffsetV / 304.8;
                ((Autodesk.Revit.DB.Visual.AssetPropertyDouble)bitmap.FindByName(Autodesk.Revit.DB.Visual.UnifiedBitmap.TextureWAngle)).Value = dAngle;

                editScope.Commit(true);
            }

            ++m_iAddTextureNum;
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Rewrites the image as a cut-out mask: white where it holds an opaque, non-black pixel,
        /// black elsewhere. Written as PNG.
        /// </summary>
        Boolean TextureBinarization(String sTexturePath)
        {
            if (String.IsNullOrEmpty(sTexturePath) == true)
            {
                GC.KeepAlive(this);
                return false;
            }

            System.Drawing.Bitmap image;
            using (System.Drawing.Image source = System.Drawing.Image.FromFile(sTexturePath))
            {
                image = new System.Drawing.Bitmap(source);
            }
            for (Int32 y = 0; y < image.Height; ++y)
            {
                for (Int32 x = 0; x < image.Width; ++x)
                {
                    System.Drawing.Color c = image.GetPixel(x, y);
                    Boolean bSolid = c.A >= 128 && (c.R | c.G | c.B) != 0;
                    image.SetPixel(x, y, bSolid ? System.Drawing.Color.White : System.Drawing.Color.Black);
                }
            }
            image.Save(sTexturePath, System.Drawing.Imaging.ImageFormat.Png);
            image.Dispose();

            GC.KeepAlive(this);
            return true;
        }
    }
}
