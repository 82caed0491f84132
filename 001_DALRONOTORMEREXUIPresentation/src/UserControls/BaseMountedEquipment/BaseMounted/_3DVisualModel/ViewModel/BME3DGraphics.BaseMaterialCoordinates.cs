/*
 * Builds two closed point outlines around the anchor layout: one for the base material and one for
 * the lower slab. Each method first works out four edge distances, one for each of the +X, −X, +Y
 * and −Y sides. It takes these from the stored edge values, the anchor and base plate extents, the
 * edge-infinity flags and EdgeLevy, and in some cases it rewrites the stored edge values. It then
 * fills its point list, passes the list to the global plate data if that data exists, and calls a
 * sorting step. Both methods share the NoBasePlate flag and the Edge*Value fields, and both send
 * their list to the same SetBaseMaterialCoordinates setter.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Trim;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Services;
using System;
using System.Linq;
using System.Windows;
using UnitsNet;
using Line = devDept.Eyeshot.Entities.Line;
using Point3d = devDept.Geometry.Point3D;
using Triangle = devDept.Eyeshot.Entities.Triangle;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// Computes the four edge distances and rebuilds BaseMaterialPoints as an outline around
        /// the anchors. It catches and logs any exception without rethrowing, so the list and the
        /// rewritten Edge*Value fields can be left partly updated.
        /// </summary>
        private void CalculateBaseMaterialCoOrdinates()
        {
            // Upper limit for a finite edge distance, scaled by ScaleFactor; with ScaleFactor 1 it
            // is 9999. It caps only a finite edge that has anchors on its side and is not the
            // one-point plate default case.
            double anchorDistanceFromTheBoundary = 9999 * ScaleFactor;
            // Working distances for each side. In the anchor outlines below, each one is added
            // outward from the anchor extent on its side. In the no-anchor rectangle, each one is
            // measured from the origin.
            double edgeCxPlus = 0, edgeCxMinus = 0, edgeCyPlus = 0, edgeCyMinus = 0;

            // NoBasePlate is a shared field recomputed on every call from the current plate shape,
            // and it steers each of the four side calculations.
            NoBasePlate = false;
            if (CurrentBasePlateShape == BasePlateShape.NoBasePlate)
            {
                NoBasePlate = true;
            }
            try
            {
                // +X side. If the edge is infinite, a plate exists and the outermost anchor lies
                // inside the plate, the stored value is rewritten to put the outline EdgeLevy
                // beyond the plate. Example: BPXmax 200, EdgeLevy 50, AnchorXMax 150 give
                // EdgeCxPlusValue 250 and edgeCxPlus 100, so the outline x is 150 + 100 = 250.
                if (AnchorXMax < BPXmax && IsEdgeCxPlusInfinity && !NoBasePlate)
                {
                    EdgeCxPlusValue = BPXmax + EdgeLevy;

                    edgeCxPlus = EdgeCxPlusValue - AnchorXMax;

                }
                else
                {
                    edgeCxPlus = EdgeCxPlusValue;

                    // An infinite edge with no plate has no plate extent to follow, so both the
                    // stored value and the working distance fall back to EdgeLevy.
                    if (IsEdgeCxPlusInfinity && NoBasePlate)
                    {
                        EdgeCxPlusValue = EdgeLevy;
                        edgeCxPlus = EdgeLevy;
                    }
                    else if (!IsEdgeCxPlusInfinity)
                    {
                        // A finite edge with no anchors on this side is moved by twice AnchorXMax:
                        // subtracted when positive, added when negative. It is left unchanged when
                        // it is zero or when AnchorXMax is negative. Example: stored 300 and
                        // AnchorXMax 100 give 100, so the outline x is 100 + 100 = 200. This
                        // branch is not capped.
                        if (NoAnchorOnXPlus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCxPlus > 0 && AnchorXMax >= 0)
                            {
                                edgeCxPlus -= (AnchorXMax * 2);
                            }
                            else if (edgeCxPlus < 0 && AnchorXMax >= 0)
                            {
                                edgeCxPlus += (AnchorXMax * 2);
                            }
                        }

                        else if (BasePlatePoints.Count <= 1 && EdgeCxPlusValue == 0)
                        {
                            // A plate of at most one point with a zero stored value gives no
                            // distance to use, so EdgeLevy is the default.
                            edgeCxPlus = EdgeLevy;
                        }
                        else if (edgeCxPlus > anchorDistanceFromTheBoundary)
                        {
                            // Caps an oversized distance for drawing only; the stored
                            // EdgeCxPlusValue keeps its larger value.
                            edgeCxPlus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCxPlusInfinity)
                    {
                        // Reached only when the edge is infinite, a plate exists and AnchorXMax is
                        // at or beyond BPXmax. The working distance becomes EdgeLevy and the
                        // stored value is kept.
                        edgeCxPlus = EdgeLevy;
                    }
                }
                // −X side, with the same cases as +X. AnchorXMin and BPXmin are used as positive
                // distances, because the outline places this side at −(AnchorXMin + edgeCxMinus).
                // With BPXmin 200 and EdgeLevy 50, the rewritten case lands the outline at −250.
                if (AnchorXMin < BPXmin && IsEdgeCxMinusInfinity && !NoBasePlate)
                {
                    EdgeCxMinusValue = BPXmin + EdgeLevy;

                    edgeCxMinus = EdgeCxMinusValue - AnchorXMin;
                }
                else
                {
                    edgeCxMinus = EdgeCxMinusValue;

                    if (IsEdgeCxMinusInfinity && NoBasePlate)
                    {
                        EdgeCxMinusValue = EdgeLevy;
                        edgeCxMinus = EdgeLevy;
                    }
                    else if (!IsEdgeCxMinusInfinity)
                    {
                        // Unlike +X, a zero stored value counts as non-negative here. With
                        // AnchorXMin 40 it becomes −80, and a stored 200 becomes 120.
                        if (NoAnchorOnXMinus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCxMinus < 0 && AnchorXMin >= 0)
                            {
                                edgeCxMinus += (AnchorXMin * 2);
                            }
                            else if (edgeCxMinus >= 0 && AnchorXMin >= 0)
                            {
                                edgeCxMinus -= (AnchorXMin * 2);
                            }
                        }
                        else if (BasePlatePoints.Count <= 1 && EdgeCxMinusValue == 0)
                        {
                            edgeCxMinus = EdgeLevy;
                        }
                        else if (edgeCxMinus > anchorDistanceFromTheBoundary)
                        {
                            edgeCxMinus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCxMinusInfinity) { edgeCxMinus = EdgeLevy; }
                }
                // +Y side, with the same cases as +X, using the Y extents and NoAnchorOnYPlus.
                if (AnchorYMax < BPYmax && IsEdgeCyPlusInfinity && !NoBasePlate)
                {
                    EdgeCyPlusValue = BPYmax + EdgeLevy;

                    edgeCyPlus = EdgeCyPlusValue - AnchorYMax;
                }
                else
                {
                    edgeCyPlus = EdgeCyPlusValue;

                    if (IsEdgeCyPlusInfinity && NoBasePlate)
                    {
                        EdgeCyPlusValue = EdgeLevy;
                        edgeCyPlus = EdgeLevy;
                    }
                    else if (!IsEdgeCyPlusInfinity)
                    {
                        // Example: stored 250 and AnchorYMax 80 give 250 − 160 = 90, which puts
                        // the outline at y = 80 + 90 = 170.
                        if (NoAnchorOnYPlus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCyPlus > 0 && AnchorYMax >= 0)
                            {
                                edgeCyPlus -= (AnchorYMax * 2);
                            }
                            else if (edgeCyPlus < 0 && AnchorYMax >= 0)
                            {
                                edgeCyPlus += (AnchorYMax * 2);
                            }
                        }
                        else if (BasePlatePoints.Count <= 1 && EdgeCyPlusValue == 0)
                        {
                            edgeCyPlus = EdgeLevy;
                        }
                        else if (edgeCyPlus > anchorDistanceFromTheBoundary)
                        {
                            edgeCyPlus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCyPlusInfinity)
                    {
                        edgeCyPlus = EdgeLevy;
                    }
                }
                // −Y side, with the same cases as −X. AnchorYMin and BPYmin are again positive
                // distances that the outline negates.
                if (AnchorYMin < BPYmin && IsEdgeCyMinusInfinity && !NoBasePlate)
                {
                    EdgeCyMinusValue = BPYmin + EdgeLevy;

                    edgeCyMinus = EdgeCyMinusValue - AnchorYMin;
                }
                else
                {
                    edgeCyMinus = EdgeCyMinusValue;

                    if (IsEdgeCyMinusInfinity && NoBasePlate)
                    {
                        EdgeCyMinusValue = EdgeLevy;
                        edgeCyMinus = EdgeLevy;
                    }
                    else if (!IsEdgeCyMinusInfinity)
                    {
                        // As on −X, a zero stored value is treated as non-negative and becomes
                        // −2·AnchorYMin.
                        if (NoAnchorOnYMinus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCyMinus < 0 && AnchorYMin >= 0)
                            {
                                edgeCyMinus += (AnchorYMin * 2);
                            }
                            else if (edgeCyMinus >= 0 && AnchorYMin >= 0)
                            {
                                edgeCyMinus -= (AnchorYMin * 2);
                            }
                        }
                        else if (BasePlatePoints.Count <= 1 && EdgeCyMinusValue == 0)
                        {
                            edgeCyMinus = EdgeLevy;
                        }
                        else if (edgeCyMinus > anchorDistanceFromTheBoundary)
                        {
                            edgeCyMinus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCyMinusInfinity)
                    {
                        edgeCyMinus = EdgeLevy;
                    }
                }

                // With the housekeeping pad option on, every side is widened by 10 after all the
                // cases above, including capped values and EdgeLevy defaults.
                // CalculateLowerSlabCoOrdinates adds no such allowance.
                if (IsHouseKeepingPadChecked)
                {
                    edgeCxPlus = edgeCxPlus + 10;
                    edgeCxMinus = edgeCxMinus + 10;
                    edgeCyPlus = edgeCyPlus + 10;
                    edgeCyMinus = edgeCyMinus + 10;
                }


                // The list is rebuilt on every call. If neither branch below applies, it stays
                // empty and neither the plate data nor the sorted values are updated.
                BaseMaterialPoints.Clear();

                // && binds tighter than ||, so this holds when both X extents are nonzero or both
                // Y extents are nonzero.
                if (AnchorXMax != 0 && AnchorXMin != 0 || AnchorYMax != 0 && AnchorYMin != 0)
                {
                    // Anchors only along Y. Each X side uses the Y extent when its edge is
                    // infinite and the bare edge distance when finite. Five points are added:
                    // three on the +X side (top, bottom, top) and two on the −X side (bottom,
                    // top).
                    if (AnchorXMax == 0 && AnchorXMin == 0 && AnchorYMax != 0 && AnchorYMin != 0)
                    {
                        // only Y axis bolts
                        if (IsEdgeCxPlusInfinity)
                        {
                            // Example: AnchorYMax 100, edgeCxPlus 50 and edgeCyPlus 40 give x =
                            // 150 and top y = 140.
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorYMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorYMax + edgeCxPlus, -(AnchorYMin + edgeCyMinus)));
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorYMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                        }
                        else
                        {
                            BaseMaterialPoints.Add(new AnchorPoint(edgeCxPlus, AnchorYMax + edgeCyPlus));
                            BaseMaterialPoints.Add(new AnchorPoint(edgeCxPlus, -(AnchorYMin + edgeCyMinus)));
                            BaseMaterialPoints.Add(new AnchorPoint(edgeCxPlus, AnchorYMax + edgeCyPlus));
                        }
                        // In the infinite case, the −X side uses AnchorYMin, matching the +X use
                        // of AnchorYMax.
                        if (IsEdgeCxMinusInfinity)
                        {
                            BaseMaterialPoints.Add(new AnchorPoint(-(AnchorYMin + edgeCxMinus), -(AnchorYMin + edgeCyMinus)));
                            BaseMaterialPoints.Add(new AnchorPoint(-(AnchorYMin + edgeCxMinus), AnchorYMax + edgeCyPlus));
                        }
                        else
                        {
                            BaseMaterialPoints.Add(new AnchorPoint(-edgeCxMinus, -(AnchorYMin + edgeCyMinus)));
                            BaseMaterialPoints.Add(new AnchorPoint(-edgeCxMinus, AnchorYMax + edgeCyPlus));
                        }
                    }
                    else if (AnchorXMax != 0 && AnchorXMin != 0 && AnchorYMax == 0 && AnchorYMin == 0)
                    {
                        // only X axis bolts
                        if (IsEdgeCyPlusInfinity)
                        {
                            // Anchors only along X, mirroring the Y-only branch. Each Y side uses
                            // the X extent when its edge is infinite and the bare edge distance
                            // when finite. Example: AnchorXMax 120 and edgeCyPlus 30 give top y =
                            // 150.
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, AnchorXMax + edgeCyPlus));
                            BaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), AnchorXMax + edgeCyPlus));
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, AnchorXMax + edgeCyPlus));
                        }
                        else
                        {
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, edgeCyPlus));
                            BaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), edgeCyPlus));
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, edgeCyPlus));
                        }
                        // In the infinite case, the −Y side uses AnchorXMin, matching the +Y use
                        // of AnchorXMax.
                        if (IsEdgeCyMinusInfinity)
                        {
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, -(AnchorXMin + edgeCyMinus)));
                            BaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), -(AnchorXMin + edgeCyMinus)));
                        }
                        else
                        {
                            BaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, -edgeCyMinus));
                            BaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), -edgeCyMinus));
                        }
                    }
                    else
                    {
                        // General case, which also covers one axis with both extents set and the
                        // other with only one set. It builds a closed rectangle that starts and
                        // ends at the +X/+Y corner. Example: XMax 100 + 50, YMax 80 + 40, XMin 100
                        // + 60, YMin 80 + 30 give (150,120), (150,−110), (−160,−110), (−160,120),
                        // (150,120).
                        BaseMaterialPoints.Add(new Point3d(AnchorXMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                        BaseMaterialPoints.Add(new Point3d(AnchorXMax + edgeCxPlus, -(AnchorYMin + edgeCyMinus)));
                        BaseMaterialPoints.Add(new Point3d(-(AnchorXMin + edgeCxMinus), -(AnchorYMin + edgeCyMinus)));
                        BaseMaterialPoints.Add(new Point3d(-(AnchorXMin + edgeCxMinus), AnchorYMax + edgeCyPlus));
                        BaseMaterialPoints.Add(new Point3d(AnchorXMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                    }
                    // The plate data receives the finished list only if it exists. The sorting
                    // step runs either way, once the list is complete.
                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                    {
                        Globals.Default.PlateAndAnchorData.plateData.SetBaseMaterialCoordinates(BaseMaterialPoints);
                    }
                    SetSortedCordValues();
                }
                else if (BasePlatePoints.Count <= 1)
                {
                    // No anchor pair on either axis and a plate of at most one point: a rectangle
                    // around the origin with its sides at the edge distances. Example: +X 100, −X
                    // 80, +Y 60, −Y 40 give (100,60), (100,−40), (−80,−40), (−80,60), (100,60).
                    BaseMaterialPoints.Add(new Point3d(edgeCxPlus, edgeCyPlus));
                    BaseMaterialPoints.Add(new Point3d(edgeCxPlus, -edgeCyMinus));
                    BaseMaterialPoints.Add(new Point3d(-edgeCxMinus, -edgeCyMinus));
                    BaseMaterialPoints.Add(new Point3d(-edgeCxMinus, edgeCyPlus));
                    BaseMaterialPoints.Add(new Point3d(edgeCxPlus, edgeCyPlus));
                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                    {
                        Globals.Default.PlateAndAnchorData.plateData.SetBaseMaterialCoordinates(BaseMaterialPoints);
                    }
                    SetSortedCordValues();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller continues with whatever
                // state was reached. The ErrorAsync call is not awaited.
                applicationLogger.ErrorAsync("BME- Error in function CalculateBaseMaterialCoOrdinates", ex);
            }
        }
        /// <summary>
        /// Builds LowerBaseMaterialPoints using the same edge cases and outline shapes as
        /// CalculateBaseMaterialCoOrdinates. It skips the housekeeping-pad allowance and ends with
        /// SetSortedPadCordValues. It rewrites the same shared Edge*Value fields and NoBasePlate,
        /// so the order of the two calls decides which one reads values the other has stored.
        /// </summary>
        private void CalculateLowerSlabCoOrdinates()
        {
            // Same cap as the upper outline, recomputed from ScaleFactor on each call.
            double anchorDistanceFromTheBoundary = 9999 * ScaleFactor;
            double edgeCxPlus = 0, edgeCxMinus = 0, edgeCyPlus = 0, edgeCyMinus = 0;

            // NoBasePlate is reset here too, from the same plate shape.
            NoBasePlate = false;
            if (CurrentBasePlateShape == BasePlateShape.NoBasePlate)
            {
                NoBasePlate = true;
            }
            try
            {
                // +X: an inside-plate anchor with an infinite edge rewrites EdgeCxPlusValue to
                // BPXmax + EdgeLevy. Example: BPXmax 120, EdgeLevy 30, AnchorXMax 90 give 150 and
                // edgeCxPlus 60. Repeating this with the same plate and EdgeLevy stores the same
                // value.
                if (AnchorXMax < BPXmax && IsEdgeCxPlusInfinity && !NoBasePlate)
                {
                    EdgeCxPlusValue = BPXmax + EdgeLevy;

                    edgeCxPlus = EdgeCxPlusValue - AnchorXMax;

                }
                else
                {
                    edgeCxPlus = EdgeCxPlusValue;

                    // An infinite edge with no plate falls back to EdgeLevy, for both the stored
                    // value and the working distance.
                    if (IsEdgeCxPlusInfinity && NoBasePlate)
                    {
                        EdgeCxPlusValue = EdgeLevy;
                        edgeCxPlus = EdgeLevy;
                    }
                    else if (!IsEdgeCxPlusInfinity)
                    {
                        // A finite edge with no anchors on +X: stored −200 with AnchorXMax 50
                        // becomes −200 + 100 = −100. Zero is left unchanged.
                        if (NoAnchorOnXPlus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCxPlus > 0 && AnchorXMax >= 0)
                            {
                                edgeCxPlus -= (AnchorXMax * 2);
                            }
                            else if (edgeCxPlus < 0 && AnchorXMax >= 0)
                            {
                                edgeCxPlus += (AnchorXMax * 2);
                            }
                        }

                        else if (BasePlatePoints.Count <= 1 && EdgeCxPlusValue == 0)
                        {
                            // Default of EdgeLevy for a plate of at most one point with a zero
                            // stored value.
                            edgeCxPlus = EdgeLevy;
                        }
                        else if (edgeCxPlus > anchorDistanceFromTheBoundary)
                        {
                            // The cap applies only to the working distance; EdgeCxPlusValue is not
                            // changed.
                            edgeCxPlus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCxPlusInfinity)
                    {
                        // An infinite edge with a plate, where the anchor is not inside it, uses
                        // EdgeLevy without touching the stored value.
                        edgeCxPlus = EdgeLevy;
                    }
                }
                // −X side, with the same cases and the same positive-distance use of AnchorXMin
                // and BPXmin as the upper calculation.
                if (AnchorXMin < BPXmin && IsEdgeCxMinusInfinity && !NoBasePlate)
                {
                    EdgeCxMinusValue = BPXmin + EdgeLevy;

                    edgeCxMinus = EdgeCxMinusValue - AnchorXMin;
                }
                else
                {
                    edgeCxMinus = EdgeCxMinusValue;

                    if (IsEdgeCxMinusInfinity && NoBasePlate)
                    {
                        EdgeCxMinusValue = EdgeLevy;
                        edgeCxMinus = EdgeLevy;
                    }
                    else if (!IsEdgeCxMinusInfinity)
                    {
                        // A zero stored value is treated as non-negative and becomes
                        // −2·AnchorXMin.
                        if (NoAnchorOnXMinus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCxMinus < 0 && AnchorXMin >= 0)
                            {
                                edgeCxMinus += (AnchorXMin * 2);
                            }
                            else if (edgeCxMinus >= 0 && AnchorXMin >= 0)
                            {
                                edgeCxMinus -= (AnchorXMin * 2);
                            }
                        }
                        else if (BasePlatePoints.Count <= 1 && EdgeCxMinusValue == 0)
                        {
                            edgeCxMinus = EdgeLevy;
                        }
                        else if (edgeCxMinus > anchorDistanceFromTheBoundary)
                        {
                            edgeCxMinus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCxMinusInfinity) { edgeCxMinus = EdgeLevy; }
                }
                // +Y side, with the same cases as +X, using the Y extents.
                if (AnchorYMax < BPYmax && IsEdgeCyPlusInfinity && !NoBasePlate)
                {
                    EdgeCyPlusValue = BPYmax + EdgeLevy;

                    edgeCyPlus = EdgeCyPlusValue - AnchorYMax;
                }
                else
                {
                    edgeCyPlus = EdgeCyPlusValue;

                    if (IsEdgeCyPlusInfinity && NoBasePlate)
                    {
                        EdgeCyPlusValue = EdgeLevy;
                        edgeCyPlus = EdgeLevy;
                    }
                    else if (!IsEdgeCyPlusInfinity)
                    {
                        if (NoAnchorOnYPlus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCyPlus > 0 && AnchorYMax >= 0)
                            {
                                edgeCyPlus -= (AnchorYMax * 2);
                            }
                            else if (edgeCyPlus < 0 && AnchorYMax >= 0)
                            {
                                edgeCyPlus += (AnchorYMax * 2);
                            }
                        }
                        else if (BasePlatePoints.Count <= 1 && EdgeCyPlusValue == 0)
                        {
                            edgeCyPlus = EdgeLevy;
                        }
                        else if (edgeCyPlus > anchorDistanceFromTheBoundary)
                        {
                            edgeCyPlus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCyPlusInfinity)
                    {
                        edgeCyPlus = EdgeLevy;
                    }
                }
                // −Y side, with the same cases as −X.
                if (AnchorYMin < BPYmin && IsEdgeCyMinusInfinity && !NoBasePlate)
                {
                    EdgeCyMinusValue = BPYmin + EdgeLevy;

                    edgeCyMinus = EdgeCyMinusValue - AnchorYMin;
                }
                else
                {
                    edgeCyMinus = EdgeCyMinusValue;

                    if (IsEdgeCyMinusInfinity && NoBasePlate)
                    {
                        EdgeCyMinusValue = EdgeLevy;
                        edgeCyMinus = EdgeLevy;
                    }
                    else if (!IsEdgeCyMinusInfinity)
                    {
                        // As on −X, a zero stored value becomes −2·AnchorYMin.
                        if (NoAnchorOnYMinus)
                        {
                            // For the Auto CalcProcess 
                            if (edgeCyMinus < 0 && AnchorYMin >= 0)
                            {
                                edgeCyMinus += (AnchorYMin * 2);
                            }
                            else if (edgeCyMinus >= 0 && AnchorYMin >= 0)
                            {
                                edgeCyMinus -= (AnchorYMin * 2);
                            }
                        }
                        else if (BasePlatePoints.Count <= 1 && EdgeCyMinusValue == 0)
                        {
                            edgeCyMinus = EdgeLevy;
                        }
                        else if (edgeCyMinus > anchorDistanceFromTheBoundary)
                        {
                            edgeCyMinus = anchorDistanceFromTheBoundary;
                        }
                    }
                    else if (IsEdgeCyMinusInfinity)
                    {
                        edgeCyMinus = EdgeLevy;
                    }
                }

                // Rebuilt from empty on every call. The distances reaching this point have no +10
                // added, so for the same inputs this outline is 10 narrower per side than
                // BaseMaterialPoints when the housekeeping pad option is on.
                LowerBaseMaterialPoints.Clear();

                // Holds when both X extents are nonzero or both Y extents are nonzero; otherwise
                // only the one-point plate rectangle below can fill the list.
                if (AnchorXMax != 0 && AnchorXMin != 0 || AnchorYMax != 0 && AnchorYMin != 0)
                {
                    // Y-only anchors, built with the same point pattern as the upper Y-only
                    // outline.
                    if (AnchorXMax == 0 && AnchorXMin == 0 && AnchorYMax != 0 && AnchorYMin != 0)
                    {
                        // only Y axis bolts
                        if (IsEdgeCxPlusInfinity)
                        {
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorYMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorYMax + edgeCxPlus, -(AnchorYMin + edgeCyMinus)));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorYMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                        }
                        else
                        {
                            LowerBaseMaterialPoints.Add(new AnchorPoint(edgeCxPlus, AnchorYMax + edgeCyPlus));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(edgeCxPlus, -(AnchorYMin + edgeCyMinus)));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(edgeCxPlus, AnchorYMax + edgeCyPlus));
                        }
                        if (IsEdgeCxMinusInfinity)
                        {
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-(AnchorYMin + edgeCxMinus), -(AnchorYMin + edgeCyMinus)));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-(AnchorYMin + edgeCxMinus), AnchorYMax + edgeCyPlus));
                        }
                        else
                        {
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-edgeCxMinus, -(AnchorYMin + edgeCyMinus)));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-edgeCxMinus, AnchorYMax + edgeCyPlus));
                        }
                    }
                    else if (AnchorXMax != 0 && AnchorXMin != 0 && AnchorYMax == 0 && AnchorYMin == 0)
                    {
                        // only X axis bolts
                        if (IsEdgeCyPlusInfinity)
                        {
                            // X-only anchors with an infinite +Y edge place the top at AnchorXMax
                            // + edgeCyPlus.
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, AnchorXMax + edgeCyPlus));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), AnchorXMax + edgeCyPlus));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, AnchorXMax + edgeCyPlus));
                        }
                        else
                        {
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, edgeCyPlus));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), edgeCyPlus));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, edgeCyPlus));
                        }
                        if (IsEdgeCyMinusInfinity)
                        {
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, -(AnchorXMin + edgeCyMinus)));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), -(AnchorXMin + edgeCyMinus)));
                        }
                        else
                        {
                            LowerBaseMaterialPoints.Add(new AnchorPoint(AnchorXMax + edgeCxPlus, -edgeCyMinus));
                            LowerBaseMaterialPoints.Add(new AnchorPoint(-(AnchorXMin + edgeCxMinus), -edgeCyMinus));
                        }
                    }
                    else
                    {
                        // General closed rectangle of five points, whose first and last points are
                        // the same +X/+Y corner.
                        LowerBaseMaterialPoints.Add(new Point3d(AnchorXMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                        LowerBaseMaterialPoints.Add(new Point3d(AnchorXMax + edgeCxPlus, -(AnchorYMin + edgeCyMinus)));
                        LowerBaseMaterialPoints.Add(new Point3d(-(AnchorXMin + edgeCxMinus), -(AnchorYMin + edgeCyMinus)));
                        LowerBaseMaterialPoints.Add(new Point3d(-(AnchorXMin + edgeCxMinus), AnchorYMax + edgeCyPlus));
                        LowerBaseMaterialPoints.Add(new Point3d(AnchorXMax + edgeCxPlus, AnchorYMax + edgeCyPlus));
                    }

                    // The plate data is given the lower list through the same setter used for the
                    // upper outline, so it last receives the list from whichever method ran later.
                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                    {
                        Globals.Default.PlateAndAnchorData.plateData.SetBaseMaterialCoordinates(LowerBaseMaterialPoints);
                    }

                    // Sorting for this list goes through SetSortedPadCordValues, not
                    // SetSortedCordValues.
                    SetSortedPadCordValues();
                }
                else if (BasePlatePoints.Count <= 1)
                {
                    // Origin-centred rectangle for a plate of at most one point with no anchor
                    // pair. Example: all four edges 50 give corners at ±50.
                    LowerBaseMaterialPoints.Add(new Point3d(edgeCxPlus, edgeCyPlus));
                    LowerBaseMaterialPoints.Add(new Point3d(edgeCxPlus, -edgeCyMinus));
                    LowerBaseMaterialPoints.Add(new Point3d(-edgeCxMinus, -edgeCyMinus));
                    LowerBaseMaterialPoints.Add(new Point3d(-edgeCxMinus, edgeCyPlus));
                    LowerBaseMaterialPoints.Add(new Point3d(edgeCxPlus, edgeCyPlus));
                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                    {
                        Globals.Default.PlateAndAnchorData.plateData.SetBaseMaterialCoordinates(LowerBaseMaterialPoints);
                    }
                    SetSortedPadCordValues();
                }
            }
            catch (Exception ex)
            {
                // The error is logged without rethrowing, and the ErrorAsync call is not awaited.
                applicationLogger.ErrorAsync("BME- Error in function CalculateLowerSlabCoOrdinates", ex);
            }
        }
    }
}
