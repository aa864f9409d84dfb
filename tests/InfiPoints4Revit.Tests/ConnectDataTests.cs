/*
 * Tests ConnectData, the per-element record the import fills, in three ways. Rows of element kinds
 * check four type predicates. The native point and axis buffers are checked from construction
 * through a double Dispose. FindConnectData is shown to match on the element id alone. The
 * ownership test depends on Dispose setting each pointer to null, so the second call meets nothing
 * left to free.
 */
using ipbase;
using Xunit;

namespace InfiPoints4Revit.Tests
{
    public class ConnectDataTests
    {
        /// <summary>
        /// Each row gives a type and the expected results of the four predicates. Flanges and
        /// S-curves answer false to all four, so they fall outside every group.
        /// </summary>
        [Theory]
        [InlineData(IpmPrimitiveElement.ElementType.ElPipeCylinder, true, false, false, false)]
        [InlineData(IpmPrimitiveElement.ElementType.ElPipeUbend, false, true, false, false)]
        [InlineData(IpmPrimitiveElement.ElementType.ElPipeFlange, false, false, false, false)]
        [InlineData(IpmPrimitiveElement.ElementType.ElDuctStraight, false, false, true, false)]
        [InlineData(IpmPrimitiveElement.ElementType.ElDuctTee, false, false, false, true)]
        [InlineData(IpmPrimitiveElement.ElementType.ElDuctScurve, false, false, false, false)]
        public void TypeRules(IpmPrimitiveElement.ElementType type, bool cylinder, bool pipeFitting, bool ductStraight, bool ductFitting)
        {
            using var data = new ConnectData { ElementType = type };
            Assert.Equal(cylinder, data.IsTypePipeCylinder());
            Assert.Equal(pipeFitting, data.IsTypePipeFitting());
            Assert.Equal(ductStraight, data.IsTypeDuctStraight());
            Assert.Equal(ductFitting, data.IsTypeDuctFitting());
        }

        [Fact]
        public unsafe void NativeData_IsOwnedAndFreedOnce()
        {
            var data = new ConnectData();
            // A new record already holds a zeroed reference point. The connection and radius
            // fields start at -1, which the assertions treat as their unset value.
            Assert.True(data.RefPoint != null);
            Assert.Equal(0.0, data.RefPoint->X);
            Assert.Equal(-1, data.Connection1);
            Assert.Equal(-1f, data.Radius1);

            // 24 bytes hold the three doubles of an IpbVector3. Once Axis1 takes the pointer,
            // Dispose must clear it along with the record's own RefPoint.
            IpbVector3* axis = (IpbVector3*)Module1.@new(24);
            *axis = new IpbVector3 { X = 1, Y = 2, Z = 3 };
            data.Axis1 = axis;
            Assert.Equal(2.0, data.Axis1->Y);

            data.Dispose();
            Assert.True(data.RefPoint == null);
            Assert.True(data.Axis1 == null);
            // The second Dispose must finish without error after the pointers were nulled by the
            // first.
            data.Dispose();
        }

        [Fact]
        public void FindConnectData_MatchesOnElementIdOnly()
        {
            using var data = new ConnectData { ElementID = 7, GroupID = 3 };
            // 3 is only the group id of this record, so the failed lookup shows GroupID plays no
            // part in matching.
            Assert.True(new FindConnectData(7).IsMatch(data));
            Assert.False(new FindConnectData(3).IsMatch(data));
        }
    }
}
