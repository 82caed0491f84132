/*
 * Runs one anchor design calculation on an AnchorForce object and returns the result. Calculate
 * first fills in pairwise anchor spacings, edge spacings and minimum-spacing limits, then runs the
 * input pre-checks. If CanContinueCalculations stays true, it runs a forward pass for forces,
 * maxima and strengths, a reversal pass started from a copy taken before the checks, and the
 * seismic tension DCR. Validation runs last in every case. The AnchorForce instance is the shared
 * state: each step reads and writes its properties and its Errors list, so the order of calls
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.Logging;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using devDept.Geometry;
using PlateShape = DALRONO.TORMEREX.BusinessLogic.Codes.PlateShape;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        /// <summary>
        /// Slab object sent through Messenger.Default under the "ResetCalculations" token each time
        /// an instance is constructed.
        /// </summary>
        public RectangularSlabBusinessObject _rectangularSlabBusinessObject;

        /// <summary>
        /// Constructing an instance has a side effect: it broadcasts a
        /// RectangularSlabBusinessObject message, so any recipient registered for that type and
        /// token is reached before a calculation starts.
        /// </summary>
        public CommonCalculations()
        {
            //Reset RectangularSlab Input 
            Messenger.Default.Send<RectangularSlabBusinessObject>(this._rectangularSlabBusinessObject, "ResetCalculations");
        }

        /// <summary>
        /// Method performs the Calculation for AnchorForce
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        public AnchorForce Calculate(AnchorForce anchorForce)
        {
            // Any exception is logged and the object is marked invalid before it is returned, so
            // callers can tell a failed calculation from a finished one.
            try
            {
                #region Calculate Anchor Spacing and Edge Spacing
                // Spacings run first because they set Camin, A_Smin, A_Cmin, the active and
                // display minimums, and the per-spacing flags, and the pre-checks and validation
                // read all of these.
                anchorForce = CalculateSpacingsAndEdges(anchorForce);
                #endregion

                // The copy is taken after spacings but before the pre-checks and the forward pass,
                // so the reversal pass starts from the inputs with spacings filled in, not from
                // the forward results.
                AnchorForce oldAnchorForce = ObjectCopier.Clone<AnchorForce>(anchorForce);

                #region Do Pre Conditions on the AnchorForce
                // Sets CanContinueCalculations and adds messages to Errors; it catches its own
                // exceptions, so a failure there stops the calculation instead of reaching the
                // outer catch.
                DoPreCalculationChecks(anchorForce);
                #endregion

                #region Starting Calculations If Can Continue Calculations
                if (anchorForce.CanContinueCalculations == true)
                {
                    #region Calculate Forward Calculations(Displacements/DCR)
                    // The forward pass may return a different reference, so the local is
                    // reassigned.
                    anchorForce = StartCalculations(anchorForce);

                    // Only these four Tau values are carried from the forward result into the copy
                    // before the reversal pass.
                    oldAnchorForce.Tau_Final = anchorForce.Tau_Final;
                    oldAnchorForce.Tau_Limit = anchorForce.Tau_Limit;
                    oldAnchorForce.Tau_Uncr = anchorForce.Tau_Uncr;
                    oldAnchorForce.Tau_Cr = anchorForce.Tau_Cr;
                    #endregion

                    #region Backward Calculations(New Anchor Displacements/DCR)

                    // The reversal pass gets the Tau-updated copy plus the forward result, and
                    // both locals then point to the object it returns.
                    anchorForce = oldAnchorForce = StartReversalCalculations(oldAnchorForce, anchorForce);

                    // The seismic tension DCR is applied to the reversal result, not the forward
                    // one.
                    anchorForce = DCR_Tension_Seismic(anchorForce);
                    #endregion

                    #region Calculate Utilization
                    // Its return value is not used; the utilization is written onto anchorForce in
                    // place.
                    UtilizationForReport(anchorForce);
                    #endregion
                }
                #endregion

                #region Validation And Error Checks on the AnchorForces and Other Inputs
                // Runs even when the pre-checks stopped the calculation, so input errors and
                // validation errors can appear together; the DCR check then sees whatever DCR
                // values the object already holds.
                DoValidationAndErrorChecks(anchorForce);
                #endregion
                Log.WriteLog("SENDING RESULT AFTER FINAL CALCULATION - DCR_N_Max: " + anchorForce.DCR_N_Max + "DCR_V_Max: " + anchorForce.DCR_V_Max + "DCR_Interaction: " + anchorForce.DCR_Interaction, LogType.INFORMATION);
            }
            catch (Exception exception)
            {
                Log.WriteLog("Error" + exception, LogType.EXCEPTION);
                // The null test protects the catch when a step has returned null or the caller
                // passed null.
                if (anchorForce != null)
                {
                    anchorForce.CanContinueCalculations = false;
                    anchorForce.DesignInvalid = true;
                }
            }
            // When calculations ran, this is the reference returned by StartReversalCalculations,
            // which may not be the instance the caller passed in.
            return anchorForce;
        }

        /// <summary>
        /// Method performs the Calculation Start on the AnchorForce
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        public AnchorForce StartCalculations(AnchorForce anchorForce)
        {
            #region Calculate AnchorForces
            // The tension routine is chosen from the global preset in Globals.Default, not from
            // anchorForce.SelectedDesignPreset.
            if (Globals.Default.SelectedDesignPreset.Equals(DesignPresets.BavarianPresetSpecialCommitteePresets))
            {
                anchorForce = Anchor_Forces_NEQ(anchorForce);
            }
            else
            {
                anchorForce = Anchor_Forces_N_New(anchorForce);
            }

            // Only positive (tensile) anchor forces are summed. For example, tensions of 2.0, -1.5
            // and 3.0 give N_uag = 5.0.
            anchorForce.N_uag = anchorForce.AnchorLocations.Where(T => T.Tensions_N > 0).Sum(X => X.Tensions_N);

            // Shear forces are computed after the tension forces and N_uag are in place.
            anchorForce = Anchor_Forces_V(anchorForce);
            #endregion

            #region Calculate Force Maximums
            // Works on anchorForce in place; its return value, if any, is not used.
            Calc_Force_Maximums(anchorForce);
            #endregion

            #region Calculate Tau_Final if Torqued [Hardcoded: XRA]
            // Only anchors in group 2 get a final Tau value from the forward pass.
            if (anchorForce.SelectedAnchor.AnchorGroupId == 2)
            {
                anchorForce = Calc_Tau_Final(anchorForce);
            }
            #endregion

            #region Calculate Critical Edge Distance partial [Hardcoded: XRA]
            // Runs for every anchor, whatever the group or design method.
            Calc_Cac(anchorForce);
            #endregion

            #region Calculate Concrete Breakout Strengths Per ACI 318-11
            // Breakout strengths here are computed only for the two ACI Appendix D design methods;
            // under any other method, anchorForce goes on unchanged.
            if (anchorForce.SelectedDesignMethod.Value == (int)ManufacturerDesignMethods.ACI_318_08_Appendix_D || anchorForce.SelectedDesignMethod.Value == (int)ManufacturerDesignMethods.ACI_318_11_Appendix_D)
            {
                anchorForce = Calculations_ACI318_11(anchorForce);
            }
            #endregion

            return anchorForce;
        }

        /// <summary>
        /// Method to Maintane All pre calculatios
        /// </summary>
        /// <param name="anchorForce"></param>
        internal void DoPreCalculationChecks(AnchorForce anchorForce)
        {
            // The flag is reset to true at the start, so each check below can only clear it. Every
            // check still runs after a failure, so one call can add several error messages.
            anchorForce.CanContinueCalculations = true;
            try
            {
                // A loop counter above 100 stops the calculation and adds the force-maximum error.
                if (anchorForce.Looper_346LoopExitCounter > 100)
                {
                    anchorForce.CanContinueCalculations = false;
                    anchorForce.Errors.Add(LocalizedText.ForceMaximumError);
                }
                // A concrete strength below 1500 stops the calculation. This also covers the zero
                // or negative strength tested further down.
                if (anchorForce.B_Strength < 1500)
                {
                    anchorForce.CanContinueCalculations = false;
                    anchorForce.Errors.Add(LocalizedText.ConcreteCompressiveStrengthErrorMessage);
                }
                // The minimum edge distance must be at least 0.25 plus the anchor diameter, except
                // under BavarianPresetWithoutPreApprovedSolutions. For example, a diameter of 0.5
                // needs Camin ≥ 0.75.
                if (anchorForce.SelectedDesignPreset != DesignPresets.BavarianPresetWithoutPreApprovedSolutions && anchorForce.Camin < (0.25 + anchorForce.A_Diameter))
                {
                    anchorForce.CanContinueCalculations = false;
                    anchorForce.Errors.Add(string.Format(LocalizedText.CAMinErrorMessage, anchorForce.Camin));
                }
                // The minimum spacing must be at least three diameters under every preset. For
                // example, a diameter of 0.5 needs Samin ≥ 1.5.
                if (anchorForce.Samin < (3.0 * anchorForce.A_Diameter))
                {
                    anchorForce.CanContinueCalculations = false;
                    anchorForce.Errors.Add(string.Format(LocalizedText.SAminErrorMessage, anchorForce.Samin));
                }
                // A base material thinner than A_Hmin stops the calculation without adding a
                // message.
                if (anchorForce.BaseMaterialThickness < anchorForce.A_Hmin)
                {
                    anchorForce.CanContinueCalculations = false;
                }
                // For a single anchor under any preset other than the two Bavarian ones, shear Nuy
                // is compared with the X position and shear Nux with the Y position.
                if (anchorForce.AnchorLocations.Count == 1 && anchorForce.SelectedDesignPreset != DesignPresets.BavarianPresetWithoutPreApprovedSolutions && anchorForce.SelectedDesignPreset != DesignPresets.BavarianPresetSpecialCommitteePresets)
                {
                    // X and Y are both rounded to 6 decimals, so a single anchor has to match
                    // each eccentricity almost exactly.
                    if (Math.Round(anchorForce.AnchorLocations[0].PointX, 6) != anchorForce.Prof_e_X && anchorForce.Nuy != 0)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.AppliedShearLoadEccentricityXAxisErrorMessage);
                    }
                    if (Math.Round(anchorForce.AnchorLocations[0].PointY, 6) != anchorForce.Prof_e_Y && anchorForce.Nux != 0)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.AppliedShearLoadEccentricityYAxisErrorMessage);
                    }
                }
                // A round plate with more than one anchor stops the calculation without a message.
                if (anchorForce.AnchorLocations.Count > 1)
                {
                    if (anchorForce.SelectedPlateShape != null && anchorForce.SelectedPlateShape.Value == (int)PlateShape.Round)
                    {
                        anchorForce.CanContinueCalculations = false;
                    }
                }
                // The two silent checks below apply only when a plate shape is set and it is not
                // round.
                if (anchorForce.SelectedPlateShape != null && anchorForce.SelectedPlateShape.Value != (int)PlateShape.Round)
                {
                    if (anchorForce.B_Strength <= 0)
                    {
                        anchorForce.CanContinueCalculations = false;
                    }
                }
                if (anchorForce.SelectedPlateShape != null && anchorForce.SelectedPlateShape.Value != (int)PlateShape.Round)
                {
                    if (anchorForce.BasePlateThickness <= 0)
                    {
                        anchorForce.CanContinueCalculations = false;
                    }
                }
                // If all six load components are exactly zero, there is nothing to design, so the
                // calculation stops.
                if (anchorForce.Nuz == 0 && anchorForce.Nux == 0 && anchorForce.Nuy == 0 && anchorForce.Muz == 0 && anchorForce.Mux == 0 && anchorForce.Muy == 0)
                {
                    anchorForce.CanContinueCalculations = false;
                    anchorForce.Errors.Add(LocalizedText.NoLoadsEnteredErrorMessage);
                }

                // A seismic load state cannot be combined with an uncracked concrete state.
                if (Convert.ToInt32(anchorForce.L_State.Value) == (int)ConcreteState.CrackedSeismic || Convert.ToInt32(anchorForce.L_State.Value) == (int)ConcreteState.CrackedSeismicNearEdge || Convert.ToInt32(anchorForce.L_State.Value) == (int)ConcreteState.UncrackedSeismic || Convert.ToInt32(anchorForce.L_State.Value) == (int)ConcreteState.UncrackedSeismicNearEdge)
                {
                    if (Convert.ToInt32(anchorForce.SelectedState.Value) == (int)ConcreteState.Uncracked)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.SeismicLoadsWithUnCrackedConcreteErrorMessage);
                    }
                }
                // A single anchor with torsion Muz stops the calculation without a message, under
                // the same preset condition as the eccentricity check.
                if (anchorForce.AnchorLocations.Count == 1 && anchorForce.Muz != 0 && anchorForce.SelectedDesignPreset != DesignPresets.BavarianPresetWithoutPreApprovedSolutions && anchorForce.SelectedDesignPreset != DesignPresets.BavarianPresetSpecialCommitteePresets)
                {
                    anchorForce.CanContinueCalculations = false;
                }
                // Group 2 and families 20, 36, 37 and 38 must have an embedment within [HefMin,
                // HefMax]. A value on either side adds the same message.
                if ((anchorForce.SelectedAnchor.AnchorGroupId == 2 || anchorForce.SelectedAnchor.AnchorFamilyID == 20 || anchorForce.SelectedAnchor.AnchorFamilyID == 36 || anchorForce.SelectedAnchor.AnchorFamilyID == 37 || anchorForce.SelectedAnchor.AnchorFamilyID == 38))
                {
                    if (anchorForce.SelectedHnom < anchorForce.HefMin || anchorForce.SelectedHnom > anchorForce.HefMax)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(string.Format(LocalizedText.EmbedmentBelowMinimumLimitErrorMessage, anchorForce.SelectedHnom));
                    }
                }
                // Plate-related checks run only when plate points exist, the plate is not round,
                // and the preset is not BavarianPresetWithoutPreApprovedSolutions.
                if (anchorForce.SelectedDesignPreset != DesignPresets.BavarianPresetWithoutPreApprovedSolutions && anchorForce.BasePlatePoints != null && anchorForce.BasePlatePoints.Count > 0 && anchorForce.SelectedPlateShape != null && anchorForce.SelectedPlateShape.Value != (int)PlateShape.Round)
                {
                    // Check all anchors - Check_PointPanel_Input_Selection 
                    bool bAditYRoutinePanel = true;
                    // Each flag stays true only if every anchor allows it. An anchor with
                    // AC_ShearX false clears the Y flag, and one with AC_ShearY false clears the X
                    // flag.
                    bool bAditXRoutinePanel = true;
                    foreach (AnchorLocation anchorLocation in anchorForce.AnchorLocations)
                    {
                        if (anchorLocation.AC_ShearX == false)
                        {
                            bAditYRoutinePanel = false;
                        }
                        if (anchorLocation.AC_ShearY == false)
                        {
                            bAditXRoutinePanel = false;
                        }
                    }
                    // Shear Nux needs the X flag and shear Nuy needs the Y flag. Both add the same
                    // perpendicular-shear message.
                    if (anchorForce.Nux != 0 && bAditXRoutinePanel == false)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.PerpendicularShearForceErrorMessage);

                    }
                    if (anchorForce.Nuy != 0 && bAditYRoutinePanel == false)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.PerpendicularShearForceErrorMessage);
                    }
                    // Torsion needs both flags, because every anchor must allow shear in both
                    // directions.
                    if (anchorForce.Muz != 0)
                    {
                        if (bAditYRoutinePanel == false || bAditXRoutinePanel == false)
                        {
                            anchorForce.CanContinueCalculations = false;
                            anchorForce.Errors.Add(LocalizedText.TorsionLoadingErrorMessage);
                        }
                    }
                    // Boundry check for all the anchors
                    bool bAdit_B_Tol_Panel = true;  // PanelRoutineAditFlag
                    bool bAdit_L_Tol_Panel = true;  // PanelRoutineAditFlag
                    double[,] Adit_Edg = null;      // Adit_Edg 
                    // BoundryCheck returns one row per anchor. A zero in column 0 for any anchor
                    // raises the on-plate error, and column 1 is tested against the edge tolerance
                    // below.
                    Adit_Edg = BoundryCheck(anchorForce);
                    for (int iRow = 0; iRow < anchorForce.AnchorLocations.Count; iRow++)
                    {
                        if (Adit_Edg[iRow, 0] == 0)
                        {
                            bAdit_B_Tol_Panel = false;
                            break;
                        }
                    }
                    // The global preset is tested here, so under the special-committee preset an
                    // anchor failing column 0 adds no error. The edge check below is still
                    // skipped.
                    if (Globals.Default.SelectedDesignPreset != DesignPresets.BavarianPresetSpecialCommitteePresets && bAdit_B_Tol_Panel == false)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.AnchorOnBasePlateErrorMessage);
                    }
                    if (bAdit_B_Tol_Panel == true)
                    {
                        // Column 1 is tested only when every anchor passed column 0. It must be at
                        // least 1.2 diameters; for example, a diameter of 0.5 needs at least 0.6.
                        for (int iRow = 0; iRow < anchorForce.AnchorLocations.Count; iRow++)
                        {
                            if (Adit_Edg[iRow, 1] < 1.2 * anchorForce.A_Diameter)
                            {
                                bAdit_L_Tol_Panel = false;
                                break;
                            }
                        }
                        if (bAdit_L_Tol_Panel == false)
                        {
                            anchorForce.CanContinueCalculations = false;
                            anchorForce.Errors.Add(LocalizedText.AnchorTooCloseToBasePlateEdgeErrorMessage);
                        }
                    }
                }
                // Under these two presets, short-term loading cannot be combined with a positive
                // sustained tension.
                if (anchorForce.SelectedDesignPreset == DesignPresets.BavarianPresetWithPreApprovedSolutions || anchorForce.SelectedDesignPreset == DesignPresets.LowToleranceBasePlatesPresets)
                {
                    if (anchorForce.IsShorttermLoading == true && anchorForce.L_Sustained > 0)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(string.Format(LocalizedText.SustainedTensionAndShortTermLoadingErrorMessage, anchorForce.L_Sustained));
                    }
                }
                if (anchorForce.SelectedDesignPreset == DesignPresets.BavarianPresetWithPreApprovedSolutions || anchorForce.SelectedDesignPreset == DesignPresets.LowToleranceBasePlatesPresets)
                {
                    // Cracked concrete needs an anchor approved for cracking; grouted standoffs
                    // cannot be used when clamping is required; and any standoff needs
                    // IsStandoffPermitted.
                    if (anchorForce.IsAnchorCrackApproved == false && Convert.ToInt32(anchorForce.SelectedState.Value) == (int)ConcreteState.Cracked)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.CrackedConcreteStateError);
                    }
                    if (anchorForce.SelectedStandoffType.Value == (int)StandoffTypes.Grouted && anchorForce.IsClampingRequired == true)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.ClampingRequiredError);
                    }
                    if (anchorForce.IsStandoffPermitted == false && anchorForce.SelectedStandoffType.Value != (int)StandoffTypes.None)
                    {
                        anchorForce.CanContinueCalculations = false;
                        anchorForce.Errors.Add(LocalizedText.BasePlateStandOffError);
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception stops the calculation, but any errors added before it stay in the
                // list.
                Log.WriteLog("Error in DoPreCalculationChecks() : " + exc.Message, LogType.EXCEPTION);
                anchorForce.CanContinueCalculations = false;
            }
        }

        /// <summary>
        /// Method to maintaine List of all validation and error checks on the AnchorForce
        /// </summary>
        /// <param name="anchorForce"></param>
        internal void DoValidationAndErrorChecks(AnchorForce anchorForce)
        {
            // Validation never touches CanContinueCalculations; it only sets DesignInvalid and
            // adds messages. An exception is logged, and the checks after the failing one are
            // skipped.
            try
            {
                // When both minimums are below their active limits, A_Smin and A_Cmin decide which
                // messages apply. When both have values, exactly one of the four branches matches.
                if (anchorForce.AnchorLocations.Count > 1 && anchorForce.Samin < anchorForce.A_Smin_Active && anchorForce.Camin < anchorForce.A_Cmin_Active)
                {
                    if (anchorForce.Camin >= anchorForce.A_Cmin && anchorForce.Samin < anchorForce.A_Smin)
                    {
                        anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin1, anchorForce.Samin, anchorForce.A_Smin_Active));
                        anchorForce.DesignInvalid = true;
                    }
                    if (anchorForce.Samin >= anchorForce.A_Smin && anchorForce.Camin < anchorForce.A_Cmin)
                    {
                        anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin1, anchorForce.Camin, anchorForce.A_Cmin_Active));
                        anchorForce.DesignInvalid = true;
                    }
                    // Both values meet the base minimums but still fall below the active ones, so
                    // the combined Smin2/Cmin2 messages are used.
                    if (anchorForce.Camin >= anchorForce.A_Cmin && anchorForce.Samin >= anchorForce.A_Smin)
                    {
                        anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin2, anchorForce.Samin, anchorForce.A_Smin_Active, anchorForce.Camin));
                        anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin2, anchorForce.Camin, anchorForce.A_Cmin_Active, anchorForce.Samin));
                        anchorForce.DesignInvalid = true;
                    }
                    if (anchorForce.Samin < anchorForce.A_Smin && anchorForce.Camin < anchorForce.A_Cmin)
                    {
                        anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin1, anchorForce.Samin, anchorForce.A_Smin_Active));
                        anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin1, anchorForce.Camin, anchorForce.A_Cmin_Active));
                        anchorForce.DesignInvalid = true;
                    }
                }
                else if (anchorForce.AnchorLocations.Count > 1 && anchorForce.Samin < anchorForce.A_Smin_Active)
                {
                    anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin1, anchorForce.Samin, anchorForce.A_Smin_Active));
                    anchorForce.DesignInvalid = true;
                }
                else if (anchorForce.SelectedDesignPreset != DesignPresets.BavarianPresetWithoutPreApprovedSolutions && anchorForce.Camin < anchorForce.A_Cmin_Active)
                {
                    anchorForce.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin1, anchorForce.Camin, anchorForce.A_Cmin_Active));
                    anchorForce.DesignInvalid = true;
                }

                // The temperature strings have trailing ° and F characters trimmed before parsing.
                // Short term must exceed long term by at least 20: "120°F" against "110°F" fails,
                // since 120 < 130. This adds a message without setting DesignInvalid, and text
                // that does not parse ends the checks through the catch.
                if (anchorForce.SelectedAnchor.AnchorGroupId == 2 && (Convert.ToDouble(anchorForce.ShortTerm.TrimEnd('°', 'F'))) < (Convert.ToDouble(anchorForce.LongTerm.TrimEnd('°', 'F')) + 20))
                {
                    anchorForce.Errors.Add(LocalizedText.LongTermShortTermTemperatureComparisionErrorMessage);
                }
                if (anchorForce.B_Strength < anchorForce.A_Test_Strength)
                {
                    anchorForce.DesignInvalid = true;
                    anchorForce.Errors.Add((string.Format(LocalizedText.BaseMaterialStrengthLessThanTestStrengthErrorMessage, anchorForce.B_Strength, anchorForce.A_Test_Strength)));
                }
                // Group 3 anchors allow strengths up to 10000; all other groups allow up to 8000.
                if (anchorForce.B_Strength > 10000 && anchorForce.SelectedAnchor.AnchorGroupId == 3)
                {
                    anchorForce.DesignInvalid = true;
                    anchorForce.Errors.Add(string.Format(LocalizedText.BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage, anchorForce.B_Strength));
                }
                else if (anchorForce.B_Strength > 8000 && anchorForce.SelectedAnchor.AnchorGroupId != 3)
                {
                    anchorForce.DesignInvalid = true;
                    anchorForce.Errors.Add(string.Format(LocalizedText.BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage, anchorForce.B_Strength));
                }
                // An embedment above HefMax is also marked DesignInvalid here, on top of the
                // pre-check stop.
                if ((anchorForce.SelectedAnchor.AnchorGroupId == 2 || anchorForce.SelectedAnchor.AnchorFamilyID == 20 || anchorForce.SelectedAnchor.AnchorFamilyID == 36 || anchorForce.SelectedAnchor.AnchorFamilyID == 37 || anchorForce.SelectedAnchor.AnchorFamilyID == 38))
                {
                    if (anchorForce.SelectedHnom > anchorForce.HefMax)
                    {
                        anchorForce.DesignInvalid = true;
                        anchorForce.Errors.Add(string.Format(LocalizedText.EmbedmentAboveMaximumLimitErrorMessage, anchorForce.SelectedHnom));
                    }
                }
                // DCR × 200 / 2 > 100 works out to DCR above 1.0. For example, a tension DCR of
                // 1.05 gives 105, which marks the design over-utilized.
                if ((anchorForce.DCR_N_Max != Double.NaN && anchorForce.DCR_N_Max * 200 / 2 > 100) || (anchorForce.DCR_V_Max != Double.NaN && anchorForce.DCR_V_Max * 200 / 2 > 100) || (anchorForce.DCR_Interaction != Double.NaN && anchorForce.DCR_Interaction * 200 / 2 > 100))
                {
                    anchorForce.DesignInvalid = true;
                    anchorForce.Errors.Add(LocalizedText.DesignOverUtilized);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("Error in DoValidationAndErrorChecks()", LogType.EXCEPTION, exc);
            }
        }

        #region Calculate Spacings and Edges
        /// <summary>
        /// Method to maintanace logic to perform all Anchor Spacings, Edge Spacings and also generate A_CMin And A_SMin based on the design presets
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        public AnchorForce CalculateSpacingsAndEdges(AnchorForce anchorForce)
        {
            #region Anchor Spacings
            // The result replaces any earlier spacing list on anchorForce.
            anchorForce.AnchorSpacings = Anchor_Spacings(anchorForce);
            #endregion
            #region Edge Spacings
            anchorForce.EdgeSpacings = CalculateEdgeSpacing(anchorForce);

            // Camin becomes the smallest edge spacing; the Bavarian preset below can override it.
            anchorForce.Camin = anchorForce.EdgeSpacings.Min(T => T.Spacing);
            #endregion

            #region Set Camin For Edges
            // Under BavarianPresetWithoutPreApprovedSolutions, locations 4 and 6 force Camin to
            // 1.0 and location 5 takes CminF; any other location keeps the computed minimum.
            if (anchorForce.SelectedDesignPreset == DesignPresets.BavarianPresetWithoutPreApprovedSolutions)
            {
                if (anchorForce.SelectedLocation.Value == 4 || anchorForce.SelectedLocation.Value == 6)
                {
                    anchorForce.Camin = 1.0;
                }
                else if (anchorForce.SelectedLocation.Value == 5)
                {
                    anchorForce.Camin = anchorForce.CminF;
                }
            }
            #endregion
            #region Calculate A_CMin auidt Rotine
            // For group 1 anchors, Calc_Point combines the size's CminS, SminC, Smin and Cmin with
            // the current Camin and Samin. It returns (A_Cmin, A_Smin) in that order. This branch
            // does not set A_Smin_Active.
            if (anchorForce.SelectedAnchor != null && anchorForce.SelectedAnchor.AnchorGroupId == 1)
            {
                (double Tmp_A_Cmin, double Tmp_A_Smin) = Calc_Point(
                    anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.CminS,
                    anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.SminC,
                    anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Smin,
                    anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Cmin,
                    anchorForce.Camin,
                    anchorForce.Samin,
                    anchorForce);
                anchorForce.A_Smin = Tmp_A_Smin;
                anchorForce.A_Cmin = Tmp_A_Cmin;
            }
            else
            {
                // For other groups, the active spacing minimum is A_Smin, or 0 when A_Smin has no
                // value.
                anchorForce.A_Smin_Active = anchorForce.A_Smin ?? 0;
            }
            // These families override the active minimums and copy them to the display values.
            // Torqued anchors use six diameters for both: a diameter of 0.5 gives 3.0. Otherwise
            // spacing is four diameters (2.0) and edge is CoverEdge plus half of DistanceC.
            if (anchorForce.SelectedAnchor.AnchorFamilyID == 20 || anchorForce.SelectedAnchor.AnchorFamilyID == 36 || anchorForce.SelectedAnchor.AnchorFamilyID == 37 || anchorForce.SelectedAnchor.AnchorFamilyID == 38)
            {
                if (anchorForce.IsTorquedAnchor)
                {
                    anchorForce.A_Smin_Active = 6 * anchorForce.A_Diameter;
                    anchorForce.A_Cmin_Active = 6 * anchorForce.A_Diameter;
                }
                else
                {
                    anchorForce.A_Smin_Active = 4 * anchorForce.A_Diameter;
                    anchorForce.A_Cmin_Active = anchorForce.CoverEdge + 0.5 * anchorForce.DistanceC;
                }
                anchorForce.A_Cmin_Disp = anchorForce.A_Cmin_Active;
                anchorForce.A_Smin_Disp = anchorForce.A_Smin_Active;
            }
            #endregion

            #region Set Spacing is greater than A_Smin, Edge Spacing is greater than A_Cmin
            // The flags compare against the base minimums, not the active ones. If A_Smin has no
            // value, the comparison is false and the flag is false.
            foreach (AnchorSpacing anchorSpacing in anchorForce.AnchorSpacings)
            {
                anchorSpacing.SpacingGreaterThanA_Smin = anchorSpacing.Spacing >= anchorForce.A_Smin ? true : false;
            }
            foreach (EdgeSpacing edgeSpacing in anchorForce.EdgeSpacings)
            {
                edgeSpacing.IsEdgeSpacingGreaterThanA_Cmin = edgeSpacing.Spacing >= anchorForce.A_Cmin ? true : false;
            }
            #endregion
            return anchorForce;
        }

        /// <summary>
        /// Method to Calculate the spacing distances for anchorForce
        /// </summary>
        /// <param name="anchorForce">anchorForce</param>
        public ObservableCollection<AnchorSpacing> Anchor_Spacings(AnchorForce anchorForce)
        {
            // Produces one entry per unordered anchor pair, n(n−1)/2 in all. For three anchors the
            // pairs are (1,2), (1,3) and (2,3), with From/To numbered from 1.
            var ResultantAnchorSpacing = new ObservableCollection<AnchorSpacing>();

            // Calculate for each anchor pair (row-wise matrix)
            // Note: From/To Returns Anchor ID(s) starting at ID = 1
            try
            {
                double temp_Spacing, temp_SpacingX, temp_SpacingY;
                for (var row = 0; row < anchorForce.AnchorLocations.Count - 1; row++)
                {
                    for (var col = row + 1; col < anchorForce.AnchorLocations.Count; col++)
                    {
                        // SpacingX and SpacingY are absolute axis offsets, while Spacing is the
                        // straight-line distance from Point_Distance.
                        temp_SpacingX = Math.Abs(anchorForce.AnchorLocations[row].PointX - anchorForce.AnchorLocations[col].PointX);
                        temp_SpacingY = Math.Abs(anchorForce.AnchorLocations[row].PointY - anchorForce.AnchorLocations[col].PointY);
                        temp_Spacing = Point_Distance(anchorForce.AnchorLocations[row].PointX, anchorForce.AnchorLocations[row].PointY,
                                        anchorForce.AnchorLocations[col].PointX, anchorForce.AnchorLocations[col].PointY);
                        var anchorSpacing = new AnchorSpacing
                        {
                            From = row + 1,
                            To = col + 1,
                            Spacing = temp_Spacing,
                            SpacingX = temp_SpacingX,
                            SpacingY = temp_SpacingY
                        };
                        ResultantAnchorSpacing.Add(anchorSpacing);
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception part way through is logged, and the pairs already added are still
                // returned.
                Log.WriteLog("Error in function CalculateAnchorSpacing", LogType.EXCEPTION, exc);
            }
            try
            {
                // Called for its effect on anchorForce; its result is not used. It has its own try
                // block, so a failure there does not discard the spacing list.
                Anchor_SpacingsArray(anchorForce);
            }
            catch (Exception exc)
            {
                Log.WriteLog("Error in function Anchor_SpacingsArray", LogType.EXCEPTION, exc);
            }

            return ResultantAnchorSpacing;
        }
        #endregion
    }
}
