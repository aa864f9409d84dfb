/*
 * Imports plane models and checks the walls, plane families and textured planes built from them.
 * The checks cover wall base line and size, family dimensions and facing, the rotated and scaled
 * texture on a plane's material, and the free-form family saved to disk. Free-form planes need the
 * family templates folder; without it they are listed as not created. A ceiling test shows that
 * two imports flip only the copied texture and leave the source untouched.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;
using Xunit;
using static InfiPoints4Revit.Tests.PipeImportTests;

namespace InfiPoints4Revit.Tests
{
    public class PlaneImportTests
    {
        [Fact]
        public void Import_BuildsWallsPlaneFamiliesAndTexturedPlanes()
        {
            using var fx = new ImportFixture();
            // Pointing the application at the family templates folder lets the free-form plane
            // family be built. The last test leaves the folder unset.
            fx.Revit.App.FamilyTemplatePath = Path.Combine(ImportFixture.Output, "FamilyTemplates");
            fx.Wrap.SetLoadTexture(true);
            Assert.True(fx.Import("planes.txt"));

            Wall wall = fx.Named<Wall>("W1");
            Curve baseLine = ((LocationCurve)wall.Location).Curve;
            AssertNear(XYZ.Zero, baseLine.GetEndPoint(0));
            AssertNear(Mm(5000, 0, 0), baseLine.GetEndPoint(1));
            Assert.Equal(2700 / 304.8, wall.Height, 9);
            Assert.Equal(200 / 304.8, wall.Width, 9);

            FamilyInstance floor = fx.Named<FamilyInstance>("F1");
            Assert.Equal(5000 / 304.8, floor.LookupParameter("Width").AsDouble(), 9);
            Assert.Equal(4000 / 304.8, floor.LookupParameter("Height").AsDouble(), 9);
            Assert.Equal(200 / 304.8, floor.LookupParameter("Thickness").AsDouble(), 9);
            // The floor faces straight up, while G1 below faces -Y and comes from a different
            // family.
            AssertNear(XYZ.BasisZ, floor.GetTransform().BasisZ);

            FamilyInstance plane = fx.Named<FamilyInstance>("G1");
            AssertNear(new XYZ(0, -1, 0), plane.GetTransform().BasisZ);
            AssertNear(Mm(0, 4000, 1000), plane.GetTransform().Origin);
            Assert.NotEqual(floor.Symbol.Family.Id, plane.Symbol.Family.Id);
            // The rotated copy carries a _90 suffix and must measure 2 by 4 pixels.
            string rotated = Path.Combine(fx.Revit.Folder, "out", "Simple", "1_90.png");
            using (var image = Image.FromFile(rotated)) Assert.Equal(new Size(2, 4), image.Size);
            var material = (Material)fx.Doc.GetElement(plane.LookupParameter("Material").AsElementId());
            Assert.Equal(rotated, Module1.GetMaterialTexturePath(fx.Doc, material));
            Asset bitmap = (Asset)((AppearanceAssetElement)fx.Doc.GetElement(material.AppearanceAssetId)).GetRenderingAsset()
                .FindByName(Generic.GenericDiffuse).GetConnectedProperty(0);
            // The bitmap's real-world scale is 1000 mm and its offset 10 mm, both stored in feet.
            Assert.Equal(1000 / 304.8, ((AssetPropertyDistance)bitmap.FindByName(UnifiedBitmap.TextureRealWorldScaleX)).Value, 9);
            Assert.Equal(10 / 304.8, ((AssetPropertyDistance)bitmap.FindByName(UnifiedBitmap.TextureRealWorldOffsetX)).Value, 9);

            FamilyInstance free = fx.Named<FamilyInstance>("FF1");
            AssertNear(XYZ.BasisX, free.GetTransform().BasisZ);
            // The free-form family must be saved as FREE_FORM_PLANEmm_1.rfa in the created folder.
            Assert.True(File.Exists(Path.Combine(fx.Revit.Folder, "created", "FREE_FORM_PLANEmm_1.rfa")));
            Assert.Empty(fx.Wrap.GetNotCreatedPlaneNames());
        }

        [Fact]
        public void CeilingImportedTwice_FlipsTheCopyAndLeavesTheSourceAsItIs()
        {
            using var fx = new ImportFixture();
            fx.Wrap.SetLoadTexture(true);
            string source = Path.Combine(fx.TextureFolder, "Simple", "1.png");
            byte[] before = File.ReadAllBytes(source);
            string ceiling = "ElPlane PlaneType=TYPE_PLANE_CEILING Id=1 Name=C1 RefPoint=0,0,3000 Normal=0,0,-1 LenU=2000 LenV=1000 TextureId=1";
            // Each pass must leave the source PNG byte for byte as it was, while the copy in
            // out/Simple shows red at pixel (3, 0). The second import therefore flips a fresh copy
            // instead of flipping the first result back.
            foreach (int pass in new[] { 1, 2 })
            {
                Assert.True(fx.ImportLines(ceiling));
                Assert.Equal(before, File.ReadAllBytes(source));
                using var copy = new Bitmap(Path.Combine(fx.Revit.Folder, "out", "Simple", "1.png"));
                Assert.Equal(Color.Red.ToArgb(), copy.GetPixel(3, 0).ToArgb());
            }
        }

        [Fact]
        public void FreeFormPlaneWithoutTemplate_IsListedAsNotCreated()
        {
            using var fx = new ImportFixture();
            Assert.True(fx.Import("planes.txt"));
            Assert.Equal(new[] { "FF1" }, fx.Wrap.GetNotCreatedPlaneNames());
            // Without the templates folder only the two other family instances are built.
            Assert.Equal(2, fx.All<FamilyInstance>().Count());
        }
    }
}
