/*
 * Builds the list of outline points, BMPointsList, for the CMU wall layout from the four edge
 * settings (Cx+, Cx-, Cy+, Cy-), the anchor distances and the fixture type and location held in
 * _valuesTo3D. The method first turns each edge into a margin (XPlus, XMinus, YPlus, YMinus),
 * using the infinity flag, NoBP and the anchor state, and writes some EdgeC*Value fields back as
 * it goes. It then picks a point pattern by fixture type and location, collects it in
 * TempBMPointsList, copies it into BMPointsList and calls FindBMMinMaxPoints. For fixture types 1
 * and 2 at location 1 or 3 it then sets BMYMinDistance and BMYMaxDistance. All state is shared
 * fields of the partial class, so the order of the edge sections matters: the Cy+ section reads
 * EdgeCyMinusValue before the Cy- section has updated it in this call.
 */
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UnitsNet;
using DevExpress.Xpf.Utils;
using System.Windows.Shapes;
using Geometry = devDept.Geometry;
using BusinessLogic = DALRONO.TORMEREX.BusinessLogic;
using DataAccess = DALRONO.TORMEREX.DataAccess;
using Services = DALRONO.TORMEREX.Services;
using System.Windows.Media;
using devDept.Graphics.Jpeg;
using Shared = DALRONO.TORMEREX.Shared;
using System.ComponentModel.DataAnnotations;
using DevExpress.Xpf.DocumentViewer;
using System.Windows.Media.Effects;
using System.Windows.Markup;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System.Security.Cryptography.X509Certificates;
using Rectangle = devDept.Eyeshot.Entities.Rectangle;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.Logging.Interfaces;
using Line = devDept.Eyeshot.Entities.Line;
using Block = devDept.Eyeshot.Entities.Block;
using DALRONO.TORMEREX.Shared;
using System.Security.Policy;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>

    public partial class CMUWall_Layout : UserControl
    {
        #region [Public Variables]
       


        #endregion
        #region [Private Variables]



        #endregion

        #region [Co-Ordinates Calculations]

        #region [Calculate BM CoOrdinates]
        /// <summary>
        /// Fills BMPointsList and may overwrite EdgeCxPlusValue, EdgeCxMinusValue, EdgeCyPlusValue,
        /// EdgeCyMinusValue, BMYMinDistance and BMYMaxDistance. Fixture location and type are
        /// compared as the numbers 1, 2 and 3, and each edge has three cases: infinite with NoBP
        /// false, infinite with NoBP true, or finite.
        /// </summary>
        private void CalculateBMCoOrdinates(string selectedStructure)
        {
            // Any exception is logged in the catch below and not rethrown. Fields already written
            // before the throw keep their new values, and BMPointsList stays empty because it is
            // only filled near the end.
            try
            {
                // Margins measured outward from the origin. The X- and Y- margins are negated when
                // the points are built, so all four normally start as positive distances.
                double XPlus = 0, XMinus = 0, YPlus = 0, YMinus = 0;


                // Cleared first so a call that fails or builds no points leaves the list empty
                // rather than holding the previous outline.
                BMPointsList.Clear();

                // Edge Cx+ when infinite and NoBP is false: the margin comes from EdgeXLevy.
                if (IsEdgeCxPlusInfinity && !NoBP)
                {
                    // XPlus keeps EdgeXLevy while the stored edge value may be replaced on the
                    // next line, so the margin and EdgeCxPlusValue can differ after this call.
                    EdgeCxPlusValue = EdgeXLevy;
                    XPlus = EdgeCxPlusValue;
                    // Only location 3 changes the stored edge: type 1 takes half the block width
                    // (BlockW 16 gives 8), any other type takes DefaultEdgeVal. At other locations
                    // the value stays EdgeXLevy.
                    EdgeCxPlusValue = _valuesTo3D.SelectedFixtureLocation.Value == 3 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCxPlusValue;
                }
                else
                {
                    // At location 3 the X+ margin starts from EdgeXLevy whatever edge was entered.
                    // Elsewhere it starts from the entered Cx+ edge.
                    XPlus = _valuesTo3D.SelectedFixtureLocation.Value == 3 ? EdgeXLevy : EdgeCxPlusValue;

                    // Infinite edge with NoBP true gives the same margin and stored value as the
                    // branch above.
                    if (IsEdgeCxPlusInfinity && NoBP)
                    {
                        EdgeCxPlusValue = EdgeXLevy;
                        XPlus = EdgeXLevy;
                        EdgeCxPlusValue = _valuesTo3D.SelectedFixtureLocation.Value == 3 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCxPlusValue;
                    }
                    else if (!IsEdgeCxPlusInfinity)
                    {
                        // With no anchor on X+, the margin shrinks toward zero by twice
                        // AnchorXMaxDistance. Example: XPlus 10 and distance 3 give 4, and -10
                        // gives -4. An XPlus of exactly 0 matches neither test and stays 0.
                        if (NoAnchorOnXPlus)
                        {
                            if (XPlus > 0 && AnchorXMaxDistance >= 0)
                                XPlus = XPlus - AnchorXMaxDistance * 2;
                            else if (XPlus < 0 && AnchorXMaxDistance >= 0)
                                XPlus = XPlus + AnchorXMaxDistance * 2;
                        }
                        else
                        {
                            // With at most one anchor in AnchorPointList and a zero Cx+ edge, the
                            // margin becomes DefaultEdgeWithZero. Otherwise it is capped at
                            // EdgeUpperLimit. A null list skips the default and goes straight to
                            // the cap.
                            if (AnchorPointList != null && AnchorPointList.Count <= 1 && EdgeCxPlusValue == 0)
                            {
                                XPlus = DefaultEdgeWithZero;
                            }
                            else if (XPlus > EdgeUpperLimit)
                                XPlus = EdgeUpperLimit;
                        }
                    }
                }

                //Edge Cx-
                if (IsEdgeCxMinusInfinity && !NoBP)
                {
                    // Edge Cx- mirrors Cx+: EdgeXLevy as the margin, and the stored value
                    // rewritten only at location 3.
                    EdgeCxMinusValue = EdgeXLevy;
                    XMinus = EdgeCxMinusValue;
                    EdgeCxMinusValue = _valuesTo3D.SelectedFixtureLocation.Value == 3 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCxMinusValue;
                }
                else
                {
                    // Location 3 again starts the margin from EdgeXLevy instead of the entered Cx-
                    // edge.
                    XMinus = _valuesTo3D.SelectedFixtureLocation.Value == 3 ? EdgeXLevy : EdgeCxMinusValue;

                    if (IsEdgeCxMinusInfinity && NoBP)
                    {
                        EdgeCxMinusValue = EdgeXLevy;
                        XMinus = EdgeXLevy;
                        EdgeCxMinusValue = _valuesTo3D.SelectedFixtureLocation.Value == 3 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCxMinusValue;
                    }
                    else if (!IsEdgeCxMinusInfinity)
                    {
                        // Same shrink by twice AnchorXMinDistance as on X+, except that a zero
                        // margin falls into the second test. Example: XMinus 0 with distance 3
                        // becomes -6, where XPlus 0 would stay 0.
                        if (NoAnchorOnXMinus)
                        {
                            if (XMinus < 0 && AnchorXMinDistance >= 0)
                                XMinus = XMinus + AnchorXMinDistance * 2;
                            else if (XMinus >= 0 && AnchorXMinDistance >= 0)
                                XMinus = XMinus - AnchorXMinDistance * 2;
                        }
                        else
                        {
                            // The Cx- default checks TempAnchorPointsList, where the Cx+ side
                            // checks AnchorPointList, so the two sides can take different branches
                            // for the same anchors.
                            if (TempAnchorPointsList != null && TempAnchorPointsList.Count <= 1 && EdgeCxMinusValue == 0)
                            {
                                XMinus = DefaultEdgeWithZero;
                            }
                            else if (XMinus > EdgeUpperLimit)
                                XMinus = EdgeUpperLimit;
                        }
                    }

                }

                //Edge Cy+

                if (IsEdgeCyPlusInfinity && !NoBP)
                {
                    // Infinite Cy+ with NoBP false starts from BPYMaxDistance plus 10 scaled
                    // units. Example: BPYMaxDistance 20 and ScaleFactor 1 give 30. The checks
                    // below may then replace it.
                    EdgeCyPlusValue = BPYMaxDistance + (10 * ScaleFactor);
                    YPlus = EdgeCyPlusValue;

                    // Location 1 with type 1: the stored edge becomes EdgeYLevy, so the sum below
                    // reduces to EdgeCyMinusValue. That is the Cy- value from before this call's
                    // Cy- section runs.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 1)
                    {
                        EdgeCyPlusValue = EdgeYLevy;
                        YPlus = EdgeCyMinusValue - EdgeYLevy + EdgeCyPlusValue;
                    }
                    else if (_valuesTo3D.SelectedFixtureType.Value == 2 && (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3))
                    {
                        EdgeCyPlusValue = EdgeYLevy;
                        YPlus = EdgeCyPlusValue;
                    }
                    else
                    {
                        // Other cases keep the BPYMaxDistance-based margin. Only location 2
                        // rewrites the stored edge (half BlockW for type 1, DefaultEdgeVal
                        // otherwise).
                        EdgeCyPlusValue = _valuesTo3D.SelectedFixtureLocation.Value == 2 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCyPlusValue;
                    }
                }
                else
                {
                    // At location 2 the Y+ margin starts from EdgeYLevy. Elsewhere it starts from
                    // the entered Cy+ edge.
                    YPlus = _valuesTo3D.SelectedFixtureLocation.Value == 2 ? EdgeYLevy : EdgeCyPlusValue;

                    // Infinite Cy+ with NoBP true: the stored edge is set to EdgeYLevy before the
                    // fixture checks, so every case below reads it as EdgeYLevy.
                    if (IsEdgeCyPlusInfinity && NoBP)
                    {
                        EdgeCyPlusValue = EdgeYLevy;
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 1)
                        {
                            // Because EdgeCyPlusValue equals EdgeYLevy here, the margin works out
                            // to the current EdgeCyMinusValue.
                            YPlus = EdgeCyMinusValue - EdgeYLevy + EdgeCyPlusValue;
                        }
                        else if (_valuesTo3D.SelectedFixtureType.Value == 2 && (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3))
                        {
                            YPlus = EdgeCyPlusValue;
                        }
                        else
                        {
                            // Remaining combinations use EdgeYLevy as the margin. At location 2
                            // they rewrite the stored edge the same way as the other sections.
                            YPlus = EdgeYLevy;
                            EdgeCyPlusValue = _valuesTo3D.SelectedFixtureLocation.Value == 2 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCyPlusValue;
                        }
                    }
                    else if (!IsEdgeCyPlusInfinity)
                    {
                        // Finite Cy+ keeps the entered edge in the sum. Example: Cy- 6, EdgeYLevy
                        // 4 and Cy+ 5 give a margin of 7.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 1)
                        {
                            YPlus = EdgeCyMinusValue - EdgeYLevy + EdgeCyPlusValue;
                        }
                        else if (_valuesTo3D.SelectedFixtureType.Value == 2 && (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3))
                        {
                            YPlus = EdgeCyPlusValue;
                        }
                        else
                        {
                            // Same shrink by twice the anchor distance as on X+, and a margin of
                            // exactly 0 stays unchanged.
                            if (NoAnchorOnYPlus)
                            {
                                if (YPlus > 0 && AnchorYMaxDistance >= 0)
                                    YPlus = YPlus - AnchorYMaxDistance * 2;
                                else if (YPlus < 0 && AnchorYMaxDistance >= 0)
                                    YPlus = YPlus + AnchorYMaxDistance * 2;
                            }
                            else
                            {
                                // With at most one anchor and a zero Cy+ edge the margin becomes
                                // DefaultEdgeWithZero. Unlike the X sides there is no
                                // EdgeUpperLimit cap here, so any other margin is kept.
                                if (TempAnchorPointsList != null)
                                {
                                    if (TempAnchorPointsList.Count <= 1)
                                    {
                                        if ((EdgeCyPlusValue == 0))
                                        {
                                            YPlus = DefaultEdgeWithZero;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //Edge Cy-

                if (IsEdgeCyMinusInfinity && !NoBP)
                {
                    // Infinite Cy- with NoBP false uses BPYMinDistance plus 10 scaled units as the
                    // margin. Only location 2 rewrites the stored edge afterwards.
                    EdgeCyMinusValue = BPYMinDistance + (10 * ScaleFactor);
                    YMinus = EdgeCyMinusValue;
                    EdgeCyMinusValue = _valuesTo3D.SelectedFixtureLocation.Value == 2 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCyMinusValue;
                }
                else
                {
                    // At location 2 the Y- extent starts from EdgeYLevy instead of the entered Y-
                    // edge.
                    YMinus = _valuesTo3D.SelectedFixtureLocation.Value == 2 ? EdgeYLevy : EdgeCyMinusValue;

                    // Infinite Cy- with NoBP true takes EdgeYLevy for the margin. The stored edge
                    // follows the same location 2 rule.
                    if (IsEdgeCyMinusInfinity && NoBP)
                    {
                        EdgeCyMinusValue = EdgeYLevy;
                        YMinus = EdgeYLevy;
                        EdgeCyMinusValue = _valuesTo3D.SelectedFixtureLocation.Value == 2 ? _valuesTo3D.SelectedFixtureType.Value == 1 ? BlockW / 2 : DefaultEdgeVal : EdgeCyMinusValue;
                    }
                    else if (!IsEdgeCyMinusInfinity)
                    {
                        // Type 1 at location 1 and type 2 at location 1 or 3 both fix the Y-
                        // margin at EdgeYLevy, so the entered Cy- edge only reaches these cases
                        // through the Cy+ sum.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 1)
                        {
                            YMinus = EdgeYLevy;
                        }
                        else if (_valuesTo3D.SelectedFixtureType.Value == 2 && (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3))
                        {
                            YMinus = EdgeYLevy;
                        }
                        else
                        {
                            // Shrink by twice AnchorYMinDistance. As on X-, a margin of 0 falls
                            // into the second test and becomes negative.
                            if (NoAnchorOnYMinus)
                            {
                                if (YMinus < 0 && AnchorYMinDistance >= 0)
                                    YMinus = YMinus + AnchorYMinDistance * 2;
                                else if (YMinus >= 0 && AnchorYMinDistance >= 0)
                                    YMinus = YMinus - AnchorYMinDistance * 2;
                            }
                            else
                            {
                                // At most one anchor and a zero Cy- edge give DefaultEdgeWithZero.
                                // Other values pass through uncapped.
                                if (TempAnchorPointsList != null)
                                {
                                    if (TempAnchorPointsList.Count <= 1)
                                    {
                                        if ((EdgeCyMinusValue == 0))
                                        {
                                            YMinus = DefaultEdgeWithZero;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The point list is rebuilt from scratch on every call. Branches that add nothing
                // leave it empty.
                TempBMPointsList.Clear();

                // Fixture type 3 ignores all edge results above and gives every side a margin of
                // 16 scaled units (16 when ScaleFactor is 1).
                if (_valuesTo3D.SelectedFixtureType.Value == 3)
                {
                    var ScaleFactorHeight = 16 * ScaleFactor;
                    YPlus = ScaleFactorHeight;
                    XPlus = ScaleFactorHeight;
                    YMinus = ScaleFactorHeight;
                    XMinus = ScaleFactorHeight;
                    double layoutPatternName;
                    // The name of the selected layout pattern is read as a number. A null or
                    // non-numeric name becomes NaN, which equals nothing, so it falls through to
                    // the last pattern branch.
                    if (!double.TryParse(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern?.Name, out layoutPatternName))
                    {
                        layoutPatternName = double.NaN;
                    }

                    // Both references are rounded to three places so they can equal the parsed
                    // name. With ScaleFactor 1 they are 8 and 16, so a name of "8" picks the half
                    // pattern and "16" the full one.
                    var ScaleFactorHalf = Math.Round(8 * ScaleFactor, 3);
                    var ScaleFactorFull = Math.Round(16 * ScaleFactor, 3);
                    TempBMPointsList.Clear();

                    if (layoutPatternName == ScaleFactorHalf)
                    {
                        // For the half pattern, X grows by 4 scaled units and Y by 2.5. With
                        // ScaleFactor 1 and the 16 margin, the corners are at (20, 18.5) and (-20,
                        // -18.5).
                        double xPlus1 = XPlus + 4 * ScaleFactor;
                        // Y grows by the same 2.5 scaled units in all three pattern branches, and
                        // the bottom edge is the exact negative of the top.
                        double yPlus = 2.5 * ScaleFactor + YPlus;
                        double yMinus = -yPlus;
                        double XMinus2 = -(XMinus + 4 * ScaleFactor);
                        // Five corners, starting and ending at the top-right, so the outline
                        // closes on itself.
                        TempBMPointsList.Add(new Shared.AnchorPoint(xPlus1, yPlus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(xPlus1, yMinus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(XMinus2, yMinus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(XMinus2, yPlus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(xPlus1, yPlus, 0, false, false));
                    }
                    else if (layoutPatternName == ScaleFactorFull)
                    {
                        // The full pattern widens X by 8 scaled units. With ScaleFactor 1 the
                        // corners are at (24, 18.5) and (-24, -18.5).
                        double xPlus1 = XPlus + 8 * ScaleFactor;
                        double yPlus = 2.5 * ScaleFactor + YPlus;
                        double yMinus = -yPlus;
                        double XMinus2 = -(XMinus + 8 * ScaleFactor);
                        TempBMPointsList.Add(new Shared.AnchorPoint(xPlus1, yPlus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(xPlus1, yMinus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(XMinus2, yMinus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(XMinus2, yPlus, 0, false, false));
                        TempBMPointsList.Add(new Shared.AnchorPoint(xPlus1, yPlus, 0, false, false));
                    }
                    else
                    {
                        // Any other pattern widens X by 12 scaled units: with ScaleFactor 1, x =
                        // ±28 and y = ±18.5. These points are added in a different order from the
                        // other branches and the last one is not the first.
                        double xPlus = XPlus + 12 * ScaleFactor;
                        double yPlus = YPlus + 2.5 * ScaleFactor;
                        double xMinus = -(XMinus + 12 * ScaleFactor);
                        double yMinus = -yPlus;
                        TempBMPointsList.Add(new Point3D(xPlus, yPlus));
                        TempBMPointsList.Add(new Point3D(xMinus, yPlus));
                        TempBMPointsList.Add(new Point3D(xPlus, yPlus));
                        TempBMPointsList.Add(new Point3D(xPlus, yMinus));
                        TempBMPointsList.Add(new Point3D(xMinus, yMinus));
                    }

                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                {
                    // Location 2 needs at least one anchor, otherwise no points are added. X is
                    // widened by the anchor X distances while Y uses the margins directly.
                    if (TempAnchorPointsList != null && TempAnchorPointsList.Count >= 1)
                    {
                        TempBMPointsList.Add(new Point3D(XPlus + AnchorXMaxDistance, YPlus));
                        TempBMPointsList.Add(new Point3D(XPlus + AnchorXMaxDistance, -YMinus));
                        // Example: XMinus 5 and AnchorXMinDistance 3 put the left side at x = -8.
                        TempBMPointsList.Add(new Point3D(-(XMinus + AnchorXMinDistance), -YMinus));
                        TempBMPointsList.Add(new Point3D(-(XMinus + AnchorXMinDistance), YPlus));
                        TempBMPointsList.Add(new Point3D(XPlus + AnchorXMaxDistance, YPlus));
                    }
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                {
                    // Location 3 widens Y by the anchor Y distances and keeps the X margins as
                    // they are. It needs at least one anchor.
                    if (TempAnchorPointsList != null && TempAnchorPointsList.Count >= 1)
                    {
                        TempBMPointsList.Add(new Point3D(XPlus, YPlus + AnchorYMaxDistance));
                        TempBMPointsList.Add(new Point3D(XPlus, -(YMinus + AnchorYMinDistance)));
                        TempBMPointsList.Add(new Point3D(-XMinus, -(YMinus + AnchorYMinDistance)));
                        TempBMPointsList.Add(new Point3D(-XMinus, YPlus + AnchorYMaxDistance));
                        TempBMPointsList.Add(new Point3D(XPlus, YPlus + AnchorYMaxDistance));
                    }
                }
                else
                {
                    // Fixture location 1 with type 1. In the corner case the anchor Y distances
                    // are left out of the Y checks and the Y extents.
                    var iscorner = _valuesTo3D.SelectedFixtureLocation.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 1;
                    // && binds before ||, so this holds when there is more than one anchor, or
                    // both X anchor distances are nonzero, or, outside the corner case, both Y
                    // anchor distances are nonzero.
                    if (TempAnchorPointsList != null && TempAnchorPointsList.Count > 1 ||
                    ((AnchorXMaxDistance != 0 && AnchorXMinDistance != 0) || (!iscorner && AnchorYMaxDistance != 0 && AnchorYMinDistance != 0)))
                    {
                        // Only the Y anchor distances are nonzero. The X+ side is widened by a Y
                        // distance, and whether Cx+ and Cx- are infinite selects which distance
                        // each corner uses.
                        if (AnchorXMaxDistance == 0 && AnchorXMinDistance == 0 && AnchorYMaxDistance != 0 && AnchorYMinDistance != 0)
                        {
                            if (IsEdgeCxPlusInfinity)
                            {
                                TempBMPointsList.Add(new Point3D(AnchorYMaxDistance + XPlus, AnchorYMaxDistance + YPlus));
                                TempBMPointsList.Add(new Point3D(AnchorYMaxDistance + XPlus, -(AnchorYMinDistance + YMinus)));
                                TempBMPointsList.Add(new Point3D(AnchorYMaxDistance + XPlus, AnchorYMaxDistance + YPlus));
                            }
                            else
                            {
                                TempBMPointsList.Add(new Point3D(XPlus + AnchorYMaxDistance, AnchorYMaxDistance + YPlus));
                                TempBMPointsList.Add(new Point3D(XPlus + AnchorYMinDistance, -(AnchorYMinDistance + YMinus)));
                                TempBMPointsList.Add(new Point3D(XPlus + AnchorYMaxDistance, AnchorYMaxDistance + YPlus));
                            }
                            // These two points continue the outline on the X- side after the X+
                            // side closed at its top-right point.
                            if (IsEdgeCxMinusInfinity)
                            {
                                TempBMPointsList.Add(new Point3D(-(AnchorYMinDistance + XMinus), -(AnchorYMinDistance + YMinus)));
                                TempBMPointsList.Add(new Point3D(-(AnchorYMinDistance + XMinus), AnchorYMaxDistance + YPlus));
                            }
                            else
                            {
                                TempBMPointsList.Add(new Point3D(-(XMinus + AnchorYMinDistance), -(AnchorYMinDistance + YMinus)));
                                TempBMPointsList.Add(new Point3D(-(XMinus + AnchorYMaxDistance), AnchorYMaxDistance + YPlus));
                            }
                        }
                        else if (AnchorXMaxDistance != 0 && AnchorXMinDistance != 0 && AnchorYMaxDistance == 0 && AnchorYMinDistance == 0)
                        {
                            if (IsEdgeCyPlusInfinity)
                            {
                                TempBMPointsList.Add(new Point3D(AnchorXMaxDistance + XPlus, AnchorYMaxDistance + YPlus));
                                TempBMPointsList.Add(new Point3D(-(AnchorXMinDistance + XMinus), AnchorYMaxDistance + YPlus));
                                TempBMPointsList.Add(new Point3D(AnchorXMaxDistance + XPlus, AnchorYMaxDistance + YPlus));
                            }
                            else
                            {
                                TempBMPointsList.Add(new Point3D(AnchorXMaxDistance + XPlus, YPlus));
                                TempBMPointsList.Add(new Point3D(-(AnchorXMinDistance + XMinus), YPlus));
                                TempBMPointsList.Add(new Point3D(AnchorXMaxDistance + XPlus, YPlus));
                            }
                            // Bottom corners follow the top row. An infinite Cy- adds
                            // AnchorYMinDistance, which is zero in this branch.
                            if (IsEdgeCyMinusInfinity)
                            {
                                TempBMPointsList.Add(new Point3D(AnchorXMaxDistance + XPlus, -(AnchorYMinDistance + YMinus)));
                                TempBMPointsList.Add(new Point3D(-(AnchorXMinDistance + XMinus), -(AnchorYMinDistance + YMinus)));
                            }
                            else
                            {
                                TempBMPointsList.Add(new Point3D(AnchorXMaxDistance + XPlus, -YMinus));
                                TempBMPointsList.Add(new Point3D(-(AnchorXMinDistance + XMinus), -YMinus));
                            }
                        }
                        else
                        {
                            // General case: for the corner fixture the Y extents are the bare
                            // margins; otherwise the anchor Y distances are added to them.
                            var yPlusValue = iscorner ? YPlus : _valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 2
                                ? YPlus : AnchorYMaxDistance + YPlus;

                            var yMinusValue = iscorner ? YMinus : _valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 2
                             ? YMinus : AnchorYMinDistance + YMinus;

                            // Five corners in clockwise order from the top-right, closing on the
                            // first. X sides add the anchor X distances to the margins.
                            TempBMPointsList.Add(new Shared.AnchorPoint(_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 ? XPlus : AnchorXMaxDistance + XPlus, yPlusValue, 0, false, false));
                            TempBMPointsList.Add(new Shared.AnchorPoint(_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 ? XPlus : AnchorXMaxDistance + XPlus, -yMinusValue, 0, false, false));
                            TempBMPointsList.Add(new Shared.AnchorPoint(_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 ? -XMinus : -(AnchorXMinDistance + XMinus), -yMinusValue, 0, false, false));
                            TempBMPointsList.Add(new Shared.AnchorPoint(_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 ? -XMinus : -(AnchorXMinDistance + XMinus), yPlusValue, 0, false, false));
                            TempBMPointsList.Add(new Shared.AnchorPoint(_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 ? XPlus : AnchorXMaxDistance + XPlus, yPlusValue, 0, false, false));
                        }
                    }
                    else
                    {
                        // With no anchor distances and at most one anchor, the outline is the bare
                        // margin rectangle. A null anchor list leaves the outline empty.
                        if (TempAnchorPointsList != null && TempAnchorPointsList.Count <= 1)
                        {
                            TempBMPointsList.Add(new Point3D(XPlus, YPlus));
                            TempBMPointsList.Add(new Point3D(XPlus, -YMinus));
                            TempBMPointsList.Add(new Point3D(-XMinus, -YMinus));
                            TempBMPointsList.Add(new Point3D(-XMinus, YPlus));
                            TempBMPointsList.Add(new Point3D(XPlus, YPlus));
                        }
                    }
                }


                // Copied only after every branch is done, so BMPointsList never holds a partial
                // set from this call.
                BMPointsList.AddRange(TempBMPointsList);
                // Runs only after BMPointsList holds this call's points. The Y limits set below
                // come after it, so they are the last values written in this call.
                FindBMMinMaxPoints();

                // Type 1 at location 1 or 3: the bottom limit is EdgeYLevy, and the top limit is
                // the larger of the Cy sum and the block height left above it. Example: Cy- 6,
                // EdgeYLevy 4, Cy+ 5 give 7; BlockH 8 gives 4; the result is 7.
                if (_valuesTo3D.SelectedFixtureType.Value == 1)
                {
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                    {
                        double max = EdgeCyMinusValue - EdgeYLevy + EdgeCyPlusValue;
                        BMYMinDistance = EdgeYLevy;
                        BMYMaxDistance = Math.Max(max, BlockH - BMYMinDistance);
                    }
                }

                // Type 2 at location 1 or 3: the top limit uses the highest anchor plus the Cy+
                // edge, or only the edge when AnchorMaxYPoint is null, and is again at least
                // BlockH minus EdgeYLevy.
                if (_valuesTo3D.SelectedFixtureType.Value == 2)
                {
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                    {
                        BMYMinDistance = EdgeYLevy;
                        var YMAx = AnchorMaxYPoint != null ? AnchorMaxYPoint.Z : 0;
                        BMYMaxDistance = Math.Max(YMAx + EdgeCyPlusValue, BlockH - BMYMinDistance);
                    }
                }
            }
            catch (Exception ex)
            {
                // The logging call is not awaited, so the method returns without waiting for the
                // log write.
                applicationLogger.ErrorAsync("Masonry - Error in function CalculateBMCoOrdinates(): ", ex);
            }
        }
        #endregion
        #endregion

        #region [Private Methods]


        #endregion
    }
}
