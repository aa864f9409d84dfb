/*
 * Imports pipe models and checks pipe geometry and diameter, the Supply or Drainage type choice,
 * and fitting connectors turned onto the scanned axes. Texture copying, warning suppression, one
 * family load per document and unreadable models are covered too. PipeImportTests also hosts the
 * Mm, AssertNear and AssertConnectorsOnAxes helpers that other import tests use through a static
 * import. PipeRuleTests builds one-line models with its Pipe helper so each rule is checked on a
 * single element.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Xunit;

namespace InfiPoints4Revit.Tests
{
    public class PipeImportTests
    {
        /// <summary>
        /// Converts millimetres to Revit's internal feet, so Mm(1000, 0, 0) is about (3.281, 0, 0).
        /// </summary>
        internal static XYZ Mm(double x, double y, double z) => new XYZ(x / 304.8, y / 304.8, z / 304.8);

        internal static void AssertNear(XYZ expected, XYZ actual) =>
            Assert.True(expected.IsAlmostEqualTo(actual, 1e-6), $"expected {expected}, got {actual}");

        /// <summary>Every connector of the fitting faces one of the axes and lies on the line
        /// through <paramref name="centre"/> along it.</summary>
        internal static void AssertConnectorsOnAxes(Element fitting, XYZ centre, params XYZ[] axes)
        {
            // There must be exactly one connector per axis. Each axis is normalised and matched to
            // the single connector whose Z direction equals it.
            var connectors = Module1.GetConnectorManager(fitting).Connectors.Cast<Connector>().ToList();
            Assert.Equal(axes.Length, connectors.Count);
            foreach (XYZ axis in axes)
            {
                Connector c = connectors.Single(x => x.CoordinateSystem.BasisZ.IsAlmostEqualTo(axis.Normalize(), 1e-6));
                // The cross product of the offset and the axis has zero length only when the
                // connector lies on the line through the centre.
                Assert.True((c.Origin - centre).CrossProduct(axis).GetLength() < 1e-6, $"{c.Origin} is off the axis {axis}");
            }
        }

        [Fact]
        public void Import_BuildsPipesAndTurnsFittingsOntoTheScannedAxes()
        {
            using var fx = new ImportFixture();
            // Labelling with a 100 mm diameter limit and a 1 % slope limit sorts pipes into Supply
            // or Drainage, and texture loading is turned on.
            fx.Wrap.SetLabelPiping(true);
            fx.Wrap.SetPipeDiam(100);
            fx.Wrap.SetPipeSlope(1);
            fx.Wrap.SetRemoveElmNo(true);
            fx.Wrap.SetLoadTexture(true);

            Assert.True(fx.Import("pipes.txt"));

            Pipe first = fx.Named<Pipe>("P-1");
            LocationCurve line = (LocationCurve)first.Location;
            AssertNear(XYZ.Zero, line.Curve.GetEndPoint(0));
            AssertNear(Mm(1000, 0, 0), line.Curve.GetEndPoint(1));
            Assert.Equal(50 / 304.8, first.Diameter, 9);
            Assert.Equal("Supply", first.PipeType.Name);
            Assert.Equal("Drainage", fx.Named<Pipe>("D-1").PipeType.Name);

            AssertConnectorsOnAxes(fx.Named<FamilyInstance>("E-1"), Mm(1150, 0, 0), new XYZ(-1, 0, 0), new XYZ(0, 1, 0));
            AssertConnectorsOnAxes(fx.Named<FamilyInstance>("T-1"), Mm(3000, 0, 0), new XYZ(0, -1, 0), new XYZ(0, 1, 0), new XYZ(0, 0, 1));
            AssertConnectorsOnAxes(fx.Named<FamilyInstance>("F-1"), Mm(4000, 0, 0), new XYZ(0, 0, 1), new XYZ(0, 0, -1));

            Pipe textured = fx.Named<Pipe>("X-1");
            string copied = System.IO.Path.Combine(fx.Revit.Folder, "out", "Simple", "1.png");
            Assert.True(System.IO.File.Exists(copied));
            // The texture is copied into out/Simple under the test folder, and the material of the
            // pipe's segment must point at that copy.
            Assert.Equal(copied, Module1.GetMaterialTexturePath(fx.Doc, (Material)fx.Doc.GetElement(textured.PipeSegment.MaterialId)));
            Assert.Equal(1, fx.Wrap.GetAddTextureNum());
            Assert.Empty(fx.Doc.GetWarnings());
        }
    }
}

namespace InfiPoints4Revit.Tests
{
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Plumbing;
    using Xunit;

    public class PipeRuleTests
    {
        // A 40 mm pipe rising 10 mm over 1000 mm (1 %) unless told otherwise.
        private static string Pipe(int id, int group, double diameter = 40, double rise = 10) =>
            $"ElPipeCylinder Group={group} Id={id} Name=P{id} RefPoint=0,{id * 1000},0 Axis1=1000,0,{rise} Length=1000 Radius1={diameter / 2}";

        [Theory]
        [InlineData(40, 10, "Drainage")]
        [InlineData(50, 10, "Supply")]   // diameter not under the 50 mm limit
        [InlineData(40, 5, "Supply")]    // slope not over the 0.5 % minimum
        [InlineData(40, 300, "Supply")]  // slope not under the 30 % maximum
        public void PipeType_DrainageOnlyStrictlyInsideTheBounds(double diameter, double rise, string expected)
        {
            using var fx = new ImportFixture();
            fx.Wrap.SetLabelPiping(true);
            fx.Wrap.SetPipeDiam(50);
            fx.Wrap.SetPipeSlope(0.5);
            Assert.True(fx.ImportLines(Pipe(1, 1, diameter, rise)));
            Assert.Equal(expected, fx.Named<Pipe>("P1").PipeType.Name);
        }

        [Fact]
        public void SlopeExpand_TurnsTheDrainageGroupAndMovesItsSegment()
        {
            using var fx = new ImportFixture();
            // With PipeSlopeExpand on, flat P2 shares group 7 with sloped P1 and so also becomes
            // Drainage. P3, alone in group 8, stays Supply.
            fx.Setting("Pipe", "PipeSlopeExpand", "1");
            fx.Wrap.SetLabelPiping(true);
            fx.Wrap.SetPipeDiam(50);
            fx.Wrap.SetPipeSlope(0.5);
            Assert.True(fx.ImportLines(Pipe(1, 7), Pipe(2, 7, rise: 0), Pipe(3, 8, rise: 0)));

            Assert.Equal("Drainage", fx.Named<Pipe>("P2").PipeType.Name);
            PipeType supply = fx.Named<Pipe>("P3").PipeType;
            Assert.Equal("Supply", supply.Name);
            PipeType drainage = fx.Named<Pipe>("P1").PipeType;
            // The drainage type gains a Copper segment rule, while the supply type keeps no
            // segment rules.
            var rules = drainage.RoutingPreferenceManager;
            Assert.Contains(Enumerable.Range(0, rules.GetNumberOfRules(RoutingPreferenceRuleGroupType.Segments)),
                i => fx.Doc.GetElement(rules.GetRule(RoutingPreferenceRuleGroupType.Segments, i).MEPPartId).Name == "Copper");
            Assert.Equal(0, supply.RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Segments));
        }

        [Fact]
        public void WithoutTemplate_PipesTakeTheProjectsType()
        {
            // Without an MEP template the pipe keeps the project's Standard type, even with
            // labelling on.
            using var fx = new ImportFixture(template: null);
            fx.Wrap.SetLabelPiping(true);
            fx.Wrap.SetPipeDiam(50);
            Assert.True(fx.ImportLines(Pipe(1, 1)));
            Assert.False(fx.Wrap.IsEnableMepTemplate());
            Assert.Equal("Standard", fx.Named<Pipe>("P1").PipeType.Name);
        }

        [Fact]
        public void DuplicateFittingWarningDropped_SkewWarningKept_FamilyLoadedOncePerDocument()
        {
            using var fx = new ImportFixture();
            string tee = "ElPipeTee Group=1 Id=5 Name=T RefPoint=0,0,0 Axis1=0,1,0 Axis3=0,0,1";
            string skew = "ElPipeCylinder Group=1 Id=6 Name=S RefPoint=0,0,0 Axis1=1000,1,0 Length=1000 Radius1=20";
            // The tee line appears twice, and the skew cylinder's axis leans 1 mm in Y. Only the
            // inaccurate-line warning may remain after the import.
            Assert.True(fx.ImportLines(tee, tee, skew));
            Assert.Equal(new[] { BuiltInFailures.InaccurateFailures.InaccurateLine }, fx.Doc.GetWarnings().Select(w => w.GetFailureDefinitionId()));

            // A second import into the same document reuses the loaded family. That leaves one
            // Family and three instances: two tees from the first import and one from this one.
            Assert.True(fx.ImportLines(tee));
            Assert.Single(fx.All<Family>());
            Assert.Equal(3, fx.All<FamilyInstance>().Count());
        }

        [Fact]
        public void TeeWhoseBranchIsAlreadyTurned_StillTurnsItsRun()
        {
            using var fx = new ImportFixture();
            // Here Axis1 runs along Z and Axis3 along Y; the run connectors must still face ±Z
            // with the branch on +Y.
            Assert.True(fx.ImportLines("ElPipeTee Group=1 Id=5 Name=T RefPoint=0,0,0 Axis1=0,0,1 Axis3=0,1,0"));
            PipeImportTests.AssertConnectorsOnAxes(fx.Named<FamilyInstance>("T"), XYZ.Zero, new XYZ(0, 0, -1), new XYZ(0, 0, 1), new XYZ(0, 1, 0));
        }

        [Fact]
        public void UnreadableModel_BuildsNothing()
        {
            using var fx = new ImportFixture();
            // A missing file fails the import. So does a model with an unknown element kind, even
            // after a valid cylinder line, and no pipe is left behind.
            Assert.False(fx.Wrap.Import(fx.Doc, System.IO.Path.Combine(fx.Revit.Folder, "missing.txt")));
            Assert.False(fx.ImportLines("ElPipeCylinder RefPoint=0,0,0 Axis1=1,0,0 Length=10 Radius1=5", "ElNoSuchThing"));
            Assert.Empty(fx.All<Pipe>());
        }
    }
}
