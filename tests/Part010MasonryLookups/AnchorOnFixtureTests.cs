using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Tormerex.Tests.Part010;
using Xunit;

namespace Tormerex.Tests.Part010MasonryLookups
{
    /// <summary>
    /// The CMU wall's anchor-on-plate check, with the masonry lookup ids the 3D view passes:
    /// fixture type 1 no fixture, 2 plate; fixture location 1 the wall face.
    /// </summary>
    [Collection("Part010 program")]
    public class AnchorOnFixtureTests
    {
        private static Mesh FacePlate()
        {
            // A 10 x 10 plate on the wall face: X and Z from -5 to 5, half an inch in front of Y = 0.
            Mesh plate = Mesh.CreateBox(10, 0.5, 10);
            plate.Translate(-5, -0.5, -5);
            return plate;
        }

        private static bool Inside(double x, double z, int fixtureType)
        {
            ProgramFixture.Start();
            return CommonValidations.IsAnchorInsideBasePlate(new PointXY { X = x, Y = z }, 1, FacePlate(), 0.5, Plane.XZ, 0.5, 7.625, fixtureType);
        }

        [Fact]
        public void AnAnchorOnTheFacePlateIsInsideAndOneAcrossItsEdgeIsNot()
        {
            Assert.True(Inside(0, 0, 2));
            Assert.False(Inside(4.9, 0, 2));
        }

        [Fact]
        public void AnAnchorWithNoFixtureIsNeverOutsideAPlate()
        {
            Assert.True(Inside(20, 20, 1));
        }
    }
}
