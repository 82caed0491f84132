/*
 * Draws dimension lines in the wall layout viewport from the edges of the base plate mesh to the
 * outermost anchor points, each with a bold text label. The method clears earlier dimensions of
 * this kind and picks an anchor list. It then follows one of three branches by the selected
 * fixture location, each working in its own plane pair. Each branch dimensions the lowest anchor
 * row out to the plate edges on both sides, and the outermost anchor column to the two opposite
 * plate edges, so a run adds four dimensions. All of them go through one local helper that names
 * them and attaches their labels, and the viewport is regenerated at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Drawing;
using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
      
      private void DrawAnchorToNearestPlateEdgeDimensions()
      {
      try
      {
           // Prefer TEMP list if available
           List<AnchorPoint> anchors = TempAnchorPointsList?.Count > 0
           ? TempAnchorPointsList
           : AnchorPointList?.Count > 0
           ? AnchorPointList
           : null;

            // If any required input is missing, the method returns before removing anything, so
            // dimensions from an earlier call stay on screen.
            if (anchors == null || anchors.Count == 0 ||
                BPMesh == null || BPMinXPoint == null || BPMaxXPoint == null ||
                BPMinYPoint == null || BPMaxYPoint == null || wallRef == null)
                return;

            // Remove previous
            RemoveDimensionsByPrefix("AnchorToPlateEdge");

            // AddDim reads the same value again to place labels. Values other than 1, 2 or 3 match
            // no branch below, so after the removal only the regen and redraw run.
            int fixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;

            // This is zero, so every "+ thicknessAdjust" below leaves its coordinate unchanged.
            double thicknessAdjust = 0.0;

            // Exterior footprint bounds
            double minXEx = BPMesh.BoxMin.X + thicknessAdjust;
            // minXEx is used in mode 1, minYEx in mode 2, and maxXEx in modes 1 and 2.
            double minYEx = BPMesh.BoxMin.Y + thicknessAdjust;
            double maxXEx = BPMesh.BoxMax.X + thicknessAdjust;

            // Every AddDim call shares this counter through the closure and increments it once per
            // dimension. One run therefore names its dimensions AnchorToPlateEdge0,
            // AnchorToPlateEdge1 and so on, all starting with the prefix passed to
            // RemoveDimensionsByPrefix above.
            int idx = 0;

            // --- Local dimension factory: dims exterior edge -> nearest anchor ---
            void AddDim(Plane plane, Point3D ex, Point3D pm, Point3D dimPos, bool isVertical)
            {
            // ex and pm are the two measured points and dimPos places the dimension line. The same
            // point is also set as DimLinePosition, and TextGap is the negative of
            // DefaultDimTextGap.
            var dim = new LinearDim(plane, ex, pm, dimPos, DimensionFontSize)
            {
                LineTypeName = "AnchorToPlateEdge" + (idx++),
                DimLinePosition = dimPos,
                TextGap = -DefaultDimTextGap,
                Billboard = true,
                LeftArrowhead = arrowheadType.ClosedFilled,
                RightArrowhead = arrowheadType.ClosedFilled,
                ArrowheadSize = arrowHeadSize,
                LineWeightMethod = colorMethodType.byLayer,
                LineWeight = DimensionlineThickness,
                Selectable = true,
                Color = PelratecBlackColor,
            };

            // The label below copies dim.TextString and dim.Color after this point, so any change
            // to the dimension's text or color must come before the label is built.
            ViewportLayout_CMUWall.Entities.Add(dim);
            dim.TextOverride = string.Empty;

            // Determine text offset locations per-mode
            Point3D textPos = new Point3D(0, 0, 0);
            // With isVertical, the label moves off the line along Z in modes 1 and 3 (by
            // DefaultDimTextGap or one ScaleFactor). In mode 2 it moves along Y by half the gap
            // and takes its Z from the extension lines' midpoint. Otherwise it moves along X by
            // the gap or half of it in modes 1 and 2, and along Y by one ScaleFactor in mode 3.
            // Mode 1 sets Y to zero in both cases.
            if (isVertical)
            {
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                    textPos = new Point3D(dim.DimLinePosition.X, 0, dim.DimLinePosition.Z - DefaultDimTextGap);
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                                        textPos = new Point3D(dim.DimLinePosition.X, dim.DimLinePosition.Y + DefaultDimTextGap/2, (dim.ExtLine1.Z + dim.ExtLine2.Z) / 2.0);
                else
                    textPos = new Point3D(dim.DimLinePosition.X, dim.DimLinePosition.Y,dim.DimLinePosition.Z - 1 * ScaleFactor);
            }
            else
            {
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                    textPos = new Point3D(dim.DimLinePosition.X + DefaultDimTextGap, 0, dim.DimLinePosition.Z);
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                    textPos = new Point3D(dim.DimLinePosition.X+DefaultDimTextGap/2, dim.DimLinePosition.Y, dim.DimLinePosition.Z);
                else
                    textPos = new Point3D(dim.DimLinePosition.X, dim.DimLinePosition.Y + 1 * ScaleFactor, dim.DimLinePosition.Z);
            }

            // The label's Uid is the dimension's LineTypeName, so each label can be matched to the
            // dimension it belongs to.
            var labelTxt = new TextOnly(textPos, dim.TextString, new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), dim.Color)
            {
                Alignment = ContentAlignment.MiddleCenter,
                AutoHide = true,
                Selectable = true,
                Uid = dim.LineTypeName
            };
            // Labels go to the active viewport's label list, not to Entities.
            ViewportLayout_CMUWall.ActiveViewport.Labels.Add(labelTxt);
            }

            // ------------------------ MODE 2 : XY plane ------------------------
            if (fixtureLocation == 2)
            {
            // MIN (plate side)
            double planeZ = wallRef.BoxMax.Z + BPThickness;
            // Rounding Y to three decimals puts anchors such as Y 0.0001 and 0.0004 into one row.
            // Sorting keys descending and taking Last gives the row with the smallest Y; for
            // example, rows at Y 10 and 2.5 sort as 10, 2.5, so the 2.5 row is taken. Ordering by
            // X then makes First the leftmost anchor and Last the rightmost.
            var bestLedL = anchors
                .GroupBy(a => Math.Round(a.Y, 3))
                .OrderByDescending(g => g.Key)
                .Last()
                .OrderBy(a => a.X)
                .ToList();

            // Both come from the same row, so with a single anchor in it both left and right
            // dimensions measure to that one anchor.
            var LedMin = bestLedL.First();
            var LedMax = bestLedL.Last();

            double minX = BPMesh.BoxMin.X + thicknessAdjust;
            var extA = new Point3D(LedMin.X + thicknessAdjust, LedMin.Y + thicknessAdjust, planeZ);
            var extB = new Point3D(LedMax.X + thicknessAdjust, LedMax.Y + thicknessAdjust, planeZ);

            // The left and right-of-row dimension lines sit two ScaleFactor below the plate's
            // minimum Y, at a Z above the wall's top, each centered in X on its span.
            double dimPlaneXY_L = wallRef.BoxMax.Z + 2 * ScaleFactor;
            double dimPosY_L = BPMesh.BoxMin.Y - 2 * ScaleFactor;

            // The anchor end is offset by half of BlockW in Y, while the plate end uses the
            // plate's minimum Y. This call spans the plate's left edge to the leftmost anchor, and
            // the next spans the rightmost anchor to the plate's right edge.
            AddDim(Plane.XY, new Point3D(minX, BPMesh.BoxMin.Y, planeZ), new Point3D(extA.X, LedMin.Y + BlockW / 2, planeZ),
                     new Point3D((minX + extA.X) / 2, dimPosY_L, dimPlaneXY_L), true);
            AddDim(Plane.XY, new Point3D(extB.X, LedMax.Y + BlockW / 2, planeZ), new Point3D(maxXEx, BPMesh.BoxMin.Y, planeZ),
                     new Point3D((extB.X + maxXEx) / 2, dimPosY_L, dimPlaneXY_L), true);

            // RIGHT
            double maxMaxX = anchors.Max(a => a.X);
            // Every anchor kept here shares the same X, so ordering by Y makes First the lowest
            // and Last the highest anchor in the column.
            var bestLedR = anchors
                .Where(a => a.X == maxMaxX)
                .OrderBy(a => a.Y)
                .ToList();
            var ledMin = bestLedR.First();
            var ledMax = bestLedR.Last();

            var rA2 = new Point3D(ledMax.X + thicknessAdjust, ledMax.Y, planeZ);
            var rB2 = new Point3D(ledMin.X + thicknessAdjust, ledMin.Y, planeZ);

            // This is an X coordinate that places the right-side dimension lines two ScaleFactor
            // past the plate's maximum X.
            double dimPlaneXY_R = BPMesh.BoxMax.X + 2 * ScaleFactor;
            // midMinY lies midway between the plate's minimum Y and the lowest anchor's Y plus
            // half of BlockW. For example, BoxMin.Y 0, anchor Y 4 and BlockW 8 give (0 + 4 + 4) /
            // 2 = 4.
            double midMinY = (BPMesh.BoxMin.Y + rB2.Y + BlockW / 2) / 2.0;
            double midMaxY = (BPMesh.BoxMax.Y + rA2.Y + BlockW / 2) / 2.0;

            // This spans the lowest anchor in the right column to the plate corner at BoxMax.X and
            // minYEx. The next spans the corner at maxXEx and BoxMax.Y to the highest anchor.
            AddDim(Plane.YX, new Point3D(rB2.X, rB2.Y+BlockW/2, planeZ), new Point3D(BPMesh.BoxMax.X, minYEx, planeZ),
                     new Point3D(dimPlaneXY_R, midMinY, planeZ), false);
            AddDim(Plane.YX, new Point3D(maxXEx, BPMesh.BoxMax.Y, planeZ), new Point3D(rA2.X, rA2.Y+BlockW/2, planeZ),
                     new Point3D(dimPlaneXY_R, midMaxY, planeZ), false);
            }

            // ------------------------ MODE 1 : XZ plane ------------------------
            else if (fixtureLocation == 1)
            {
            // This is the same row selection as mode 2 but by Z: the group with the smallest
            // rounded Z, ordered by X.
            var bestByZ = anchors
                .GroupBy(a => Math.Round(a.Z, 3))
                .OrderByDescending(g => g.Key)
                .Last()
                .OrderBy(a => a.X)
                .ToList();

            var naMin = bestByZ.First();
            var naMax = bestByZ.Last();

            // Anchor ends are shifted by minus BPThickness in Y, and the plate-side points reuse
            // that Y, so each dimension stays at one Y.
            var extA = new Point3D(naMin.X + thicknessAdjust, naMin.Y - BPThickness, naMin.Z);
            var extB = new Point3D(naMax.X + thicknessAdjust, naMax.Y - BPThickness, naMax.Z);

            // This spans the plate's left edge at its bottom Z to the leftmost anchor, with the
            // line two ScaleFactor below the plate and centered in X. The next call mirrors it on
            // the right.
            AddDim(Plane.XZ,
                     new Point3D(minXEx, extA.Y, BPMesh.BoxMin.Z),
                     new Point3D(extA.X, extA.Y, extA.Z),
                     new Point3D((minXEx + extA.X) / 2.0, extA.Y, BPMesh.BoxMin.Z - 2 * ScaleFactor),
                     true);

            AddDim(Plane.XZ,
                     new Point3D(extB.X, extB.Y, extB.Z),
                     new Point3D(maxXEx, extB.Y, BPMesh.BoxMin.Z),
                     new Point3D((extB.X + maxXEx) / 2.0, extB.Y, BPMesh.BoxMin.Z - 2 * ScaleFactor),
                     true);

            // RIGHT (ZX)
            double maxMaxX = anchors.Max(a => a.X);
            // All selected anchors share maxMaxX, so ordering by Z makes First the lowest and Last
            // the highest anchor in the column.
            var bestLedR = anchors
                .Where(a => a.X == maxMaxX)
                .OrderBy(a => a.Z)
                .ToList();

            // The column is found with exact equality on X, so an anchor is included only when its
            // X matches the maximum exactly. The anchor that produced the maximum always matches,
            // so the list is never empty.
            var ledMin = bestLedR.First();
            var ledMax = bestLedR.Last();

            var rA2 = new Point3D(ledMax.X + thicknessAdjust, ledMax.Y - BPThickness, ledMax.Z);
            var rB2 = new Point3D(ledMin.X + thicknessAdjust, ledMin.Y - BPThickness, ledMin.Z);

            double dimPlaneXY_R = BPMesh.BoxMax.X + 2 * ScaleFactor;

            // The lowest column anchor is measured to the plate's bottom Z, and the next call
            // measures the plate's top Z to the highest anchor. Each line sits midway in Z between
            // its two ends.
            AddDim(Plane.ZX,
                     new Point3D(rB2.X, rB2.Y, rB2.Z),
                     new Point3D(BPMesh.BoxMax.X, rB2.Y, BPMesh.BoxMin.Z),
                     new Point3D(dimPlaneXY_R, rB2.Y, (BPMesh.BoxMin.Z + rB2.Z) / 2.0),
                     false);

            AddDim(Plane.ZX,
                     new Point3D(BPMesh.BoxMax.X, rA2.Y, BPMesh.BoxMax.Z),
                     new Point3D(rA2.X, rA2.Y, rA2.Z),
                     new Point3D(dimPlaneXY_R, rA2.Y, (BPMesh.BoxMax.Z + rA2.Z) / 2.0),
                     false);
            }

            // ------------------------ MODE 3 : YZ plane ------------------------
            else if (fixtureLocation == 3)
            {
            // Lowest Z row again, ordered by Y. In this mode the dimensions run along Y, so only
            // the Y of naMin and naMax sets the measured lengths.
            var bestByZ = anchors
                .GroupBy(a => Math.Round(a.Z, 3))
                .OrderByDescending(g => g.Key)
                .Last()
                .OrderBy(a => a.Y)
                .ToList();

            var naMin = bestByZ.First();
            var naMax = bestByZ.Last();

            // Here X moves by plus BPThickness and Y by half of BlockW. The plate-side points
            // reuse extA.X and extB.X, so each dimension stays at one X.
            var extA = new Point3D(naMin.X + BPThickness, BlockW/2 + naMin.Y, naMin.Z);
            var extB = new Point3D(naMax.X + BPThickness, BlockW/2 + naMax.Y, naMax.Z);

            // These are midpoints in Y between the plate edges and the offset anchor Y, and they
            // center the dimension lines at zBelow.
            double midXMin = (BPMesh.BoxMin.Y + extA.Y) / 2.0;
            double midXMax = (BPMesh.BoxMax.Y + extB.Y) / 2.0;

            double zBelow = BPMesh.BoxMin.Z - 2 * ScaleFactor;

            AddDim(Plane.YZ,
                     new Point3D(extA.X, BPMesh.BoxMin.Y, BPMesh.BoxMin.Z),
                     new Point3D(extA.X, extA.Y, extA.Z),
                     new Point3D(extA.X, midXMin, zBelow),
                     true);

            AddDim(Plane.YZ,
                     new Point3D(extB.X, extB.Y, extB.Z),
                     new Point3D(extB.X, BPMesh.BoxMax.Y, BPMesh.BoxMin.Z),
                     new Point3D(extB.X, midXMax, zBelow),
                     true);

            // RIGHT
            double maxY = anchors.Max(a => a.Y);
            // This column check keeps anchors within 1e-6 of the maximum Y rather than requiring
            // exact equality.
            var bestLedR = anchors
                .Where(a => Math.Abs(a.Y - maxY) < 1e-6)
                .OrderBy(a => a.Z)
                .ToList();

            var ledMin = bestLedR.First();
            var ledMax = bestLedR.Last();

            var rA2 = new Point3D(ledMax.X + BPThickness, BlockW / 2 + ledMax.Y , ledMax.Z);
            var rB2 = new Point3D(ledMin.X + BPThickness, BlockW / 2 + ledMin.Y, ledMin.Z);

            // This measures the lowest anchor of that column to the plate's bottom Z, and the next
            // call measures the plate's top Z to the highest anchor. Both lines sit two
            // ScaleFactor past the plate's maximum Y.
            AddDim(Plane.ZY,
                     new Point3D(rB2.X, rB2.Y, rB2.Z),
                     new Point3D(rB2.X, BPMesh.BoxMax.Y, BPMesh.BoxMin.Z),
                     new Point3D(rB2.X, BPMesh.BoxMax.Y+2 * ScaleFactor, (BPMesh.BoxMin.Z + rB2.Z) / 2.0),
                     false);

            AddDim(Plane.ZY,
                     new Point3D(rA2.X, BPMesh.BoxMax.Y, BPMesh.BoxMax.Z),
                     new Point3D(rA2.X, rA2.Y, rA2.Z),
                     new Point3D(rA2.X, BPMesh.BoxMax.Y + 2 * ScaleFactor, (BPMesh.BoxMax.Z + rA2.Z) / 2.0),
                     false);
            }

            // Regen rebuilds the entities after the additions, and Invalidate asks the control to
            // redraw. Both run even when no branch matched, so the earlier removal still becomes
            // visible.
            ViewportLayout_CMUWall.Entities.Regen();
            ViewportLayout_CMUWall.Invalidate();
      }
      catch (Exception ex)
          {
                // Exceptions are logged and not rethrown. If one occurs after the removal, the old
                // dimensions are gone and only those added before the failure remain.
                applicationLogger.ErrorAsync("Error in DrawAnchorToNearestPlateEdgeDimensions()", ex, null);
            }
       }
    }
}
