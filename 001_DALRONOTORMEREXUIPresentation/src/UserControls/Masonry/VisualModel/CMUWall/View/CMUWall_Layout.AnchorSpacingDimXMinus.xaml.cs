/*
 * Builds spacing dimensions between neighbouring anchor points on the X-minus side of the CMU wall
 * layout view and adds them to the Eyeshot viewport. A2ADimForXMinus uses the selected fixture
 * location to choose the coordinate to measure along. It reduces the incoming anchors through
 * GetNearestRightSideAnchorPoints, sorts them along that coordinate and walks consecutive pairs.
 * For each pair it adds a LinearDim to the scene and a bold TextOnly label to the active viewport,
 * both tagged with the same indexed name. Plane, reference points and dimension-line position come
 * from shared fields of the control such as BPMesh, wallRef, BPThickness, BlockW and
 * DimensionCorrectionFactor2, so these must be set before the method runs.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Graph;
using devDept.Eyeshot.Rendering;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.Logging;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using Color = System.Drawing.Color;
using System.Windows.Interop;
using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot.Control.Categories;
using Newtonsoft.Json;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Draws one dimension for each adjacent pair of the selected anchors. Nothing is added
        /// when the fixture location is not 1, 2 or 3, or when all anchors fall into a single row.
        /// </summary>
        private void A2ADimForXMinus(List<AnchorPoint> AnchorPts)
        {
            try
            {
                // anchorpoints holds the subset returned by GetNearestRightSideAnchorPoints.
                // apoints is the same subset after sorting, and only its order is used when
                // pairing points below.
                List<AnchorPoint> anchorpoints = new();
                List<AnchorPoint> apoints = new();
                double Extra_Ext_Line = 0;
                #region Orginal
                // The fixture location decides which coordinate the spacing runs along: Z for
                // locations 1 and 3, and Y for location 2.
                switch (_valuesTo3D.SelectedFixtureLocation.Value)
                {
                    case 1:
                        //if any AP Point match with Plane XMinus 

                        if ((AnchorPts != null))
                        {
                            // A single distinct Z means every anchor sits in one row, so there is
                            // no spacing to dimension. An empty list gives zero groups, which is
                            // not 1, so it still goes on to GetNearestRightSideAnchorPoints.
                            if (AnchorPts.GroupBy(t => t.Z).ToList().Count != 1)
                            {

                                anchorpoints = GetNearestRightSideAnchorPoints(AnchorPts);
                                // Sorting highest Z first makes each pair (i, i+1) two neighbours.
                                // For example, Z values 10, 30 and -10 become 30, 10, -10 and give
                                // the pairs 30–10 and 10–(-10).
                                apoints = anchorpoints.OrderByDescending(t => t.Z).ToList();

                            }
                            else
                            {
                                // anchorpoints is still the empty list created above, so its count
                                // stays zero and the drawing loop is skipped.
                                anchorpoints.Clear();
                            }
                        }
                        else
                        {
                            anchorpoints.Clear();
                        }

                        break;
                    case 2:
                        // any AP Point match with Plane YMinus  
                        if ((AnchorPts != null))
                        {
                            // This is the same one-row test as location 1, but on Y. Anchors that
                            // all share one Y produce no dimension.
                            if (AnchorPts.GroupBy(t => t.Y).ToList().Count != 1)
                            {
                                anchorpoints = GetNearestRightSideAnchorPoints(AnchorPts);
                                apoints = anchorpoints.OrderByDescending(t => t.Y).ToList();
                            }
                            else
                            {
                                anchorpoints.Clear();
                            }
                        }
                        else
                        {
                            anchorpoints.Clear();
                        }
                        break;
                    case 3:
                        //if any AP Point match with Plane XMinus   
                        if ((AnchorPts != null))
                        {
                            // Z is rounded to Constants.GeomEditorDecimalCount places before
                            // grouping. Values that differ only beyond that precision count as one
                            // row here, unlike location 1, which groups on exact Z.
                            if (AnchorPts.GroupBy(t => Math.Round(t.Z, Constants.GeomEditorDecimalCount)).ToList().Count != 1)
                            {

                                anchorpoints = GetNearestRightSideAnchorPoints(AnchorPts);
                                apoints = anchorpoints.OrderByDescending(t => t.Z).ToList();


                            }
                            else
                            {
                                anchorpoints.Clear();
                            }
                        }
                        else
                        {
                            anchorpoints.Clear();
                        }


                        break;
                }

                #endregion


                // apoints is a sorted copy of anchorpoints, so both lists have the same count.
                // With n points, the loop below draws n-1 dimensions.
                if (anchorpoints.Count > 0)
                {
                    for (int i = 0; i < apoints.Count - 1; i++)
                    {
                        // These per-pair defaults (XY plane, dimension line at half of
                        // BPYMaxDistance) are replaced by whichever location case below matches.
                        // The earlier switch only fills the list for locations 1, 2 and 3.
                        Plane RequiredPlane = Plane.XY; double BPDistanceofDim = -BPXMinDistance;
                        Point3D PointRefinitial = new Point3D(0, 0, 0); Point3D PointReffinal = new Point3D(0, 0, 0);
                        Point3D DimlineP = new Point3D(BPMesh.BoxMax.X + DimensionCorrectionFactor2, BPYMaxDistance / 2, (wallRef != null ? wallRef.BoxMax.Z + BPThickness : -BPThickness));



                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case 1:
                                //get the closest z anchor point y value and give
                                //take  mid of 2 anchor point Z value and from there draw dim (if z is 0 not taking mid value 
                                if (apoints.ElementAt(i).Z > 0)
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z - ((apoints.ElementAt(i).Z - apoints.ElementAt(i + 1).Z) / 2);
                                }
                                else if ((apoints.ElementAt(i).Z < 0) && (apoints.ElementAt(i + 1).Z < 0))
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z + ((-apoints.ElementAt(i).Z + apoints.ElementAt(i + 1).Z) / 2);
                                }
                                else if ((apoints.ElementAt(i).Z == 0) && (apoints.ElementAt(i + 1).Z < 0))
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z + ((-apoints.ElementAt(i).Z + apoints.ElementAt(i + 1).Z) / 2);
                                }
                                else
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z;
                                }

                                if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                                {
                                    // Both reference points take the Y of the first anchor in the
                                    // pair, offset by BPThickness and negated. As a result the two
                                    // points differ only in X and Z, and the dimension is drawn in
                                    // the ZX plane set below.
                                    PointRefinitial = new Point3D(apoints.ElementAt(i).X, -(apoints.ElementAt(i).Y + BPThickness), apoints.ElementAt(i).Z);
                                    PointReffinal = new Point3D(apoints.ElementAt(i + 1).X, -(apoints.ElementAt(i).Y + BPThickness), apoints.ElementAt(i + 1).Z);
                                    Extra_Ext_Line += BPDistanceofDim;
                                }
                                else
                                if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                {
                                    PointRefinitial = new Point3D(apoints.ElementAt(i).X, -(apoints.ElementAt(i).Y + BPThickness), apoints.ElementAt(i).Z);
                                    PointReffinal = new Point3D(apoints.ElementAt(i + 1).X, -(apoints.ElementAt(i).Y + BPThickness), apoints.ElementAt(i + 1).Z);
                                    Extra_Ext_Line += BPDistanceofDim;
                                }
                                else
                                {
                                    PointRefinitial = new Point3D(apoints.ElementAt(i).X, -(apoints.ElementAt(i).Y + BPThickness), apoints.ElementAt(i).Z);
                                    PointReffinal = new Point3D(apoints.ElementAt(i + 1).X, -(apoints.ElementAt(i).Y + BPThickness), apoints.ElementAt(i + 1).Z);

                                }
                                RequiredPlane = Plane.ZX;
                                // The dimension line sits DimensionCorrectionFactor2 beyond the
                                // base plate's max X and the same factor beyond the wall's Y size,
                                // at the Z of the upper anchor of the pair.
                                DimlineP = new Point3D(BPMesh.BoxMax.X + DimensionCorrectionFactor2, wallRef.BoxSize.Y + DimensionCorrectionFactor2, apoints.ElementAt(i).Z);
                                break;

                            case 2:
                                if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                                {

                                    // For location 2, both points are shifted by half a block
                                    // width in Y and lifted to the wall top plus plate thickness.
                                    // Without a wall, they sit at 0.2 * ScaleFactor instead.
                                    PointRefinitial = new Point3D(apoints.ElementAt(i).X, apoints.ElementAt(i).Y + (BlockW / 2), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                    PointReffinal = new Point3D(apoints.ElementAt(i + 1).X, (apoints.ElementAt(i + 1).Y + (BlockW / 2)), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                }
                                else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                {
                                    PointRefinitial = new Point3D(apoints.ElementAt(i).X, apoints.ElementAt(i).Y + (BlockW / 2), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                    PointReffinal = new Point3D(apoints.ElementAt(i + 1).X, (apoints.ElementAt(i + 1).Y + (BlockW / 2)), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                }
                                else
                                {
                                    PointRefinitial = new Point3D(apoints.ElementAt(i).X, apoints.ElementAt(i).Y + (BlockW / 2), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                    PointReffinal = new Point3D(apoints.ElementAt(i+1).X, (apoints.ElementAt(i+1).Y + (BlockW / 2)), wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2 * ScaleFactor);
                                }
                                // The dimension line takes the Y of the first anchor in the pair
                                // and the X beyond the plate. Its Z follows the same wall test but
                                // falls back to -BPThickness.
                                DimlineP = new Point3D(BPMesh.BoxMax.X + DimensionCorrectionFactor2, apoints.ElementAt(i).Y, wallRef != null ? wallRef.BoxMax.Z + BPThickness : -BPThickness);
                                RequiredPlane = Plane.YX;
                                break;

                            case 3:
                                //get the closest z anchor point y value and give 
                                //take  mid of 2 anchor point Z value and from there draw dim (if z is 0 not taking mid value
                                if (apoints.ElementAt(i).Z > 0)
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z - ((apoints.ElementAt(i).Z - apoints.ElementAt(i + 1).Z) / 2);
                                }
                                else if ((apoints.ElementAt(i).Z < 0) && (apoints.ElementAt(i + 1).Z < 0))
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z + ((-apoints.ElementAt(i).Z + apoints.ElementAt(i + 1).Z) / 2);
                                }
                                else if ((apoints.ElementAt(i).Z == 0) && (apoints.ElementAt(i + 1).Z < 0))
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z + ((-apoints.ElementAt(i).Z + apoints.ElementAt(i + 1).Z) / 2);
                                }
                                else
                                {
                                    Extra_Ext_Line = apoints.ElementAt(i).Z;
                                }
                                // For location 3, both points are placed at the wall's max X plus
                                // plate thickness, with Y rounded to 4 places and offset by half a
                                // block. The pair therefore differs only in Y and Z.
                                PointRefinitial = new Point3D(wallRef.BoxMax.X + BPThickness, (BlockW / 2) + Math.Round(apoints.ElementAt(i).Y, 4), apoints.ElementAt(i).Z);
                                PointReffinal = new Point3D(wallRef.BoxMax.X + BPThickness, (BlockW / 2) + Math.Round(apoints.ElementAt(i + 1).Y, 4), apoints.ElementAt(i + 1).Z);

                                BPDistanceofDim = BPXMaxDistance;
                                RequiredPlane = Plane.ZY;
                                // The dimension line is set at the midpoint of the pair's Z
                                // values, so anchors at 30 and 10 give 20. It is placed
                                // DimensionCorrectionFactor2 beyond the plate's max Y.
                                double zdimvalue = (apoints.ElementAt(i).Z + apoints.ElementAt(i + 1).Z) / 2;
                                DimlineP = new Point3D(wallRef.BoxMax.X + BPThickness, BPMesh.BoxMax.Y + DimensionCorrectionFactor2, zdimvalue);
                                break;
                        }


                        // Dimensions are created only while BMMinXPoint is set. Otherwise the pair
                        // is skipped and nothing is added for it.
                        if (BMMinXPoint != null)
                        {
                            // If the dimension line is at least DimensionCorrectionFactor2 beyond
                            // the wall's max X (or there is no wall) and beyond BPXMaxDistance, it
                            // is pulled back by that factor. Example for location 1: with
                            // BPMesh.BoxMax.X = 50, wall max X = 40, BPXMaxDistance = 45 and a
                            // factor of 5, X goes from 55 to 50.
                            if ((wallRef == null || (DimlineP.X) >= (wallRef.BoxMax.X + DimensionCorrectionFactor2)) && (DimlineP.X) >= (BPXMaxDistance + DimensionCorrectionFactor2))
                            {
                                DimlineP.X -= DimensionCorrectionFactor2;
                            }

                            // XMinus_Anchor2Anchor_Dim is a field reassigned for every pair, so
                            // after the loop it refers only to the last dimension drawn.
                            XMinus_Anchor2Anchor_Dim = new LinearDim(RequiredPlane, PointRefinitial, PointReffinal, DimlineP, DimensionFontSize);
                            // The indexed name is repeated below as the label's Uid, so each
                            // dimension can be matched to its text label by pair index.
                            XMinus_Anchor2Anchor_Dim.LineTypeName = "EdgeXMinusAnchor2Anchor" + i;

                            // The dimension uses a negative default text gap, billboard display
                            // and no arrowheads on either end.
                            XMinus_Anchor2Anchor_Dim.TextGap = -DefaultDimTextGap;
                            XMinus_Anchor2Anchor_Dim.DimLinePosition = DimlineP;
                            XMinus_Anchor2Anchor_Dim.Billboard = true;
                            XMinus_Anchor2Anchor_Dim.LeftArrowhead = arrowheadType.NoArrow;
                            XMinus_Anchor2Anchor_Dim.RightArrowhead = arrowheadType.NoArrow;
                            XMinus_Anchor2Anchor_Dim.LineWeightMethod = colorMethodType.byLayer;
                            XMinus_Anchor2Anchor_Dim.LineWeight = DimensionlineThickness;
                            XMinus_Anchor2Anchor_Dim.ArrowheadSize = arrowHeadSize;
                            // Fixture type 3 or a custom anchor layout makes both the dimension
                            // and its label unselectable. Otherwise the user can pick them.
                            if ((_valuesTo3D.SelectedFixtureType.Value == 3) || (IsCustomAnchorLayout))
                            {
                                XMinus_Anchor2Anchor_Dim.Selectable = false;
                            }
                            else
                            {
                                XMinus_Anchor2Anchor_Dim.Selectable = true;
                            }
                            XMinus_Anchor2Anchor_Dim.Color = PelratecBlackColor;

                            // The dimension goes into the scene's entity list, while its text goes
                            // into the active viewport's label list further down.
                            ViewportLayout_CMUWall.Entities.Add(XMinus_Anchor2Anchor_Dim);

                            // Default label position, used for location 2: one ScaleFactor past
                            // the dimension line in X, midway between the extension lines in Y, at
                            // the dimension line's Z.
                            Point3D textpos = new Point3D((XMinus_Anchor2Anchor_Dim.DimLinePosition.X) + (1 * ScaleFactor), ((XMinus_Anchor2Anchor_Dim.ExtLine1.Y + XMinus_Anchor2Anchor_Dim.ExtLine2.Y) / 2), XMinus_Anchor2Anchor_Dim.DimLinePosition.Z);
                            if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                            {
                                // For location 1, the label keeps the X offset but sits at Y = 0,
                                // midway between the extension lines in Z.
                                textpos = new Point3D((XMinus_Anchor2Anchor_Dim.DimLinePosition.X) + (1 * ScaleFactor), ((0)), ((XMinus_Anchor2Anchor_Dim.ExtLine1.Z + XMinus_Anchor2Anchor_Dim.ExtLine2.Z) / 2));
                            }
                            else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                            {
                                // For location 3, the label sits on the first extension line's X,
                                // one ScaleFactor beyond the dimension line in Y, and midway
                                // between the extension lines in Z.
                                textpos = new Point3D(XMinus_Anchor2Anchor_Dim.ExtLine1.X, (DimlineP.Y + (1 * ScaleFactor)), ((XMinus_Anchor2Anchor_Dim.ExtLine1.Z + XMinus_Anchor2Anchor_Dim.ExtLine2.Z) / 2));
                            }

                            XMinus_Anchor2Anchor_Dim.TextOverride = string.Empty;
                            // The label reuses the dimension's TextString and colour, drawn in 8.6
                            // pt bold Tahoma, and is read right after TextOverride is reset.
                            TextOnly text_xminus_dim = new TextOnly(textpos, XMinus_Anchor2Anchor_Dim.TextString, new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), XMinus_Anchor2Anchor_Dim.Color);

                            text_xminus_dim.Uid = "EdgeXMinusAnchor2Anchor" + i;
                            if ((_valuesTo3D.SelectedFixtureType.Value == 3) || (IsCustomAnchorLayout))
                            {
                                text_xminus_dim.Selectable = false;
                            }
                            else
                            {
                                text_xminus_dim.Selectable = true;
                            }
                            text_xminus_dim.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                            // The label is centred on textpos and set to hide automatically.
                            text_xminus_dim.AutoHide = true;
                            ViewportLayout_CMUWall.ActiveViewport.Labels.Add(text_xminus_dim);
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot exceptions are logged with their own prefix. In either catch block the
                // method returns normally, and entities already added for earlier pairs stay in
                // the viewport.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function A2ADimForXMinus(): ", ex);
            }
            catch (Exception ex)
            {
                // Any other exception is logged here and not rethrown.
                applicationLogger.ErrorAsync("CMUWall - Error in function A2ADimForXMinus(): ", ex);
            }
        }
    }
}
