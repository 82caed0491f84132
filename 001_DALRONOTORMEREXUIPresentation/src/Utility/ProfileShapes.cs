/*
 * Builds 2D steel-section outlines with Eyeshot curves and wraps each one in a new ProfileEntity
 * that carries a region, an extruded mesh and a display outline. Every method works on its own and
 * keeps no state: it computes corner points and arc centers from the section dimensions, chains
 * Lines and Arcs into a closed CompositeCurve, builds a Region on Plane.XY from it, and extrudes
 * that region along Z into a smooth mesh. Each method then translates the results so the section
 * sits at its reference position. Several shapes expose a second, straight-edged outline as
 * ProfileCompositeCurve, while the filleted outline feeds the region and mesh. Where a method
 * tests CornerRadius, an exact zero is replaced by a shape-specific fraction of WebsThickness
 * before any point is computed.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public static class ProfileShapes
    {
        /// <summary>
        /// Channel with its web face along x = 0, its flanges reaching x = Width, its top at y =
        /// Depth/2 and its bottom at y = -Depth/2. WebHeight sets how far below the top the inner
        /// flange-to-web fillet starts. For example, Width 4 and Depth 10 give an outline spanning
        /// x 0..4 and y -5..5 before centering.
        /// </summary>
        public static ProfileEntity DrawCShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness)
        {
            var NewShape = new ProfileEntity();

            // An exact zero is treated as not given, and the fillet falls back to half the web
            // thickness: WebsThickness 0.4 gives 0.2. Nonzero values, including negative ones,
            // pass through unchanged.
            if (CornerRadius == 0)
            {
                CornerRadius = WebsThickness / 2;
            }

            var xplane = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);

            // Centers for the four inner fillets. Each Arc below is built from its center, start
            // point and end point, in that order.
            var arc1center = new Point3D(Width - CornerRadius, (Depth * 0.5) - (FlangeThickness * 0.5), 0);
            var arc2center = new Point3D(WebsThickness + CornerRadius, (Depth * 0.5) - WebHeight - CornerRadius, 0);
            var arc3center = new Point3D(WebsThickness + CornerRadius, -((Depth * 0.5) - (WebHeight + CornerRadius)), 0);
            var arc4center = new Point3D(Width - CornerRadius, -((Depth* 0.5)- (FlangeThickness *0.5) + 0.01), 0);

            // Points in drawing order: up the outer web face from the origin, across the top
            // flange, back along the inner faces, then out along the bottom flange and back to the
            // origin. The first and last points coincide, which closes the curve.
            var p1 = new Point3D(0, 0, 0);
            var p2 = new Point3D(0, (Depth * 0.5), 0);
            var p3 = new Point3D(Width, (Depth * 0.5), 0);
            var p4 = new Point3D(Width, (Depth * 0.5) - (FlangeThickness * 0.5), 0);
            var p5 = new Point3D(Width - CornerRadius, (Depth * 0.5) - (FlangeThickness + 0.05), 0);
            var p6 = new Point3D(WebsThickness + CornerRadius - 0.04, (Depth * 0.5) - WebHeight, 0);
            var p7 = new Point3D(WebsThickness, (Depth * 0.5) - (WebHeight + CornerRadius), 0);
            var p8 = new Point3D(WebsThickness, -((Depth * 0.5) - (WebHeight + CornerRadius)), 0);
            var p9 = new Point3D(WebsThickness + CornerRadius - 0.04, -((Depth * 0.5 - WebHeight)), 0);
            var p10 = new Point3D(Width - CornerRadius + 0.05, -(Depth * 0.5 - FlangeThickness), 0);
            var p11 = new Point3D(Width, -((Depth * 0.5) - FlangeThickness * 0.5), 0);
            var p12 = new Point3D(Width, -((Depth * 0.5)), 0);
            var p13 = new Point3D(0, -((Depth * 0.5)), 0);
            var p14 = new Point3D(0, 0, 0);
            // Thirteen segments, each starting where the previous one ends. The whole chain is
            // passed to Region as a single closed contour.
            var compositeCurve1 = new CompositeCurve(new ICurve[]
                {
                    new Line(p1, p2),
                    new Line(p2, p3),
                    new Line(p3, p4),
                    new Arc(arc1center, p4, p5),
                    new Line(p5, p6),
                    new Arc(arc2center, p6, p7),
                    new Line (p7, p8),
                    new Arc(arc3center, p8, p9),
                    new Line (p9, p10),
                    new Arc (arc4center, p10, p11 ),
                    new Line (p11 , p12),
                    new Line (p12, p13),
                    new Line (p13, p14)
                });
            NewShape.ProfileCompositeCurve = compositeCurve1;
            // The region lies on Plane.XY. ExtrudeAsMesh then pushes it ProfileThickness along Z,
            // using 0.001 as the meshing tolerance.
            var profile1Region = new Region(compositeCurve1, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness, 0.001, Mesh.natureType.Smooth);
            // Shifts the section left by half its width so it is centered on x = 0; Width 4 moves
            // x 0..4 to -2..2. The mesh is extruded first and then shifted on its own, and the
            // region and outline get the same shift after it.
            profile1Mesh.Translate(-Width * 0.5, 0, 0);
            NewShape.ProfileMesh = profile1Mesh;
            NewShape.ProfileRegion.Translate(-Width * 0.5, 0, 0);
            NewShape.ProfileCompositeCurve.Translate(-Width * 0.5, 0, 0);
            return (NewShape);
        }

        /// <summary>
        /// Tee section with its stem centered on x = 0, its stem bottom at y = 0 and its flange top
        /// at y = Depth. WebsThickness is the stem width, and FlangeThickness also sizes the
        /// stem-to-flange fillet. ProfileY is the height the flange top ends up at after the final
        /// shift.
        /// </summary>
        public static ProfileEntity DrawSTShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness,
            double ProfileY)
        {
            var NewShape = new ProfileEntity();

            // A zero radius defaults to the full stem width, twice the DrawCShape default.
            if (CornerRadius == 0)
            {
                CornerRadius = WebsThickness;
            }
            // bf is the fillet leg. The stem-to-flange arc starts on the stem face at y = Depth -
            // WebHeight and ends bf to the right and bf higher.
            var bf = FlangeThickness;

            var xplane = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);
            var arc1center = new Point3D((WebsThickness * 0.5) + bf, Depth - WebHeight, 0);
            var arc2center = new Point3D((Width * 0.5) - CornerRadius, Depth, 0);
            var arc3center = new Point3D(-((Width * 0.5) - CornerRadius), Depth, 0);
            var arc4center = new Point3D(-((WebsThickness * 0.5) + bf), Depth - WebHeight, 0);

            // The right half is drawn first, from the origin up to the flange tip. The top edge
            // then crosses to the left tip, and the left half mirrors the right by negating x,
            // ending back at the origin.
            var p1 = new Point3D(0, 0, 0);
            var p2 = new Point3D(WebsThickness * 0.5, 0, 0);
            var p3 = new Point3D(WebsThickness * 0.5, Depth - WebHeight, 0);
            var p4 = new Point3D((WebsThickness * 0.5) + bf, Depth - WebHeight + bf, 0);
            var p5 = new Point3D((Width * 0.5) - CornerRadius, Depth - WebsThickness, 0);
            var p6 = new Point3D((Width * 0.5), Depth, 0);
            var p7 = new Point3D(-(Width * 0.5), Depth, 0);
            var p8 = new Point3D(-((Width * 0.5) - CornerRadius), Depth - WebsThickness, 0);
            var p9 = new Point3D(-((WebsThickness * 0.5) + bf), Depth - WebHeight + bf, 0);
            var p10 = new Point3D(-(WebsThickness * 0.5), Depth - WebHeight, 0);
            var p11 = new Point3D(-(WebsThickness * 0.5), 0, 0);
            var p12 = new Point3D(0, 0, 0);

            // The filleted outline; it feeds the region and therefore the mesh.
            var compositeCurve1 = new CompositeCurve(new ICurve[]
                {
                    new Line(p1, p2),
                    new Line(p2, p3),
                    new Arc(arc1center, p3, p4),
                    new Line(p4, p5),
                    new Arc(arc2center, p5, p6),
                    new Line (p6, p7),
                    new Arc(arc3center, p7, p8),
                    new Line (p8, p9),
                    new Arc (arc4center, p9, p10 ),
                    new Line (p10 , p11),
                    new Line (p11, p12),
                });
            // The same points joined only by straight lines, so every fillet is replaced by its
            // chord. This chorded outline is the one ProfileCompositeCurve exposes.
            var compositeCurve2 = new CompositeCurve(new ICurve[]
               {
                    new Line(p1, p2),
                    new Line(p2, p3),
                    new Line(p3, p4),
                    new Line(p4, p5),
                    new Line(p5, p6),
                    new Line (p6, p7),
                    new Line (p7, p8),
                    new Line (p8, p9),
                    new Line (p9, p10),
                    new Line (p10, p11),
                    new Line (p11, p12),
               });

            NewShape.ProfileCompositeCurve = compositeCurve2;
            var profile1Region = new Region(compositeCurve1, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness, 0.001, Mesh.natureType.Smooth);
            // Moves everything down by Depth - ProfileY so the flange top, at y = Depth, lands on
            // y = ProfileY. For example, Depth 10 and ProfileY 3 give a shift of -7, which puts
            // the stem bottom at y = -7.
            profile1Mesh.Translate(0, -(Depth - ProfileY), 0);
            NewShape.ProfileMesh = profile1Mesh;
            NewShape.ProfileRegion.Translate(0, -(Depth - ProfileY), 0);
            NewShape.ProfileCompositeCurve.Translate(0, -(Depth - ProfileY), 0);
            return (NewShape);
        }

        /// <summary>
        /// Tee with rounded stem-bottom corners, a stem-to-flange fillet and rounded flange tips,
        /// built about x = 0 from y = 0 (stem bottom) to y = Depth (flange top). Here the fillet
        /// leg bf comes from WebHeight - FlangeThickness, not from FlangeThickness as in
        /// DrawSTShape.
        /// </summary>
        public static ProfileEntity DrawWTShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness,
            double ProfileY)
        {
            var NewShape = new ProfileEntity();

            // A zero radius defaults to a fifth of the stem width, so 0.5 gives 0.1.
            if (CornerRadius == 0)
            {
                CornerRadius = WebsThickness * 0.2;
            }
            // Example: Depth 10, WebHeight 3 and FlangeThickness 1 give bf 2. The stem face then
            // ends at y 7, and the fillet meets the flange underside at y 9, two units right of
            // the stem.
            var bf = WebHeight - FlangeThickness;

            var xplane = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);

            // Eight arc centers, right side first. Each corner center sits CornerRadius in from
            // both edges it rounds. The fillet centers instead sit bf out from the stem face, at
            // the height where the stem face ends.
            var Arc1center = new Point3D((WebsThickness * 0.5) - CornerRadius, CornerRadius, 0);
            var Arc2center = new Point3D((WebsThickness * 0.5) + bf, Depth - FlangeThickness - bf, 0);
            var Arc3center = new Point3D((Width * 0.5) - CornerRadius, Depth - FlangeThickness + CornerRadius, 0);
            var Arc4center = new Point3D((Width * 0.5) - CornerRadius, Depth - CornerRadius, 0);
            var Arc5center = new Point3D(-((Width * 0.5) - CornerRadius), Depth - CornerRadius, 0);
            var Arc6center = new Point3D(-((Width * 0.5) - CornerRadius), Depth - FlangeThickness + CornerRadius, 0);
            var Arc7center = new Point3D(-((WebsThickness * 0.5) + bf), Depth - FlangeThickness - bf, 0);
            var Arc8center = new Point3D(-((WebsThickness * 0.5) - CornerRadius), CornerRadius, 0);

            var p1 = new Point3D(0, 0, 0);
            var p2 = new Point3D((WebsThickness * 0.5) - CornerRadius, 0, 0);
            var p3 = new Point3D((WebsThickness * 0.5), CornerRadius, 0);
            var p4 = new Point3D((WebsThickness * 0.5), Depth - FlangeThickness - bf, 0);
            var p5 = new Point3D((WebsThickness * 0.5) + bf, Depth - FlangeThickness, 0);
            var p6 = new Point3D(((Width * 0.5) - CornerRadius), Depth - FlangeThickness, 0);
            var p7 = new Point3D((Width * 0.5), Depth - FlangeThickness + CornerRadius, 0);
            var p8 = new Point3D((Width * 0.5), Depth - CornerRadius, 0);
            var p9 = new Point3D((Width * 0.5) - CornerRadius, Depth, 0);
            var p10 = new Point3D(-((Width * 0.5) - CornerRadius), Depth, 0);
            var p11 = new Point3D(-((Width * 0.5)), Depth - CornerRadius, 0);
            var p12 = new Point3D(-((Width * 0.5)), Depth - FlangeThickness + CornerRadius, 0);
            var p13 = new Point3D(-((Width * 0.5) - CornerRadius), Depth - FlangeThickness, 0);
            // The left side writes the fillet heights as Depth - WebHeight + bf and Depth -
            // WebHeight. With bf = WebHeight - FlangeThickness, these equal the Depth -
            // FlangeThickness and Depth - FlangeThickness - bf used on the right, so the outline
            // stays mirror-symmetric.
            var p14 = new Point3D(-((WebsThickness * 0.5) + bf), Depth - WebHeight + bf, 0);
            var p15 = new Point3D(-((WebsThickness * 0.5)), Depth - WebHeight, 0);
            var p16 = new Point3D(-((WebsThickness * 0.5)), CornerRadius, 0);
            var p17 = new Point3D(-((WebsThickness * 0.5) - CornerRadius), 0, 0);
            var p18 = new Point3D(0, 0, 0);

            // Seventeen segments alternating line and arc, closing at the origin.
            var compositeCurve1 = new CompositeCurve(new ICurve[]
                {
                    new Line(p1,p2),
                    new Arc(Arc1center, p2, p3),
                    new Line (p3, p4),
                    new Arc (Arc2center, p4, p5),
                    new Line (p5, p6),
                    new Arc (Arc3center, p6, p7),
                    new Line (p7, p8),
                    new Arc (Arc4center, p8, p9),
                    new Line (p9, p10),
                    new Arc (Arc5center, p10, p11),
                    new Line (p11, p12),
                    new Arc (Arc6center, p12, p13),
                    new Line (p13, p14),
                    new Arc (Arc7center, p14, p15),
                    new Line (p15, p16),
                    new Arc (Arc8center, p16, p17),
                    new Line (p17, p18)
                });
            // Square-cornered companion outline. The stem and flange corners are sharp because the
            // minus-zero terms drop the corner radius, and only the stem-to-flange fillet is kept,
            // as a chord.
            var comp0 = new Point3D(0, 0, 0);
            var comp1 = new Point3D((WebsThickness * 0.5) - 0, 0, 0);
            var comp2 = new Point3D(WebsThickness * 0.5, (Depth - FlangeThickness) - bf, 0);
            var comp3 = new Point3D((WebsThickness * 0.5) + bf, Depth - FlangeThickness, 0);
            var comp4 = new Point3D((Width * 0.5) - 0, Depth - FlangeThickness, 0);
            var comp5 = new Point3D((Width * 0.5) - 0, Depth, 0);
            var comp6 = new Point3D(-((Width * 0.5) - 0), Depth, 0);
            var comp7 = new Point3D(-((Width * 0.5) - 0), (Depth - FlangeThickness), 0);
            var comp8 = new Point3D(-((WebsThickness * 0.5) + bf), Depth - WebHeight + bf, 0);
            var comp9 = new Point3D(-((WebsThickness * 0.5)), Depth - WebHeight, 0);
            var comp10 = new Point3D(-((WebsThickness * 0.5)), 0, 0);
            var comp20 = new Point3D(0, 0, 0);

            var compositeCurve2 = new CompositeCurve(new ICurve[]
               {
                    new Line(comp0,comp1),
                    new Line (comp1, comp2),
                    new Line (comp2, comp3),
                    new Line (comp3, comp4),
                    new Line (comp4, comp5),
                    new Line (comp5, comp6),
                    new Line (comp6, comp7),
                    new Line (comp7, comp8),
                    new Line (comp8, comp9),
                    new Line (comp9, comp10),
                    new Line (comp10, comp20)
               });
            // The chorded outline becomes ProfileCompositeCurve, while the filleted one defines
            // the region and mesh. All three shift by Depth - ProfileY, exactly as in DrawSTShape.
            NewShape.ProfileCompositeCurve = compositeCurve2;
            var profile1Region = new Region(compositeCurve1, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness, 0.001, Mesh.natureType.Smooth);
            profile1Mesh.Translate(0, -(Depth - ProfileY), 0);
            NewShape.ProfileMesh = profile1Mesh;
            NewShape.ProfileRegion.Translate(0, -(Depth - ProfileY), 0);
            NewShape.ProfileCompositeCurve.Translate(0, -(Depth - ProfileY), 0);
            return (NewShape);
        }

        /// <summary>
        /// Hollow rectangular tube: an outer rounded rectangle from (0,0) to (Width, Depth) with a
        /// wall of WebsThickness all round. The hole is therefore Width - 2*WebsThickness by Depth
        /// - 2*WebsThickness.
        /// </summary>
        public static ProfileEntity DrawHSSShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness)
        {
            var NewShape = new ProfileEntity();

            // A zero radius defaults to half the wall thickness. The same radius rounds both the
            // outer and the inner corners.
            if (CornerRadius == 0)
            {

                CornerRadius = WebsThickness * 0.5;
            }

            var xplane = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);
            // Each corner center sits CornerRadius in from both sides, so each arc is a quarter
            // circle between the adjacent straight edges.
            var Arc1center = new Point3D(Width - CornerRadius, 0 + CornerRadius, 0);
            var Arc2center = new Point3D(Width - CornerRadius, Depth - CornerRadius, 0);
            var Arc3center = new Point3D(0 + CornerRadius, Depth - CornerRadius, 0);
            var Arc4center = new Point3D(0 + CornerRadius, 0 + CornerRadius, 0);

            var p1 = new Point3D(0 + CornerRadius, 0, 0);
            var p2 = new Point3D(Width - CornerRadius, 0, 0);
            var p3 = new Point3D(Width, 0 + CornerRadius, 0);
            var p4 = new Point3D(Width, Depth - CornerRadius, 0);
            var p5 = new Point3D(Width - CornerRadius, Depth, 0);
            var p6 = new Point3D(0 + CornerRadius, Depth, 0);
            var p7 = new Point3D(0, Depth - CornerRadius, 0);
            var p8 = new Point3D(0, 0 + CornerRadius, 0);
            var p9 = new Point3D(0 + CornerRadius, 0, 0);

            // Eight segments, starting where the bottom-left arc ends at (CornerRadius, 0) and
            // running counterclockwise back to that point.
            var compositeCurve1 = new CompositeCurve(new ICurve[]
                {
                    new Line(p1, p2),
                    new Arc(Arc1center, p2, p3),
                    new Line (p3, p4),
                    new Arc (Arc2center, p4, p5),
                    new Line (p5, p6),
                    new Arc (Arc3center, p6, p7),
                    new Line (p7, p8),
                    new Arc (Arc4center, p8, p9)
                });

            // Sharp-cornered rectangle over the full width and depth, used as the display outline.
            var p14 = new Point3D(0, 0, 0);
            var p15 = new Point3D(Width, 0, 0);
            var p16 = new Point3D(Width, Depth, 0);
            var p17 = new Point3D(0, Depth, 0);
            var p18 = new Point3D(0, 0, 0);
            var compositeCurve2 = new CompositeCurve(new ICurve[]
               {
                    new Line(p14,p15),
                    new Line (p15, p16),
                    new Line (p16, p17),
                    new Line (p17, p18),
               });
            NewShape.ProfileCompositeCurve = compositeCurve2;
            // Inner size: Width 10 with WebsThickness 1 gives 8, and Depth 6 gives 4.
            var smaller_width = Width - (2 * WebsThickness);
            var smaller_depth = Depth - (2 * WebsThickness);
            // The rounded inner contour is built at the origin, the same way as the outer one, and
            // moved into place afterwards.
            var Arc1centerinner = new Point3D(smaller_width - CornerRadius, 0 + CornerRadius, 0);
            var Arc2centerinner = new Point3D(smaller_width - CornerRadius, smaller_depth - CornerRadius, 0);
            var Arc3centerinner = new Point3D(0 + CornerRadius, smaller_depth - CornerRadius, 0);
            var Arc4centerinner = new Point3D(0 + CornerRadius, 0 + CornerRadius, 0);
            var p11 = new Point3D(0 + CornerRadius, 0, 0);
            var p12 = new Point3D(smaller_width - CornerRadius, 0, 0);
            var p13 = new Point3D(smaller_width, 0 + CornerRadius, 0);
            var p14new = new Point3D(smaller_width, smaller_depth - CornerRadius, 0);
            var p15new = new Point3D(smaller_width - CornerRadius, smaller_depth, 0);
            var p16new = new Point3D(0 + CornerRadius, smaller_depth, 0);
            var p17new = new Point3D(0, smaller_depth - CornerRadius, 0);
            var p18new = new Point3D(0, 0 + CornerRadius, 0);
            var p19new = new Point3D(0 + CornerRadius, 0, 0);

            var innerCurve = new CompositeCurve(new ICurve[]
                {
                    new Line(p11, p12),
                    new Arc(Arc1centerinner, p12, p13),
                    new Line (p13, p14new),
                    new Arc (Arc2centerinner, p14new, p15new),
                    new Line (p15new, p16new),
                    new Arc (Arc3centerinner, p16new, p17new),
                    new Line (p17new, p18new),
                    new Arc (Arc4centerinner, p18new, p19new)
                });

            // Square inner outline, left at the origin until the final centering shift.
            var inner1 = new Point3D(0, 0, 0);
            var inner2 = new Point3D(smaller_width, 0, 0);
            var inner3 = new Point3D(smaller_width, smaller_depth, 0);
            var inner4 = new Point3D(0, smaller_depth, 0);
            var inner5 = new Point3D(0, 0, 0);
            var innerOutline = new CompositeCurve(new ICurve[]
               {
                    new Line(inner1, inner2),
                    new Line (inner2, inner3),
                    new Line (inner3, inner4),
                    new Line (inner4, inner5),
               });
            NewShape.ProfileInnerCompositeCurve = innerOutline;
            // Insets the rounded hole by the wall thickness so it sits inside the outer contour;
            // with Width 10 and wall 1, the hole's x 0..8 becomes 1..9. This happens before the
            // region is built from the curve.
            innerCurve.Translate(WebsThickness, WebsThickness, 0);
            // Putting both contours in one region gives a face with a hole, which is what makes
            // the extruded mesh hollow.
            var profile1Region = new Region(new ICurve[] { compositeCurve1, innerCurve }, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            // Extrudes twice ProfileThickness, whereas the open shapes extrude by ProfileThickness
            // itself.
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness * 2, 0.001, Mesh.natureType.Smooth);
            // Centers the outer geometry on the origin by half its own size: with Width 10, x
            // 0..10 becomes -5..5.
            profile1Mesh.Translate(-Width * 0.5, -Depth * 0.5, 0);
            NewShape.ProfileRegion.Translate(-Width * 0.5, -Depth * 0.5, 0);
            NewShape.ProfileMesh = profile1Mesh;
            NewShape.ProfileCompositeCurve.Translate(-Width * 0.5, -Depth * 0.5, 0);
            // The square inner outline moves by half the smaller size, so with Width 10 and wall 1
            // its x 0..8 becomes -4..4, centered like the outer outline.
            NewShape.ProfileInnerCompositeCurve.Translate(-smaller_width * 0.5, -smaller_depth * 0.5, 0);
            return (NewShape);
        }

        /// <summary>
        /// Same rounded-rectangle outer contour as DrawHSSShape but with no hole, giving a solid
        /// bar section centered on the origin.
        /// </summary>
        public static ProfileEntity DrawHSSSolidShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness)
        {
            var NewShape = new ProfileEntity();

            if (CornerRadius == 0)
            {

                // A zero radius defaults to one hundredth of WebsThickness, so the arcs are very
                // small: 2.0 gives 0.02.
                CornerRadius = WebsThickness * 0.01;
            }

            var xplane = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);
            var Arc1center = new Point3D(Width - CornerRadius, 0 + CornerRadius, 0);
            var Arc2center = new Point3D(Width - CornerRadius, Depth - CornerRadius, 0);
            var Arc3center = new Point3D(0 + CornerRadius, Depth - CornerRadius, 0);
            var Arc4center = new Point3D(0 + CornerRadius, 0 + CornerRadius, 0);

            var p1 = new Point3D(0 + CornerRadius, 0, 0);
            var p2 = new Point3D(Width - CornerRadius, 0, 0);
            var p3 = new Point3D(Width, 0 + CornerRadius, 0);
            var p4 = new Point3D(Width, Depth - CornerRadius, 0);
            var p5 = new Point3D(Width - CornerRadius, Depth, 0);
            var p6 = new Point3D(0 + CornerRadius, Depth, 0);
            var p7 = new Point3D(0, Depth - CornerRadius, 0);
            var p8 = new Point3D(0, 0 + CornerRadius, 0);
            var p9 = new Point3D(0 + CornerRadius, 0, 0);

            var compositeCurve1 = new CompositeCurve(new ICurve[]
                {
                    new Line(p1, p2),
                    new Arc(Arc1center, p2, p3),
                    new Line (p3, p4),
                    new Arc (Arc2center, p4, p5),
                    new Line (p5, p6),
                    new Arc (Arc3center, p6, p7),
                    new Line (p7, p8),
                    new Arc (Arc4center, p8, p9)
                });

            var p14 = new Point3D(0, 0, 0);
            var p15 = new Point3D(Width, 0, 0);
            var p16 = new Point3D(Width, Depth, 0);
            var p17 = new Point3D(0, Depth, 0);
            var p18 = new Point3D(0, 0, 0);
            var compositeCurve2 = new CompositeCurve(new ICurve[]
               {
                    new Line(p14,p15),
                    new Line (p15, p16),
                    new Line (p16, p17),
                    new Line (p17, p18),
               });

            NewShape.ProfileCompositeCurve = compositeCurve2;
            // The region holds only the single outer contour, so the face is filled. It is
            // extruded by twice ProfileThickness, as in the hollow version.
            var profile1Region = new Region(new ICurve[] { compositeCurve1 }, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness * 2, 0.001, Mesh.natureType.Smooth);
            profile1Mesh.Translate(-Width * 0.5, -Depth * 0.5, 0);
            NewShape.ProfileMesh = profile1Mesh;
            NewShape.ProfileRegion.Translate(-Width * 0.5, -Depth * 0.5, 0);
            NewShape.ProfileCompositeCurve.Translate(-Width * 0.5, -Depth * 0.5, 0);
            return (NewShape);
        }

        /// <summary>
        /// Ring section made from two concentric circles centered on the origin of Plane.XY; no
        /// shift is applied afterwards. ScaleFactor only scales the meshing tolerance, so 10 gives
        /// 0.001.
        /// </summary>
        public static ProfileEntity DrawPipeShape(
            double OuterDiameter,
            double InnerDiameter,
            double ProfileThickness,
            double ScaleFactor)
        {
            var NewShape = new ProfileEntity();

            ICurve outercircle = new Circle(Plane.XY, OuterDiameter);
            ICurve innercircle = new Circle(Plane.XY, InnerDiameter);
            var outerRegion = new Region(new ICurve[] { outercircle }, Plane.XY, false);
            var innerRegion = new Region(new ICurve[] { innercircle }, Plane.XY, false);

            // Thin (0.01) separate meshes of the full outer and inner discs, stored next to the
            // ring mesh.
            var outerprofile1Mesh = outerRegion.ExtrudeAsMesh(0.01, 0.0001 * ScaleFactor, Mesh.natureType.Smooth);
            var innerprofile1Mesh = innerRegion.ExtrudeAsMesh(0.01, 0.0001 * ScaleFactor, Mesh.natureType.Smooth);
            NewShape.ProfileOuterMesh = outerprofile1Mesh;
            NewShape.ProfileInnerMesh = innerprofile1Mesh;
            // Both circles in one region make the annulus. The same circle objects also back the
            // two disc regions.
            var profileRegion = new Region(new ICurve[] { outercircle, innercircle }, Plane.XY, false);
            NewShape.ProfileRegion = profileRegion;
            // The ring is extruded by ProfileThickness, with the same scaled tolerance as the disc
            // meshes.
            var profileMesh = profileRegion.ExtrudeAsMesh(ProfileThickness, 0.0001 * ScaleFactor, Mesh.natureType.Smooth);
            NewShape.ProfileMesh = profileMesh;
            return (NewShape);
        }

        /// <summary>
        /// Solid rod: only the outer circle is built, and ProfileInnerMesh is left unset.
        /// </summary>
        public static ProfileEntity DrawPipeSolidShape(
            double OuterDiameter,
            double InnerDiameter,
            double ProfileThickness,
            double ScaleFactor)
        {
            var NewShape = new ProfileEntity();

            ICurve outercircle = new Circle(Plane.XY, OuterDiameter);
            var outerRegion = new Region(new ICurve[] { outercircle }, Plane.XY, false);

            var outerprofile1Mesh = outerRegion.ExtrudeAsMesh(0.01, 0.0001 * ScaleFactor, Mesh.natureType.Smooth);
            NewShape.ProfileOuterMesh = outerprofile1Mesh;
            // A second region from the same circle is kept as ProfileRegion and extruded by
            // ProfileThickness. The first region only produced the thin disc mesh.
            var profileRegion = new Region(new ICurve[] { outercircle }, Plane.XY, false);
            NewShape.ProfileRegion = profileRegion;
            var profileMesh = profileRegion.ExtrudeAsMesh(ProfileThickness, 0.0001 * ScaleFactor, Mesh.natureType.Smooth);
            NewShape.ProfileMesh = profileMesh;
            return (NewShape);
        }

        /// <summary>
        /// Symmetric I-like section. The upper half is drawn above y = 0 and then unioned with a
        /// copy turned 180 degrees about Z.
        /// </summary>
        public static ProfileEntity DrawSShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness)
        {
            var NewShape = new ProfileEntity();
            if (CornerRadius == 0)
            {
                CornerRadius = WebsThickness;

            }
            // Depth is halved because only the upper half is drawn. Depth 12 puts the top at y 6,
            // and the rotated copy reaches y -6, giving the full 12.
            Depth = Depth * 0.5;
            var bf = FlangeThickness;

            // The half outline matches the DrawSTShape outline at the halved depth: the stem rises
            // from y 0, the fillets have leg FlangeThickness, and the flange top sits at the new
            // Depth.
            var arc1center = new Point3D((WebsThickness * 0.5) + bf, Depth - WebHeight, 0);
            var arc2center = new Point3D((Width * 0.5) - CornerRadius, Depth, 0);
            var arc3center = new Point3D(-((Width * 0.5) - CornerRadius), Depth, 0);
            var arc4center = new Point3D(-((WebsThickness * 0.5) + bf), Depth - WebHeight, 0);
            var p1 = new Point3D(0, 0, 0);
            var p2 = new Point3D(WebsThickness * 0.5, 0, 0);
            var p3 = new Point3D(WebsThickness * 0.5, Depth - WebHeight, 0);
            var p4 = new Point3D((WebsThickness * 0.5) + bf, Depth - WebHeight + FlangeThickness, 0);
            var p5 = new Point3D((Width * 0.5) - CornerRadius, Depth - WebsThickness, 0);
            var p6 = new Point3D((Width * 0.5), Depth, 0);
            var p7 = new Point3D(-(Width * 0.5), Depth, 0);
            var p8 = new Point3D(-((Width * 0.5) - CornerRadius), Depth - WebsThickness, 0);
            var p9 = new Point3D(-((WebsThickness * 0.5) + bf), Depth - WebHeight + bf, 0);
            var p10 = new Point3D(-(WebsThickness * 0.5), Depth - WebHeight, 0);
            var p11 = new Point3D(-(WebsThickness * 0.5), 0, 0);
            var p12 = new Point3D(0, 0, 0);
            var compositeCurve1 = new CompositeCurve(new ICurve[]
               {
                    new Line(p1, p2),
                    new Line(p2, p3),
                    new Arc(arc1center, p3, p4),
                    new Line(p4, p5),
                    new Arc(arc2center, p5, p6),
                    new Line (p6, p7),
                    new Arc(arc3center, p7, p8),
                    new Line (p8, p9),
                    new Arc (arc4center, p9, p10 ),
                    new Line (p10 , p11),
                    new Line (p11, p12),
               });
            var profile1Region = new Region(compositeCurve1, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness, 0.001, Mesh.natureType.Smooth).Clone();
            // The copy is taken before the rotation so it keeps the upright half; rotating first
            // would yield two identical lower halves. The rotation changes profile1Region in
            // place, and that object is already ProfileRegion.
            var newri = (Region)profile1Region.Clone();
            profile1Region.Rotate(devDept.Geometry.Utility.DegToRad(180), Vector3D.AxisZ);
            var newmesh = new Mesh();

            // Union of the lower and upper halves, which meet along the stem's cut at y = 0. Only
            // the first resulting region is used. On a null or empty result, ProfileRegion keeps
            // the rotated half and ProfileMesh stays unset.
            var combined1 = Region.Union(profile1Region, newri);
            if (combined1 != null && combined1.Any())
            {
                NewShape.ProfileRegion = combined1[0];
                newmesh = combined1[0].ExtrudeAsMesh(ProfileThickness, 0.001, Mesh.natureType.Smooth);
                NewShape.ProfileMesh = newmesh;
            }
            // Straight-line version of the half outline. It is mirrored and unioned the same way
            // to get the chorded full outline.
            var compositeCurve2 = new CompositeCurve(new ICurve[]
               {
                    new Line(p1, p2),
                    new Line(p2, p3),
                    new Line(p3, p4),
                    new Line(p4, p5),
                    new Line(p5, p6),
                    new Line (p6, p7),
                    new Line (p7, p8),
                    new Line (p8,p9),
                    new Line (p9, p10),
                    new Line (p10, p11),
                    new Line (p11, p12)
               });
            var alternateregion = new Region(compositeCurve2, Plane.XY, false);
            var newri1 = (Region)alternateregion.Clone();
            newri1.Rotate(devDept.Geometry.Utility.DegToRad(180), Vector3D.AxisZ);
            var combined2 = Region.Union(alternateregion, newri1);
            if (combined2 != null && combined2.Any())
            {
                // Takes the first contour of the first merged region. The cast throws
                // InvalidCastException if that contour is not a CompositeCurve, and
                // ProfileCompositeCurve stays unset when the union is empty.
                ICurve curve = combined2[0].ContourList[0];
                NewShape.ProfileCompositeCurve = (CompositeCurve)curve;
            }
            // No final shift is needed, because the mirrored halves already center the section on
            // the origin.
            return (NewShape);

        }

        /// <summary>
        /// Angle with its corner at the origin, one leg along x to Width and the other along y to
        /// Depth. Both leg ends and the inner corner are rounded.
        /// </summary>
        public static ProfileEntity DrawLShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness)
        {
            var NewShape = new ProfileEntity();

            // A zero radius defaults to WebsThickness. With that value, the inner faces sit at x =
            // WebsThickness and y = WebsThickness, and each leg end becomes a single quarter
            // circle from the outer face to the inner face.
            if (CornerRadius == 0)
            {
                CornerRadius = WebsThickness;
            }

            // p1, p2 and p3 are arc centers, not outline points. The leg-end centers sit on the
            // outer faces, and the inner-corner center sits CornerRadius beyond both inner faces.
            var p1 = new Point3D(Width - CornerRadius, 0, 0);
            var p2 = new Point3D(WebsThickness + CornerRadius, WebsThickness + CornerRadius, 0);
            var p3 = new Point3D(0, (Depth - CornerRadius), 0);
            var p4 = new Point3D(0, 0, 0);
            var p5 = new Point3D(Width, 0, 0);
            var p6 = new Point3D(Width - CornerRadius, CornerRadius, 0);
            var p7 = new Point3D(WebsThickness + CornerRadius, WebsThickness, 0);
            var p8 = new Point3D(WebsThickness, WebsThickness + CornerRadius, 0);
            var p9 = new Point3D(WebsThickness, Depth - CornerRadius, 0);
            var p10 = new Point3D(0, Depth, 0);
            var p11 = new Point3D(0, 0, 0);


            // Seven segments: from the origin along the bottom, round the x-leg end, into the
            // inner corner, up the y-leg, round its end, and down the back to the origin.
            var compositeCurve1 = new CompositeCurve(new ICurve[]
                {
                    new Line(p4, p5),
                    new Arc(p1, p5, p6),
                    new Line (p6, p7),
                    new Arc (p2, p7, p8),
                    new Line (p8, p9),
                    new Arc (p3, p9, p10 ),
                    new Line (p10 , p11),
                });


            NewShape.ProfileCompositeCurve = compositeCurve1;
            var profile1Region = new Region(compositeCurve1, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness, 0.001, Mesh.natureType.Smooth);
            // Shifts by half the overall size so the bounding-box center sits at the origin: Width
            // 6 and Depth 4 move by (-3, -2). Only the mesh and outline are shifted; ProfileRegion
            // keeps its original position.
            profile1Mesh.Translate(-(Width / 2), -(Depth / 2), 0);
            NewShape.ProfileMesh = profile1Mesh;
            NewShape.ProfileCompositeCurve.Translate(-(Width / 2), -(Depth / 2), 0);
            return (NewShape);
        }

        /// <summary>
        /// I-section with square corners and its web centered on x = 0. The flanges run from y 0 to
        /// FlangeThickness and from Depth - FlangeThickness to Depth, and no arcs are drawn.
        /// </summary>
        public static ProfileEntity DrawWShape(
            double Width,
            double Depth,
            double WebHeight,
            double FlangeThickness,
            double WebsThickness,
            double CornerRadius,
            double ProfileThickness)
        {
            var NewShape = new ProfileEntity();

            // Right half first, then across the top and down the left half, mirrored by negating
            // x, back to the origin.
            var p1 = new Point3D(0, 0, 0);
            var p2 = new Point3D(Width * 0.5, 0, 0);
            var p3 = new Point3D(Width * 0.5, FlangeThickness, 0);
            var p4 = new Point3D(WebsThickness * 0.5, FlangeThickness, 0);
            var p5 = new Point3D(WebsThickness * 0.5, Depth - FlangeThickness, 0);
            var p6 = new Point3D(Width * 0.5, Depth - FlangeThickness, 0);
            var p7 = new Point3D(Width * 0.5, Depth, 0);
            var p8 = new Point3D(-(Width * 0.5), Depth, 0);
            var p9 = new Point3D(-(Width * 0.5), Depth - FlangeThickness, 0);
            var p10 = new Point3D(-(WebsThickness * 0.5), Depth - FlangeThickness, 0);
            var p11 = new Point3D(-(WebsThickness * 0.5), FlangeThickness, 0);
            var p12 = new Point3D(-(Width * 0.5), FlangeThickness, 0);
            var p13 = new Point3D(-(Width * 0.5), 0, 0);
            var p14 = new Point3D(0, 0, 0);


            var compositeCurve1 = new CompositeCurve(new ICurve[]
                {
                    new Line(p1,p2),
                    new Line (p2, p3),
                    new Line (p3, p4),
                    new Line (p4, p5),
                    new Line (p5, p6),
                    new Line (p6, p7),
                    new Line (p7, p8),
                    new Line (p8, p9),
                    new Line (p9, p10),
                    new Line (p10, p11),
                    new Line (p11, p12),
                    new Line (p12, p13),
                    new Line (p13, p14),
                });
            NewShape.ProfileCompositeCurve = compositeCurve1;
            var profile1Region = new Region(compositeCurve1, Plane.XY, false);
            NewShape.ProfileRegion = profile1Region;
            var profile1Mesh = profile1Region.ExtrudeAsMesh(ProfileThickness, 0.001, Mesh.natureType.Smooth);
            // Shifting by half of Depth centers the section vertically: Depth 10 moves y 0..10 to
            // -5..5. x is already centered by construction.
            profile1Mesh.Translate(0, -Depth / 2, 0);
            NewShape.ProfileMesh = profile1Mesh;
            NewShape.ProfileRegion.Translate(0, -Depth / 2, 0);
            NewShape.ProfileCompositeCurve.Translate(0, -Depth / 2, 0);
            return (NewShape);
        }
    }
}
