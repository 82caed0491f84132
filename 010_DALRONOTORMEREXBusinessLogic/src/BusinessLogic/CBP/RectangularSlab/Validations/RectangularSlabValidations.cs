/*
 * Range and consistency checks for slab, base-plate, standoff, edge-distance, load and project
 * inputs, each returning a RandomErrorMessage from a task started with Task.Factory.StartNew.
 * Every method sets Key, and on failure sets Value to a localized message, adds that message to
 * ErrorMessages and usually records the numbers behind it in Errorparamters. A passing result has
 * ErrorMessages set to null in most methods and to an empty list in some. The moment checks, and
 * the Cy edge checks under a Rigid fixture, leave it as constructed, so callers must treat null
 * and an empty list alike. Several checks read RectangularSlab.Instance, MasonryCMUWall.Instance
 * and Globals.Default inside the task, so they see what those singletons hold when the task runs,
 * not when the method was called.
 */
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations;
using AnchorType = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorType;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations
{
    /// <summary>
    /// Holds no fields of its own. The only state the methods share is what they read from the
    /// global singletons, so each call builds and returns its own fresh result object.
    /// </summary>
    public static class RectangularSlabValidations
    {
        /// <summary>
        /// Strips trailing '°' and 'F' characters, then requires the rest to be a decimal from -40
        /// to Constants.MaxTemp() inclusive. The caller supplies Key, so one validator can serve
        /// several temperature fields. For example "72°F" trims to "72" and passes if MaxTemp is at
        /// least 72, while "-45" fails and both the message and Errorparamters carry -40 and
        /// MaxTemp.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateTemperature(string temperature, string key)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = key;
                // TrimEnd removes these characters in any order and count, but from the end only,
                // so "100F°" and "100°F" both become "100". A leading or inner symbol stays and
                // reaches the conversion below.
                char[] charsToTrim = { '°', 'F' };
                if (temperature != null)
                {
                    temperature = temperature.TrimEnd(charsToTrim);
                }
                ErrorMsg.ErrorMessages = new List<string>();
                ErrorMsg.Errorparamters = new List<double>();
                // Null, empty and whitespace text fail first and short-circuit both conversions.
                // Any other text that Convert.ToDecimal cannot parse under the current culture
                // throws inside the task, so the returned task faults instead of yielding a
                // message. Both bounds are inclusive, so exactly -40 passes.
                if (((String.IsNullOrWhiteSpace(temperature)) || (Convert.ToDecimal(temperature) < -40m) || (Convert.ToDecimal(temperature) > Convert.ToDecimal(DALRONO.TORMEREX.Shared.Constants.MaxTemp()))))
                {
                    // The message is formatted with the same two bounds the test used.
                    ErrorMsg.Value = string.Format(LocalizedText.TemperatureErrorMessage, -40, DALRONO.TORMEREX.Shared.Constants.MaxTemp());
                    // Lower bound first, then upper, matching the order of the format arguments
                    // above.
                    ErrorMsg.Errorparamters.Add(-40);
                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.MaxTemp());
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                }
                else
                {
                    // Replaces the empty list created above, so null marks a valid temperature.
                    ErrorMsg.ErrorMessages = null;
                }

                return ErrorMsg;
            });

        }
        /// <summary>
        /// Rejects a strength of zero or below. When isForBlankMessage is set the error is
        /// suppressed entirely, so such a call passes whatever the value.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBasePlateStrength(double value, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateBasePlateStrengthErrorMessage";
                // The error needs both a non-positive value and isForBlankMessage false; for
                // example 0.1 passes and 0 fails.
                if ((value <= 0) && (isForBlankMessage == false))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = LocalizedText.ValidateBasePlateStrengthErrorMessage;
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Checks a base-plate standoff distance in up to three stages and stops at the first
        /// failure. Stage one rejects a negative distance. Stage two rejects a distance above
        /// Constants.StandOffValue() unless the selected standoff type's Value is 2. Stage three
        /// runs only when standoffCondition is non-empty and isStandoffPermitted is true, and
        /// applies a type-specific minimum or exact value built from nut and washer sizes.
        /// isForBlankMessage skips the first two stages but not the third.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBasePlateStandoffDistance(double standoffDistance, bool isForBlankMessage = false, string standoffCondition = "", bool isStandoffPermitted = true, bool isClampingRequired = false)
        {
            DynamicUnitsConversions dynamicUnitsConversions = new DynamicUnitsConversions();
            return Task.Factory.StartNew(() =>
            {
                // Read from the slab singleton when the task runs; stage two uses this copy, while
                // the switch further down reads the same property again.
                StandoffType selectedStandoffType = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType;

                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "StandoffDistanceErrorMessage";
                // Created up front so any stage can add to it. A standoff type that none of the
                // switch cases below handles therefore returns this list empty rather than null.
                ErrorMsg.ErrorMessages = new List<string>();
                // Zero passes this stage; only strictly negative distances fail here.
                if (standoffDistance < 0 && isForBlankMessage == false)
                {
                    ErrorMsg.Value = LocalizedText.StandoffDistanceErrorMessage;
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;
                }
                else if ((selectedStandoffType.Value != 2) && (standoffDistance > DALRONO.TORMEREX.Shared.Constants.StandOffValue()) && (isForBlankMessage == false))
                {
                    ErrorMsg.Value = string.Format(LocalizedText.StandoffDistanceMaximumLimitErrorMessage, DALRONO.TORMEREX.Shared.Constants.StandOffValue());
                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.StandOffValue());
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;
                }
                else if (standoffCondition != string.Empty & isStandoffPermitted)
                {
                    // Design method and unit are read from Globals.Default when the task reaches
                    // this stage and are used for every lookup below.
                    int selectedDesignMethod = Globals.Default.SelectedDesignMethod.Value;
                    // designUnit is 25.4 when ToCurrentDesignUnit is 2 and 1 otherwise. It scales
                    // nut and washer values for design methods other than US and EN_1992_4, and it
                    // scales the 0.75 and 6 bounds of the F case.
                    double designUnit = 1;
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        designUnit = 25.4;
                    }
                    // Both start at zero, so with no anchor or insert size selected the Clamped
                    // and UnClamped minimums come out as 0 and any non-negative distance meets
                    // them.
                    double nutHeight = 0;
                    double washerThickness = 0;

                    // The lookups below run in sequence, and each later match overwrites the
                    // earlier one. The order is the anchor size, its first mechanical-anchor
                    // entry, the first adhesive insert entry for AnchorGroupId 2, then for
                    // AnchorGroupId 3 the insert size, its first cast-in-place bolt entry and the
                    // anchor size's first cast-in-place anchor entry. US and EN_1992_4 take stored
                    // values unchanged; other methods multiply them by designUnit.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null)
                    {
                        nutHeight = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight;
                        washerThickness = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness;
                    }


                    // Only the first list entry is consulted. A zero or negative NutHeight there
                    // leaves the anchor-size values from the step above in place.
                    if ((RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null) && (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null) && (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0) && (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight > 0))
                    {
                        nutHeight = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight;
                        washerThickness = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness;
                    }

                    // For AnchorGroupId 2, a positive adhesive insert entry replaces the
                    // anchor-size values even when an anchor size was selected.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null &&
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight > 0)
                    {

                        // The inner test on ToCurrentDesignUnit gives the same number as the plain
                        // designUnit product used elsewhere, because designUnit is 1 whenever
                        // ToCurrentDesignUnit is not 2. For example, outside US and EN_1992_4 a
                        // stored 0.5 becomes 12.7 when the unit is 2 and stays 0.5 otherwise.
                        nutHeight = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight;
                        washerThickness = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness;

                    }

                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                    {
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null)
                        {
                            // For group 3 the insert size's own values replace anything taken from
                            // the anchor size. The two entry lookups that follow replace them in
                            // turn when their NutHeight is positive.
                            nutHeight = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.NutHeight : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.NutHeight;
                            washerThickness = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.WasherThickness : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.WasherThickness;

                        }
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null &&
                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight > 0)
                        {

                            nutHeight = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight : Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight;
                            washerThickness = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness : Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness;

                        }

                        // Checked last, so when both the insert's bolt entry and this
                        // cast-in-place anchor entry have a positive NutHeight, this entry wins.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight > 0)
                        {

                            nutHeight = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight : Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight;
                            washerThickness = (selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.US || selectedDesignMethod == (int)designUnitsEnum.eDesignUnit.EN_1992_4) ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness : Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness : designUnit * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness;

                        }
                    }

                    // Minimum-standoff rules apply only under the AS5216 and EN_1992_4 presets.
                    // Any other preset passes the distance once the first two stages are clear.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.AS5216 || Globals.Default.SelectedDesignPreset == DesignPresets.EN_1992_4)
                    {

                        switch (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value)
                        {
                            case (int)StandOffType.Clamped:


                                // The clamped minimum is twice the nut height plus twice the
                                // washer thickness, rounded to three decimals. Example: nut 0.5
                                // and washer 0.25 give 1.0 + 0.5 = 1.5, so a distance of 1.0 fails
                                // with 1.5 in the message and Errorparamters, while 1.5 passes.
                                double clampStandoffCondition = Math.Round(2 * nutHeight + 2 * washerThickness, 3);
                                if (standoffDistance < clampStandoffCondition)
                                {
                                    ErrorMsg.Value = string.Format(LocalizedText.StandoffConditionWithClamping, clampStandoffCondition);
                                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                                    ErrorMsg.Errorparamters.Add(clampStandoffCondition);
                                }
                                else
                                {
                                    ErrorMsg.ErrorMessages = null;
                                }
                                break;

                            case (int)StandOffType.UnClamped:

                                // The unclamped minimum is one nut height plus one washer
                                // thickness, rounded to three decimals; for example 0.5 + 0.25 =
                                // 0.75.
                                double unClampStandoffCondition = Math.Round(nutHeight + washerThickness, 3);
                                // Both conditions are needed, so a distance above
                                // Constants.StandOffValue() is not reported here even when it is
                                // below the minimum.
                                if (standoffDistance < unClampStandoffCondition && standoffDistance <= DALRONO.TORMEREX.Shared.Constants.StandOffValue())
                                {
                                    ErrorMsg.Value = string.Format(LocalizedText.StandoffConditionWithClamping, unClampStandoffCondition);
                                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                                    ErrorMsg.Errorparamters.Add(unClampStandoffCondition);
                                }
                                else
                                {
                                    ErrorMsg.ErrorMessages = null;
                                }
                                break;
                            case (int)StandOffType.F:
                                double minunClampedTransverseVal = Math.Round(nutHeight + washerThickness, 3);
                                // The unclamped minimum for type F is never less than 0.75 ×
                                // designUnit. With designUnit 1, nut 0.3 and washer 0.1 give 0.4,
                                // which is raised to 0.75; with designUnit 25.4 the floor is
                                // 19.05. The clamped minimum on the next line uses the same
                                // doubled sum as the Clamped case.
                                double minunClampedTransverseStandoff = minunClampedTransverseVal <= 0.75 * designUnit ? 0.75 * designUnit : minunClampedTransverseVal;
                                double minclampedTransverseStandoff = Math.Round(2 * nutHeight + 2 * washerThickness, 3);


                                // Type F has its own upper bound of 6 × designUnit, that is 6 or
                                // 152.4. It is tested before either minimum and returns at once.
                                if (standoffDistance > 6 * designUnit)
                                {
                                    ErrorMsg.Value = string.Format(LocalizedText.StandoffDistanceMaximumLimitErrorMessage, 6 * designUnit);
                                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.StandOffValue());
                                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                                    return ErrorMsg;
                                }


                                else if ((standoffDistance < minclampedTransverseStandoff && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID != (int)AnchorType.Adhesive) && isClampingRequired)
                                {
                                    // The clamped minimum applies only when the caller sets
                                    // isClampingRequired and the selected anchor's AnchorTypeID is
                                    // not Adhesive. Otherwise the distance falls through to the
                                    // unclamped test.
                                    ErrorMsg.Value = string.Format(LocalizedText.StandoffConditionWithClamping, minclampedTransverseStandoff);
                                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                                    ErrorMsg.Errorparamters.Add(minclampedTransverseStandoff);
                                }
                                else if (!(standoffDistance >= minunClampedTransverseStandoff && standoffDistance <= 6 * designUnit))
                                {
                                    // After the upper-bound return above, only the lower end of
                                    // this range can fail here, so this branch reports a distance
                                    // below the unclamped minimum.
                                    ErrorMsg.Value = string.Format(LocalizedText.StandoffConditionWithClamping, minunClampedTransverseStandoff);
                                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                                    ErrorMsg.Errorparamters.Add(minunClampedTransverseStandoff);
                                }
                                else
                                {
                                    ErrorMsg.ErrorMessages = null;
                                }
                                break;
                            case (int)StandOffType.Grout:
                            case (int)StandOffType.Shim:
                                // Grout and Shim accept only a distance of exactly zero. Any other
                                // value, even a tiny positive one, is reported with 0 as the
                                // required value in both the message and Errorparamters.
                                if (standoffDistance != 0)
                                {
                                    double standoffDistanceView = 0;

                                    ErrorMsg.Value = string.Format(LocalizedText.StandoffConditionOversized, standoffDistanceView);
                                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                                    ErrorMsg.Errorparamters.Add(standoffDistanceView);
                                }
                                else
                                {
                                    ErrorMsg.ErrorMessages = null;
                                }
                                break;
                        }

                    }
                    else
                    {
                        // Presets other than AS5216 and EN_1992_4 clear the list, so the result
                        // reads as passing.
                        ErrorMsg.ErrorMessages = null;
                    }

                }
                else
                {
                    // Reached when standoffCondition is empty or the standoff is not permitted.
                    ErrorMsg.ErrorMessages = null;
                }
                return ErrorMsg;

            });
        }

        /// <summary>
        /// Applies the minimum Constants.GroutStrengthValue() only when the selected standoff type
        /// is StandOffType.F. For every other type any strength passes, including zero or a
        /// negative value.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateGroutStrength(double groutStrength, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "GroutStrengthErrorMessage";
                ErrorMsg.ErrorMessages = new List<string>();
                if (groutStrength < DALRONO.TORMEREX.Shared.Constants.GroutStrengthValue() && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == (int)StandOffType.F)
                {
                    // The message shows each number with the PSI text appended. Errorparamters
                    // keeps them as plain numbers, the entered strength first and the limit
                    // second.
                    ErrorMsg.Value = string.Format(LocalizedText.GroutStrengthErrorMessage, groutStrength + LocalizedText.PSI, DALRONO.TORMEREX.Shared.Constants.GroutStrengthValue() + LocalizedText.PSI);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(groutStrength);
                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.GroutStrengthValue());
                    return ErrorMsg;
                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Flags a plate whose Value is 1 when more than one anchor is set. A null plate, or a
        /// count of 0 or 1, passes.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateNoPlateAnchorCount(PlateShape plate, int anchorCount)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "NoPlateAnchorCountErrorMessage";
                if (plate != null && plate.Value == 1 && anchorCount > 1)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = LocalizedText.NoPlateAnchorCountErrorMessage;
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;
                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Accepts a rotation from 0 to 360 inclusive, so both 0 and 360 pass. NaN also passes,
        /// because every comparison with it is false.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBaseSteelProfileRotation(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "SteelProfileErrorMessage";
                if ((value < 0) || (value > 360))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = LocalizedText.SteelProfileErrorMessage;
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });
        }

        /// <summary>
        /// The allowed range depends on the design method. US and EN_1992_4 take a fraction from 0
        /// to 1 with the AlphaSus message, and every other method takes a percentage from 0 to 100.
        /// For example 0.6 passes under both, while 60 fails under US and passes under any other
        /// method.
        /// </summary>
        public static Task<RandomErrorMessage> SustainedLoadN(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "SustainedLoadNErrorMessage";
                if (Globals.Default.SelectedDesignMethod.Value == (int)designUnitsEnum.eDesignUnit.US || Globals.Default.SelectedDesignMethod.Value == (int)designUnitsEnum.eDesignUnit.EN_1992_4)
                {
                    if ((value < 0) || (value > 1))
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = string.Format(LocalizedText.AlphaSusErrorMessage, 0, 1);
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        ErrorMsg.Errorparamters.Add(0);
                        ErrorMsg.Errorparamters.Add(1);
                        return ErrorMsg;
                    }
                    else
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                }
                else
                {
                    // The bounds 0 and 100 go into the message and Errorparamters in that order.
                    if ((value < 0) || (value > 100))
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = string.Format(LocalizedText.SustainedLoadNErrorMessage, 0, 100);
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        ErrorMsg.Errorparamters.Add(0);
                        ErrorMsg.Errorparamters.Add(100);
                        return ErrorMsg;
                    }
                    else
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                }
            });
        }

        /// <summary>
        /// Only negative cover is rejected; zero passes and no upper bound applies. The 0 added to
        /// Errorparamters is the lower bound shown in the message.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateCoverBase(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateCoverBaseErrorMessage";
                if (value < 0)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateCoverBaseErrorMessage, 0);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Same rule as ValidateCoverBase, with the edge key and message: negatives fail, zero and
        /// above pass.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateCoverEdge(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateCoverEdgeErrorMessage";
                if (value < 0)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateCoverEdgeErrorMessage, 0);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// The four diameter and embedment validators share one rule, 0 to 10 inclusive, and differ
        /// only in Key and message. No check here relates a minimum to its maximum.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateDiameterMinValue(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateDiameterMinValueErrorMessage";
                if ((value < 0) || (value > 10))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateDiameterMinValueErrorMessage, 0, 10);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    ErrorMsg.Errorparamters.Add(10);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }


        /// <summary>
        /// Same 0 to 10 bounds as ValidateDiameterMinValue, so 10 passes and 10.01 fails.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateDiameterMaxValue(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateDiameterMaxValueErrorMessage";
                if ((value < 0) || (value > 10))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateDiameterMaxValueErrorMessage, 0, 10);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    ErrorMsg.Errorparamters.Add(10);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }


        /// <summary>
        /// Embedment minimum, with the same 0 to 10 inclusive range and both bounds recorded in
        /// Errorparamters in order.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEmbedmentMinValue(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateEmbedmentMinValueErrorMessage";
                if ((value < 0) || (value > 10))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateEmbedmentMinValueErrorMessage, 0, 10);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    ErrorMsg.Errorparamters.Add(10);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }


        /// <summary>
        /// Embedment maximum, with the same bounds as the minimum.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEmbedmentMaxValue(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateEmbedmentMaxValueErrorMessage";
                if ((value < 0) || (value > 10))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateEmbedmentMaxValueErrorMessage, 0, 10);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    ErrorMsg.Errorparamters.Add(10);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Checks the Cx minus edge distance, entered as text. Empty text is an error, text that
        /// parses to infinity passes, and a finite number above maxDistance is an error. All checks
        /// are skipped when the CMU wall's fixture type is Rigid. Key is chosen from the text alone
        /// before the fixture test, so non-empty text gets the max-limit key either way.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCxMinusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                double edgeCxMinus;
                // The return value of TryParse is ignored. Null or unparsable text such as "abc"
                // leaves edgeCxMinus at 0, which is below maxDistance and passes. Parsing follows
                // the current culture.
                double.TryParse(value, out edgeCxMinus);
                // The limit is 150 when ToCurrentDesignUnit is 1 and 3800 otherwise. For example
                // "200" fails under unit 1 and passes under any other unit.
                double maxDistance = Globals.Default.ToCurrentDesignUnit == 1 ? 150 : 3.8 * 1000;
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.ErrorMessages = new List<string>();
                // A null value does not equal string.Empty, so it takes the max-limit key and,
                // being unparsable, passes as 0.
                if (value == string.Empty)
                {
                    ErrorMsg.Key = "EdgeCxMinusErrorMessage";
                }
                else
                {
                    ErrorMsg.Key = "EdgeCxMinusMaxLimitErrorMessage";
                }
                // With a null SelectedFixtureType the null-conditional yields null, which differs
                // from Rigid, so the checks run.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureType.Rigid)
                {
                    if (value == string.Empty)
                    {
                        ErrorMsg.Value = LocalizedText.EdgeCxMinusErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else if (Double.IsInfinity(edgeCxMinus))
                    {
                        // Infinity is accepted as an edge distance, so the maximum applies only to
                        // finite values.
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                    else if ((edgeCxMinus > maxDistance) && (value != Double.PositiveInfinity.ToString()))
                    {
                        ErrorMsg.Value = LocalizedText.EdgeCxMinusMaxLimitErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                }
                else
                {
                    // A Rigid fixture bypasses every edge check and returns the empty list created
                    // above, which callers must read as passing.
                    return ErrorMsg;
                }

            });
        }

        /// <summary>
        /// Cx plus counterpart of ValidateEdgeCxMinusEmptyCheck, with the same parsing, limits and
        /// Rigid bypass; only the key and messages differ.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCxPlusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {


                double edgeCxPlus;
                double.TryParse(value, out edgeCxPlus);
                double maxDistance = Globals.Default.ToCurrentDesignUnit == 1 ? 150 : 3.8 * 1000;
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.ErrorMessages = new List<string>();
                if (value == string.Empty)
                {
                    ErrorMsg.Key = "EdgeCxPlusErrorMessage";
                }
                else
                {
                    ErrorMsg.Key = "EdgeCxPlusMaxLimitErrorMessage";
                }
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureType.Rigid)
                {
                    if (value == string.Empty)
                    {
                        ErrorMsg.Value = LocalizedText.EdgeCxPlusErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else if (Double.IsInfinity(edgeCxPlus))
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                    else if ((edgeCxPlus > maxDistance) && (value != Double.PositiveInfinity.ToString()))
                    {
                        ErrorMsg.Value = LocalizedText.EdgeCxPlusMaxLimitErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                }
                else
                {
                    return ErrorMsg;
                }

            });
        }

        /// <summary>
        /// Cy minus counterpart of the Cx checks. Unlike them, it creates ErrorMessages only in the
        /// failing branches, so under a Rigid fixture ErrorMessages stays as the RandomErrorMessage
        /// constructor leaves it.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCyMinusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                double edgeCyMinus;
                double.TryParse(value, out edgeCyMinus);
                double maxDistance = Globals.Default.ToCurrentDesignUnit == 1 ? 150 : 3.8 * 1000;
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                if (value == string.Empty)
                {
                    ErrorMsg.Key = "EdgeCyMinusErrorMessage";
                }
                else
                {
                    ErrorMsg.Key = "EdgeCyMinusMaxLimitErrorMessage";
                }
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureType.Rigid)
                {
                    if (value == string.Empty)
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = LocalizedText.EdgeCyMinusErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else if (Double.IsInfinity(edgeCyMinus))
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                    else if ((edgeCyMinus > maxDistance) && (value != Double.PositiveInfinity.ToString()))
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = LocalizedText.EdgeCyMinusMaxLimitErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                }
                else
                {
                    // Returned with ErrorMessages untouched since construction.
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Fails when the caller passes false for the anchor-to-profile check. The AISC_ASD_Wood
        /// preset switches both Key and message to the attachment wording. A passing result carries
        /// an empty ErrorMessages list, not null.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateAnchorToProfile3DComponents(bool value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.AISC_ASD_Wood)
                {
                    ErrorMsg.Key = "AnchorToAttachment3DComponentsErrorMessage";
                }
                else
                {
                    ErrorMsg.Key = "AnchorToProfile3DComponentsErrorMessage";
                }
                if (value == false)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.AISC_ASD_Wood)
                    {
                        ErrorMsg.Value = LocalizedText.AnchorToAttachment3DComponentsErrorMessage;
                    }
                    else
                    {
                        ErrorMsg.Value = LocalizedText.AnchorToProfile3DComponentsErrorMessage;
                    }
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;
                }
                else
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Same pattern as ValidateAnchorToProfile3DComponents, for the profile-to-plate check. Key
        /// and message are chosen by the AISC_ASD_Wood preset with conditional expressions.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateProfileToPlate3DComponents(bool value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = Globals.Default.SelectedDesignPreset == DesignPresets.AISC_ASD_Wood ? "ProfileToAttachment3DComponentsErrorMessage" : "ProfileToPlate3DComponentsErrorMessage";
                if (value == false)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = Globals.Default.SelectedDesignPreset == DesignPresets.AISC_ASD_Wood ? LocalizedText.ProfileToAttachment3DComponentsErrorMessage : LocalizedText.ProfileToPlate3DComponentsErrorMessage;
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;
                }
                else
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    return ErrorMsg;
                }

            });
        }

        /// <summary>
        /// Fails on false with the ledger message and no parameters; passes with an empty list.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateAnchorToLedger3DComponents(bool value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "AnchorToLedger3DComponentsErrorMessage";
                if (value == false)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    // string.Format with no arguments still parses braces, so the localized text
                    // must hold no placeholders.
                    ErrorMsg.Value = string.Format(LocalizedText.AnchorToLedger3DComponentsErrorMessage);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;
                }
                else
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    return ErrorMsg;
                }

            });
        }
        /// <summary>
        /// Fails on false and puts hmin into both the message and Errorparamters; passes with an
        /// empty list.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateRodToMaterial3DComponents(bool value, double hmin)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "RodToMaterial3DComponentErrorMessage";
                if (value == false)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.RodToMaterial3DComponentErrorMessage, hmin);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(hmin);
                    return ErrorMsg;
                }
                else
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    return ErrorMsg;
                }

            });
        }

        /// <summary>
        /// Same preset switch as the other 3D checks, using the fixture-extends-to-wall wording
        /// under AISC_ASD_Wood.
        /// </summary>
        public static Task<RandomErrorMessage> ValidatePlateToMaterial3DComponents(bool value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.AISC_ASD_Wood)
                {
                    ErrorMsg.Key = "FixtureExtendsToWallErrorMessage";
                }
                else
                {
                    ErrorMsg.Key = "PlateToMaterial3DComponentsErrorMessage";
                }
                if (value == false)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.AISC_ASD_Wood)
                    {
                        ErrorMsg.Value = LocalizedText.FixtureExtendsToWallErrorMessage;
                    }
                    else
                    {
                        ErrorMsg.Value = LocalizedText.PlateToMaterial3DComponentsErrorMessage;
                    }
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;
                }
                else
                {
                    // The passing branch also clears Value, so a caller reading Value finds
                    // nothing.
                    ErrorMsg.Value = null;
                    ErrorMsg.ErrorMessages = new List<string>();
                    return ErrorMsg;
                }

            });
        }
        /// <summary>
        /// Cy plus counterpart of ValidateEdgeCyMinusEmptyCheck. Under a Rigid fixture,
        /// ErrorMessages is likewise left as constructed.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCyPlusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                double edgeCyPlus;
                double.TryParse(value, out edgeCyPlus);
                double maxDistance = Globals.Default.ToCurrentDesignUnit == 1 ? 150 : 3.8 * 1000;
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                if (value == string.Empty)
                {
                    ErrorMsg.Key = "EdgeCyPlusErrorMessage";
                }
                else
                {
                    ErrorMsg.Key = "EdgeCyPlusMaxLimitErrorMessage";
                }
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureType.Rigid)
                {
                    if (value == string.Empty)
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = LocalizedText.EdgeCyPlusErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else if (Double.IsInfinity(edgeCyPlus))
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                    else if ((edgeCyPlus > maxDistance) && (value != Double.PositiveInfinity.ToString()))
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = LocalizedText.EdgeCyPlusMaxLimitErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }
                }
                else
                {
                    return ErrorMsg;
                }

            });
        }

        /// <summary>
        /// Accepts 1 to 3 inclusive. The message and Errorparamters use the literals 1 and 3 rather
        /// than MinValue and MaxValue, so changing the range means editing both places.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateLoadWizardOmega(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateLoadWizardOmegaErrorMessage";

                var MinValue = 1;
                var MaxValue = 3;
                if ((value < MinValue) || (value > MaxValue))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateLoadWizardOmegaErrorMessage, 1, 3);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(1);
                    ErrorMsg.Errorparamters.Add(3);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }

            });
        }
        /// <summary>
        /// Accepts 1 to 2 inclusive; for example 1.5 passes, and 2.5 fails with 1 and 2 reported.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateLoadWizardRdro(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateLoadWizardRdroErrorMessage";

                var MinValue = 1;
                var MaxValue = 2;
                if ((value < MinValue) || (value > MaxValue))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateLoadWizardRdroErrorMessage, 1, 2);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(1);
                    ErrorMsg.Errorparamters.Add(2);
                    return ErrorMsg;
                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }

            });
        }
        /// <summary>
        /// Accepts 0 to 1 inclusive; NaN passes, since both comparisons are false.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateLoadWizardCLf1(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateLoadWizardCLf1ErrorMessage";

                var MinValue = 0;
                var MaxValue = 1;
                if ((value < MinValue) || (value > MaxValue))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateLoadWizardCLf1ErrorMessage, 0, 1);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    ErrorMsg.Errorparamters.Add(1);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }

            });
        }

        /// <summary>
        /// Same 0 to 1 inclusive range as ValidateLoadWizardCLf1, with its own key and message.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateLoadWizardCLf2(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateLoadWizardCLf2ErrorMessage";

                var MinValue = 0;
                var MaxValue = 1;
                if ((value < MinValue) || (value > MaxValue))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateLoadWizardCLf2ErrorMessage, 0, 1);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    ErrorMsg.Errorparamters.Add(1);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });
        }

        /// <summary>
        /// Null, empty or whitespace-only names fail. Any other text passes, with no length or
        /// character rules.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateProjectName(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateProjectNameErrorMessage";

                if (string.IsNullOrWhiteSpace(value))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateProjectNameErrorMessage, 0);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });
        }

        /// <summary>
        /// Same blank test as ValidateProjectName, applied to the address.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateProjectAddress(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateProjectAddressErrorMessage";

                if (string.IsNullOrWhiteSpace(value))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateProjectAddressErrorMessage, 0);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });
        }

        /// <summary>
        /// Same blank test, so design notes must contain some non-whitespace text.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateDesignNotes(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateDesignNotesErrorMessage";

                if (string.IsNullOrWhiteSpace(value))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateDesignNotesErrorMessage, 0);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });
        }

        /// <summary>
        /// Turns a false validity flag from the caller into the InvalidDesign message. The 0 given
        /// to the format and to Errorparamters is its only parameter.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateDesign(bool value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "InvalidDesign";
                if (value == false)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.InvalidDesign, 0);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Rejects a non-zero Z moment when the CMU wall's hole data holds exactly one anchor
        /// point. If PlateAndAnchorData or holeData is null, null is compared with 1 and the moment
        /// passes. A passing result leaves ErrorMessages as constructed.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMomentZ(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateMomentZErrorMessage";
                if (value != 0D && MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData?.holeData?.listAnchorPoints.Count == 1)
                {

                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ValidateMomentZErrorMessage, 0);
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;
                }

                else
                {
                    return ErrorMsg;

                }
            });
        }

        /// <summary>
        /// Rejects a non-zero X moment when no attachment figure is present. Outside AISC_ASD_Wood,
        /// that means a plate coordinate list with count 0; a null anywhere on that path counts as
        /// present, because null == 0 is false. Under AISC_ASD_Wood it means the CMU wall's
        /// selected fixture type has Value 1.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMomentX(double value)
        {

            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateMomentXErrorMessage";

                bool IsAttachmentFigureMissing = Globals.Default.SelectedDesignPreset != DesignPresets.AISC_ASD_Wood ? Globals.Default.PlateAndAnchorData?.plateData?.listPlateCoordiantes?.Count == 0 : MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value == 1;
                if ((value != 0) && (IsAttachmentFigureMissing))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = LocalizedText.ValidateMomentXErrorMessage;
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    return ErrorMsg;
                }

            });
        }

        /// <summary>
        /// Y counterpart of ValidateMomentX, with the same missing-figure test; only the key and
        /// message differ.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMomentY(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ValidateMomentYErrorMessage";

                bool IsAttachmentFigureMissing = Globals.Default.SelectedDesignPreset != DesignPresets.AISC_ASD_Wood ? Globals.Default.PlateAndAnchorData?.plateData?.listPlateCoordiantes?.Count == 0 : MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value == 1;
                if ((value != 0) && (IsAttachmentFigureMissing))
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = LocalizedText.ValidateMomentYErrorMessage;
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    ErrorMsg.Errorparamters.Add(0);
                    return ErrorMsg;

                }
                else
                {
                    return ErrorMsg;

                }

            });
        }

        /// <summary>
        /// Applies only when the design method is EU or EU_AS. A base-material state with Value
        /// "2", combined with a load state Value of 2, 4, 6, 8, 9 or 10, fails. Both failing
        /// branches give the same message; other methods, a null state and any other combination
        /// pass with ErrorMessages null.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateSelectedLoadState(State SelectedState, LoadState SelectedLoadState)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "BaseMaterialStateErrorMessage";

                if (Globals.Default.SelectedDesignMethod != null && (Globals.Default.SelectedDesignMethod.Value == (int)designUnitsEnum.eDesignUnit.EU || Globals.Default.SelectedDesignMethod.Value == (int)designUnitsEnum.eDesignUnit.EU_AS))
                {
                    // SelectedLoadState is read only after the state test succeeds, so it is not
                    // touched when the state is null or is not "2".
                    if (SelectedState != null && SelectedState.Value == "2" && (SelectedLoadState.Value == 2 || SelectedLoadState.Value == 4 || SelectedLoadState.Value == 6 || SelectedLoadState.Value == 8))
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = LocalizedText.BaseMaterialStateErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else if (SelectedState != null && SelectedState.Value == "2" && (SelectedLoadState.Value == 9 || SelectedLoadState.Value == 10))
                    {
                        ErrorMsg.ErrorMessages = new List<string>();
                        ErrorMsg.Value = LocalizedText.BaseMaterialStateErrorMessage;
                        ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                        return ErrorMsg;
                    }
                    else
                    {
                        ErrorMsg.ErrorMessages = null;
                        return ErrorMsg;
                    }

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;
                }
            });
        }

        /// <summary>
        /// Fails on false, reporting Constants.BasePlateAngleMinLimit(). A pass returns an empty
        /// list rather than null.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBasePlateMinAngle(bool isBPAngleValid)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "BasePlateAngleErrorMessage";
                if (!isBPAngleValid)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.BasePlateAngleErrorMessage, DALRONO.TORMEREX.Shared.Constants.BasePlateAngleMinLimit());
                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.BasePlateAngleMinLimit());
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    return ErrorMsg;
                }

            });
        }
        /// <summary>
        /// Fails on false, with the limit from Constants.BasePlateMaxLimit() in both the message
        /// and Errorparamters; passes with ErrorMessages null.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBasePlateDimension(bool value)
        {

            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "BasePlateDimesionErrorMessage";
                if (!value)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.BasePlateDimesionErrorMessage, DALRONO.TORMEREX.Shared.Constants.BasePlateMaxLimit());
                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.BasePlateMaxLimit());
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });

        }
        /// <summary>
        /// Fails on false, reporting Constants.BPOrProfileMinDistance(). ValidatePlateCloseToBM
        /// uses the same constant with its own key and message.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateProfileCloseToBP(bool value)
        {

            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "ProfileCloseToBPErrorMessage";
                if (!value)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.ProfileCloseToBPErrorMessage, DALRONO.TORMEREX.Shared.Constants.BPOrProfileMinDistance());
                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.BPOrProfileMinDistance());
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });
        }
        /// <summary>
        /// Plate-to-base-material counterpart of ValidateProfileCloseToBP; the same
        /// minimum-distance constant appears in the message and Errorparamters.
        /// </summary>
        public static Task<RandomErrorMessage> ValidatePlateCloseToBM(bool value)
        {

            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage ErrorMsg = new RandomErrorMessage();
                ErrorMsg.Key = "PlateCloseToBMErrorMessage";
                if (!value)
                {
                    ErrorMsg.ErrorMessages = new List<string>();
                    ErrorMsg.Value = string.Format(LocalizedText.PlateCloseToBMErrorMessage, DALRONO.TORMEREX.Shared.Constants.BPOrProfileMinDistance());
                    ErrorMsg.Errorparamters.Add(DALRONO.TORMEREX.Shared.Constants.BPOrProfileMinDistance());
                    ErrorMsg.ErrorMessages.Add(ErrorMsg.Value);
                    return ErrorMsg;

                }
                else
                {
                    ErrorMsg.ErrorMessages = null;
                    return ErrorMsg;

                }
            });
        }
    }
}
