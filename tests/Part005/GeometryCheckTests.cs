/*
 * Tests the geometric checks in Utilities against a 12 by 10 plate centred on the origin: an
 * anchor's disc near the plate edge, the plate's distance to the concrete edges, and a profile
 * within the plate margin. The checks read much of their input from Globals (design unit,
 * BasePlateMesh, edge distances and infinity flags) instead of parameters. Each test therefore
 * sets every value it depends on before calling.
 */
using System.Linq;
using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Xunit;

namespace Tormerex.Tests.Part005
{
    /// <summary>
    /// The plate-edge and profile-overlap checks, on plates and profiles built as the 3D model
    /// builds them: a region extruded downward for the plate, offset curves at half the minimum
    /// plate/profile distance.
    /// </summary>
    [Collection("Globals")]
    public class GeometryCheckTests
    {
        public GeometryCheckTests()
        {
            GlobalsCollection.StartServices();
            // The checks read the design unit from Globals; fixing it at 1 keeps results
            // independent of what another test left there.
            Globals.Default.ToCurrentDesignUnit = 1;
        }

        /// <summary>
        /// Centred rectangle, so its edges lie at x = ±6 and y = ±5.
        /// </summary>
        private static Region Plate() => Region.CreateRectangle(12.0, 10.0, true);

        /// <summary>
        /// Extruded 0.75 downward, leaving the top face on z = 0, the plane the anchors and
        /// profiles sit on.
        /// </summary>
        private static Mesh PlateMesh() => Plate().ExtrudeAsMesh(-0.75, 0.0, Mesh.natureType.Smooth);

        [Fact]
        public void AnchorIsCloseToThePlateEdgeOnlyWhenItsCheckedDiscLeavesThePlate()
        {
            Globals.Default.BasePlateMesh = PlateMesh();

            // The points are chosen against edges at x = 6 and y = 5. (5.3, 4.3) stays 0.7 from
            // both edges and is not flagged. (5.5, 0) is only 0.5 from x = 6, the same as the 0.5
            // passed in, and is flagged.
            Assert.False(Utilities.CheckAnchorsCloseToBP(new PointXY(0.0, 0.0), 0.5, Plane.XY, 1.0));
            Assert.False(Utilities.CheckAnchorsCloseToBP(new PointXY(5.3, 4.3), 0.5, Plane.XY, 1.0));
            Assert.True(Utilities.CheckAnchorsCloseToBP(new PointXY(5.5, 0.0), 0.5, Plane.XY, 1.0));
        }

        [Fact]
        public void WithoutAPlateNoAnchorIsClose()
        {
            // Without a mesh nothing is flagged, even a point far outside where the plate would
            // be.
            Globals.Default.BasePlateMesh = null;

            Assert.False(Utilities.CheckAnchorsCloseToBP(new PointXY(100.0, 0.0), 0.5, Plane.XY, 1.0));
        }

        [Fact]
        public void PlateMustStayOnTheConcreteByTheMinimumDistanceOnFiniteEdgesOnly()
        {
            // Every distance is wide except BMXMaxDistance = 6.1, which leaves only 0.1 beyond the
            // plate's half-width of 6.0 on that side. The test ties this side to the Cx+ edge.
            Globals.Default.BPXMaxDistance = 6.0;
            Globals.Default.BPXMinDistance = 6.0;
            Globals.Default.BPYMaxDistance = 5.0;
            Globals.Default.BPYMinDistance = 5.0;
            Globals.Default.BMXMaxDistance = 6.1;
            Globals.Default.BMXMinDistance = 20.0;
            Globals.Default.BMYMaxDistance = 20.0;
            Globals.Default.BMYMinDistance = 20.0;
            Globals.Default.IsEdgeCxMinusInfinity = Globals.Default.IsEdgeCyPlusInfinity = Globals.Default.IsEdgeCyMinusInfinity = false;

            Globals.Default.IsEdgeCxPlusInfinity = false;
            // With false the 0.1 margin passes; with true the minimum distance is enforced and the
            // plate fails.
            Assert.True(Utilities.CheckPlateOnConcete(false));
            Assert.False(Utilities.CheckPlateOnConcete(true));

            // Once the Cx+ edge is marked infinite, it is no longer checked, and the same plate
            // passes even with true.
            Globals.Default.IsEdgeCxPlusInfinity = true;
            Assert.True(Utilities.CheckPlateOnConcete(true));
        }

        private static bool ProfileOnPlate(Region profile)
        {
            // Offsetting the profile outward and the plate inward by half the minimum distance
            // makes the two curves meet exactly when the gap equals that minimum.
            double half = Constants.BPOrProfileMinDistance() / 2;
            return Utilities.CheckProfileOnPlate(
                profile.Offset(half, 0.001).Cast<ICurve>(),
                Plate().Offset(-half, 0.001).Cast<ICurve>(),
                profile.ExtrudeAsMesh(8.0, 0.0, Mesh.natureType.Smooth),
                PlateMesh());
        }

        [Fact]
        public void ProfileWellInsideThePlateIsOnIt()
        {
            Assert.True(ProfileOnPlate(Region.CreateRectangle(4.0, 3.0, true)));
        }

        [Fact]
        public void ProfileReachingIntoThePlateMarginOverlapsItsEdge()
        {
            Region profile = Region.CreateRectangle(4.0, 3.0, true);
            // The 4-wide profile, shifted by 3.9, spans x = 1.9 to 5.9, only 0.1 from the plate
            // edge at 6.
            profile.Translate(3.9, 0.0, 0.0);

            Assert.False(ProfileOnPlate(profile));
        }

        [Fact]
        public void ProfileWiderThanThePlateIsNotOnIt()
        {
            // 13 wide is more than the plate's 12, so the profile overhangs both sides.
            Assert.False(ProfileOnPlate(Region.CreateRectangle(13.0, 3.0, true)));
        }
    }
}
