/*
 * Runs the static helpers of Module1 against a live test document. They cover matching a
 * material's texture folder to a quality flag, lenient number parsing, trimming text at a colon,
 * point comparison within a tolerance and finding an element's connector manager. The material
 * test builds a material whose appearance asset carries a unified bitmap, giving the helper a
 * texture path to read.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Visual;
using Xunit;

namespace InfiPoints4Revit.Tests
{
    public class Module1Tests
    {
        /// <summary>
        /// The folder just above the texture file decides the match, ignoring case. Simple matches
        /// when simple is true and Detail when it is false; any other folder or an empty path never
        /// matches.
        /// </summary>
        [Theory]
        [InlineData("/tex/Simple/1.png", true, true)]
        [InlineData("/tex/simple/1.png", true, true)]
        [InlineData("/tex/Detail/1.png", true, false)]
        [InlineData("/tex/Detail/1.png", false, true)]
        [InlineData("/tex/Other/1.png", false, false)]
        [InlineData("", true, false)]
        public void IsMaterialQualityMatchFlag_ReadsTheTexturesFolder(string texture, bool simple, bool expected)
        {
            using var revit = new RevitFixture();
            Material material;
            using (var t = new Transaction(revit.Doc))
            {
                t.Start();
                material = (Material)revit.Doc.GetElement(Material.Create(revit.Doc, "M"));
                // The material gets a new appearance element built from the application's first
                // appearance asset. Its generic diffuse property is then connected to a unified
                // bitmap whose path is the row's texture.
                material.AppearanceAssetId = AppearanceAssetElement.Create(revit.Doc, "M", revit.App.GetAssets(AssetType.Appearance)[0]).Id;
                using (var scope = new AppearanceAssetEditScope(revit.Doc))
                {
                    Asset asset = scope.Start(material.AppearanceAssetId);
                    AssetProperty diffuse = asset.FindByName(Generic.GenericDiffuse);
                    diffuse.AddConnectedAsset("UnifiedBitmapSchema");
                    ((AssetPropertyString)((Asset)diffuse.GetConnectedProperty(0)).FindByName(UnifiedBitmap.UnifiedbitmapBitmap)).Value = texture;
                    scope.Commit(true);
                }
                t.Commit();
            }
            Assert.Equal(expected, Module1.IsMaterialQualityMatchFlag(revit.Doc, material, simple));
            // A null document yields false rather than an error.
            Assert.False(Module1.IsMaterialQualityMatchFlag(null, material, simple));
        }

        [Fact]
        public void ParseInvariantDouble_TakesSpacesAndCommas()
        {
            // Spaces are dropped and a lone comma acts as the decimal point. A dot followed by a
            // comma is rejected with FormatException.
            Assert.Equal(1234.5, Module1.ParseInvariantDouble(" 1 234,5 "));
            Assert.Equal(0.25, Module1.ParseInvariantDouble("0.25"));
            Assert.Throws<FormatException>(() => Module1.ParseInvariantDouble("1.234,5"));
        }

        [Fact]
        public void TrimAfterColon_DropsTheNumberAndTheSpaceBeforeTheColon()
        {
            // The colon, everything after it and the spaces before it are removed. Text without a
            // colon comes back unchanged, and ":1" leaves an empty string.
            Assert.Equal("Wall", Module1.TrimAfterColon("Wall :A"));
            Assert.Equal("Pipe", Module1.TrimAfterColon("Pipe"));
            Assert.Equal("", Module1.TrimAfterColon(":1"));
        }

        [Fact]
        public void AreXyzEqual_ComparesEachAxisWithinTolerance()
        {
            // A gap of 9e-6 on one axis still counts as equal and 2e-5 does not, so the per-axis
            // tolerance lies between the two.
            Assert.True(Module1.AreXyzEqual(new XYZ(1, 2, 3), new XYZ(1.000009, 2, 3)));
            Assert.False(Module1.AreXyzEqual(new XYZ(1, 2, 3), new XYZ(1, 2, 3.00002)));
        }

        [Fact]
        public void GetConnectorManager_ForCurvesAndMepInstancesOnly()
        {
            using var revit = new RevitFixture();
            // The written family files give a pipe fitting with one connector at the origin and a
            // plain family with none.
            string fitting = revit.WriteFile("Cap.rfa", "family Cap", "category OST_PipeFitting", "connector 0 0 0 -1 0 0 0 0 1");
            string box = revit.WriteFile("Box.rfa", "family Box");
            using var t = new Transaction(revit.Doc);
            t.Start();
            var pipe = Pipe.Create(revit.Doc,
                new FilteredElementCollector(revit.Doc).OfClass(typeof(PipingSystemType)).FirstElementId(),
                new FilteredElementCollector(revit.Doc).OfClass(typeof(PipeType)).FirstElementId(),
                ElementId.InvalidElementId, XYZ.Zero, new XYZ(10, 0, 0));
            Assert.Equal(2, Module1.GetConnectorManager(pipe).Connectors.Size);
            Assert.Equal(1, Module1.GetConnectorManager(Place(revit.Doc, fitting)).Connectors.Size);
            // An instance without connectors, and a type element, both yield null rather than an
            // empty manager.
            Assert.Null(Module1.GetConnectorManager(Place(revit.Doc, box)));
            Assert.Null(Module1.GetConnectorManager(pipe.PipeType));
        }

        /// <summary>
        /// Loads the family file, activates its first type as placement requires, and places one
        /// non-structural instance at the origin. The caller must have a transaction open.
        /// </summary>
        private static FamilyInstance Place(Document doc, string path)
        {
            doc.LoadFamily(path, out Family family);
            var symbol = (FamilySymbol)doc.GetElement(family.GetFamilySymbolIds().First());
            symbol.Activate();
            return doc.Create.NewFamilyInstance(XYZ.Zero, symbol, StructuralType.NonStructural);
        }
    }
}
