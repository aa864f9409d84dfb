/*
 * Checks how steel members are imported: members close to vertical become structural columns and
 * the rest become structural framing, with the cutoff set by the Steel
 * StructuralFrameThresholdAngle setting. The fixture sets that value to 5 by default. The second
 * test lowers it to 2 so that S flips to framing while V stays a column. Members are found by
 * their instance Comments value.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Xunit;
using static InfiPoints4Revit.Tests.PipeImportTests;

namespace InfiPoints4Revit.Tests
{
    public class SteelImportTests
    {
        /// <summary>
        /// Casting the location to LocationCurve throws for a member that has a point location, so
        /// every member these tests read must be curve-based.
        /// </summary>
        private static Curve Axis(FamilyInstance member) => ((LocationCurve)member.Location).Curve;

        [Fact]
        public void Import_MakesColumnsNearVerticalAndFramingOtherwise()
        {
            using var fx = new ImportFixture();
            Assert.True(fx.Import("steel.txt"));

            var columns = fx.All<FamilyInstance>().Where(e => e.Category.BuiltInCategory == BuiltInCategory.OST_StructuralColumns).ToList();
            // Sorting the names keeps the check independent of collector order, and requiring
            // exactly V and S also proves that H did not become a column.
            Assert.Equal(new[] { "S", "V" }, columns.Select(c => c.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString()).OrderBy(n => n));
            AssertNear(Mm(0, 0, 3000), Axis(fx.Named<FamilyInstance>("V")).GetEndPoint(1));
            // Both offsets are 3000 times a pair of factors whose squares add to 1, so S keeps a
            // length of 3000 mm while its top leans toward +X from x = 1000.
            AssertNear(Mm(1000 + 3000 * 0.0523359562, 0, 3000 * 0.9986295348), Axis(fx.Named<FamilyInstance>("S")).GetEndPoint(1));

            FamilyInstance beam = fx.Named<FamilyInstance>("H");
            Assert.Equal(BuiltInCategory.OST_StructuralFraming, beam.Category.BuiltInCategory);
            AssertNear(Mm(0, 0, 3000), Axis(beam).GetEndPoint(0));
            AssertNear(Mm(4000, 0, 3000), Axis(beam).GetEndPoint(1));
            // For this beam, which runs along world X, the instance transform's Z axis must point
            // along world +Y.
            AssertNear(new XYZ(0, 1, 0), beam.GetTransform().BasisZ);
            Assert.Equal(3, fx.All<Family>().Count());
        }

        [Fact]
        public void SmallerThreshold_MakesTheSlantedMemberFraming()
        {
            using var fx = new ImportFixture();
            // This is written before Import because the import reads the settings file when it
            // runs.
            fx.Setting("Steel", "StructuralFrameThresholdAngle", "2");
            Assert.True(fx.Import("steel.txt"));
            Assert.Equal(BuiltInCategory.OST_StructuralFraming, fx.Named<FamilyInstance>("S").Category.BuiltInCategory);
            Assert.Equal(BuiltInCategory.OST_StructuralColumns, fx.Named<FamilyInstance>("V").Category.BuiltInCategory);
        }
    }
}
