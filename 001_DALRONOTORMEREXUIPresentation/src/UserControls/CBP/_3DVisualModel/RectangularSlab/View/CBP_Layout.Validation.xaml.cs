/*
 * Runs one named check on the 3D layout and reports the result. Validate switches on the component
 * name. Geometric cases test anchor footprints against the profile, the profile against the base
 * plate, and the base plate against the base-material edges. Standoff cases test the standoff
 * distance against nut and washer sizes. The remaining cases copy one input from the shared
 * rectangular slab business object into a field of this control. Results go out through
 * TriggerValidationAlert, error keys in Globals.Default.ErrorList3D and Messenger messages; when
 * the FEAEnabled app setting is "true", a failed check or a set GS/SD heat-map flag also disables
 * the thickness toolbar button.
 */
#region List of Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Shared;
using Point = System.Windows.Point;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Configuration;
using DevExpress.XtraPrinting;
using RectangularSlabLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

#endregion List of UsIngs

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public partial class CBP_Layout
    {
    #region Validation
    /// <summary>
    /// Component is matched against PresentationProperties names or fixed strings such as
    /// "ANCHOR-2-PROFILE"; an unmatched name runs no case and only falls through to the NoBP copy
    /// at the end.
    /// </summary>
    private void Validate(string Component)
    {
        try
        {
            // Starts as valid, so any case that never clears it reports success to
            // TriggerValidationAlert.
            bool flag = true;
            switch (Component)
            {
                // The two guarded cases for SINGLE_ANCHOR_NO_BP are complementary, so exactly one
                // matches: a single anchor with no base plate raises both warning flags, anything
                // else clears only the strength warning and leaves IsAnchoronBasePlateforWarning
                // as it was. Neither case calls TriggerValidationAlert.
                case nameof(PresentationProperties.SINGLE_ANCHOR_NO_BP) when NoBP && TempAnchorPointsList.Count == 1:
                    Globals.Default.IsAnchoronBasePlateforWarning = true;
                    Globals.Default.IsStrength_SingleAnchor_NoBP_forWarning = true;
                    break;
                // Only the strength warning is reset here, so the anchor-on-base-plate warning is
                // cleared elsewhere, if at all.
                case nameof(PresentationProperties.SINGLE_ANCHOR_NO_BP) when !NoBP || TempAnchorPointsList.Count != 1:
                    Globals.Default.IsStrength_SingleAnchor_NoBP_forWarning = false;
                    break;
                case "ANCHOR-2-PROFILE":
                    {
                        // The inner handlers below catch only index and null errors from this
                        // case; any other exception reaches the outer handlers at the end of the
                        // method.
                        try
                        {

                            var anchorPoints = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;

                            // The whole overlap test is skipped unless anchor points, the profile
                            // mesh and the beam profile points all exist; flag then stays true and
                            // a passing alert is still sent at the end of the case.
                            if (anchorPoints != null && ProfileMesh != null && Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.plateData != null && Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints != null)
                            {
                                // Family 0 and the plain anchor diameter are the defaults, and
                                // they are kept for shear-lug inserts and for anchors that match
                                // neither branch below.
                                var anchorType = 0;
                                var anchorDiameter = AnchorDiameter;
                                // The effective footprint is widened from the bare anchor diameter
                                // only when the selected insert family is not shear lugs, or when
                                // no insert family is selected.
                                if (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType == null || RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType.InsertFamilyId != (int)DALRONO.TORMEREX.BusinessLogic.PresentationErrors.InsertFamilyType.Shearlugs)
                                {
                                    // Non cast-in-place hex-head anchors with a positive washer
                                    // outer diameter use that washer diameter as the footprint, so
                                    // the washer, not the rod, is tested against the profile.
                                    if (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.BusinessLogic.PresentationErrors.AnchorFamilyType.Hex_Head_Bolts_CastinPlace && WasherOD > 0)
                                    {
                                        anchorDiameter = WasherOD;
                                        anchorType = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID;
                                    }
                                    else if ((WidthAcrossCorners > 0 && NutHeight > 0 && WasherThickness == 0.0) || (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.BusinessLogic.PresentationErrors.AnchorFamilyType.Hex_Head_Bolts_CastinPlace || RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.BusinessLogic.PresentationErrors.AnchorFamilyType.Hex_Head_Bolts_post_installed)))
                                    {
                                        // Hex-head bolts, and nuts with no washer, use the width
                                        // across the corners, which is the widest extent of the
                                        // hex nut. With no anchor selected the family stays 0.
                                        anchorDiameter = WidthAcrossCorners;
                                        anchorType = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorFamilyID ?? 0;
                                    }

                                }

                                // The first anchor that overlaps the profile stops the loop
                                // through a break, so flag false means at least one anchor
                                // conflicts, and the later anchors are not tested.
                                for (int anc = 0; anc < anchorPoints.Count; anc++)
                                    {
                                        // Copies the anchor position into an Eyeshot point; it is
                                        // then re-projected to a fixed depth for the inside test
                                        // below.
                                        var tempAnchorPointsFE = new devDept.Geometry.Point3D(0, 0, 0);
                                        tempAnchorPointsFE.X = anchorPoints[anc].X;
                                        tempAnchorPointsFE.Y = anchorPoints[anc].Y;
                                        tempAnchorPointsFE.Z = anchorPoints[anc].Z;

                                        //Point to Face Intersection
                                        if (ProfileMesh != null && ProfileMesh.IsPointInside(new devDept.Geometry.Point3D(tempAnchorPointsFE.X, tempAnchorPointsFE.Y, -0.20 * ScaleFactor)))
                                        {
                                            // The anchor centre, projected to z = -0.20 *
                                            // ScaleFactor, lies inside the profile mesh, so the
                                            // anchor sits within the profile section itself.
                                            flag = false;
                                            // GR Analysis enabled from config
                                            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                                            {
                                        // Because flag was just cleared, this branch always runs
                                        // when FEA is enabled: it marks the profile-overlap
                                        // heat-map state, disables the thickness button and tells
                                        // subscribers to optimized thickness that the thickness
                                        // status changed.
                                        if (flag == false || IsHeatMapButtonDisableGS == true || IsHeatMapButtonDisableSD == true)
                                        {
                                            IsHeatMapButtonDisableProfileOverLap = true;
                                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[(int)FEButtons.Thickness].Enabled = false;
                                            Messenger.Default.Send<FEAStatus>(FEAStatus.Thickness, "OptimizedThickness");
                                                    // This break and the one after the FEA block both
                                                    // leave the anchor loop, not the switch, so control
                                                    // continues to the log line and the alert.
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                        else
                                        {
                                        // Reset for every anchor that is not inside the profile,
                                        // so after a full loop with no overlap the profile-overlap
                                        // heat-map state ends cleared.
                                        IsHeatMapButtonDisableProfileOverLap = false;
                                    }

                                    devDept.Eyeshot.Entities.Region anchorRegion = null;
                                    // Anchors slotted along either axis get an oval footprint; all
                                    // other anchors get a circle. For example, a washer diameter
                                    // of 1.5 gives a circle radius of 0.75.
                                    if (anchorPoints[anc].m_bIsSlottAlongX || anchorPoints[anc].m_bIsSlottAlongY)
                                    {
                                            anchorRegion = Utilities.CreateOvalAnchorRegion(anchorPoints[anc], anchorDiameter, RotateBasePlane);                                            
                                    }
                                    else
                                    {

                                        // The circular region also takes the anchor family and the
                                        // selected profile type name, so its shape can depend on
                                        // the fitting and the profile, not only on the diameter.
                                        anchorRegion = Utilities.CreateCircularAnchorRegion(new DALRONO.TORMEREX.Shared.PointXY(anchorPoints[anc].X, anchorPoints[anc].Y), anchorDiameter * 0.50, RotateBasePlane, anchorType, RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedProfileType.EngName);
                                    }
                                    //Anchor and Profile Intersection

                                    if (ProfileEntity.ProfileRegion != null && anchorRegion != null)
                                    {
                                        // Second test: even when the centre is outside the
                                        // profile, the footprint region must not overlap the
                                        // profile region. This catches washers or nuts that reach
                                        // into the profile.
                                        if (Utilities.DoRegionIntersect(ProfileEntity.ProfileRegion, anchorRegion))
                                        {
                                            // Same handling as the point-inside case: the check
                                            // fails, and with FEA enabled the thickness button is
                                            // disabled and the status message is sent before the
                                            // loop stops.
                                            flag = false;
                                            // GR Analysis enabled from config
                                            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                                            {
                                        if (flag == false || IsHeatMapButtonDisableGS == true || IsHeatMapButtonDisableSD == true)
                                        {
                                            IsHeatMapButtonDisableProfileOverLap = true;
                                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[(int)FEButtons.Thickness].Enabled = false;
                                            Messenger.Default.Send<FEAStatus>(FEAStatus.Thickness, "OptimizedThickness");
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                        else
                                        {
                                        // A footprint that is clear of the profile clears the
                                        // overlap heat-map state; a later overlapping anchor sets
                                        // it again before the loop stops.
                                        IsHeatMapButtonDisableProfileOverLap = false;
                                    }
                                }
                                    }//for anc




                                    // Logged after the loop whether it finished or stopped early,
                                    // so the count is the total number of anchor points, not the
                                    // number tested.
                                    applicationLogger.InfoAsync("Anchor-2-Profile: anchorPoints count after loop :" + anchorPoints.Count.ToString());

                                }
                            // Sends the combined result of both overlap tests for all tested
                            // anchors under the "ANCHOR-2-PROFILE" name.
                            TriggerValidationAlert(Component, flag);
                            break;
                        }
                    catch (ArgumentOutOfRangeException ex) //This is only for suppressing index out of range exception
                    {
                        // Breaking here skips TriggerValidationAlert, so an index error leaves the
                        // earlier alert state for this component unchanged.
                        applicationLogger.ErrorAsync("Anchor-2-Profile Error: Index out of range : ", ex);
                        break;
                    }
                    catch (NullReferenceException exEx) //This is only for suppressing Null Reference exception
                    {
                        // As with the index case, a null reference only logs, and no alert is
                        // raised for this run.
                        applicationLogger.ErrorAsync("Anchor-2-Profile Error: Null reference exception: ", exEx);
                        break;
                    }
                }
                // The profile must sit on the base plate; the check is skipped when there is no
                // base plate or no profile mesh, and flag then stays true.
                case "PROFILE-2-PLATE":
                    {
                    // Used to highlight Extend Plate button of Profile to Plate, when profile outer plane within base plate
                    IsHeatMapButtonDisableProfileToPlate = false;

                    if (ProfileMesh != null && !NoBP)
                        {
                            // The two extend offsets are passed together with both meshes, so a
                            // profile that sits within the plate only after those offsets still
                            // passes.
                            if (Utilities.CheckProfileOnPlate(profileOffsetForProfileExtend,basePlateOffsetForProfileExtend, ProfileMesh, BPMeshForValidation) == false)
                            {
                                flag = false;
                            // Highlight Extend Plate button
                            IsHeatMapButtonDisableProfileToPlate = true;
                            }
                        }
                    // GR Analysis enabled from config
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                        {
                            // With FEA enabled, a failure here or an existing GS/SD heat-map flag
                            // disables the thickness button. The break leaves the case before the
                            // reset below, so the Extend Plate highlight stays set.
                            if ((IsHeatMapButtonDisableProfileToPlate == true || IsHeatMapButtonDisableGS == true || IsHeatMapButtonDisableSD == true))
                                {
                                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[(int)FEButtons.Thickness].Enabled = false;
                                   Messenger.Default.Send<FEAStatus>(FEAStatus.Thickness, "OptimizedThickness");
                                // The alert is sent here because the break that follows skips the
                                // alert at the end of the case.
                                TriggerValidationAlert(Component, flag);
                                break;
                                }

                            }
                    // Remove Highlight Extend Plate button   
                    IsHeatMapButtonDisableProfileToPlate = false;
                    // Reached when FEA is disabled or nothing blocks the thickness analysis; the
                    // highlight was cleared just above, and the alert carries the flag from the
                    // plate test.
                    TriggerValidationAlert(Component, flag);
                    break;
                    }
                // Compares each base-plate extent with the distance to the matching base-material
                // edge, one side at a time. Results are reported only through ErrorList3D keys and
                // ValidationForUiComplete messages; this case does not call
                // TriggerValidationAlert.
                case "PLATE-2-BM":
                {
                    IsHeatMapButtonDisablePlateToBM = false;
                    // Without a base plate there is nothing to compare, so the case only clears
                    // the heat-map state and breaks at its end.
                    if (!NoBP)
                    {
                        // An edge flagged as infinite has no limit on that side, so both its
                        // comparison and its error key are skipped, and any key set by an earlier
                        // run is left as it was.
                        if (!IsEdgeCxPlusInfinity)
                        {
                            // The plate passes the +X edge when the base material reaches less far
                            // than the plate. For example, BMXMaxDistance 10 and BPXMaxDistance 12
                            // adds "EdgeCxPlus-BasePlate"; 12 against 12 passes and removes the
                            // key.
                            if (BMXMaxDistance < BPXMaxDistance)
                            {
                                // The Contains test keeps each key in the list at most once,
                                // however often validation runs.
                                if ((Globals.Default.ErrorList3D != null) && (!Globals.Default.ErrorList3D.Contains("EdgeCxPlus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Add("EdgeCxPlus-BasePlate");
                                }
                                flag = false;
                                IsHeatMapButtonDisablePlateToBM = true;
                            }
                            else
                            {
                                if ((Globals.Default.ErrorList3D != null) && (Globals.Default.ErrorList3D.Contains("EdgeCxPlus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Remove("EdgeCxPlus-BasePlate");
                                }
                            }
                            // Each edge sends its own completion message, so listeners can refresh
                            // the error display after every side that was tested.
                            Messenger.Default.Send<PresentationProperties>((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                        }

                        // Same rule for the −X side, using the min distances and the
                        // "EdgeCxMinus-BasePlate" key.
                        if (!IsEdgeCxMinusInfinity)
                        {
                            if (BMXMinDistance < BPXMinDistance)
                            {
                                if ((Globals.Default.ErrorList3D != null) && (!Globals.Default.ErrorList3D.Contains("EdgeCxMinus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Add("EdgeCxMinus-BasePlate");
                                }
                                flag = false;
                                IsHeatMapButtonDisablePlateToBM = true;
                            }
                            else
                            {
                                if ((Globals.Default.ErrorList3D != null) && (Globals.Default.ErrorList3D.Contains("EdgeCxMinus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Remove("EdgeCxMinus-BasePlate");
                                }
                            }
                            Messenger.Default.Send<PresentationProperties>((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                        }

                        // Same rule for the +Y side, with its own "EdgeCyPlus-BasePlate" key.
                        if (!IsEdgeCyPlusInfinity)
                        {
                            if (BMYMaxDistance < BPYMaxDistance)
                            {
                                if ((Globals.Default.ErrorList3D != null) && (!Globals.Default.ErrorList3D.Contains("EdgeCyPlus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Add("EdgeCyPlus-BasePlate");
                                }
                                flag = false;
                                IsHeatMapButtonDisablePlateToBM = true;
                            }
                            else
                            {
                                if ((Globals.Default.ErrorList3D != null) && (Globals.Default.ErrorList3D.Contains("EdgeCyPlus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Remove("EdgeCyPlus-BasePlate");
                                }
                            }
                            Messenger.Default.Send<PresentationProperties>((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                        }

                        // Same rule for the −Y side, with the "EdgeCyMinus-BasePlate" key.
                        if (!IsEdgeCyMinusInfinity)
                        {
                            if (BMYMinDistance < BPYMinDistance)
                            {
                                if ((Globals.Default.ErrorList3D != null) && (!Globals.Default.ErrorList3D.Contains("EdgeCyMinus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Add("EdgeCyMinus-BasePlate");
                                }
                                flag = false;
                                IsHeatMapButtonDisablePlateToBM = true;
                            }
                            else
                            {
                                if ((Globals.Default.ErrorList3D != null) && (Globals.Default.ErrorList3D.Contains("EdgeCyMinus-BasePlate")))
                                {
                                    Globals.Default.ErrorList3D.Remove("EdgeCyMinus-BasePlate");
                                }
                            }
                            Messenger.Default.Send<PresentationProperties>((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                        }


                        // When all four edges are infinite no side was compared, so the FEA step
                        // below is skipped. The heat-map state stays cleared from the start of the
                        // case.
                        if (IsEdgeCxPlusInfinity && IsEdgeCxMinusInfinity && IsEdgeCyPlusInfinity && IsEdgeCyMinusInfinity)
                            break;
                    // GR Analysis enabled from config
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                        {
                        // Any edge failure, or an existing GS/SD flag, disables the thickness
                        // button. The break keeps IsHeatMapButtonDisablePlateToBM set instead of
                        // clearing it below.
                        if ((IsHeatMapButtonDisablePlateToBM == true || IsHeatMapButtonDisableGS == true || IsHeatMapButtonDisableSD == true))
                            {
                                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[(int)FEButtons.Thickness].Enabled = false;
                            Messenger.Default.Send<FEAStatus>(FEAStatus.Thickness, "OptimizedThickness");
                            break;
                            }
                        }
                        // Remove Highlight Extend Plate button
                        IsHeatMapButtonDisablePlateToBM = false;

                        break;
                    }

                    // Reached only when NoBP is set, after the heat-map state was cleared at the
                    // top of the case.
                    break;
                }
                // Both the stand-off condition and the stand-off dimension run the same distance
                // check.
                case nameof(PresentationProperties.STAND_OFF_CONDITION):
                case nameof(PresentationProperties.StandOffDim):
                {
                    // The stand-off rules apply only to the two horizontal-connection presets; any
                    // other preset leaves this case with no alert.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.HorizontalConnect_HSS_Body || Globals.Default.SelectedDesignPreset == DesignPresets.HorizontalConnect_Rolled_Body)
                    {
                        StandoffType selectedFitting = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedStandoffType;
                        // When stand-off is not permitted for the current business object, no
                        // fitting rule runs and no alert is raised.
                        if (WarningsandRemarksforReport.GetStandOffPermission(RectangularSlabLogic.Instance._rectangularSlabBusinessObject) == true)
                        {
                            switch (selectedFitting.Value)
                            {
                                // Each fitting case adds or removes the single "StandOffDim" key,
                                // so the error list reflects only the most recent stand-off check.
                                case (int)Fittings.SingleStandOffwithShimPlates://choosingSingle Standoff with shim plates
                                    {
                                        // Anchors with type id 2 skip this rule entirely, with no
                                        // change to ErrorList3D and no alert.
                                        if (!(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID == 2))
                                        {

                                            // The minimum room is two nuts plus two washers,
                                            // rounded to three decimals. For example, NutHeight
                                            // 0.5 and WasherThickness 0.125 give 1.25.
                                            double StroungStandOfMin = Math.Round((2 * NutHeight) + (2 * WasherThickness), 3);
                                            // Valid only between that minimum and the upper limit
                                            // from Constants.StandOffValue(), both ends included.
                                            if (StandOffDistance >= StroungStandOfMin && StandOffDistance <= Constants.StandOffValue())
                                            {
                                                if (Globals.Default.ErrorList3D != null && (Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                                {
                                                    Globals.Default.ErrorList3D.Remove("StandOffDim");
                                                }
                                                flag = true;
                                            }
                                            else
                                            {
                                                if (Globals.Default.ErrorList3D != null && (!Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                                {
                                                    Globals.Default.ErrorList3D.Add("StandOffDim");
                                                }
                                                flag = false;
                                            }
                                            Messenger.Default.Send<PresentationProperties>((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                                            TriggerValidationAlert(Component, flag);
                                             break;
                                        }
                                        // Reached only for type-2 anchors after the inner block
                                        // was skipped.
                                        break;
                                    }
                                case (int)Fittings.SingleStandOffwithoutShimPlates://choosingSingle Standoff without shim plates
                                    {
                                        if (!(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID == 2))
                                        {

                                            // Without shim plates one nut and one washer are
                                            // enough. With the same sizes as above the minimum is
                                            // 0.625.
                                            double EconStroungStandOfMin = Math.Round(NutHeight + WasherThickness, 3);
                                            if (StandOffDistance >= EconStroungStandOfMin && StandOffDistance <= Constants.StandOffValue())
                                            {
                                                if (Globals.Default.ErrorList3D != null && (Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                                {
                                                    Globals.Default.ErrorList3D.Remove("StandOffDim");
                                                }
                                                flag = true;
                                            }
                                            else
                                            {
                                                if (Globals.Default.ErrorList3D != null && (!Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                                {
                                                    Globals.Default.ErrorList3D.Add("StandOffDim");
                                                }
                                                flag = false;
                                            }
                                            Messenger.Default.Send<PresentationProperties>((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                                            TriggerValidationAlert(Component, flag);
                                            break;
                                        }
                                        break;
                                    }
                                // This case runs for every anchor type; type 2 changes only which
                                // branch applies, not whether the check runs.
                                case (int)Fittings.ClampandSingleStandOff: //Checking Clamp and Single StandOff Limits
                                    {
                                        double ClampMin = Math.Round(NutHeight + WasherThickness, 3);
                                        // The clamp minimum never drops below 0.75 * ScaleFactor.
                                        // For example, 0.625 with ScaleFactor 1 becomes 0.75.
                                        if (ClampMin <= 0.75 * ScaleFactor) ClampMin = 0.75 * ScaleFactor;
                                        // A second, stricter minimum of two nuts and two washers,
                                        // which applies only when a clamp is required.
                                        double ClampAndStroungStandOfMin = Math.Round((2 * NutHeight) + (2 * WasherThickness), 3);
                                        // Decided by the report warning rules from the current
                                        // business object; it selects whether the stricter range
                                        // below replaces the first result.
                                        bool ClampRequired = WarningsandRemarksforReport.GetClamingRequired(RectangularSlabLogic.Instance._rectangularSlabBusinessObject);



                                        // First pass: a distance from ClampMin to 6 * ScaleFactor
                                        // clears the key and passes. Outside that range both
                                        // remaining branches add the key and fail, whatever the
                                        // anchor type.
                                        if (StandOffDistance >= ClampMin && StandOffDistance <= 6 * ScaleFactor)
                                        {

                                            if (Globals.Default.ErrorList3D != null && (Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                            {
                                                Globals.Default.ErrorList3D.Remove("StandOffDim");
                                            }
                                            flag = true;
                                        }
                                        else if (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID != 2)
                                        {
                                            if (Globals.Default.ErrorList3D != null && (!Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                            {
                                                Globals.Default.ErrorList3D.Add("StandOffDim");
                                            }
                                             flag = false;
                                        }
                                        else
                                        {
                                            if (Globals.Default.ErrorList3D != null && (!Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                            {
                                                Globals.Default.ErrorList3D.Add("StandOffDim");
                                            }
                                            flag = false;
                                        }
                                         // Second pass, only for anchors not of type 2 that need a
                                         // clamp, overrides the first. With NutHeight 0.5,
                                         // WasherThickness 0.125, ScaleFactor 1 and a distance of
                                         // 1.0, the first pass succeeds (0.75 ≤ 1.0 ≤ 6), but this
                                         // pass needs at least 1.25, so the key is added and the
                                         // check fails.
                                         if (StandOffDistance >= ClampAndStroungStandOfMin
                                        && StandOffDistance <= Constants.StandOffValue() && !(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID == 2) && ClampRequired == true)
                                        {

                                            if (Globals.Default.ErrorList3D != null && (Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                            {
                                                Globals.Default.ErrorList3D.Remove("StandOffDim");
                                            }
                                            flag = true;
                                        }
                                        else if (!(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID == 2) && ClampRequired == true)
                                        {

                                            if (Globals.Default.ErrorList3D != null && (!Globals.Default.ErrorList3D.Contains("StandOffDim")))
                                            {
                                                Globals.Default.ErrorList3D.Add("StandOffDim");
                                            }
                                            flag = false;
                                        }
                                        // Sent after both passes, so listeners see the final state
                                        // of "StandOffDim".
                                        Messenger.Default.Send<PresentationProperties>((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                                        TriggerValidationAlert(Component, flag);
                                        break;
                                    }
                                // No stand-off and double stand-off with grout share one rule: any
                                // stand-off distance other than exactly zero fails.
                                case (int)Fittings.NoStandoff:
                                case (int)Fittings.DoubleStandOffwithGrout://choosingNo or Double StandOff
                                    {
                                        if (!(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID == 2))
                                        {
                                            // Compares for exact equality with zero, so even a
                                            // tiny non-zero distance fails. This case does not
                                            // touch ErrorList3D.
                                            if (StandOffDistance == 0)
                                                flag = true;
                                            else
                                                flag = false;
                                            TriggerValidationAlert(Component, flag);
                                        }
                                        break;
                                    }
                                // Any other fitting value runs no check and raises no alert.
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                }
                // Each value case from here on stores the current input in a field of this control
                // and reports with flag still true; none of them rejects a value.
                case nameof(PresentationProperties.SAFETYFACTOR):
                    safetyfactor =RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SafetyFactor ;
                    TriggerValidationAlert(Component, flag);
                    break;
                    
                case nameof(PresentationProperties.BasePlateThickness):
                {
                    // The thickness is cached first so the range checks below use the current
                    // input.
                    _basePlateThickness = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.BasePlateThickness;
                    var isValidBasePlateThickness = true;
                    IsHeatMapButtonDisableBasePlateThickness = false;

                    // Set Flag false for empty value
                    if (BPMesh != null)
                    {
                        // A missing plate shape gives null, which is not "None", so the thickness
                        // checks still apply when no shape is selected.
                        if (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape?.EngName != "None" && _basePlateThickness <= 0)
                        {
                            isValidBasePlateThickness = false;
                        }
                    }

                    if (BPMesh != null)
                    {
                        // Valid thickness must lie between BPThicknessMinLimit and
                        // BPThicknessMaxLimit, both ends included; a shape of "None" skips the
                        // range test.
                        if (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape?.EngName != "None")
                        {
                            // Set Flag false if value is not in the Base Plate thickness range
                            if (_basePlateThickness < Constants.BPThicknessMinLimit() || _basePlateThickness > Constants.BPThicknessMaxLimit())
                            {
                                isValidBasePlateThickness = false;
                            }
                        }
                    }

                    // GR Analysis enabled from config
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        // isValidBasePlateThickness only drives the heat-map state and the
                        // thickness button; the alert below still receives flag, which this case
                        // leaves true.
                        if (!isValidBasePlateThickness || IsHeatMapButtonDisableGS == true || IsHeatMapButtonDisableSD == true)
                        {
                            IsHeatMapButtonDisableBasePlateThickness = true;
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[(int)FEButtons.Thickness].Enabled = false;
                            Messenger.Default.Send<FEAStatus>(FEAStatus.Thickness, "OptimizedThickness");
                        }
                    }
                    // Nothing in this case clears IsHeatMapButtonDisableBasePlateThickness after
                    // FEA runs, so it stays set until the next run of this case resets it at the
                    // top.
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.BASEPLATESTRENGTH):
                {
                    _strength = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.Strength;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                // Unlike the other value cases, the angle result is passed on as the alert flag,
                // so a failed angle check reports as invalid.
                case nameof(PresentationProperties.BASEPLATE_MINIMUM_ANGLE):
                {
                    flag = Utilities.ValidateBasePlateAngle();
                    IsHeatMapButtonDisableBPMinAngle = false;
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        // A failed angle, or an existing GS/SD flag, marks the angle heat-map
                        // state and disables the thickness button, matching the other geometric
                        // cases.
                        if ((IsHeatMapButtonDisableGS == true || IsHeatMapButtonDisableSD == true || flag == false))
                        {
                            IsHeatMapButtonDisableBPMinAngle = true;
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[(int)FEButtons.Thickness].Enabled = false;
                            Messenger.Default.Send<FEAStatus>(FEAStatus.Thickness, "OptimizedThickness");
                        }
                    }
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.LONGTERM):
                {
                    longTerm = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.LongTerm;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
             case nameof(PresentationProperties.SHORTTERM):
                {
                    shortTerm = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.ShortTerm;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                // Only the −X edge distance is cached here; the other edge distances are not
                // updated by this method.
                case nameof(PresentationProperties.EdgeCXMinus):
                {
                    _edgeCxMinus = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.EdgeCxMinus;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.MomentXAxis):
                {
                    _momentXAxis = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.MomentXAxis;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.MomentYAxis):
                {
                    _momentYAxis = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.MomentYAxis;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.MomentZAxis):
                {
                    _momentZAxis = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.MomentZAxis;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                
                case nameof(PresentationProperties.COVEREDGE):
                {
                    _coverEdge = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.CoverEdge;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.COVERBASE):
                {
                    _coverBase = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.CoverBase;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.ELASTICMODULUS):
                {
                    elasticmodulus = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.ElasticityModulus;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.POISSONSRATIO):
                {
                    poissonsRatio = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.PoissonsRatio;
                    TriggerValidationAlert(Component, flag);
                    break;
                }

                case nameof(PresentationProperties.ROTATION):
                {
                    _rotation = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.Rotation;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.SUSTAINEDLOADN):
                {
                        _sustainedLoadN = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SustainedLoadN;
                        TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.STRENGTH):
                {
                    // The base-material strength is stored together with the selected material
                    // type, so both stay in step for later use.
                    strength = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.BaseMaterialStrength;
                    selectedType = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedBaseMaterialType;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                    case nameof(PresentationProperties.YIELDSTRENGTH):
                {
                    // Reads the same Strength property that the BASEPLATESTRENGTH case stores in
                    // _strength, so both fields hold the same value after their cases run.
                    yieldstrength =   RectangularSlabLogic.Instance._rectangularSlabBusinessObject.Strength;
                    TriggerValidationAlert(Component, flag);
                    break;
                }

                case nameof(PresentationProperties.LOADREVERSALX):
                {
                    _loadReversalX = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.LoadReversalX;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.LOADREVERSALY):
                {
                    _loadReversalY = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.LoadReversalY;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
                case nameof(PresentationProperties.GROUTSTRENGTH):
                {
                    _groutStrength = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.GroutStrength;
                    TriggerValidationAlert(Component, flag);
                    break;
                }
            }
        }
        catch (devDept.EyeshotException ex) // Exception Handling in Validation
        {
            // Eyeshot exceptions are caught first so they are logged with their own prefix; any
            // other exception falls to the general handler. Either way no alert is raised for the
            // run.
            applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function Validate() : ", ex);
        }
        catch (Exception ex) // Exception Handling in Validation
        {
            applicationLogger.ErrorAsync("CBP - Error in function Validate(): ", ex);
        }
        // Runs after every case and after a handled exception, so the shared NoBP global always
        // matches this control's value once validation returns.
        Globals.Default.NoBP = NoBP;
    }

    #endregion Validation
    }
}
