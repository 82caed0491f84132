/*
 * Draws the anchor-to-anchor spacing dimensions for the Y+ side of the CMU wall layout in the
 * Eyeshot viewport. GetFilteredPointList narrows the anchors to one row, the row is sorted so that
 * neighbouring anchors sit next to each other, and each adjacent pair becomes a LinearDim entity
 * plus a bold TextOnly label that shares its key. Placement depends on the fixture location and
 * masonry structure selected in _valuesTo3D. It also reads wall and base-plate geometry (wallRef,
 * BPMesh) and scale fields shared with the rest of the partial class. Any exception is logged and
 * not rethrown, so a failure leaves the dimensions added up to that point in the viewport.
 */
using devDept;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Trim;
using devDept.Eyeshot.Visualization;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using UnitsNet;
using Container = devDept.Eyeshot.Entities.Container;
using ContentAlignment = System.Drawing.ContentAlignment;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Point = System.Windows.Point;
using TextStyle = devDept.Eyeshot.TextStyle;
using MessageBox = System.Windows.MessageBox;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Builds one dimension per adjacent pair in the selected anchor row, so n anchors give n-1
        /// dimensions; a null, empty or single-anchor input adds nothing. The
        /// YPlus_Anchor2Anchor_Dim field is overwritten on every pass and keeps only the last
        /// dimension created.
        /// </summary>
        private void A2ADimForYPlus(List<AnchorPoint> AnchorsList)
        {
            try
            {
                // lstAnchorPoint1 is the filtered row and lstAnchorPoint2 is the same row sorted;
                // both start empty, so a fixture location outside the three handled cases leaves
                // them empty and nothing is drawn.
                List<AnchorPoint> lstAnchorPoint1 = new List<AnchorPoint>();
                List<AnchorPoint> lstAnchorPoint2 = new List<AnchorPoint>();
                // length becomes the X coordinate of the dimension line, which normally sits
                // midway between the two anchors being measured.
                double length = 0;
                // Face locations measure spacing along X; Core measures along Y, so it groups,
                // filters and sorts by Y instead.
                switch (_valuesTo3D.SelectedFixtureLocation.Value)
                {
                    case (int)Constants.FixtureInstallLocations.InsideFace: //Interior
                        {
                            if (AnchorsList != null)
                            {
                                // When every anchor shares one X there is no horizontal spacing to
                                // show, so the row is left empty.
                                if (AnchorsList.GroupBy(t => t.X).ToList().Count != 1)
                                {
                                    // Takes the Y+ row first. If that row holds at most one
                                    // distinct X, which is nothing to measure, it falls back to
                                    // the Y- row.
                                    lstAnchorPoint1 = GetFilteredPointList(AnchorsList, Constants.YPlus);
                                    if ((lstAnchorPoint1 != null) && (lstAnchorPoint1.GroupBy(t => t.X).ToList().Count <= 1))
                                    {
                                        lstAnchorPoint1 = GetFilteredPointList(AnchorsList, Constants.YMinus);
                                    }
                                }
                                else
                                {
                                    // Clearing a list that is already empty leaves it empty, and
                                    // that stops the drawing loop below.
                                    lstAnchorPoint1.Clear();
                                }
                            }
                            else
                            {
                                lstAnchorPoint1.Clear();
                            }
                        }
                        // Descending X order makes anchors i and i+1 horizontal neighbours,
                        // running from the right-most anchor to the left-most.
                        lstAnchorPoint2 = lstAnchorPoint1.OrderByDescending(t => t.X).ToList();
                        break;

                    case (int)Constants.FixtureInstallLocations.OutsideFace: //Exterior
                        {
                            if (AnchorsList != null)
                            {
                                // Same selection as the inside face: the Y+ row, with a fallback
                                // to Y- when it offers fewer than two distinct X values.
                                if (AnchorsList.GroupBy(t => t.X).ToList().Count != 1)
                                {
                                    lstAnchorPoint1 = GetFilteredPointList(AnchorsList, Constants.YPlus);
                                    if ((lstAnchorPoint1 != null) && (lstAnchorPoint1.GroupBy(t => t.X).ToList().Count <= 1))
                                    {
                                        lstAnchorPoint1 = GetFilteredPointList(AnchorsList, Constants.YMinus);
                                    }
                                }
                                else
                                {
                                    lstAnchorPoint1.Clear();
                                }
                            }
                            else
                            {
                                lstAnchorPoint1.Clear();
                            }
                        }
                        lstAnchorPoint2 = lstAnchorPoint1.OrderByDescending(t => t.X).ToList();
                        break;

                    case (int)Constants.FixtureInstallLocations.Core:
                        {
                            if (AnchorsList != null)
                            {
                                // Core anchors are spread along Y, so a single distinct Y means
                                // there is no spacing to dimension.
                                if (AnchorsList.GroupBy(t => t.Y).ToList().Count != 1)
                                {
                                    lstAnchorPoint1 = GetFilteredPointList(AnchorsList, Constants.YPlus);
                                    // Unlike the face cases, the fallback to Y- happens when the
                                    // Y+ row spans more than two distinct Y values, not when it
                                    // spans too few.
                                    if ((lstAnchorPoint1 != null) && (lstAnchorPoint1.GroupBy(t => t.Y).ToList().Count > 2))
                                    {
                                        lstAnchorPoint1 = GetFilteredPointList(AnchorsList, Constants.YMinus);
                                    }
                                }
                                else
                                {
                                    lstAnchorPoint1.Clear();
                                }
                            }
                            else
                            {
                                lstAnchorPoint1.Clear();
                            }
                        }
                        // Descending Y order makes consecutive entries neighbours along the wall's
                        // Y direction.
                        lstAnchorPoint2 = lstAnchorPoint1.OrderByDescending(t => t.Y).ToList();
                        break;
                }
                // The loop bound Count - 1 lets element i+1 always exist, so a single anchor
                // produces no dimension.
                if (lstAnchorPoint1.Count > 0)
                {
                    for (int i = 0; i < lstAnchorPoint2.Count - 1; i++)
                    {
                        Plane plane = Plane.XY;
                        // When no wall exists the offsets fall back to 0, so dimensions are placed
                        // relative to the origin.
                        double X_YPlus = wallRef?.BoxMin.X ?? 0;
                        double Y_YPlus = wallRef?.BoxSize.Y ?? 0;
                        Point3D start = new Point3D(0, 0, 0);
                        Point3D end = new Point3D(0, 0, 0);
                        // Default plane and position; each handled location replaces DimPos and,
                        // for inside face and core, the plane as well.
                        Point3D DimPos = new Point3D(X_YPlus, Y_YPlus + DimensionCorrectionFactor2 + (1 * ScaleFactor), wallRef != null ? wallRef.BoxMax.Z + BPThickness : -BPThickness);
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case (int)Constants.FixtureInstallLocations.InsideFace:
                                {
                                    // For a list sorted in descending order each branch gives the
                                    // midpoint of the pair. For example 30 and 10 give 30 - (30 -
                                    // 10) / 2 = 20, and -10 and -30 give -10 + (10 - 30) / 2 =
                                    // -20. The else branch is only reached when both values are 0.
                                    if (lstAnchorPoint2.ElementAt(i).X > 0)
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X - ((lstAnchorPoint2.ElementAt(i).X - lstAnchorPoint2.ElementAt(i + 1).X) / 2);
                                    }
                                    else if ((lstAnchorPoint2.ElementAt(i).X < 0) && (lstAnchorPoint2.ElementAt(i + 1).X < 0))
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X + ((-(lstAnchorPoint2.ElementAt(i).X) + lstAnchorPoint2.ElementAt(i + 1).X) / 2);
                                    }
                                    else if ((lstAnchorPoint2.ElementAt(i).X == 0) && (lstAnchorPoint2.ElementAt(i + 1).X < 0))
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X + ((-(lstAnchorPoint2.ElementAt(i).X) + lstAnchorPoint2.ElementAt(i + 1).X) / 2);
                                    }
                                    else
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X;
                                    }
                                    // Stud_Track anchors are stored relative to the wall's minimum
                                    // X, so X_YPlus is added to the points and to length to keep
                                    // the dimension line between them.
                                    if (_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.Stud_Track)
                                    {
                                        // The inside face lies on the negative Y side, so Y is
                                        // negated after the base-plate thickness is added. This
                                        // pushes the measured points out in front of the face.
                                        start = new Point3D(lstAnchorPoint2.ElementAt(i).X + X_YPlus, -(lstAnchorPoint2.ElementAt(i).Y + BPThickness), lstAnchorPoint2.ElementAt(i).Z);
                                        end = new Point3D(lstAnchorPoint2.ElementAt(i + 1).X + X_YPlus, -(lstAnchorPoint2.ElementAt(i + 1).Y + BPThickness), lstAnchorPoint2.ElementAt(i + 1).Z);
                                        length = length + X_YPlus;
                                    }
                                    else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.Hollow_Block)
                                    {
                                        start = new Point3D(lstAnchorPoint2.ElementAt(i).X, -(lstAnchorPoint2.ElementAt(i).Y + BPThickness), lstAnchorPoint2.ElementAt(i).Z);
                                        end = new Point3D(lstAnchorPoint2.ElementAt(i + 1).X, -(lstAnchorPoint2.ElementAt(i + 1).Y + BPThickness), lstAnchorPoint2.ElementAt(i + 1).Z);
                                    }
                                    else
                                    {
                                        // For other structures, air-inlet fixtures are offset by
                                        // 0.6 * ScaleFactor instead of the base-plate thickness.
                                        start = new Point3D(lstAnchorPoint2.ElementAt(i).X, -(lstAnchorPoint2.ElementAt(i).Y + (_valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.AirInlet ? 0.6 * ScaleFactor : BPThickness)), lstAnchorPoint2.ElementAt(i).Z);
                                        end = new Point3D(lstAnchorPoint2.ElementAt(i + 1).X, -(lstAnchorPoint2.ElementAt(i + 1).Y + (_valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.AirInlet ? 0.6 * ScaleFactor : BPThickness)), lstAnchorPoint2.ElementAt(i + 1).Z);
                                    }
                                    // The dimension is drawn in the XZ plane so it reads on the
                                    // inside face itself. Its position is lifted above the wall
                                    // top by DimensionCorrectionFactor2, or placed below zero by
                                    // the same amount when there is no wall.
                                    plane = Plane.XZ;
                                    DimPos = new Point3D(X_YPlus, Y_YPlus + DimensionCorrectionFactor2, wallRef != null ? wallRef.BoxMax.Z + DimensionCorrectionFactor2 : -DimensionCorrectionFactor2);
                                }
                                break;
                            case (int)Constants.FixtureInstallLocations.OutsideFace:
                                {
                                    // Same midpoint rule as the inside face, applied to the
                                    // outside-face row.
                                    if (lstAnchorPoint2.ElementAt(i).X > 0)
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X - ((lstAnchorPoint2.ElementAt(i).X - lstAnchorPoint2.ElementAt(i + 1).X) / 2);
                                    }
                                    else if ((lstAnchorPoint2.ElementAt(i).X < 0) && (lstAnchorPoint2.ElementAt(i + 1).X < 0))
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X + ((-(lstAnchorPoint2.ElementAt(i).X) + lstAnchorPoint2.ElementAt(i + 1).X) / 2);
                                    }
                                    else if ((lstAnchorPoint2.ElementAt(i).X == 0) && (lstAnchorPoint2.ElementAt(i + 1).X < 0))
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X + ((-(lstAnchorPoint2.ElementAt(i).X) + lstAnchorPoint2.ElementAt(i + 1).X) / 2);
                                    }
                                    else
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).X;
                                    }
                                    if (_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.Stud_Track)
                                    {
                                        // Outside-face points sit half a block width out from the
                                        // anchor's Y. They are raised to the wall top plus
                                        // base-plate thickness, or to 0.2 * ScaleFactor when there
                                        // is no wall, and drawn in the default XY plane.
                                        start = new Point3D(lstAnchorPoint2.ElementAt(i).X + X_YPlus, lstAnchorPoint2.ElementAt(i).Y + (BlockW / 2), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                        end = new Point3D(lstAnchorPoint2.ElementAt(i + 1).X + X_YPlus, lstAnchorPoint2.ElementAt(i + 1).Y + (BlockW / 2), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                        length = length + X_YPlus;
                                    }
                                    else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.Hollow_Block)
                                    {
                                        start = new Point3D(lstAnchorPoint2.ElementAt(i).X, lstAnchorPoint2.ElementAt(i).Y + (BlockW / 2), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                        end = new Point3D(lstAnchorPoint2.ElementAt(i + 1).X, lstAnchorPoint2.ElementAt(i + 1).Y + (BlockW / 2), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                    }
                                    else
                                    {
                                        start = new Point3D(lstAnchorPoint2.ElementAt(i).X, (BlockW / 2) + lstAnchorPoint2.ElementAt(i).Y, wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                        end = new Point3D(lstAnchorPoint2.ElementAt(i + 1).X, (BlockW / 2) + lstAnchorPoint2.ElementAt(i + 1).Y, wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                    }
                                    // The dimension row is placed just beyond the base plate's
                                    // minimum Y, so BPMesh must exist in this case.
                                    DimPos = new Point3D(X_YPlus, BPMesh.BoxMin.Y - DimensionCorrectionFactor2, wallRef != null ? wallRef.BoxMax.Z + BPThickness : -BPThickness);
                                }

                                break;
                            case (int)Constants.FixtureInstallLocations.Core:
                                {
                                    // Same midpoint rule, but on Y because core anchors are sorted
                                    // by Y. For example 40 and 20 give 30.
                                    if (lstAnchorPoint2.ElementAt(i).Y > 0)
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).Y - ((lstAnchorPoint2.ElementAt(i).Y - lstAnchorPoint2.ElementAt(i + 1).Y) / 2);
                                    }
                                    else if ((lstAnchorPoint2.ElementAt(i).Y < 0) && (lstAnchorPoint2.ElementAt(i + 1).Y < 0))
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).Y + ((-(lstAnchorPoint2.ElementAt(i).Y) + lstAnchorPoint2.ElementAt(i + 1).Y) / 2);
                                    }
                                    else if ((lstAnchorPoint2.ElementAt(i).Y == 0) && (lstAnchorPoint2.ElementAt(i + 1).Y < 0))
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).Y + ((-(lstAnchorPoint2.ElementAt(i).Y) + lstAnchorPoint2.ElementAt(i + 1).Y) / 2);
                                    }
                                    else
                                    {
                                        length = lstAnchorPoint2.ElementAt(i).Y;
                                    }
                                    // In this case wallRef and BPMesh are read without a null
                                    // check, so the core location expects both to exist.
                                    // Dimensions are placed on a YZ plane just past the wall's
                                    // maximum X.
                                    X_YPlus = wallRef.BoxMax.X + BPThickness;
                                    plane = Plane.YZ;
                                    start = new Point3D(X_YPlus, lstAnchorPoint2.ElementAt(i).Y + (BlockW / 2), lstAnchorPoint2.ElementAt(i).Z);
                                    end = new Point3D(X_YPlus, lstAnchorPoint2.ElementAt(i + 1).Y + (BlockW / 2), lstAnchorPoint2.ElementAt(i + 1).Z);
                                    DimPos = new Point3D(X_YPlus, BPMesh.BoxMin.Y + (2 * ScaleFactor), lstAnchorPoint2.ElementAt(i).Z - DimensionCorrectionFactor2);
                                    // The Y midpoint is shifted by X_YPlus before it is used as
                                    // the X coordinate of DimLinePosition below.
                                    length = length + X_YPlus;

                                }
                                break;
                        }
                        // Dimensions are only created once BMMinXPoint has been set; otherwise the
                        // pairs are walked but nothing is added.
                        if (BMMinXPoint != null)
                        {
                            // A new LinearDim is built for each pair, with start and end as the
                            // measured points and DimPos as its placement.
                            YPlus_Anchor2Anchor_Dim = new LinearDim(plane, start, end, DimPos, DimensionFontSize);
                            // The name ends with the pair index, giving each dimension a distinct
                            // key that the matching text label also uses as its Uid.
                            YPlus_Anchor2Anchor_Dim.LineTypeName = "EdgeYPlusAnchor2Anchor" + i.ToString();
                            YPlus_Anchor2Anchor_Dim.TextGap = DefaultDimTextGap;
                            // The line goes at the pair's midpoint in X, at DimPos.Y, and just
                            // below the base plate's minimum Z when BPMesh exists. Otherwise it
                            // keeps DimPos.Z.
                            YPlus_Anchor2Anchor_Dim.DimLinePosition = new Point3D(length, DimPos.Y, BPMesh != null ? BPMesh.BoxMin.Z - DimensionCorrectionFactor2 : DimPos.Z);
                            YPlus_Anchor2Anchor_Dim.Billboard = true;
                            // Both arrowheads are turned off, so only the line and its extension
                            // lines are drawn.
                            YPlus_Anchor2Anchor_Dim.LeftArrowhead = arrowheadType.None;
                            YPlus_Anchor2Anchor_Dim.RightArrowhead = arrowheadType.None;
                            YPlus_Anchor2Anchor_Dim.LineWeightMethod = colorMethodType.byLayer;
                            YPlus_Anchor2Anchor_Dim.LineWeight = DimensionlineThickness;
                            YPlus_Anchor2Anchor_Dim.ArrowheadSize = arrowHeadSize;
                            // Air-inlet layouts and custom anchor layouts make the dimension
                            // non-selectable; only standard layouts let the user pick it.
                            if (_valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.AirInlet)
                            {
                                YPlus_Anchor2Anchor_Dim.Selectable = false;
                            }
                            else
                            {
                                if (IsCustomAnchorLayout)
                                {
                                    YPlus_Anchor2Anchor_Dim.Selectable = false;
                                }
                                else
                                {
                                    YPlus_Anchor2Anchor_Dim.Selectable = true;
                                }
                            }
                            YPlus_Anchor2Anchor_Dim.Color = PelratecBlackColor;
                            // The dimension is added to the entity collection before its text is
                            // read below for the separate label.
                            ViewportLayout_CMUWall.Entities.Add(YPlus_Anchor2Anchor_Dim);
                            YPlus_Anchor2Anchor_Dim.TextOverride = string.Empty;
                            // By default the label sits DefaultDimTextGap below the dimension line
                            // in Y.
                            Point3D DimTextPos = new Point3D(YPlus_Anchor2Anchor_Dim.DimLinePosition.X,
                                    YPlus_Anchor2Anchor_Dim.DimLinePosition.Y - DefaultDimTextGap,
                                    YPlus_Anchor2Anchor_Dim.DimLinePosition.Z);
                            if (_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureInstallLocations.InsideFace)
                            {
                                // On the inside face the dimension lies in XZ, so the label moves
                                // to Y = 0 and is lowered in Z instead of Y.
                                DimTextPos = new Point3D(YPlus_Anchor2Anchor_Dim.DimLinePosition.X, 0, YPlus_Anchor2Anchor_Dim.DimLinePosition.Z - DefaultDimTextGap);
                            }
                            else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureInstallLocations.Core)
                            {
                                // For the core case the label is centred between the two extension
                                // lines in Y and dropped 1.5 correction factors below the base
                                // plate.
                                DimTextPos = new Point3D(X_YPlus, (YPlus_Anchor2Anchor_Dim.ExtLine1.Y + YPlus_Anchor2Anchor_Dim.ExtLine2.Y) / 2, BPMesh.BoxMin.Z - (1.5 * DimensionCorrectionFactor2));

                            }
                            // The measured value is shown through a separate bold label built from
                            // the dimension's TextString. Its Uid matches the dimension's name so
                            // the two can be paired.
                            TextOnly FixtureDimensionText = new TextOnly(DimTextPos, YPlus_Anchor2Anchor_Dim.TextString, new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), YPlus_Anchor2Anchor_Dim.Color)
                            {
                                Uid = "EdgeYPlusAnchor2Anchor" + i.ToString()
                            };
                            // The label follows the same selectability rule as its dimension.
                            if (_valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.AirInlet)
                            {
                                FixtureDimensionText.Selectable = false;
                            }
                            else
                            {
                                if (IsCustomAnchorLayout)
                                {
                                    FixtureDimensionText.Selectable = false;
                                }
                                else
                                {
                                    FixtureDimensionText.Selectable = true;
                                }
                            }
                            FixtureDimensionText.Alignment = ContentAlignment.MiddleCenter;
                            // AutoHide is enabled, and the label is registered on the active
                            // viewport's label collection rather than as an entity.
                            FixtureDimensionText.AutoHide = true;
                            ViewportLayout_CMUWall.ActiveViewport.Labels.Add(FixtureDimensionText);
                        }
                    }
                }
            }
            catch (EyeshotException ex1)
            {
                // Eyeshot exceptions get their own log prefix. Neither catch rethrows, and the
                // async log call is not awaited.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function A2ADimForYPlus(): ", ex1);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function A2ADimForYPlus(): ", ex);
            }
        }
    }
}
