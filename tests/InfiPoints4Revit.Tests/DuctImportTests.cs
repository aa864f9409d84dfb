/*
 * Imports the ducts model into a fresh document and checks the built duct, the turned fittings and
 * the cable tray. A second test turns the tray-family setting off; the tray is then skipped and
 * reported by name. Expected points are given in millimetres and converted with Mm from the pipe
 * tests, so every comparison runs in Revit's internal feet.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Xunit;
using static InfiPoints4Revit.Tests.PipeImportTests;

namespace InfiPoints4Revit.Tests
{
    public class DuctImportTests
    {
        [Fact]
        public void Import_BuildsDuctsAndTurnsDuctAndTrayFittings()
        {
            using var fx = new ImportFixture();
            Assert.True(fx.Import("ducts.txt"));

            Duct duct = fx.Named<Duct>("D1");
            Curve curve = ((LocationCurve)duct.Location).Curve;
            AssertNear(Mm(0, 0, 3000), curve.GetEndPoint(0));
            AssertNear(Mm(2000, 0, 3000), curve.GetEndPoint(1));
            // 400 mm / 304.8 gives the width in feet, about 1.312, and it must match to nine
            // decimal places.
            Assert.Equal(400 / 304.8, duct.Width, 9);
            Assert.Equal(300 / 304.8, duct.Height, 9);
            Assert.Equal(ConnectorProfileType.Rectangular, duct.DuctType.Shape);

            FamilyInstance scurve = fx.Named<FamilyInstance>("S1");
            var ends = Module1.GetConnectorManager(scurve).Connectors.Cast<Connector>().ToList();
            // The S-curve's start connector is the one at the duct's end, 2000 mm along X. Its Z
            // axis must point along +Y and its X axis up, while the other end faces -Y.
            Connector start = ends.Single(c => c.Origin.IsAlmostEqualTo(Mm(2000, 0, 3000), 1e-6));
            AssertNear(new XYZ(0, 1, 0), start.CoordinateSystem.BasisZ);
            AssertNear(new XYZ(0, 0, 1), start.CoordinateSystem.BasisX);
            AssertNear(new XYZ(0, -1, 0), ends.Single(c => c != start).CoordinateSystem.BasisZ);

            AssertConnectorsOnAxes(fx.Named<FamilyInstance>("C1"), Mm(5000, 0, 3000), new XYZ(0, -1, 0), new XYZ(1, 0, 0));

            Assert.Contains(Module1.GetConnectorManager(fx.Named<FamilyInstance>("TR1")).Connectors.Cast<Connector>(),
                c => c.Origin.IsAlmostEqualTo(Mm(0, 5000, 2000), 1e-6));
            // With tray families loaded, nothing appears in the not-created list.
            Assert.Empty(fx.Wrap.GetNotCreatedCableTrayNames());
        }

        [Fact]
        public void CableTrayFamiliesOff_ListsTheTrayAsNotCreated()
        {
            using var fx = new ImportFixture();
            fx.Setting("Duct", "LoadCableTrayFamily", "0");
            Assert.True(fx.Import("ducts.txt"));
            Assert.Equal(new[] { "TR1" }, fx.Wrap.GetNotCreatedCableTrayNames());
            // Once TR1 is skipped, only two family instances remain.
            Assert.Equal(2, fx.All<FamilyInstance>().Count());
        }
    }
}
