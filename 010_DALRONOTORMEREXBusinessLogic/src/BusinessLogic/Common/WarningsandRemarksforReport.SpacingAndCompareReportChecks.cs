/*
 * Runs the pre-report checks on anchor designs and records what fails. The masonry edge check
 * compares parsed edge distances with minimums and writes failures into the wall object's error
 * lists, keys and parameter dictionary. The two spacing helpers store a spacing-validity flag on a
 * design's geometry. The two compare-report routines call validators in a fixed order; each
 * message that is not null goes to design.ErrorsAndWarnings through AddWarningValues, numbered
 * from the list's current count. Every validator result is read synchronously through .Result, so
 * each routine finishes only after all its checks have completed.
 */
using BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessObjects.Messages;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static partial class WarningsandRemarksforReport
    {
        /// <summary>
        /// Checks the four edge distances of a masonry wall against minimums and blocks further
        /// calculation when one is too small. The X edges are compared with GetMasonryEdgeCminX,
        /// while the Y edges are compared with A_Cmin. Each failure sets CanContinueCalculations to
        /// false, appends a formatted message to Errors, appends its key to Errorskeys, and stores
        /// the raw format arguments in ErrorsParametersList under that key. Fixture type 3 skips
        /// every check.
        /// </summary>
        private static void ValidateEdgesforMasonry(CMUWallBusinessObject cMUWallBusinessObject)
        {
            // One list collects the four format arguments for a failure. It is replaced after each
            // use, so every dictionary entry keeps a list of its own.
            List<string> errorDynamicFormat = new List<string>();
            // A null wall returns before the try block, so nothing is recorded or logged.
            if (cMUWallBusinessObject == null)
                return;

            // Any exception is caught below and logged. Errors already added before the exception
            // stay on the object.
            try
            {
                if (cMUWallBusinessObject.SelectedFixtureType.Value != 3)
                {
                    // Both minimums are nullable. A lifted comparison such as value < null is
                    // always false, so a null A_Cmin suppresses both Y errors and a null X minimum
                    // suppresses both X errors.
                    double? cMin = cMUWallBusinessObject.A_Cmin;

                    double? edgeCMinDesignValue = GeneralValidations.CommonValidations.GetMasonryEdgeCminX(cMUWallBusinessObject);

                    // The eccentric X+ text is parsed only when the fixture type is 2, the
                    // location is 3 and EccentricityX is nonzero; otherwise the plain
                    // FixtureEdgeXP text is parsed. For example, type 2, location 3 and
                    // EccentricityX 0.5 select FixtureEdgeXPEccentricity. If parsing fails, the
                    // flag is false and the X+ check is skipped.
                    bool isedgeXPValuePossible = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == 2 && cMUWallBusinessObject.SelectedFixtureLocation.Value == 3 && cMUWallBusinessObject.EccentricityX != 0 ? cMUWallBusinessObject.FixtureEdgeXPEccentricity : cMUWallBusinessObject.FixtureEdgeXP, out double cxPlusValue);
                    bool isedgeXMValuePossible = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == 2 && cMUWallBusinessObject.SelectedFixtureLocation.Value == 3 && cMUWallBusinessObject.EccentricityX != 0 ? cMUWallBusinessObject.FixtureEdgeXMEccentricity : cMUWallBusinessObject.FixtureEdgeXM, out double cxMinusValue);
                    // The Y edges use the same pattern, but with location 2 and EccentricityY in
                    // place of location 3 and EccentricityX.
                    bool isedgeYPValuePossible = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == 2 && cMUWallBusinessObject.SelectedFixtureLocation.Value == 2 && cMUWallBusinessObject.EccentricityY != 0 ? cMUWallBusinessObject.FixtureEdgeYPEccentricity : cMUWallBusinessObject.FixtureEdgeYP, out double cyPlusValue);
                    bool isedgeYMValuePossible = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == 2 && cMUWallBusinessObject.SelectedFixtureLocation.Value == 2 && cMUWallBusinessObject.EccentricityY != 0 ? cMUWallBusinessObject.FixtureEdgeYMEccentricity : cMUWallBusinessObject.FixtureEdgeYM, out double cyMinusValue);

                    // Each flag is true for an infinite value of either sign, despite the
                    // "Positive" in its name. Such values are excluded, so only finite distances
                    // reach the comparisons.
                    bool isCXPlusPositiveInfinite = double.IsPositiveInfinity(cxPlusValue) || double.IsNegativeInfinity(cxPlusValue);
                    bool isCXMinusPositiveInfinite = double.IsPositiveInfinity(cxMinusValue) || double.IsNegativeInfinity(cxMinusValue);
                    bool isCYPlusPositiveInfinite = double.IsPositiveInfinity(cyPlusValue) || double.IsNegativeInfinity(cyPlusValue);
                    bool isCYMinusPositiveInfinite = double.IsPositiveInfinity(cyMinusValue) || double.IsNegativeInfinity(cyMinusValue);


                    // Example: an X+ distance of 3.5 with an X minimum of 4.0 fails. The stored
                    // arguments are then "3.5", the inch unit, "4" and the inch unit, in the same
                    // order as the string.Format placeholders.
                    if (isedgeXPValuePossible && !isCXPlusPositiveInfinite && cxPlusValue < edgeCMinDesignValue)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCxPlusCminErrorMessage, cxPlusValue, LocalizedText.ShortInchMeasurement, edgeCMinDesignValue, LocalizedText.ShortInchMeasurement));
                        cMUWallBusinessObject.Errorskeys.Add("EdgeCxPlusCminErrorMessage");
                        errorDynamicFormat.Add(cxPlusValue.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        errorDynamicFormat.Add(edgeCMinDesignValue.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        // Assigning through the indexer replaces any earlier entry under this key,
                        // while Errors and Errorskeys receive new entries. Running the check twice
                        // on the same object therefore adds the message again but keeps one
                        // parameter entry.
                        cMUWallBusinessObject.ErrorsParametersList["EdgeCxPlusCminErrorMessage"] = errorDynamicFormat;
                        // Without this fresh list, a later failure would append its arguments to
                        // the list already stored under this key.
                        errorDynamicFormat = new List<string>();
                    }

                    // X- repeats the X+ rule with the same design minimum. With both edges at 3.0
                    // and a minimum of 4.0, two separate errors and keys are recorded.
                    if (isedgeXMValuePossible && !isCXMinusPositiveInfinite && cxMinusValue < edgeCMinDesignValue)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCxMinusCminErrorMessage, cxMinusValue, LocalizedText.ShortInchMeasurement, edgeCMinDesignValue, LocalizedText.ShortInchMeasurement));
                        cMUWallBusinessObject.Errorskeys.Add("EdgeCxMinusCminErrorMessage");
                        errorDynamicFormat.Add(cxMinusValue.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        errorDynamicFormat.Add(edgeCMinDesignValue.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        cMUWallBusinessObject.ErrorsParametersList["EdgeCxMinusCminErrorMessage"] = errorDynamicFormat;
                        errorDynamicFormat = new List<string>();
                    }

                    // Y- is checked before Y+, so a wall failing all four checks lists its errors
                    // in the order X+, X-, Y-, Y+. The Y edges compare with A_Cmin, not the design
                    // minimum used for X.
                    if (isedgeYMValuePossible && !isCYMinusPositiveInfinite && cyMinusValue < cMin)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCyMinusCminErrorMessage, cyMinusValue, LocalizedText.ShortInchMeasurement, cMin, LocalizedText.ShortInchMeasurement));
                        cMUWallBusinessObject.Errorskeys.Add("EdgeCyMinusCminErrorMessage");
                        errorDynamicFormat.Add(cyMinusValue.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        errorDynamicFormat.Add(cMin.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        cMUWallBusinessObject.ErrorsParametersList["EdgeCyMinusCminErrorMessage"] = errorDynamicFormat;
                        errorDynamicFormat = new List<string>();
                    }

                    // Y+ follows the same pattern against A_Cmin. With A_Cmin 2.5 and a Y+ of 2.0,
                    // an EdgeCyPlusCminErrorMessage entry is added.
                    if (isedgeYPValuePossible && !isCYPlusPositiveInfinite && cyPlusValue < cMin)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCyPlusCminErrorMessage, cyPlusValue, LocalizedText.ShortInchMeasurement, cMin, LocalizedText.ShortInchMeasurement));
                        cMUWallBusinessObject.Errorskeys.Add("EdgeCyPlusCminErrorMessage");
                        errorDynamicFormat.Add(cyPlusValue.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        errorDynamicFormat.Add(cMin.ToString());
                        errorDynamicFormat.Add(LocalizedText.ShortInchMeasurement);
                        cMUWallBusinessObject.ErrorsParametersList["EdgeCyPlusCminErrorMessage"] = errorDynamicFormat;
                        errorDynamicFormat = new List<string>();
                    }

                }
            }
            catch (Exception ex)
            {
                // The logging call is not awaited, so the method returns without waiting for the
                // log write. The exception is not rethrown.
                applicationLogger.ErrorAsync("Error on ValidateEdgesforMasonry method from Warnings and Remarks to Masonry Report", ex, null);
            }
        }

        /// <summary>
        /// Stores on the geometry whether anchor spacing is valid, using ValidateSpacingD with the
        /// anchor's MinEdging. A null design does nothing. A null Geometry, Anchor or Attributes is
        /// not guarded, so any of them throws.
        /// </summary>
        private static void ValidateAnchorSpacing(Design design)
        {
            if (design == null)
                return;

            design.Geometry.IsAnchorSpacingValid = design.Geometry.ValidateSpacingD(design.Anchor.Attributes.MinEdging);
        }

        /// <summary>
        /// Applies the same spacing rule to the masonry Design type. Only the parameter type
        /// differs from ValidateAnchorSpacing.
        /// </summary>
        private static void ValidateAnchorSpacingforMasonry(BusinessObjects.Masonry.DataObjects.Design design)
        {
            if (design == null)
                return;

            design.Geometry.IsAnchorSpacingValid = design.Geometry.ValidateSpacingD(design.Anchor.Attributes.MinEdging);
        }
        /// <summary>
        /// This method will validate all validations which has define in RectangularSlabValidations class.
        /// </summary>
        /// <param name="rectangularSlabBusinessObject"></param>
        public static void ValidateErrorsAndWarningsForCBPCompareReport(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {

            // The slab object is not null-checked, so a null argument throws here. Every
            // validation below uses the same pattern: read .Result, skip when Value is null, and
            // otherwise append a warning built from the message and the parameters converted to
            // strings. The index Count + 1 numbers entries from one upward; for example, with two
            // entries already present the next one gets 3.
            var shortTermValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateTemperature(rectangularSlabBusinessObject.ShortTerm, "ShortTermTemperatureErrorMessage");
            // A null Value means this check passed and nothing is added.
            if (shortTermValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, shortTermValidation.Result.Value, shortTermValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The base-plate strength check receives a flag that is true only when
            // SelectedPlateShape.Value is 1.
            var baseStrengthValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateBasePlateStrength(rectangularSlabBusinessObject.Strength, rectangularSlabBusinessObject.SelectedPlateShape.Value == 1);
            if (baseStrengthValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, baseStrengthValidation.Result.Value, baseStrengthValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The grout strength check is always called with false as its second argument.
            var groutStrengthValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateGroutStrength(rectangularSlabBusinessObject.GroutStrength, false);
            if (groutStrengthValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, groutStrengthValidation.Result.Value, groutStrengthValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The anchor count check gets both the selected plate shape and the anchor Count, so
            // its message can depend on both.
            var anchorCountValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateNoPlateAnchorCount(rectangularSlabBusinessObject.SelectedPlateShape, rectangularSlabBusinessObject.Count);
            if (anchorCountValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, anchorCountValidation.Result.Value, anchorCountValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var baseSteelProfileRotationValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateBaseSteelProfileRotation(rectangularSlabBusinessObject.Rotation);
            if (baseSteelProfileRotationValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, baseSteelProfileRotationValidation.Result.Value, baseSteelProfileRotationValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var sustainedLoadNValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.SustainedLoadN(rectangularSlabBusinessObject.SustainedLoadN);
            if (sustainedLoadNValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, sustainedLoadNValidation.Result.Value, sustainedLoadNValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var coverBaseValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateCoverBase(rectangularSlabBusinessObject.CoverBase);
            if (coverBaseValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, coverBaseValidation.Result.Value, coverBaseValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var coverEdgeValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateCoverEdge(rectangularSlabBusinessObject.CoverEdge);
            if (coverEdgeValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, coverEdgeValidation.Result.Value, coverEdgeValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The four edge empty-checks run in the order Cx-, Cx+, Cy-, Cy+. That order sets
            // their warning numbers in the report.
            var edgeCxMinusValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateEdgeCxMinusEmptyCheck(rectangularSlabBusinessObject.EdgeCxMinus);
            if (edgeCxMinusValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, edgeCxMinusValidation.Result.Value, edgeCxMinusValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var edgeCxPlusValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateEdgeCxPlusEmptyCheck(rectangularSlabBusinessObject.EdgeCxPlus);
            if (edgeCxPlusValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, edgeCxPlusValidation.Result.Value, edgeCxPlusValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var edgeCyMinusValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateEdgeCyMinusEmptyCheck(rectangularSlabBusinessObject.EdgeCyMinus);
            if (edgeCyMinusValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, edgeCyMinusValidation.Result.Value, edgeCyMinusValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var edgeCyPlusValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateEdgeCyPlusEmptyCheck(rectangularSlabBusinessObject.EdgeCyPlus);
            if (edgeCyPlusValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, edgeCyPlusValidation.Result.Value, edgeCyPlusValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The moments are checked in the order Z, X, Y, so a Z failure is always numbered
            // before X and Y failures.
            var momentZValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateMomentZ(rectangularSlabBusinessObject.MomentZAxis);
            if (momentZValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, momentZValidation.Result.Value, momentZValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var momentValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateMomentX(rectangularSlabBusinessObject.MomentXAxis);
            if (momentValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, momentValidation.Result.Value, momentValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var momentYValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateMomentY(rectangularSlabBusinessObject.MomentYAxis);
            if (momentYValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, momentYValidation.Result.Value, momentYValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // .Result blocks until this task completes. If the task faults, an AggregateException
            // escapes, because this method has no try/catch. The remaining checks then do not run,
            // but warnings already added stay in the list.
            Task<RandomErrorMessage> selectedLoadStateValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateSelectedLoadState(rectangularSlabBusinessObject.SelectedState, rectangularSlabBusinessObject.SelectedLoadState);
            if (selectedLoadStateValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, selectedLoadStateValidation.Result.Value, selectedLoadStateValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The argument is computed first by ValidateAnchorToProfile from the slab object, and
            // its result is then validated as 3D components.
            var anchorCterminusToProfile = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateAnchorToProfile3DComponents(ValidateAnchorToProfile(rectangularSlabBusinessObject));
            if (anchorCterminusToProfile.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, anchorCterminusToProfile.Result.Value, anchorCterminusToProfile.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // ValidateProfileToPlate takes no arguments, so its input does not depend on the slab
            // object passed in.
            var profileToPlate3D = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateProfileToPlate3DComponents(ValidateProfileToPlate());
            if (profileToPlate3D.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, profileToPlate3D.Result.Value, profileToPlate3D.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The stand-off check combines the entered distance, the ValidateStandOffDistance
            // result, a fixed condition constant, and the permission and clamping flags. All
            // helper calls are evaluated left to right before the validator runs.
            var basePlateStandOffDistanceValidation = RectangularSlabValidations.ValidateBasePlateStandoffDistance(rectangularSlabBusinessObject.StandoffDistance, ValidateStandOffDistance(rectangularSlabBusinessObject), Constants.Const_ValidateStandoffCondition, GetStandOffPermission(rectangularSlabBusinessObject), GetClamingRequired(rectangularSlabBusinessObject));
            if (basePlateStandOffDistanceValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, basePlateStandOffDistanceValidation.Result.Value, basePlateStandOffDistanceValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The plate thickness and shape are read into locals. The shape becomes the same "is
            // shape 1" flag used for the base-plate strength check.
            double htx = rectangularSlabBusinessObject.BasePlateThickness;
            var selectedPlateShape = rectangularSlabBusinessObject.SelectedPlateShape.Value;

            var thicknessValidation = ValidateBasePlateThickness(htx, selectedPlateShape == 1);
            if (thicknessValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, thicknessValidation.Result.Value, thicknessValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            // The base-material strength check runs last. It uses the shared CommonValidations
            // validator, which the deck-member routine below also calls.
            var baseMaterialStrengthValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.ValidateStrength(rectangularSlabBusinessObject.BaseMaterialStrength, rectangularSlabBusinessObject.SelectedBaseMaterialType);
            if (baseMaterialStrengthValidation.Result.Value != null)
            {
                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1, baseMaterialStrengthValidation.Result.Value, baseMaterialStrengthValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }


        }
        /// <summary>
        /// This method will validate the strength and load reversal validations which are defined in CommonValidations class.
        /// </summary>
        /// <param name="soffitOfDeckMemberBusinessObject"></param>
        public static void ValidateErrorsAndWarningsForSODMCompareReport(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers.SoffitOfDeckMemberBusinessObject soffitOfDeckMemberBusinessObject)
        {
            // The catch block rethrows with a bare throw, which keeps the original stack trace.
            // Any failure therefore reaches the caller unchanged, and warnings added before it
            // stay on the design.
            try
            {
                // The deck-member compare report runs only three checks: base-material strength,
                // then load reversal in X and Y. Numbering continues from whatever
                // ErrorsAndWarnings already holds.
                var baseMaterialStrengthValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.ValidateStrength(soffitOfDeckMemberBusinessObject.BaseMaterialStrength, soffitOfDeckMemberBusinessObject.SelectedBaseMaterialType);
                if (baseMaterialStrengthValidation.Result.Value != null)
                {
                    soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count + 1, baseMaterialStrengthValidation.Result.Value, baseMaterialStrengthValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
                }
                // The load-reversal X check reads only LoadReversalX. A message is added only when
                // its Value is not null.
                var loadReversalXValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalX(soffitOfDeckMemberBusinessObject.LoadReversalX);
                if (loadReversalXValidation.Result.Value != null)
                {
                    soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count + 1, loadReversalXValidation.Result.Value, loadReversalXValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
                }
                // The load-reversal Y check mirrors the X check, so a deck member failing both
                // adds two consecutive entries.
                var loadReversalYValidation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalY(soffitOfDeckMemberBusinessObject.LoadReversalY);
                if (loadReversalYValidation.Result.Value != null)
                {
                    soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count + 1, loadReversalYValidation.Result.Value, loadReversalYValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
                }

            }
            catch
            {
                // A bare throw, unlike throw ex, leaves the stack trace pointing at the validator
                // that failed.
                throw;
            }
        }
    }
}
