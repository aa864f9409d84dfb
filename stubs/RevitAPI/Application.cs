// Stand-in for Revit's application (Autodesk.Revit.ApplicationServices): its language, the
// content library paths (Options > File Locations), opening content files (ContentFile.cs) and
// new project documents. A host program, such as the example under example/, creates it.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;

namespace Autodesk.Revit.ApplicationServices
{
    public enum LanguageType
    {
        Unknown = -1, English_USA = 0, German, Spanish, French, Italian, Dutch, Chinese_Simplified,
        Chinese_Traditional, Japanese, Korean, Russian, Czech, Polish, Hungarian, Brazilian_Portuguese, English_GB,
    }

    public class Application
    {
        private IDictionary<string, string> m_hLibraryPaths = new Dictionary<string, string>();

        public Application() : this(LanguageType.English_USA) { }
        public Application(LanguageType language) { Language = language; }

        public LanguageType Language { get; }

        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(m_hLibraryPaths);
        public void SetLibraryPaths(IDictionary<string, string> paths) { m_hLibraryPaths = new Dictionary<string, string>(paths); }

        public IList<Autodesk.Revit.DB.Visual.Asset> GetAssets(Autodesk.Revit.DB.Visual.AssetType assetType) =>
            new List<Autodesk.Revit.DB.Visual.Asset> { Autodesk.Revit.DB.Visual.Asset.CreateGeneric() };

        /// <summary>A new project with a level and the default pipe, duct and system types.</summary>
        public Document NewProjectDocument(UnitSystem unitSystem)
        {
            Document doc = new Document(this, unitSystem == UnitSystem.Metric ? DisplayUnit.METRIC : DisplayUnit.IMPERIAL, null, false);
            doc.Load(() =>
            {
                PipeSegment segment = NewPipeSegment(doc, "Default");
                NewPipeType(doc, "Standard", segment);
                new PipingSystemType(doc, "Domestic Cold Water");
                new Autodesk.Revit.DB.Mechanical.DuctType(doc, "Rectangular Duct", ConnectorProfileType.Rectangular);
                new Autodesk.Revit.DB.Mechanical.DuctType(doc, "Round Duct", ConnectorProfileType.Round);
                new Autodesk.Revit.DB.Mechanical.MechanicalSystemType(doc, "Supply Air");
                Level.Create(doc, 0).Name = "Level 1";
                new WallType(doc, "Generic - 200mm", 200 / 304.8);
            });
            return doc;
        }

        /// <summary>The folder of the family templates (Options > File Locations).</summary>
        public string FamilyTemplatePath { get; set; } = "";

        /// <summary>A new family document from a family template (.rft): its category, parameters and connectors.</summary>
        public Document NewFamilyDocument(string templateFileName)
        {
            Document doc = new Document(this, DisplayUnit.METRIC, null, true);
            doc.m_hFamilyDefinition = FamilyDefinition.Read(templateFileName);
            doc.m_hFamilyDefinition.Symbols.Clear();
            return doc;
        }

        /// <summary>Opens a family, template or project file of the stand-in content format.</summary>
        public Document OpenDocumentFile(string fileName)
        {
            List<string[]> lines = new List<string[]>(ContentFile.Read(fileName));
            bool isFamily = string.Equals(Path.GetExtension(fileName), ".rfa", StringComparison.OrdinalIgnoreCase);
            DisplayUnit unit = lines.Exists(f => f[0] == "units" && f[1] == "imperial") ? DisplayUnit.IMPERIAL : DisplayUnit.METRIC;
            Document doc = new Document(this, unit, fileName, isFamily);
            if (isFamily)
            {
                doc.m_hFamilyDefinition = FamilyDefinition.Read(fileName);
                return doc;
            }
            doc.Load(() =>
            {
                PipeSegment segment = null;
                foreach (string[] f in lines)
                {
                    string name = string.Join(" ", f, 1, f.Length - 1);
                    switch (f[0])
                    {
                        case "pipesegment": segment = NewPipeSegment(doc, name); break;
                        case "pipetype": NewPipeType(doc, name, segment); break;
                        case "pipingsystemtype": new PipingSystemType(doc, name); break;
                    }
                }
            });
            return doc;
        }

        private PipeSegment NewPipeSegment(Document doc, string name)
        {
            Material material = (Material)doc.GetElement(Material.Create(doc, name));
            material.AppearanceAssetId = AppearanceAssetElement.Create(doc, name, Autodesk.Revit.DB.Visual.Asset.CreateGeneric()).Id;
            return new PipeSegment(doc, name) { MaterialId = material.Id };
        }

        private static void NewPipeType(Document doc, string name, PipeSegment segment)
        {
            PipeType type = new PipeType(doc, name);
            if (segment != null)
                type.RoutingPreferenceManager.AddRule(RoutingPreferenceRuleGroupType.Segments, new RoutingPreferenceRule(segment.Id, ""));
        }
    }
}
