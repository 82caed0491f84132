/*
 * Adds a list of Eyeshot entities to the CBP viewport and gives each linear dimension a bold
 * Tahoma text label at a position chosen from its LineTypeName. Each non-null entity is added to
 * the scene first. If it is a LinearDim, a switch over its LineTypeName computes an offset point,
 * usually scaled by ScaleFactor, and builds a TextOnly label, then clears the dimension's
 * TextOverride and TextSuffix. Before the new label is added, earlier labels that share its Uid or
 * belong to a mutually exclusive group are removed, so repeated calls replace labels rather than
 * stacking them. Labels are regenerated and the viewport invalidated after every entity, and any
 * exception is logged rather than rethrown.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot.Scripts.Dimensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using Color = System.Drawing.Color;
using Point3D = devDept.Geometry.Point3D;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Label = devDept.Eyeshot.Control.Labels.Label;
using Point = System.Drawing.Point;
using System.Drawing;
using System.Drawing.Printing;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Walks the list in order and handles each entity on its own, so a later entity's label
        /// may evict one added earlier in the same call. The whole loop sits inside one try block:
        /// an exception on any entity stops the rest of the list, while entities and labels already
        /// added stay in the viewport.
        /// </summary>
        public void AddEntityToViewport(List<Entity> EntityToAdd, int LayerIndex) // Overload Function
        {
            try
            {
                foreach (Entity entity in EntityToAdd)
                {
                    // Null entries are skipped with no regen or invalidate for them.
                    if (entity != null)
                    {

                        if (EntityToAdd.GetType() == typeof(LinearDim))
                        {
                            entity.LineWeightMethod = colorMethodType.byLayer;
                            entity.LineWeight = LineThickness;
                        }
                        
                        // The entity is added before any label work, so it appears even when no
                        // label is built for it, for example a dimension whose LineTypeName falls
                        // to the default case.
                        ViewportLayout_CBP.Entities.Add(entity, entity.Color);
                        if (entity != null && entity is LinearDim)// Check Whether entity is Linear dimension or not
                        {
                            LinearDim linearDim = (LinearDim)entity;

                            // txtLocPoint1 and label stay null unless a branch below sets them,
                            // and a null label skips the whole add-label region.
                            Point3D txtLocPoint1 = null;
                            TextOnly label = null;
                            double val;
                            
                            // If TextString does not parse, val stays 0, so non-numeric text such
                            // as the infinity markers counts as "val < 1" in the height branches
                            // below.
                            double.TryParse(linearDim.TextString, out val);

                            bool result = Shared.Globals.Default.Check3DHit;// Access the Global bool variable to check if the 3D Double click already occurs
                            switch (linearDim.LineTypeName)
                            {
                                // The beam height label is placed one ScaleFactor below the
                                // dimension line; with ScaleFactor 2 and DimLinePosition.Y 10 it
                                // sits at Y 8. Its text comes from BMThicknessDisplayValue, not
                                // from the dimension's own TextString.
                                case "BmHeightDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.DimLinePosition.Y - 1 * ScaleFactor, linearDim.DimLinePosition.Z);
                                    linearDim.TextOverride = string.Empty;
                                    label = new TextOnly(txtLocPoint1, BMThicknessDisplayValue.ToString(), new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    break;
                                case "BpHeightDim":

                                    // The plate shape is read from the RectangularSlab singleton's
                                    // business object, so it reflects whatever shape is currently
                                    // selected there, not data on the dimension itself.
                                    var sel = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName;
                                    var ogshape = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape;
                                    // A shape matches if EngName equals the name exactly or
                                    // OriginalPlateShape equals it case-insensitively. When
                                    // EngName is not one of the three names, OriginalPlateShape
                                    // must be non-null, otherwise ToLower throws and the outer
                                    // catch logs it.
                                    if (sel == "Pentagon" || sel == "Hexagon" || sel == "Octagon"
                                        || ogshape.ToLower() == "pentagon" || ogshape.ToLower() == "hexagon" || ogshape.ToLower() == "octagon")
                                    {

                                        // Values below 1 (including unparsed text) are pushed a
                                        // full ScaleFactor right of the dimension line, larger
                                        // values 0.8 ScaleFactor. Y is taken from ExtLine2 in both
                                        // cases.
                                        if (val < 1)
                                        {
                                            txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1 * ScaleFactor), linearDim.ExtLine2.Y, linearDim.DimLinePosition.Z);

                                        }
                                        else
                                        {
                                            txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (0.8 * ScaleFactor), linearDim.ExtLine2.Y, linearDim.DimLinePosition.Z);
                                        }

                                    }
                                    else if (sel == "Triangle" || ogshape.ToLower() == "triangle")
                                    {
                                        // For triangles the X offset is the same either way. Only
                                        // Z differs: half of ExtLine1.Z for small or unparsed
                                        // values, the dimension line's own Z otherwise.
                                        if (val < 1)
                                        {
                                            txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1 * ScaleFactor), linearDim.ExtLine2.Y, linearDim.ExtLine1.Z / 2);

                                        }
                                        else
                                        {
                                            txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1 * ScaleFactor), linearDim.ExtLine2.Y, linearDim.DimLinePosition.Z);

                                        }
                                        
                                    }
                                    else
                                    {
                                        // The radius test uses null-conditional access, so a
                                        // missing business object or plate data compares null with
                                        // 0, which is false, and control moves on to the Custom
                                        // check.
                                        if (sel == "Circle" || (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.PlateAndAnchorData?.Radius > 0))
                                        {
                                            if (val < 1)
                                            {
                                                txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.DimLinePosition.Y - (1 * ScaleFactor), linearDim.ExtLine1.Z / 2);
                                            }
                                            else
                                            {
                                                // DimensionCorrectionFactor2 shifts the label in X
                                                // for circle plates with values of 1 or more, while
                                                // Y stays one ScaleFactor below the dimension line.
                                                txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + DimensionCorrectionFactor2, linearDim.DimLinePosition.Y - (1 * ScaleFactor), linearDim.DimLinePosition.Z);
                                            }

                                        }
                                        else if (sel == "Custom")
                                        {
                                            // Custom plates with an embedded anchor place the
                                            // label half a ScaleFactor above ExtLine2, at half of
                                            // ExtLine1's height.
                                            if (Shared.Globals.Default.IsEmbeddedAnchor)
                                            {
                                                txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, (linearDim.ExtLine2.Y + (0.5 *ScaleFactor)), linearDim.ExtLine1.Z / 2);
                                            }
                                            else
                                            {
                                                // The sign test reads the formatted number, so it is
                                                // true for negative Y values. It is also true for
                                                // any value whose string form has a minus, such as a
                                                // small number printed in exponent form.
                                                if (linearDim.DimLinePosition.Y.ToString().Contains("-"))
                                                {
                                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1 * ScaleFactor), linearDim.DimLinePosition.Y + DimensionCorrectionFactor2, linearDim.DimLinePosition.Z / 2);

                                                }
                                                else
                                                {

                                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1 * ScaleFactor), (linearDim.ExtLine2.Y + (0.5 * ScaleFactor)), linearDim.DimLinePosition.Z / 2);

                                                }


                                            }
                                        }
                                        else
                                        {
                                            // The BoxMax-based position is used only when the
                                            // bounding box exists. Otherwise a small value falls
                                            // through to the embedded-anchor branches below.
                                            if (val < 1 &&linearDim.BoxMax != null)
                                            {
                                                txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1 * ScaleFactor), linearDim.BoxMax.Y - (1 * ScaleFactor), linearDim.ExtLine1.Z);
                                            }
                                            else
                                            {
                                                if (Shared.Globals.Default.IsEmbeddedAnchor)
                                                {
                                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.ExtLine2.Y, linearDim.ExtLine1.Z / 2);
                                                }
                                                else
                                                {
                                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (0.7 * ScaleFactor), linearDim.DimLinePosition.Y - DimensionCorrectionFactor2, linearDim.DimLinePosition.Z);
                                                }
                                            }
                                        }
                                    }
                                    
                                    // All BpHeightDim branches share this label. The text is the
                                    // dimension's TextString at the position chosen above.
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    break;
                                // The four edge-distance cases place their label 1.2 ScaleFactor
                                // beside the dimension line: above it for the X edges, to its left
                                // for the Y edges. The label is drawn blue when the matching
                                // truncation flag is set.
                                case "EdgeCXMinus":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.DimLinePosition.Y + (1.2 * ScaleFactor), linearDim.DimLinePosition.Z);
                                    // edgecColor is declared in this case but is in scope for the
                                    // whole switch block, so the EdgeCXPlus and EdgeCYMinus cases
                                    // reuse it and must assign it themselves before use.
                                    Color edgecColor = linearDim.Color;
                                    if (IsCxMinusTruncated)
                                    {
                                        edgecColor = Color.Blue;
                                    }
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), edgecColor);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                case "EdgeCXPlus":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.DimLinePosition.Y + (1.2 * ScaleFactor), linearDim.DimLinePosition.Z);
                                    if (IsCxPlusTruncated)
                                    {
                                        edgecColor = Color.Blue;
                                    }
                                    else
                                    {
                                        edgecColor = linearDim.Color;
                                    }
                                    if (linearDim.TextString != "∞*" && linearDim.TextString != "∞")
                                    {
                                        val = Math.Round(Convert.ToDouble(linearDim.TextString), 3);
                                        val.ToString();
                                    }
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), edgecColor);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                case "EdgeCYMinus":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X - 1.2 * ScaleFactor, linearDim.DimLinePosition.Y, linearDim.DimLinePosition.Z);
                                    if (IsCyMinusTruncated)
                                    {
                                        edgecColor = Color.Blue;
                                    }
                                    else
                                    {
                                        edgecColor = linearDim.Color;
                                    }
                                    // Same infinity-marker guard as EdgeCXPlus. Non-numeric text
                                    // other than the two markers throws here.
                                    if (linearDim.TextString != "∞*" && linearDim.TextString != "∞")
                                    {
                                        val = Math.Round(Convert.ToDouble(linearDim.TextString), 3);
                                        val.ToString();
                                    }
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), edgecColor);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                case "EdgeCYPlus":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X - (1.2 * ScaleFactor), linearDim.DimLinePosition.Y, linearDim.DimLinePosition.Z);
                                    // This case keeps its own colour variable instead of reusing
                                    // edgecColor. The result is the same: the dimension's colour
                                    // unless the Y+ edge is truncated.
                                    Color Ycolor = linearDim.Color;
                                    if (IsCyPlusTruncated)
                                    {
                                        Ycolor = Color.Blue;
                                    }
                                    if (linearDim.TextString != "∞*" && linearDim.TextString != "∞")
                                    {
                                        val = Math.Round(Convert.ToDouble(linearDim.TextString), 3);
                                        val.ToString();
                                    }
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), Ycolor);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;

                                    break;
                                // The base plate cases below put the label at half of ExtLine1's
                                // height and shift it from the dimension line by a per-shape
                                // offset. Horizontal moves it 0.8 ScaleFactor down; Vertical moves
                                // it 0.8 right.
                                case "BasePlateHorizontalDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.DimLinePosition.Y - (0.8 * ScaleFactor), linearDim.ExtLine1.Z / 2);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                     break;
                                case "BasePlateVerticalDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (0.8 * ScaleFactor), linearDim.DimLinePosition.Y, linearDim.ExtLine1.Z / 2);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                // With ScaleFactor 1 the pentagon label sits 0.9 right of and 2
                                // below the dimension line.
                                case "BasePlatePentagonDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (0.9 * ScaleFactor), linearDim.DimLinePosition.Y - (2 * ScaleFactor), linearDim.ExtLine1.Z / 2);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                case "BasePlateHexagonDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.DimLinePosition.Y + (0.8 * ScaleFactor), linearDim.ExtLine1.Z / 2);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                case "BasePlateOctagonDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1 * ScaleFactor), linearDim.DimLinePosition.Y - (1 * ScaleFactor), linearDim.ExtLine1.Z / 2);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                case "BasePlateCircleDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (0.5 * ScaleFactor), linearDim.DimLinePosition.Y, linearDim.ExtLine1.Z / 2);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6),System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;
                                case "BasePlateTriangleDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X + (1.5 * ScaleFactor), linearDim.DimLinePosition.Y + (0.2 * ScaleFactor), linearDim.ExtLine1.Z / 2);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                break;
                                // The stand-off label goes 1.5 ScaleFactor left of and 0.5 above
                                // the dimension line, at the line's own Z.
                                case "StandOffDim":
                                    txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X - (1.5 * ScaleFactor), linearDim.DimLinePosition.Y + (0.5 * ScaleFactor), linearDim.DimLinePosition.Z);
                                    label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                    linearDim.TextOverride = string.Empty;
                                    linearDim.TextSuffix = string.Empty;
                                    break;


                                // Any LineTypeName without its own case lands here and builds no
                                // label. When there is no base plate mesh, the base plate height
                                // label is removed so it does not remain without its plate.
                                default:
                                    if (Shared.Globals.Default.BasePlateMesh == null && ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                                    {
                                        Label BpHeight = ViewportLayout_CBP.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == Constants.Const_BpHeightDim);
                                        if (BpHeight != null)
                                        {
                                            ViewportLayout_CBP.ActiveViewport.Labels.Remove(BpHeight);
                                        }
                                    }


                                    break;

                            }
                            // Anchor-to-anchor names are matched by substring after the switch, so
                            // names that only contain these markers, having fallen to the default
                            // case, still get a label. X-minus labels go 1.5 ScaleFactor left,
                            // Y-plus labels 1.4 ScaleFactor above.
                            if (linearDim.LineTypeName.Contains("EdgeXMinusAnchor2Anchor"))
                            {
                                txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X - 1.5 * ScaleFactor, linearDim.DimLinePosition.Y, linearDim.DimLinePosition.Z);
                                label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                linearDim.TextOverride = string.Empty;
                                linearDim.TextSuffix = string.Empty;
                            }
                            else if (linearDim.LineTypeName.Contains("EdgeYPlusAnchor2Anchor"))
                            {
                                txtLocPoint1 = new Point3D(linearDim.DimLinePosition.X, linearDim.DimLinePosition.Y + 1.4 * ScaleFactor, linearDim.DimLinePosition.Z);
                                label = new TextOnly(txtLocPoint1, linearDim.TextString, new Font("Tahoma", (float)(8.6), System.Drawing.FontStyle.Bold), linearDim.Color);
                                linearDim.TextOverride = string.Empty;
                                linearDim.TextSuffix = string.Empty;
                            }

                            #region Addd EyeShot Label
                            // The eviction loop below runs only when a label was built, so
                            // entities without a label leave existing labels alone.
                            if (label != null)
                            {


                                for (int i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                                {
                                    var existing_label = ViewportLayout_CBP.ActiveViewport.Labels[i];
                                    if (existing_label is TextOnly)
                                    {
                                        // Horizontal and vertical base plate dimensions evict the
                                        // shape-specific base plate labels, which are looked up by
                                        // their literal Uid strings.
                                        if (linearDim.LineTypeName == Shared.Constants.Const_BPHorizontalDim || linearDim.LineTypeName == Shared.Constants.Const_BPVerticalDim)
                                        {
                                            Label temp = ViewportLayout_CBP.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "BasePlatePentagonDim" || l.Uid == "BasePlateHexagonDim" || l.Uid == "BasePlateOctagonDim" || l.Uid == "BasePlateCircleDim" || l.Uid == "BasePlateTriangleDim");
                                            if (temp != null)
                                            {
                                                ViewportLayout_CBP.ActiveViewport.Labels.Remove(temp);
                                            }

                                        }
                                    }
                                    if (existing_label is TextOnly)
                                    {
                                        // The reverse rule: a shape-specific base plate dimension
                                        // evicts the horizontal or vertical base plate label. Only
                                        // one of the two groups remains after this call.
                                        if (linearDim.LineTypeName == Shared.Constants.Const_BPHexagonDim ||
                                            linearDim.LineTypeName == Constants.Const_BPOctagonDim ||
                                            linearDim.LineTypeName == Constants.Const_BPPentagonDim ||
                                            linearDim.LineTypeName == Constants.Const_BPTriangleDim || linearDim.LineTypeName == Constants.Const_BPCircleDim)
                                        {
                                            Label temp = ViewportLayout_CBP.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == Shared.Constants.Const_BPHorizontalDim || l.Uid == Shared.Constants.Const_BPVerticalDim);
                                            if (temp != null)
                                            {
                                                ViewportLayout_CBP.ActiveViewport.Labels.Remove(temp);
                                            }

                                        }
                                    }

                                    // ToList copies the matches first, so removing from Labels
                                    // inside the foreach does not disturb this enumeration. Only
                                    // the anchor-to-anchor label whose Uid equals this dimension's
                                    // LineTypeName is removed.
                                    List<Label> lt = ViewportLayout_CBP.ActiveViewport.Labels.Where(l => l.Uid.Contains("EdgeXMinusAnchor2Anchor") || l.Uid.Contains("EdgeYPlusAnchor2Anchor")).ToList();
                                    foreach (TextOnly tt in lt)
                                    {
                                        if (tt.Uid == linearDim.LineTypeName)
                                        {
                                            ViewportLayout_CBP.ActiveViewport.Labels.Remove(tt);
                                        }
                                    }


                                    // A TextOnly label with the same Uid as the new one is removed
                                    // so each LineTypeName keeps one current label. Labels whose
                                    // Uid is "Label" plus one of the six arrow constants are
                                    // exempt and survive.
                                    if (existing_label is TextOnly && linearDim.LineTypeName == existing_label.Uid && existing_label.Uid != "Label" + DALRONO.TORMEREX.Shared.Constants.XStraightArrow &&
                                        existing_label.Uid != "Label" + DALRONO.TORMEREX.Shared.Constants.YStraightArrow && 
                                        existing_label.Uid != "Label" + DALRONO.TORMEREX.Shared.Constants.XTwsitedArrow &&
                                        existing_label.Uid != "Label" + DALRONO.TORMEREX.Shared.Constants.YTwsitedArrow &&
                                        existing_label.Uid != "Label" + DALRONO.TORMEREX.Shared.Constants.ZTwsitedArrow &&
                                        existing_label.Uid != "Label" + DALRONO.TORMEREX.Shared.Constants.ZStraightArrow)
                                    {
                                        ViewportLayout_CBP.ActiveViewport.Labels.Remove(existing_label);
                                    }
                                }
                                // The Uid set here is the key that the removal checks above
                                // compare against on later calls, so it must stay equal to
                                // LineTypeName for replacement to work.
                                label.Uid = linearDim.LineTypeName;
                                label.Selectable = linearDim.Selectable;
                                label.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                                label.AutoHide = true;
                                ViewportLayout_CBP.ActiveViewport.Labels.Add(label);

                            }
                            #endregion Addd EyeShot Label
                        }
                        // Regen and Invalidate run for every non-null entity, including
                        // non-dimension ones, so the viewport redraws once per entity in the list.
                        ViewportLayout_CBP.ActiveViewport.Labels.Regen();
                        ViewportLayout_CBP.Invalidate();
                    }

                }
            }
            catch (devDept.EyeshotException eyeshotException)
            {

                // Eyeshot errors get their own log prefix. Nothing is rethrown, so callers receive
                // no signal that part of the list was not added.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function AddEntityToViewport() overloaded: ", eyeshotException, null);
            }
            catch (Exception ex)
            {
                // Every other exception, such as a failed number conversion or an invalid cast, is
                // logged here and the method returns normally.
                applicationLogger.ErrorAsync("CBP - Error in function AddEntityToViewport() overloaded: ", ex, null);
            }
        }
    }
}
