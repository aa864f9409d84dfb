// Stand-in for Revit's materials and appearance assets (Autodesk.Revit.DB, .Visual): a material
// points at an appearance asset element whose rendering asset is a tree of named properties; the
// generic diffuse property can carry a connected unified bitmap (the texture file and its
// real-world size, offsets and angle). Edits go through AppearanceAssetEditScope.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Material : Element
    {
        private ElementId m_hAppearanceAssetId = ElementId.InvalidElementId;
        private Material(Document document, string name) : base(document, BuiltInCategory.OST_Materials) { Name = name; }

        public static ElementId Create(Document document, string name)
        {
            if (new FilteredElementCollector(document).OfClass(typeof(Material)).Any(m => m.Name == name))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The name is already in use.");
            return new Material(document, name).Id;
        }

        public ElementId AppearanceAssetId
        {
            get { return m_hAppearanceAssetId; }
            set { ElementId old = m_hAppearanceAssetId; Document.Record(() => m_hAppearanceAssetId = old); m_hAppearanceAssetId = value; }
        }

        /// <summary>
        /// No name check is made here. Revit's Material.Duplicate throws an ArgumentException when
        /// the name is already used by a material, but this stub quietly creates a second material
        /// with the same name.
        /// </summary>
        public Material Duplicate(string name) =>
            new Material(Document, name) { m_hAppearanceAssetId = m_hAppearanceAssetId };

        internal override Element CopyTo(Document destination)
        {
            Material same = destination.Elements.OfType<Material>().FirstOrDefault(m => m.Name == Name);
            if (same != null) return same;
            AppearanceAssetElement asset = Document.GetElement(AppearanceAssetId) as AppearanceAssetElement;
            return new Material(destination, Name) { m_hAppearanceAssetId = asset == null ? ElementId.InvalidElementId
                : AppearanceAssetElement.Create(destination, asset.Name, asset.GetRenderingAsset()).Id };
        }
    }

    public class AppearanceAssetElement : Element
    {
        private Visual.Asset m_hAsset;
        private AppearanceAssetElement(Document document, string name, Visual.Asset asset) : base(document) { Name = name; m_hAsset = asset; }

        public static AppearanceAssetElement Create(Document document, string name, Visual.Asset asset)
        {
            if (GetAppearanceAssetElementByName(document, name) != null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The name is already in use.");
            return new AppearanceAssetElement(document, name, (Visual.Asset)asset.Clone());
        }

        public static AppearanceAssetElement GetAppearanceAssetElementByName(Document doc, string name) =>
            new FilteredElementCollector(doc).OfClass(typeof(AppearanceAssetElement)).Cast<AppearanceAssetElement>().FirstOrDefault(a => a.Name == name);

        public AppearanceAssetElement Duplicate(string name) => Create(Document, name, m_hAsset);
        public Visual.Asset GetRenderingAsset() => (Visual.Asset)m_hAsset.Clone();
        public void SetRenderingAsset(Visual.Asset asset)
        {
            Visual.Asset old = m_hAsset;
            Document.Record(() => m_hAsset = old);
            m_hAsset = (Visual.Asset)asset.Clone();
        }
    }
}

namespace Autodesk.Revit.DB.Visual
{
    public enum AssetType { Appearance = 4 }

    public class AssetProperty
    {
        internal List<Asset> m_hConnected = new List<Asset>();
        internal AssetProperty(string name) { Name = name; }

        public string Name { get; }
        public int NumberOfConnectedProperties => m_hConnected.Count;
        public AssetProperty GetConnectedProperty(int index) => m_hConnected[index];

