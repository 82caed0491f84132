/*
 * Builds the error, warning and "invalid design" entries that feed the design report for
 * base-mounted, rectangular-slab and soffit-of-deck-member objects. The BME compare-report check
 * runs each field validator in turn and appends each message it returns as a numbered Warnings
 * entry. The three ValidateDesign methods turn demand/capacity ratios, edge-spacing flags and any
 * errors already recorded into one InvalidDesign error. The geometry checks read their meshes,
 * regions, anchor points and flags from the shared Globals.Default state, so that state must be
 * filled before they run. ValidateAnchorToProfile also clears
 * Globals.Default.IsSteelProfileWarning as a side effect.
 */
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    /// <summary>
    /// This class includes all the operations related to Warnings , errors and remarks
    /// </summary>
    public static partial class WarningsandRemarksforReport
    {
        /// <summary>
        /// This method is used to check and add warnings and errors.
        /// </summary>
        /// <param name="baseMountedBusinessObject"></param>
        public static void ValidateErrorsAndWarningsForBMECompareReport(BaseMountedBusinessObject baseMountedBusinessObject)
        {
            try
            {
                // Each validator returns a task, and AddErrorIfPresent blocks on its result, so
                // the checks run one after another in this order, and that order sets the warning
                // numbers in the report.
                var resultTask1 = BaseMountedValidations.ValidateWindAndSeisimic(baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading, baseMountedBusinessObject.BMELoadWizard.Active_Seismic);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask1);

                var resultTask2 = BaseMountedValidations.ValidateWindVolecity(baseMountedBusinessObject.BMELoadWizard.Wind_Velocity);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask2);

                var resultTask4 = BaseMountedValidations.ValidateKdValue(baseMountedBusinessObject.BMELoadWizard.L_Kd);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask4);

                var resultTask5 = BaseMountedValidations.ValidateKztValue(baseMountedBusinessObject.BMELoadWizard.L_Kzt);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask5);

                var resultTask6 = BaseMountedValidations.ValidateGustEffectValue(baseMountedBusinessObject.BMELoadWizard.L_Gust);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask6);

                var resultTask7 = BaseMountedValidations.ValidateSpectralAccelerationValue(baseMountedBusinessObject.BMELoadWizard.LS_Spectral_Acc);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask7);

                var resultTask8 = BaseMountedValidations.ValidateResponseFactorValue(baseMountedBusinessObject.BMELoadWizard.LS_Response);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask8);

                var resultTask9 = BaseMountedValidations.ValidateImportanceFactorValue(baseMountedBusinessObject.BMELoadWizard.LS_Importance);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask9);

                var resultTask10 = BaseMountedValidations.ValidateAmplicationFactorValue(baseMountedBusinessObject.BMELoadWizard.LS_Amplification);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask10);

                var resultTask11 = BaseMountedValidations.ValidateOverStrengthValue(baseMountedBusinessObject.BMELoadWizard.LS_Omega);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask11);

                var resultTask13 = BaseMountedValidations.ValidateAngleIncrementValue(baseMountedBusinessObject.BMELoadWizard.Angle_Increment);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask13);

                var resultTask14 = BaseMountedValidations.ValidateBuildingLengthValue(baseMountedBusinessObject.BuildingLength);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask14);

                var resultTask15 = BaseMountedValidations.ValidateBuildingWidthValue(baseMountedBusinessObject.BuildingWidth);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask15);

                var resultTask16 = BaseMountedValidations.ValidateMeanRoofValue(baseMountedBusinessObject.MeanRoofHeight);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask16);

                var resultTask17 = BaseMountedValidations.ValidateEquipmentElevationValue(baseMountedBusinessObject.EquipmentElevation);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask17);

                var resultTask18 = BaseMountedValidations.ValidateEquipmentHeightValue(baseMountedBusinessObject.EquipmentHeight);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask18);

                // The true flag passed to the length, width and diameter checks is the same for
                // all three and is part of each validator's input.
                var resultTask19 = BaseMountedValidations.ValidateEquipmentLengthValue(baseMountedBusinessObject.EquipmentLength, true);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask19);

                var resultTask20 = BaseMountedValidations.ValidateEquipmentWidthValue(baseMountedBusinessObject.EquipmentWidth, true);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask20);

                var resultTask21 = BaseMountedValidations.ValidateEquipmentDiameterValue(baseMountedBusinessObject.EquipmentDiameter, true);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask21);

                var resultTask22 = BaseMountedValidations.ValidateEquipmentCGz(baseMountedBusinessObject.CGz);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask22);

                // The two geometry checks below run only when the matching global flag is false,
                // so a flag left true from an earlier design skips the check.
                if (!Globals.Default.IsPlateExtendsConcrete)
                    AddErrorIfPresent(baseMountedBusinessObject, ValidatePlateExtendsConcrete());

                if (!Globals.Default.IsCentroidInsideEquipment)
                    AddErrorIfPresent(baseMountedBusinessObject, ValidateCentroidInsideEquipment());
                // Pad thickness is checked against the anchor-to choice and Hmin only when a
                // housekeeping pad is selected; SelectedAnchorTo.Value throws if that nullable is
                // empty.
                if (baseMountedBusinessObject.IsHouseKeepingPadChecked)
                {
                    var resultTask23 = CommonValidations.ValidatePadThickness(baseMountedBusinessObject.PadThickness, baseMountedBusinessObject.SelectedAnchorTo.Value, baseMountedBusinessObject.Hmin);
                    AddErrorIfPresent(baseMountedBusinessObject, resultTask23);
                }
                var resultTask24 = CommonValidations.ValidateStrength(baseMountedBusinessObject.BaseMaterialStrength, baseMountedBusinessObject.SelectedBaseMaterialType);
                AddErrorIfPresent(baseMountedBusinessObject, resultTask24);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Appends one warning when the validator produced a message, and does nothing when Value
        /// is null.
        /// </summary>
        private static void AddErrorIfPresent(BaseMountedBusinessObject baseMountedBusinessObject, Task<RandomErrorMessage> errorTask)
        {
            // Reading Result waits for the task to finish; a faulted task surfaces here as an
            // AggregateException.
            if (errorTask.Result.Value != null)
            {

                // The entry number is the list count plus one, so entries added only through this
                // path are numbered 1, 2, 3 in the order the checks ran; each error parameter is
                // stored as its ToString text.
                baseMountedBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(baseMountedBusinessObject.design.ErrorsAndWarnings.Count + 1, errorTask.Result.Value, errorTask.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }
        }

        /// <summary>
        /// This method is used to create a numbered warning entry.
        /// </summary>
        /// <param name="count"></param>
        /// <param name="errorWarningValue"></param>
        /// <param name="errorParameters"></param>
        public static Warnings AddWarningValues(int count,string errorWarningValue, List<string> errorParameters)
        {
            // The message text is stored as both Key and Value, so lookups by key and display use
            // the same string.
            Warnings warning = new Warnings()
            {
                Number = count,
                Value = errorWarningValue,
                Key = errorWarningValue,
                Errorparamters = errorParameters,
            };
            return warning;
        }

        /// <summary>
        /// This method is used to validate for all the values in cbp used for building errors and warnings.
        /// </summary>
        /// <param name="rectangularSlabBusinessObject"></param>
        public static void ValidateDesignCBP(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            try
            {
                // Each flag in the returned model is true when that spacing or edge distance
                // fails, and any true flag makes the design invalid below.
                var edgeSpacingValidationModel = CommonValidations.CheckValuesValid(rectangularSlabBusinessObject.design);
                bool resultSAMin = edgeSpacingValidationModel.SAMin;
                bool resultCA1 = edgeSpacingValidationModel.CA1;
                bool resultCA2 = edgeSpacingValidationModel.CA2;
                bool resultCA3 = edgeSpacingValidationModel.CA3;
                bool resultCA4 = edgeSpacingValidationModel.CA4;

                // Multiplying by 2 and dividing by 2 cancel out, so each figure is the ratio as a
                // percentage; for example, DCR 1.05 gives 105, which is over 100 and fails.
                double UtilisationOfStressTension = rectangularSlabBusinessObject.result.Tension.DCR * 100 * 2 / 2;
                double UtilisationOfStressShear = rectangularSlabBusinessObject.result.Shear.DCR * 100 * 2 / 2;
                double UtilisationOfStressinteract = rectangularSlabBusinessObject.result.Interaction.Interact * 100 * 2 / 2;

                // The design fails when any percentage exceeds 100, when all three are exactly
                // zero (no result computed), when calculations were stopped, or when any spacing
                // flag is set.
                if ((UtilisationOfStressTension > 100 ||
                  UtilisationOfStressShear > 100 ||
                  UtilisationOfStressinteract > 100 ||
                 (UtilisationOfStressTension == 0 && UtilisationOfStressShear == 0 && UtilisationOfStressinteract == 0) ||
                 (UtilisationOfStressTension == 0.0 && UtilisationOfStressShear == 0.0 && UtilisationOfStressinteract == 0.0)
                 || (!rectangularSlabBusinessObject.design.CanContinueCalculations)) || resultSAMin || resultCA1 || resultCA2 || resultCA3 || resultCA4)
                {
                    // At most one InvalidDesign entry is added per call, but calling the method
                    // again adds another.
                    rectangularSlabBusinessObject.design.Errors.Add(String.Format(LocalizedText.InvalidDesign));

                }
                else if (rectangularSlabBusinessObject.design.Errors.Count > 0)
                {

                    // Errors recorded earlier by other checks also mark the design invalid, even
                    // when the ratios and spacing pass.
                    rectangularSlabBusinessObject.design.Errors.Add(String.Format(LocalizedText.InvalidDesign));
                }
            }
            catch
            {
                throw;
            }
        }

        public static void ValidateDesignSODM(SoffitOfDeckMemberBusinessObject soffitOfDeckMemberBusinessObject)
        {
            try
            {
                // Uses the same percentage rule as the slab check, but this check has no
                // edge-spacing flags.
                double UtilisationOfStressTension = soffitOfDeckMemberBusinessObject.result.Tension.DCR * 100 * 2 / 2;
                double UtilisationOfStressShear = soffitOfDeckMemberBusinessObject.result.Shear.DCR * 100 * 2 / 2;
                double UtilisationOfStressinteract = soffitOfDeckMemberBusinessObject.result.Interaction.Interact * 100 * 2 / 2;

                // A zero result in all three ratios counts as a failure, because it means no
                // result was produced.
                if ((UtilisationOfStressTension > 100 ||
                  UtilisationOfStressShear > 100 ||
                  UtilisationOfStressinteract > 100 ||
                 (UtilisationOfStressTension == 0 && UtilisationOfStressShear == 0 && UtilisationOfStressinteract == 0)
                 || (!soffitOfDeckMemberBusinessObject.design.CanContinueCalculations)))
                {
                    soffitOfDeckMemberBusinessObject.design.Errors.Add(String.Format(LocalizedText.InvalidDesign));
                }
                else if (soffitOfDeckMemberBusinessObject.design.Errors.Count > 0)
                {
                    soffitOfDeckMemberBusinessObject.design.Errors.Add(String.Format(LocalizedText.InvalidDesign));
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies the same rule as the rectangular slab check to a base-mounted design: ratios,
        /// spacing flags and errors already recorded.
        /// </summary>
        public static void ValidateDesignBME(BaseMountedBusinessObject baseMountedBusinessObject)
        {
            try
            {
                var edgeSpacingValidationModel = CommonValidations.CheckValuesValid(baseMountedBusinessObject.design);
                bool resultSAMin = edgeSpacingValidationModel.SAMin;
                bool resultCA1 = edgeSpacingValidationModel.CA1;
                bool resultCA2 = edgeSpacingValidationModel.CA2;
                bool resultCA3 = edgeSpacingValidationModel.CA3;
                bool resultCA4 = edgeSpacingValidationModel.CA4;

                double UtilisationOfStressTension = baseMountedBusinessObject.result.Tension.DCR * 100 * 2 / 2;
                double UtilisationOfStressShear = baseMountedBusinessObject.result.Shear.DCR * 100 * 2 / 2;
                double UtilisationOfStressinteract = baseMountedBusinessObject.result.Interaction.Interact * 100 * 2 / 2;

                // A ratio of exactly 1.0 gives 100, which is not over the limit and so passes.
                if ((UtilisationOfStressTension > 100 ||
                  UtilisationOfStressShear > 100 ||
                  UtilisationOfStressinteract > 100 ||
                 (UtilisationOfStressTension == 0 && UtilisationOfStressShear == 0 && UtilisationOfStressinteract == 0) ||
                 (UtilisationOfStressTension == 0.0 && UtilisationOfStressShear == 0.0 && UtilisationOfStressinteract == 0.0)
                 || (!baseMountedBusinessObject.design.CanContinueCalculations)) || resultSAMin || resultCA1 || resultCA2 || resultCA3 || resultCA4)
                {
                    baseMountedBusinessObject.design.Errors.Add(String.Format(LocalizedText.InvalidDesign));
                }
                else if (baseMountedBusinessObject.design.Errors.Count > 0)
                {
                    baseMountedBusinessObject.design.Errors.Add(String.Format(LocalizedText.InvalidDesign));
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true unless some anchor lies inside the steel profile or its washer footprint
        /// meets the profile region; returning false also clears the global steel-profile warning.
        /// </summary>
        public static bool ValidateAnchorToProfile(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            var anchorPoints = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;
            bool IsOverlappingProfile = true;
            double unit_ConversionFactor = 1;
            // The probe depth of -0.2 is scaled by 25.4 when the design unit code is 2, giving
            // -5.08.
            if (Globals.Default.ToCurrentDesignUnit == 2)
                unit_ConversionFactor = 25.4;
            // When the profile mesh or plate or beam profile points are missing, no anchor is
            // tested and the result stays true.
            if (anchorPoints != null && Globals.Default.ProfileMesh != null && Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.plateData != null && Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints != null)
            {
                double diameterOfAnchor = 0, washerDiameter = 0, standardNutDiameter = 0, heavyHexNutDiameter = 0, headedStudDiameter = 0;
                var outputTuple = GetNutFamilyAndDiameter(rectangularSlabBusinessObject);
                diameterOfAnchor = outputTuple.nominaldiameter;
                standardNutDiameter = outputTuple.widthwithcorners;
                heavyHexNutDiameter = outputTuple.widthwithcorners;
                washerDiameter = outputTuple.diameterwasher;
                headedStudDiameter = outputTuple.widthwithcorners;
                // For a trust-beam insert the footprint keeps the washer diameter from the lookup;
                // otherwise the width across corners usually replaces it.
                if (rectangularSlabBusinessObject.SelectedInsertFamilyType == null || rectangularSlabBusinessObject.SelectedInsertFamilyType.InsertFamilyId != (int)InsertTypeFamily.TrustBeam)
                {
                    // Anchor families other than 60 take the width across corners when it is
                    // positive; families 60 and 65 reach the second branch, which assigns the same
                    // width.
                    if (rectangularSlabBusinessObject.SelectedAnchor != null && rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 60 && standardNutDiameter > 0)
                        washerDiameter = standardNutDiameter;
                    else if ((headedStudDiameter > 0 && diameterOfAnchor > 0 && heavyHexNutDiameter == 0) || (rectangularSlabBusinessObject.SelectedAnchor != null && (rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65)))
                        washerDiameter = headedStudDiameter;
                }
                // The loop stops at the first anchor that touches the profile, so later anchors
                // are not examined.
                for (int i = 0; i < anchorPoints.Count; i++)
                {
                    Point3D anchor = new Point3D();
                    anchor.X = anchorPoints[i].X;
                    anchor.Y = anchorPoints[i].Y;
                    anchor.Z = anchorPoints[i].Z;

                    // The anchor is tested slightly below the plane at its own X and Y, so the Z
                    // of the anchor point itself is not used.
                    if (Globals.Default.ProfileMesh != null && Globals.Default.ProfileMesh.IsPointInside(new Point3D(anchor.X, anchor.Y, -0.2 * unit_ConversionFactor)))
                    {
                        IsOverlappingProfile = false;
                        Globals.Default.IsSteelProfileWarning = false;
                        break;
                    }

                    Region singleOutter = null;
                    // Slotted anchors get an oval footprint spanning the full diameter; round
                    // anchors get a circle of half that diameter as the radius.
                    if (anchorPoints[i].m_bIsSlottAlongX || anchorPoints[i].m_bIsSlottAlongY)
                    {
                        singleOutter = Utilities.CreateOvalAnchorRegion(anchorPoints[i], washerDiameter, Plane.XY);
                    }
                    else
                    {
                        // The circular region also takes the anchor family ID and the profile's
                        // English name, so a selected anchor and profile type are required here.
                        singleOutter = Utilities.CreateCircularAnchorRegion(new PointXY(anchor.X, anchor.Y), washerDiameter * 0.5, Plane.XY, rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID, rectangularSlabBusinessObject.SelectedProfileType.EngName);
                    }
                    // The washer footprint is compared against the shared profile region, which
                    // catches overlap even when the anchor centre lies outside the mesh.
                    if (Globals.Default.ProfileRegion != null && singleOutter != null && Utilities.DoRegionIntersect(Globals.Default.ProfileRegion, singleOutter))
                    {
                        IsOverlappingProfile = false;
                        Globals.Default.IsSteelProfileWarning = false;
                        break;
                    }
                }
            }
            // True means no anchor was found inside or overlapping the steel profile.
            return IsOverlappingProfile;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="selectedAnchorFamily"></param>
        /// <returns></returns>
        public static bool IsCastInPlaceBolt(AnchorFamily selectedAnchorFamily)
        {
            // Returns true only for the listed bolt families within the bolt group, and false for
            // a null family or any other group.
            try
            {
                if (selectedAnchorFamily != null)
                {
                    if (selectedAnchorFamily.AnchorGroupId == (int)AnchorGroup.Bolt)
                    {
                        // The Simpson bolt family counts as cast-in-place only while the global
                        // embedded-anchor flag is set, so the answer can change with that state.
                        if (selectedAnchorFamily.AnchorFamilyID == (int)AnchorGroupBolt.CastInPlaceBolt || selectedAnchorFamily.AnchorFamilyID == (int)AnchorGroupBolt.AnchorMasterLHWhizBolt ||
                           selectedAnchorFamily.AnchorFamilyID == (int)AnchorGroupBolt.AnchorMasterLWhizBolt || selectedAnchorFamily.AnchorFamilyID == (int)AnchorGroupBolt.AnchorMasterWhizBolt
                           || (selectedAnchorFamily.AnchorFamilyID == (int)AnchorGroupBolt.Boltsimpson && Globals.Default.IsEmbeddedAnchor))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // The error is logged without waiting for the asynchronous logger, and then
                // rethrown to the caller.
                applicationLogger.ErrorAsync("CBP - Error in function IsCastInPlaceBolt(): " + ex.Message + ex.StackTrace, ex, null);
                throw;
            }
        }

        /// <summary>
        /// This method is to Validate Designed for profile in cross section for reporting purpose
        /// </summary>
        /// <returns></returns>
        public static bool ValidateProfileToPlate()
        {
            // The result stays true when there is no profile mesh or no base plate; only a failed
            // on-plate check makes it false.
            bool IsoutsideOfBasePlate = true;
            if (Globals.Default.ProfileMesh != null)
            {
                if (!Globals.Default.NoBP)
                {
                    // CheckProfileOnPlate takes the profile and base-plate offsets with both
                    // meshes, and a false result from it means the profile does not sit on the
                    // plate.
                    if (!Utilities.CheckProfileOnPlate(Globals.Default.ProfileOffsetForProfileExtend, Globals.Default.BasePlateOffsetForProfileExtend, Globals.Default.ProfileMesh, Globals.Default.BasePlateMesh))
                    {
                        IsoutsideOfBasePlate = false;
                    }
                }
            }
            // The returned flag is the reverse of the on-plate check whenever that check runs.
            return IsoutsideOfBasePlate;
        }
    }
}
