using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Tormerex.Tests.Part005;
using Xunit;

namespace Tormerex.Tests.Part005Geometry
{
    /// <summary>
    /// Where an anchor sits against the plate outline and the steel profile, through the shared
    /// checks the calculations and validations call: the plate is a region extruded downward as
    /// the 3D model builds it; anchors and profiles are regions on the XY plane.
    /// </summary>
    [Collection("Globals")]
    public class AnchorPlacementTests
    {
        private const double AnchorDiameter = 0.5;

        public AnchorPlacementTests()
        {
            GlobalsCollection.StartServices();
        }

        private static Mesh PlateMesh(Region outline) => outline.ExtrudeAsMesh(-0.75, 0.0, Mesh.natureType.Smooth);

        private static bool IsClose(double x, double y) =>
            Utilities.CheckAnchorsCloseToBP(new PointXY(x, y), AnchorDiameter, Plane.XY, 1.0);

        [Fact]
        public void OnASlottedPlateTheRoundEndHoldsAnAnchorButItsOutlineAndCornersDoNot()
        {
            // centre line from x = -4 to 4, round ends of radius 3: the outline spans -7..7 by -3..3
            Globals.Default.BasePlateMesh = PlateMesh(new Region(CompositeCurve.CreateSlot(Plane.XY, 8.0, 3.0, true)));

            Assert.False(IsClose(-5.5, 0.0));
            Assert.True(IsClose(0.0, 3.0));
            Assert.True(IsClose(-6.5, 2.5));
        }

        [Fact]
        public void AnAnchorOnOrOutsideARectangularPlateEdgeIsClose()
        {
            Globals.Default.BasePlateMesh = PlateMesh(Region.CreateRectangle(12.0, 10.0, true));

            Assert.True(IsClose(6.0, 0.0));
            Assert.True(IsClose(9.0, 0.0));
        }

        /// <summary>An I profile: flanges 6 wide and 0.5 thick, a web 0.4 thick, 6 deep overall.</summary>
        private static Region IProfile()
        {
            Region top = Region.CreateRectangle(6.0, 0.5, true);
            top.Translate(0.0, 2.75, 0.0);
            Region bottom = Region.CreateRectangle(6.0, 0.5, true);
            bottom.Translate(0.0, -2.75, 0.0);
            Region web = Region.CreateRectangle(0.4, 5.5, true);
            return Region.Union(Region.Union(top, web)[0], bottom)[0];
        }

        [Fact]
        public void ARoundAnchorOverlapsTheProfileOnlyWhereItTouchesSteel()
        {
            Region profile = IProfile();

            Assert.False(Utilities.DoRegionIntersect(profile, Utilities.CreateCircularAnchorRegion(new PointXY(1.5, 0.0), AnchorDiameter / 2, Plane.XY)));
            Assert.True(Utilities.DoRegionIntersect(profile, Utilities.CreateCircularAnchorRegion(new PointXY(0.35, 0.0), AnchorDiameter / 2, Plane.XY)));
            Assert.True(Utilities.DoRegionIntersect(profile, Utilities.CreateCircularAnchorRegion(new PointXY(1.5, 2.4), AnchorDiameter / 2, Plane.XY)));
        }

        [Fact]
        public void ASlottedAnchorReachesTheWebWhereARoundOneAtThePointStaysClear()
        {
            Region profile = IProfile();
            var point = new Point3D(0.6, 0.0, 0.0);

            Assert.False(Utilities.DoRegionIntersect(profile, Utilities.CreateCircularAnchorRegion(new PointXY(point.X, point.Y), AnchorDiameter / 2, Plane.XY)));
            Assert.True(Utilities.DoRegionIntersect(profile, Utilities.CreateOvalAnchorRegion(point, AnchorDiameter, Plane.XY)));
            Assert.False(Utilities.DoRegionIntersect(profile, Utilities.CreateOvalAnchorRegion(new Point3D(1.5, 0.0, 0.0), AnchorDiameter, Plane.XY)));
        }

        [Fact]
        public void AMasonryAnchorOnTheWallFaceOverlapsTheLedgerOnlyWhereItsCircleMeetsIt()
        {
            // the ledger outline turned into the wall face (the XZ plane) in front of a 0.75 plate,
            // as the wall model places the profile region: x from 0 to 10, height from 3 to 5
            const double plateThickness = 0.75;
            Region ledger = Region.CreateRectangle(10.0, 2.0);
            ledger.Rotate(System.Math.PI / 2, Vector3D.AxisX);
            ledger.Translate(0.0, -plateThickness, 3.0);

            Region Anchor(double x, double height) =>
                Utilities.CreateMasonryAnchorRegion(new PointXY(x, height), AnchorDiameter / 2, plateThickness);

            Assert.True(Utilities.DoRegionIntersect(ledger, Anchor(5.0, 4.0)));
            Assert.True(Utilities.DoRegionIntersect(ledger, Anchor(5.0, 2.9)));
            Assert.False(Utilities.DoRegionIntersect(ledger, Anchor(5.0, 1.0)));
        }
    }
}
