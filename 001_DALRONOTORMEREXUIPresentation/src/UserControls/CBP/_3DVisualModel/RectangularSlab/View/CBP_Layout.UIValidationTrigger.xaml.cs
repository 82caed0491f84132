/*
 * Paints dimension entities in the Eyeshot viewport red when the validation codes in
 * Globals.Default.ErrorList3D point at them, and provides two helpers that measure an entity's
 * bounding box against the X and Y axes. TriggerValidationForUI first turns red linear dimensions
 * back to the normal black. It then sorts viewport entities by their LineTypeName into anchor,
 * edge and base plate groups. Checks that need the viewport's text labels are queued on the WPF
 * dispatcher, while checks that use plate and anchor coordinates or fields of this partial class
 * run at once. Both halves read shared state: Globals.Default, the viewport's Entities and Labels,
 * and class fields such as BPHorizontalDim and BPVerticalDim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;
using Color = System.Drawing.Color;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Control;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using Label = devDept.Eyeshot.Control.Labels.Label;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : System.Windows.Controls.UserControl
    {
        #region 3D_Visual_Model_Window

        #region Global TriggerForValidation 

        /// <summary>
        /// Recomputes the red highlighting from the current error list. design supplies the limits
        /// (MinEdging, MinSpacing, the global minima) and the coordinate count used by the label
        /// checks; when design is null those label checks paint nothing, while the other cases
        /// still run.
        /// </summary>
        private void TriggerValidationForUI(PresentationProperties design)
        {
            // The try covers only code that runs during this call. The dispatcher callback queued
            // below runs later, so exceptions raised inside it reach the dispatcher and are not
            // logged by these catch blocks.
            try
            {
                // Other presets skip the whole method, so red dimensions are not reset for them
                // either.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Rectangular ||
                 Globals.Default.SelectedDesignPreset == DesignPresets.RectangularCBPLite)
                {
                    // Only the "Anchors-ToClose-BasePlate" case uses the plate shape name, to
                    // treat circular plates differently.
                    String LnPltShapeName = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName;
                    // A null or empty entity collection leaves everything untouched, including
                    // existing red highlights.
                    if (ViewportLayout_CBP.Entities != null && ViewportLayout_CBP.Entities.Count > 0)
                    {
                        // Reset pass: each LinearDim painted exactly Color.Red goes back to
                        // PelratecBlackColor, so a highlight from an earlier call does not linger
                        // after its error has cleared. Red entities that are not LinearDim are not
                        // reset here.
                        foreach (Entity itm in ViewportLayout_CBP.Entities)
                        {
                            if (itm is LinearDim)
                            {
                                LinearDim entityItem = itm as LinearDim;
                                if (entityItem != null)
                                {
                                    if (entityItem.Color == Color.Red)
                                    {
                                        // byEntity makes the viewport draw the entity's own Color
                                        // rather than an inherited one; every painting step below
                                        // sets it before the color for the same reason.
                                        entityItem.ColorMethod = colorMethodType.byEntity;
                                        entityItem.Color = PelratecBlackColor;
                                    }
                                }
                            }
                        }

                        // With no error codes, only the reset above takes effect.
                        if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Count > 0)
                        {
                            List<devDept.Eyeshot.Entities.Entity> AnchorsEntitiesList = new List<devDept.Eyeshot.Entities.Entity>();
                            // Anchor-to-anchor dimensions are matched by substring on
                            // LineTypeName, so any name that contains either marker counts. The
                            // list created on the line above is replaced here.
                            AnchorsEntitiesList = ViewportLayout_CBP.Entities.Where(e => Convert.ToBoolean(!String.IsNullOrEmpty(e.LineTypeName)
                             && (e.LineTypeName.Contains("EdgeXMinusAnchor2Anchor")
                                         || e.LineTypeName.Contains("EdgeYPlusAnchor2Anchor")))).ToList();

                            List<devDept.Eyeshot.Entities.Entity> EdgeEntitiesList = new List<devDept.Eyeshot.Entities.Entity>();

                            // Edge dimensions need an exact LineTypeName match with one of the
                            // four edge constants, and their labels are found through the same
                            // constants below.
                            EdgeEntitiesList = ViewportLayout_CBP.Entities.Where(e => Convert.ToBoolean(!String.IsNullOrEmpty(e.LineTypeName)
                                && (e.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus || e.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus
                                || e.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus || e.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus))).ToList();

                            // Finds the first dimension whose name contains both "BasePlate" and
                            // "Dim" and is neither the horizontal nor the vertical base plate
                            // dimension. A null field is compared as String.Empty, which excludes
                            // nothing because names here are never empty. Only the
                            // "Anchors-ToClose-BasePlate" case paints it.
                            var BasePlateDimEntity = ViewportLayout_CBP.Entities.FirstOrDefault(e => Convert.ToBoolean(!String.IsNullOrEmpty(e.LineTypeName)
                             && e.LineTypeName.Contains("BasePlate") && e.LineTypeName.Contains("Dim")
                             && e.LineTypeName != (BPHorizontalDim == null ? String.Empty : BPHorizontalDim.LineTypeName)
                             && e.LineTypeName != (BPVerticalDim == null ? String.Empty : BPVerticalDim.LineTypeName)));

                            List<Label> edgelst = new List<Label>();

                            // BeginInvoke queues the work on the UI dispatcher and returns at
                            // once. When this method is called from the UI thread, the queued
                            // checks run after it finishes, so the synchronous cases further down
                            // are painted first. The lists built above are captured, and edgelst
                            // is filled only inside the callback.
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // Labels are tied to dimensions through Uid: a label whose Uid
                                // equals a dimension's LineTypeName carries that dimension's
                                // displayed value.
                                edgelst = ViewportLayout_CBP.ActiveViewport.Labels.Where(e =>
                                            Convert.ToBoolean(!String.IsNullOrEmpty(e.Uid)
                                            && (e.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus
                                            || e.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus
                                            || e.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus
                                            || e.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus
                                            || e.Uid.Contains("EdgeXMinusAnchor2Anchor")
                                            || e.Uid.Contains("EdgeYPlusAnchor2Anchor")))).ToList();

                                // A code listed twice runs its case twice, which only repaints the
                                // same entities red. Codes not handled here fall through to
                                // default.
                                for (int i = 0; i < Globals.Default.ErrorList3D.Count; i++)
                                {
                                    string ErrorItem = Globals.Default.ErrorList3D[i];
                                    switch (ErrorItem)
                                    {
                                        case "Minimum-Anchor-Spacing":
                                            #region Code
                                            foreach (LinearDim entityItem in AnchorsEntitiesList)
                                            {

                                                // The first label with a matching Uid supplies the
                                                // value. A dimension without such a label is
                                                // skipped, because textObject stays null.
                                                List<Label> lbl = edgelst.Where(e => e.Uid == (entityItem != null ? entityItem.LineTypeName : string.Empty)).ToList();



                                                TextOnly textObject = lbl != null && lbl.Count > 0 ? lbl[0] as TextOnly : null;
                                                if (textObject != null)
                                                {
                                                    double dblText;
                                                    // TryParse leaves dblText at 0 when the label text
                                                    // is not a number. 0 is below any positive
                                                    // MinEdging, so such a label counts as too small.
                                                    Double.TryParse(textObject.Text, out dblText);
                                                    // Taken together, the branches paint the dimension
                                                    // red when design has more than one coordinate and
                                                    // the label value is below design.MinEdging.
                                                    // Geometry_CminGlobal only decides which branch does
                                                    // it. Example: label "85", MinEdging 100 and four
                                                    // coordinates give red whether CminGlobal is above
                                                    // or below MinSpacing, while label "120" stays
                                                    // black.
                                                    if (entityItem != null && design != null && design.Coordinates.Count > 1 && dblText < design.MinEdging && design.Geometry_CminGlobal < design.MinSpacing)
                                                    {
                                                        if (design.Geometry_CminGlobal >= design.MinSpacing && dblText < design.MinEdging)
                                                        {
                                                            entityItem.ColorMethod = colorMethodType.byEntity;
                                                            entityItem.Color = Color.Red;
                                                        }
                                                        if (design.Geometry_CminGlobal >= design.MinSpacing && dblText >= design.MinEdging)
                                                        {
                                                            entityItem.ColorMethod = colorMethodType.byEntity;
                                                            entityItem.Color = Color.Red;
                                                        }
                                                        if (dblText < design.MinEdging && design.Geometry_CminGlobal < design.MinSpacing)
                                                        {
                                                            entityItem.ColorMethod = colorMethodType.byEntity;
                                                            entityItem.Color = Color.Red;
                                                        }
                                                        if (design.Coordinates.Count > 1 && dblText < design.MinEdging)
                                                        {
                                                            entityItem.ColorMethod = colorMethodType.byEntity;
                                                            entityItem.Color = Color.Red;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (entityItem != null)
                                                        {
                                                            // The null-conditional makes a null design compare
                                                            // as false, so nothing is painted in that case.
                                                            if (design?.Coordinates.Count > 1)
                                                            {
                                                                if (dblText < design.MinEdging)
                                                                {
                                                                    entityItem.ColorMethod = colorMethodType.byEntity;
                                                                    entityItem.Color = Color.Red;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "Minimum-Edge-Distance":
                                            #region Code
                                            #region Find Labels
                                            // The four Is...Infinity flags decide which edge
                                            // dimensions go into ListDIms. The list only gates the
                                            // loop below: if all four edges are infinite it stays
                                            // empty and nothing is checked. Otherwise the loop
                                            // walks EdgeEntitiesList, not ListDIms.
                                            List<LinearDim> ListDIms = new List<LinearDim 
                                                >();
                                            if (!IsEdgeCxMinusInfinity)
                                            {
                                                ListDIms.Add(CxMinusEdgeDim);
                                            }
                                            if (!IsEdgeCxPlusInfinity)
                                            {
                                                ListDIms.Add(CxPlusEdgeDim);
                                            }
                                            if (!IsEdgeCyMinusInfinity)
                                            {
                                                ListDIms.Add(CyMinusEdgeDim);
                                            }
                                            if (!IsEdgeCyPlusInfinity)
                                            {
                                                ListDIms.Add(CyPlusEdgeDim);
                                            }
                                            #endregion

                                            #region Main Code
                                            if (ListDIms != null && ListDIms.Count > 0)
                                            {

                                                foreach (LinearDim DimItm in EdgeEntitiesList)
                                                {
                                                    // Each edge dimension is paired with its label by an
                                                    // exact match of Uid to LineTypeName.
                                                    List<Label> lbl = edgelst.Where(e =>
                                                    Convert.ToBoolean(!String.IsNullOrEmpty(e.Uid) && e.Uid == DimItm.LineTypeName)).ToList();
                                                    TextOnly textObject = lbl != null && lbl.Count > 0 ? lbl[0] as TextOnly : null;
                                                    // Labels that are empty or show the infinity symbol
                                                    // are skipped, so an edge drawn as unbounded is
                                                    // never painted here.
                                                    if (textObject != null && !string.IsNullOrEmpty(textObject.Text)
                                                    && !textObject.Text.Contains(DALRONO.TORMEREX.Shared.Constants.Const_Infinity_Symbol))
                                                    {
                                                        Double dblText;
                                                        // Text that does not parse leaves dblText at 0. That
                                                        // is below any positive MinSpacing, so it counts as
                                                        // too small.
                                                        Double.TryParse(textObject.Text, out dblText);
                                                        // Net effect: a labelled edge dimension turns red
                                                        // when design is not null and its value is below
                                                        // design.MinSpacing. The other terms and
                                                        // Geometry_SminGlobal only choose the branch.
                                                        // Example: label "45" with MinSpacing 60 gives red,
                                                        // while "75" stays black.
                                                        if (DimItm != null && design != null && design.Coordinates.Count > 1 && design.Geometry_SminGlobal < design.MinEdging && dblText < design.MinSpacing)
                                                        {
                                                            if (design.Geometry_SminGlobal >= design.MinEdging && dblText < design.MinSpacing)
                                                            {
                                                                DimItm.ColorMethod = colorMethodType.byEntity;
                                                                DimItm.Color = Color.Red;
                                                            }
                                                            if (dblText >= design.MinSpacing && design.Geometry_SminGlobal >= design.MinEdging)
                                                            {
                                                                DimItm.ColorMethod = colorMethodType.byEntity;
                                                                DimItm.Color = Color.Red;
                                                            }
                                                            if (dblText < design.MinSpacing)
                                                            {
                                                                DimItm.ColorMethod = colorMethodType.byEntity;
                                                                DimItm.Color = Color.Red;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // With a null design the lifted comparison is false,
                                                            // so nothing is painted.
                                                            if (dblText < design?.MinSpacing)
                                                            {
                                                                if (DimItm != null)
                                                                {
                                                                    DimItm.ColorMethod = colorMethodType.byEntity;
                                                                    DimItm.Color = Color.Red;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                            #endregion
                                            break;
                                        default:
                                            break;
                                    }

                                }
                            }));

                            #region Code



                            // This second pass runs synchronously and relies only on entities,
                            // class fields and Globals, not on labels.
                            if (Globals.Default.ErrorList3D != null)
                            {
                                for (int i = 0; i < Globals.Default.ErrorList3D.Count; i++)
                                {
                                    string ErrorItem = Globals.Default.ErrorList3D[i];
                                    switch (ErrorItem)
                                    {
                                        case "Anchors-ToClose-BasePlate":
                                            #region Code
                                            // Anchor points and plate coordinates come from
                                            // Globals.Default.PlateAndAnchorData. If either list
                                            // is null, the distance test is skipped.
                                            List<AnchorPoint> listAnchorPts = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;
                                            List<Point3D> listPlateCoordinates = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;

                                            // A circular plate marks only the vertical dimension.
                                            // If the shape is "Circle" but BPVerticalDim is null,
                                            // this condition fails and the coordinate test below
                                            // runs instead.
                                            if (LnPltShapeName == "Circle" && BPVerticalDim != null)
                                            {
                                                BPVerticalDim.ColorMethod = colorMethodType.byEntity;
                                                BPVerticalDim.Color = Color.Red;
                                            }
                                            else if (listPlateCoordinates != null)
                                            {
                                                // The loop stops at Count - 1, so the last plate
                                                // coordinate is never compared. A list with one
                                                // coordinate or none runs no comparison.
                                                for (int j = 0; j < listPlateCoordinates.Count - 1; j++)
                                                {
                                                    if (listAnchorPts != null)
                                                    {
                                                        for (int k = 0; k < listAnchorPts.Count; k++)
                                                        {
                                                            // Only X and Y are compared, through Point2D casts;
                                                            // Z plays no part.
                                                            double diffValX = Math.Abs(((Point2D)listPlateCoordinates[j]).X - ((Point2D)listAnchorPts[k]).X); // x difference 
                                                            double diffValY = Math.Abs(((Point2D)listPlateCoordinates[j]).Y - ((Point2D)listAnchorPts[k]).Y); // y difference
                                                            // The threshold is 1.2 times twice the anchor
                                                            // diameter, that is 2.4 × AnchorDiameter. Example:
                                                            // AnchorDiameter 12 gives 28.8, so a coordinate at X
                                                            // 100 and an anchor at X 75 (difference 25) turn the
                                                            // horizontal dimension red. Each axis is tested on
                                                            // its own, and any single coordinate and anchor pair
                                                            // is enough.
                                                            if (diffValX <= 1.2 * (AnchorDiameter * 2.0))
                                                            {
                                                                if (BPHorizontalDim != null)
                                                                {
                                                                    BPHorizontalDim.ColorMethod = colorMethodType.byEntity;
                                                                    BPHorizontalDim.Color = Color.Red;
                                                                }
                                                            }
                                                            if (diffValY <= 1.2 * (AnchorDiameter * 2.0))
                                                            {
                                                                if (BPVerticalDim != null)
                                                                {
                                                                    BPVerticalDim.ColorMethod = colorMethodType.byEntity;
                                                                    BPVerticalDim.Color = Color.Red;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // The other base plate dimension found earlier is
                                            // painted red whenever this code is present, whatever
                                            // the distance test found.
                                            if (BasePlateDimEntity != null)
                                            {
                                                BasePlateDimEntity.ColorMethod = colorMethodType.byEntity;
                                                BasePlateDimEntity.Color = Color.Red;
                                            }
                                            #endregion
                                            break;

                                        case "EdgeCxPlus-BasePlate":
                                            #region Code
                                            // The four edge cases compare paired distance fields
                                            // of this class. When the BM distance on a side is
                                            // smaller than the matching BP distance, the dimension
                                            // for that axis turns red: horizontal for X, vertical
                                            // for Y. The fields are read as they stand at call
                                            // time.
                                            if (BMXMaxDistance < BPXMaxDistance)
                                            {
                                                if (BPHorizontalDim != null)
                                                {
                                                    BPHorizontalDim.ColorMethod = colorMethodType.byEntity;
                                                    BPHorizontalDim.Color = Color.Red;
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "EdgeCxMinus-BasePlate":
                                            #region Code
                                            if (BMXMinDistance < BPXMinDistance)
                                            {
                                                if (BPHorizontalDim != null)
                                                {
                                                    BPHorizontalDim.ColorMethod = colorMethodType.byEntity;
                                                    BPHorizontalDim.Color = Color.Red;
                                                }
                                            }
                                            #endregion
                                            break;

                                        case "EdgeCyPlus-BasePlate":
                                            #region Code
                                            if (BMYMaxDistance < BPYMaxDistance)
                                            {
                                                if (BPVerticalDim != null)
                                                {
                                                    BPVerticalDim.ColorMethod = colorMethodType.byEntity;
                                                    BPVerticalDim.Color = Color.Red;
                                                }
                                            }
                                            #endregion
                                            break;

                                        case "EdgeCyMinus-BasePlate":
                                            #region Code
                                            if (BMYMinDistance < BPYMinDistance)
                                            {
                                                if (BPVerticalDim != null)
                                                {
                                                    BPVerticalDim.ColorMethod = colorMethodType.byEntity;
                                                    BPVerticalDim.Color = Color.Red;
                                                }
                                            }
                                            #endregion
                                            break;

                                        case "BaseMaterialThickness":
                                            #region Code
                                            // The thickness and stand-off cases look up one entity
                                            // by exact LineTypeName and paint the first match, and
                                            // do nothing if none exists. The match may be of any
                                            // entity type, so the reset at the top clears it only
                                            // when it is a LinearDim.
                                            var BaseMaterialDim = ViewportLayout_CBP.Entities.FirstOrDefault(e => e.LineTypeName == "BmHeightDim");
                                            if (BaseMaterialDim != null)
                                            {
                                                BaseMaterialDim.ColorMethod = colorMethodType.byEntity;
                                                BaseMaterialDim.Color = Color.Red;
                                            }
                                            #endregion
                                            break;

                                        case "BasePlateThickness":
                                            #region Code
                                            var BasePlateDim = ViewportLayout_CBP.Entities.FirstOrDefault(e => e.LineTypeName == "BpHeightDim");
                                            if (BasePlateDim != null)
                                            {
                                                BasePlateDim.ColorMethod = colorMethodType.byEntity;
                                                BasePlateDim.Color = Color.Red;
                                            }
                                            #endregion
                                            break;

                                        case "StandOffDim":
                                            #region Code
                                            var StandOffDim = ViewportLayout_CBP.Entities.FirstOrDefault(e => e.LineTypeName == "StandOffDim");
                                            if (StandOffDim != null)
                                            {
                                                StandOffDim.ColorMethod = colorMethodType.byEntity;
                                                StandOffDim.Color = Color.Red;
                                            }
                                            #endregion
                                            break;
                                        // Codes handled only by the dispatcher callback, such as
                                        // "Minimum-Anchor-Spacing", land here and are ignored in
                                        // this pass.
                                        default:
                                            break;
                                    }
                                }
                            }
                            #endregion

                        }

                    }
                }

            }
            catch (devDept.EyeshotException ex)
            {
                // The error is logged asynchronously and then swallowed. Colors changed before the
                // failure stay as they are.
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValidationForUI() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TriggerValidationForUI(): ", ex);
            }

        }

        #endregion

        #region Dimension Caliculations


        #region Edge Distance With BasePlate Coordinates

        //calculate base plate coordinates distance from X axis
        public double DistanceFromXAxis(Entity e)
        {
            // Returns the signed gap between the entity's bounding box and the X axis. It gives
            // the lowest Y when the box lies wholly above the axis, the highest Y when it lies
            // wholly below, and 0 when it touches or straddles the axis. Examples: Y from 20 to 50
            // gives 20, Y from -40 to -10 gives -10, and Y from -5 to 30 gives 0.
            try
            {
                // A null entity or a null BoxMin falls through to the final return of 0.
                if (e != null)
                {
                    if (e.BoxMin != (Point3D)null)
                    {
                        // The variable named xVal holds a Y coordinate, because distance from the
                        // X axis is measured along Y.
                        double xVal = ((Point2D)e.BoxMin).Y;
                        if (xVal > 0.0)
                        {
                            return xVal;
                        }
                        else
                        {
                            // Reached when BoxMin.Y is 0 or below; only a box whose top is also
                            // below the axis returns a value here.
                            double xValtoMax = ((Point2D)e.BoxMax).Y;
                            if (xValtoMax < 0.0)
                            {
                                return xValtoMax;
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DistanceFromXAxis() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DistanceFromXAxis(): ", ex);
            }

            // 0 is returned for a box that straddles the axis, for a missing box and after a
            // logged exception alike, so callers cannot tell these apart from the value.
            return 0;
        }
        //calculate base plate coordinates distance fromY axis
        public double DistanceFromYAxis(Entity e)
        {
            // Mirror of DistanceFromXAxis along X. It gives the lowest X when the box lies wholly
            // to the right of the Y axis, the highest X when it lies wholly to the left, and 0
            // otherwise. Example: X from -30 to -12 gives -12, and X from -3 to 8 gives 0.
            try
            {
                if (e != null)
                {
                    if (e.BoxMin != (Point3D)null)
                    {
                        // As in DistanceFromXAxis, only BoxMin is null-checked before BoxMax is
                        // read further down.
                        double xVal = ((Point2D)e.BoxMin).X;
                        if (xVal > 0.0)
                        {
                            return xVal;
                        }
                        else
                        {
                            double xValtoMax = ((Point2D)e.BoxMax).X;
                            if (xValtoMax < 0.0)
                            {
                                return xValtoMax;
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DistanceFromYAxis() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DistanceFromYAxis(): ", ex);
            }
            // The same shared 0 result covers straddling, missing and failed cases.
            return 0;
        }
        #endregion

        #endregion

        #endregion
    }
}
