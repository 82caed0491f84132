/*
 * Fills the nut, washer and anchor-diameter dimensions that the slab layout model uses, taking
 * them from the anchor currently selected in the shared RectangularSlab business object, and
 * records the slot direction of slotted anchors. SetAnchorDiameter branches on the anchor group id
 * 1, 2 or 3. In each branch it first copies base size values, then overrides them with the first
 * additional-properties record when that record has a positive nut height. Design methods 3 and 38
 * keep raw values, which may then be converted through uc.Conversion3D; all other methods multiply
 * by ScaleFactor. IsCastInPlaceBolt chooses, inside group 3, whether insert-size or anchor-size
 * data feeds those fields. SetSlottedAnchorDataFor2D sets slot flags on the first entries of
 * TempAnchorPointsList and writes the matching direction into Globals.Default.PlateAndAnchorData.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;

using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;

using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;

using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;

using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using QuantityAttribute = global::BusinessObjects.QuantityAttribute;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
    public partial class CBP_Layout : UserControl
    {
        #region ------- UI Methods
        /// <summary>
        /// SetAnchorDiameter()
        /// </summary>
        public void SetAnchorDiameter()
        {
            // The business object comes from the RectangularSlab singleton. When it is null, none
            // of NutHeight, WidthAcrossCorners, WasherOD, WasherThickness or AnchorDiameter is
            // touched, so they keep whatever an earlier call left in them.
            RectangularSlabBusinessObject businessObject = RectangularSlab.Instance._rectangularSlabBusinessObject;
            try
            {
                if (businessObject != null)
                {
                    // Reading .Value on the selected design method throws when it has no value;
                    // that exception lands in the catch below. Throughout the method, a value of 3
                    // or 38 selects the unscaled path and every other value selects the
                    // ScaleFactor path.
                    int DesignMethod1 = Globals.Default.SelectedDesignMethod.Value;
                    if (businessObject.SelectedAnchor.AnchorGroupId == 1)
                    {
                        // Base values from the anchor size are assigned first so that the override
                        // below can replace them. Example: method 1, ScaleFactor 2 and a NutHeight
                        // of 10 give NutHeight 20; method 3 gives 10.
                        if (businessObject.SelectedAnchorSize != null)
                        {
                            NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.NutHeight : (ScaleFactor * businessObject.SelectedAnchorSize.NutHeight);
                            WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WidthAcrossCorners : (ScaleFactor * businessObject.SelectedAnchorSize.WidthAcrossCorners);
                            WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WasherOD : (ScaleFactor * businessObject.SelectedAnchorSize.WasherOD);
                            WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WasherThickness : (ScaleFactor * businessObject.SelectedAnchorSize.WasherThickness);
                        }
                        // The override runs only when the first mechanical-anchor record exists
                        // and its NutHeight is above zero. Its other three fields are then copied
                        // too, even if they are zero, so a record with a nut height but no washer
                        // data zeroes the washer values.
                        if (businessObject.SelectedAnchorSize != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight > 0)
                        {
                            // In this nested ternary the non-3/38 methods are scaled only when
                            // ToCurrentDesignUnit equals 2, unlike the base assignment above,
                            // which scales regardless of unit. Example: method 1, unit 1 and a
                            // record NutHeight of 8 give 8; unit 2 with ScaleFactor 2 gives 16.
                            NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight);
                            WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WidthAcrossCorners : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WidthAcrossCorners : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WidthAcrossCorners);
                            WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherOD : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherOD : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherOD);
                            WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness);
                        }
                        // AnchorDiameter changes only for a positive size diameter and is copied
                        // unscaled here, whereas group 2 passes ScaleFactor to a helper.
                        if (businessObject.SelectedAnchorSize != null && businessObject.SelectedAnchorSize.AnchorDiameter > 0)
                        {
                            AnchorDiameter = businessObject.SelectedAnchorSize.AnchorDiameter;
                        }
                    }
                    else if (businessObject.SelectedAnchor.AnchorGroupId == 2)
                    {
                        // Group 2 takes its base nut and washer values from SelectedAnchorSize but
                        // its override record from SelectedInsertSize, so the two steps can draw
                        // on different size objects.
                        if (businessObject.SelectedAnchorSize != null)
                        {
                            NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.NutHeight : (ScaleFactor * businessObject.SelectedAnchorSize.NutHeight);
                            WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WidthAcrossCorners : (ScaleFactor * businessObject.SelectedAnchorSize.WidthAcrossCorners);
                            WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WasherOD : (ScaleFactor * businessObject.SelectedAnchorSize.WasherOD);
                            WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WasherThickness : (ScaleFactor * businessObject.SelectedAnchorSize.WasherThickness);
                        }
                        // The same rule as the mechanical-anchor override applies: the first
                        // adhesive-anchor record must exist and have a positive NutHeight, and its
                        // unit-dependent scaling follows the same nested ternary.
                        if (businessObject.SelectedInsertSize != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight > 0)
                        {
                            NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight);
                            WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners);
                            WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD);
                            WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness);
                        }
                        if (businessObject.SelectedInsertSize != null && businessObject.SelectedInsertSize.NominalDiameter > 0)
                        {
                            // The positive NominalDiameter only gates the call. The diameter
                            // itself comes from AnchorVisualizationHelper, which receives the
                            // insert size and ScaleFactor.
                            AnchorDiameter = AnchorVisualizationHelper.GetAdhesiveAnchorVisualDiameter(businessObject.SelectedInsertSize, ScaleFactor);
                        }
                    }
                    else if (businessObject.SelectedAnchor.AnchorGroupId == 3)
                    {
                        // Cast In Place
                        if (IsCastInPlaceBolt(businessObject.SelectedAnchor))
                        {
                            // When IsCastInPlaceBolt returns true, both the base values and the
                            // override come from SelectedInsertSize rather than from
                            // SelectedAnchorSize.
                            if (businessObject.SelectedInsertSize != null)
                            {
                                NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.NutHeight : (ScaleFactor * businessObject.SelectedInsertSize.NutHeight);
                                WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.WidthAcrossCorners : (ScaleFactor * businessObject.SelectedInsertSize.WidthAcrossCorners);
                                WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.WasherOD : (ScaleFactor * businessObject.SelectedInsertSize.WasherOD);
                                WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.WasherThickness : (ScaleFactor * businessObject.SelectedInsertSize.WasherThickness);
                            }
                            // The override uses the first cast-in-place bolt record under the same
                            // positive-NutHeight condition and the same unit-2 scaling rule as the
                            // other branches.
                            if (businessObject.SelectedInsertSize != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight > 0)
                            {
                                NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight);
                                WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WidthAcrossCorners : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WidthAcrossCorners : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WidthAcrossCorners);
                                WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherOD : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherOD : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherOD);
                                WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness : (ScaleFactor * businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness);
                            }
                        }
                        else
                        {
                            // Cast-in-place anchors that are not bolts use SelectedAnchorSize and
                            // its cast-in-place anchor record instead.
                            if (businessObject.SelectedAnchorSize != null)
                            {
                                NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.NutHeight : (ScaleFactor * businessObject.SelectedAnchorSize.NutHeight);
                                WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WidthAcrossCorners : (ScaleFactor * businessObject.SelectedAnchorSize.WidthAcrossCorners);
                                WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WasherOD : (ScaleFactor * businessObject.SelectedAnchorSize.WasherOD);
                                WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.WasherThickness : (ScaleFactor * businessObject.SelectedAnchorSize.WasherThickness);
                            }
                            // As in the other branches, the fields of the first record replace the
                            // base values only when its NutHeight is positive.
                            if (businessObject.SelectedAnchorSize != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight > 0)
                            {
                                NutHeight = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight);
                                WidthAcrossCorners = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossCorners : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossCorners : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossCorners);
                                WasherOD = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherOD : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherOD : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherOD);
                                WasherThickness = (DesignMethod1 == 3 || DesignMethod1 == 38) ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness : Globals.Default.ToCurrentDesignUnit != 2 ? businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness : (ScaleFactor * businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness);
                            }
                        }
                        // In both group-3 paths the diameter is taken from the insert size's
                        // NominalDiameter, unscaled, even when the nut and washer values came from
                        // the anchor size.
                        if (businessObject.SelectedInsertSize != null && businessObject.SelectedInsertSize.NominalDiameter > 0)
                        {
                            AnchorDiameter = businessObject.SelectedInsertSize.NominalDiameter;
                        }
                    }

                    //Added to convert the mm to inch
                    double hnut = NutHeight;
                    // Local copies capture the values chosen above before any field is
                    // overwritten, so each conversion call reads the value from that selection
                    // step.
                    double Wall = WidthAcrossCorners;
                    double OD = WasherOD;
                    double Thickness = WasherThickness;
                    // Conversion happens only for methods 3 and 38 with ToCurrentDesignUnit equal
                    // to 1. Every other combination keeps the values exactly as set above. The
                    // scaled path never reaches this step.
                    if (DesignMethod1 == 3 || DesignMethod1 == 38)
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                        {
                            NutHeight = Convert.ToDouble(uc.Conversion3D(hnut.ToString(), QuantityAttribute.QuantityType.Length));
                            WidthAcrossCorners = Convert.ToDouble(uc.Conversion3D(Wall.ToString(), QuantityAttribute.QuantityType.Length));
                            WasherOD = Convert.ToDouble(uc.Conversion3D(OD.ToString(), QuantityAttribute.QuantityType.Length));
                            WasherThickness = Convert.ToDouble(uc.Conversion3D(Thickness.ToString(), QuantityAttribute.QuantityType.Length));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The asynchronous log call is not awaited. The user then sees the exception
                // message, and the method returns normally without rethrowing. Fields assigned
                // before the failure keep their new values, so the dimensions can end up partly
                // updated.
                applicationLogger.ErrorAsync("CBP - Error in function SetAnchorDiameter(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, ex.Message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Returns true only for group 3 with family id 20, 36, 37 or 38, or id 72 when
        /// Globals.Default.IsEmbeddedAnchor is set. A null family, any other group or any other id
        /// returns false. SetAnchorDiameter calls this only after it has already checked for group
        /// 3.
        /// </summary>
        public bool IsCastInPlaceBolt(BusinessLogic.Models.CBP.AnchorFamily selectedAnchorFamily)
        {
            try
            {
                if (selectedAnchorFamily == null)
                {
                    return false;
                }
                // Checking the group here lets callers pass any family without checking the group
                // first.
                if (selectedAnchorFamily.AnchorGroupId == 3)
                {
                    // Details anchor ids
                    if (selectedAnchorFamily.AnchorFamilyID == 20 || selectedAnchorFamily.AnchorFamilyID == 36 || selectedAnchorFamily.AnchorFamilyID == 37 || selectedAnchorFamily.AnchorFamilyID == 38 || (selectedAnchorFamily.AnchorFamilyID == 72 && Globals.Default.IsEmbeddedAnchor))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function IsCastInPlaceBolt(): ", ex);
                // Unlike the other handlers in this class, this one rethrows after logging. A call
                // from SetAnchorDiameter is therefore caught by that method's handler, which shows
                // the message box.
                throw;
            }
        }

        /// <summary>
        /// SetSlottedAnchorDataFor2D()
        /// </summary>
        /// <param name="SlottedAnchorCount"></param>
        private void SetSlottedAnchorDataFor2D(int SlottedAnchorCount)
        {
            try
            {
                bool IsSlotAlongX = false;
                // The slot lies along X only when RotateBasePlane equals Plane.XY; every other
                // plane gives a slot along Y.
                if (RotateBasePlane == Plane.XY)
                {
                    IsSlotAlongX = true;
                }
                else
                {
                    IsSlotAlongX = false;
                }

                if (SlottedAnchorCount > 0)
                {
                    // Only indices 0 to SlottedAnchorCount minus 1 are updated, so the slotted
                    // anchors are expected to come first in TempAnchorPointsList. A count larger
                    // than the list throws, and the global slot direction is then not written.
                    for (int i1 = 0; i1 < SlottedAnchorCount; i1++)
                    {
                        if (IsSlotAlongX)
                        {
                            // Both flags are set on each iteration so that exactly one of them is
                            // true, even on entries that held the opposite setting before.
                            TempAnchorPointsList[i1].m_bIsSlottAlongX = true;
                            TempAnchorPointsList[i1].m_bIsSlottAlongY = false;
                        }
                        else
                        {
                            TempAnchorPointsList[i1].m_bIsSlottAlongX = false;
                            TempAnchorPointsList[i1].m_bIsSlottAlongY = true;
                        }
                    }
                }
                // The global slot direction is written even when SlottedAnchorCount is zero or
                // negative, so it always follows RotateBasePlane after a call that does not throw.
                Globals.Default.PlateAndAnchorData.holeData.slotDir = IsSlotAlongX ? eSlotDirection.ParallelToX : eSlotDirection.ParallelToY;
            }
            catch (Exception ex)
            {
                // Errors here are only logged; no message box is shown and nothing is rethrown, so
                // the caller cannot tell that the flags may be incomplete.
                applicationLogger.ErrorAsync("CBP - Error in function SetSlottedAnchorDataFor2D(): ", ex);
            }
        } 
        #endregion
    }
}