        /// <summary>Connects a new asset of <paramref name="schemaId"/>; only "UnifiedBitmapSchema" is known here.</summary>
        public void AddConnectedAsset(string schemaId)
        {
            // Any schema other than UnifiedBitmapSchema throws in this stub. Revit also accepts
            // its other connectable asset schemas.
            if (schemaId != "UnifiedBitmapSchema")
                throw new Autodesk.Revit.Exceptions.ArgumentException("Unknown schema " + schemaId);
            Asset bitmap = new Asset(schemaId);
            bitmap.Add(new AssetPropertyString(UnifiedBitmap.UnifiedbitmapBitmap, ""));
            foreach (string n in new[] { UnifiedBitmap.TextureRealWorldScaleX, UnifiedBitmap.TextureRealWorldScaleY,
                UnifiedBitmap.TextureRealWorldOffsetX, UnifiedBitmap.TextureRealWorldOffsetY })
                bitmap.Add(new AssetPropertyDistance(n, 0));
            bitmap.Add(new AssetPropertyDouble(UnifiedBitmap.TextureWAngle, 0));
            m_hConnected.Clear();
            m_hConnected.Add(bitmap);
        }

        internal virtual AssetProperty Clone()
        {
            AssetProperty copy = (AssetProperty)MemberwiseClone();
            copy.m_hConnected = m_hConnected.Select(a => (Asset)a.Clone()).ToList();
            return copy;
        }
    }

    public class AssetProperties : AssetProperty
    {
        private List<AssetProperty> m_hItems = new List<AssetProperty>();
        internal AssetProperties(string name) : base(name) { }

        public int Size => m_hItems.Count;
        public AssetProperty Get(int index) => m_hItems[index];
        public AssetProperty FindByName(string name) => m_hItems.FirstOrDefault(p => p.Name == name);
        public AssetProperty this[string name] => FindByName(name);
        internal void Add(AssetProperty property) => m_hItems.Add(property);

        internal override AssetProperty Clone()
        {
            AssetProperties copy = (AssetProperties)base.Clone();
            copy.m_hItems = m_hItems.Select(p => p.Clone()).ToList();
            return copy;
        }
    }

    public class Asset : AssetProperties
    {
        internal Asset(string name) : base(name) { }

        /// <summary>The library's generic appearance: a diffuse colour property that a bitmap can be connected to.</summary>
        internal static Asset CreateGeneric()
        {
            Asset generic = new Asset("Generic");
            generic.Add(new AssetProperty(Generic.GenericDiffuse));
            return generic;
        }
    }

    public class AssetPropertyString : AssetProperty
    {
        internal AssetPropertyString(string name, string value) : base(name) { Value = value; }
        public string Value { get; set; }
    }

    public class AssetPropertyDistance : AssetProperty
    {
        internal AssetPropertyDistance(string name, double value) : base(name) { Value = value; }
        /// <summary>In feet.</summary>
        public double Value { get; set; }
    }

    public class AssetPropertyDouble : AssetProperty
    {
        internal AssetPropertyDouble(string name, double value) : base(name) { Value = value; }
        public double Value { get; set; }
    }

    public static class Generic
    {
        public static string GenericDiffuse => "generic_diffuse";
    }

    public static class UnifiedBitmap
    {
        public static string UnifiedbitmapBitmap => "unifiedbitmap_Bitmap";
        public static string TextureRealWorldScaleX => "texture_RealWorldScaleX";
        public static string TextureRealWorldScaleY => "texture_RealWorldScaleY";
        public static string TextureRealWorldOffsetX => "texture_RealWorldOffsetX";
        public static string TextureRealWorldOffsetY => "texture_RealWorldOffsetY";
        public static string TextureWAngle => "texture_WAngle";
    }

    /// <summary>Edits one appearance asset: Start hands out an editable copy, Commit writes it back.</summary>
    public class AppearanceAssetEditScope : IDisposable
    {
        private readonly Document m_doc;
        private AppearanceAssetElement m_hElement;
        private Asset m_hEditable;

        public AppearanceAssetEditScope(Document document) { m_doc = document; }

        public Asset Start(ElementId assetElementId)
        {
            m_hElement = m_doc.GetElement(assetElementId) as AppearanceAssetElement
                ?? throw new Autodesk.Revit.Exceptions.ArgumentException("Not an appearance asset element.");
            return m_hEditable = m_hElement.GetRenderingAsset();
        }

        public void Commit(bool forget)
        {
            m_hElement.SetRenderingAsset(m_hEditable);
            m_hElement = null;
        }

        public void Cancel() { m_hElement = null; }
        public void Dispose() { m_hElement = null; }
    }
}
