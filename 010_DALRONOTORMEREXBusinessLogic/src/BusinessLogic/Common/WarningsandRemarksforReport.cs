/*
 * Builds the list of warning and remark texts shown in calculation reports for several business
 * objects: a rectangular slab, a masonry wall, a soffit-of-deck member and a base-mounted object.
 * Each public method reads the object's design data, selected options and a few global settings,
 * appends localized texts for each condition that holds, and assigns the finished list to the
 * object's WarningsandRemarksforReport property as its last step. The private ValidateEdges helper
 * recomputes the four edge-validity flags on a design just before the slab and base-mounted
 * methods read them. Any exception is logged and swallowed, leaving the previously assigned list
 * in place.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using EdgeEnum = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.EdgeEnum;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    /// <summary>
    /// WarningsandRemarksforReport
    /// </summary>
    public static partial class WarningsandRemarksforReport
    {
        /// <summary>
        /// Warningses the and remarksfor CBP.
        /// </summary>
        /// <param name="rectangularSlabBusinessObject">The rectangular slab business object.</param>
        public static void WarningsandRemarksforCBP(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            // Everything, including the final assignment, sits in one try block, so a failure at
            // any check skips the assignment and the object keeps whatever list it held before.
            try
            {
                // The checks below read and modify this cloned design, not
                // rectangularSlabBusinessObject.design directly; only the lookups on
                // ErrorsAndWarnings go back to the object's own design.
                Design design = ObjectCopier.Clone<Design>(rectangularSlabBusinessObject.design);
                // The cloned force is used only by the null test in the final FEA remark
                // condition.
                BusinessObjects.CBP.DataObjects.Force force = ObjectCopier.Clone<BusinessObjects.CBP.DataObjects.Force>(rectangularSlabBusinessObject.force);
                List<WarningsforReport> warningsforReports = new List<WarningsforReport>();

                // Brand ids 1 to 4 get the general anchor description, followed by extra texts
                // that depend on the global design method. With method 3 the order is
                // SelectedAnchorDescription, SelectedAnchorDescriptionforCEN,
                // SelectedAnchorDescription2. With method 38 it is SelectedAnchorDescription,
                // SelectedAnchorDescriptionforAS, SelectedAnchorDescription2. Any other method
                // adds only the first text.
                if (design != null && (design.Anchor.Classification.AnchorBrandId == 1
                    || design.Anchor.Classification.AnchorBrandId == 2
                    || design.Anchor.Classification.AnchorBrandId == 3
                    || design.Anchor.Classification.AnchorBrandId == 4))
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedAnchorDescription });

                    if (Globals.Default.CurrentDesignMethodValue == 3)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedAnchorDescriptionforCEN });
                    }

                    if (Globals.Default.CurrentDesignMethodValue == 38)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedAnchorDescriptionforAS });
                    }

                    if (Globals.Default.CurrentDesignMethodValue == 3
                        || Globals.Default.CurrentDesignMethodValue == 38)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedAnchorDescription2 });
                    }
                }

                // Brand 3 also passed the block above, so it gets both the general description and
                // this brand-specific one.
                if (design?.Anchor.Classification.AnchorBrandId == 3)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedHiltiAnchorDescription });
                }

                // Requires both group id 2 and direction value 2; either one alone adds nothing.
                if (design?.Anchor.Classification.AnchorGroupId == 2
                    && rectangularSlabBusinessObject.SelectedDirection.Value == 2)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedDirectionOverhead });
                }

                // Load states 2, 4, 6 and 8 add the first pair of seismic texts, 9 and 10 add the
                // second pair, and any other value adds none.
                switch (rectangularSlabBusinessObject.SelectedLoadState.Value)
                {
                    case 2:
                    case 4:
                    case 6:
                    case 8:
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic1 });
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic2 });
                        break;
                    case 9:
                    case 10:
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic3 });
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic4 });
                        break;
                }

                // Tests the design's Fixture.Standoff value, which is separate from the
                // SelectedStandoffType option checked further down.
                if (design != null && design.Fixture.Standoff == 5)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStandoffwithClamping });
                }

                // Values equal to Constants.Base_Material_Strength_Min() or
                // Base_Material_Strength_Max() pass; only values strictly outside that range add
                // the warning.
                if (rectangularSlabBusinessObject.BaseMaterialStrength < Constants.Base_Material_Strength_Min() || rectangularSlabBusinessObject.BaseMaterialStrength > Constants.Base_Material_Strength_Max())
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedBaseMaterialStrength });
                }

                // The temperature limits are inclusive: -40 and 250 pass, while -41 or 251 add the
                // warning. The short-term and long-term values are tested independently, so both
                // texts can appear.
                if (design != null && design.Anchor.Classification.AnchorGroupId == 2)
                {
                    if (Convert.ToDecimal(design.Enviroment.TempShort) < -40 || Convert.ToDecimal(design.Enviroment.TempShort) > 250)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedShortTermTemparature });
                    }
                    if (Convert.ToDecimal(design.Enviroment.TempLong) < -40 || Convert.ToDecimal(design.Enviroment.TempLong) > 250)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedLongTermTemparature });
                    }
                }

                // A zero or negative thickness always warns. Otherwise the warning appears when
                // the thickness is below Hmin, for example thickness 100 with Hmin 120.
                if (rectangularSlabBusinessObject.BaseMaterialThickness <= 0 || rectangularSlabBusinessObject.BaseMaterialThickness < rectangularSlabBusinessObject.Hmin)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.BaseMaterialThicknessforWarnings });
                }

                // Edge flags must be recomputed here, before they are read below. When design is
                // null, ValidateEdges does nothing and the edge check that follows is skipped.
                ValidateEdges(design);

                if (design != null)
                {
                    // A single combined warning is added if any of the four edges fails; it is not
                    // added once per edge.
                    if (design.Member.IsEdgeCxMinusValid == false ||
                   design.Member.IsEdgeCxPlusValid == false ||
                   design.Member.IsEdgeCyMinusValid == false ||
                   design.Member.IsEdgeCyPlusValid == false)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.EdgeCxCyWarnings });
                    }
                }

                // All three conditions must hold: no positive strength, a plate shape other than
                // 1, and the global single-anchor flag cleared.
                if (rectangularSlabBusinessObject.Strength <= 0 && rectangularSlabBusinessObject.SelectedPlateShape.Value != 1 && Globals.Default.IsStrength_SingleAnchor_NoBP_forWarning == false)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStrength });
                }

                // Standoff types 1 and 3 never warn. Any other type warns only when the standoff
                // distance is zero or negative.
                if (rectangularSlabBusinessObject.SelectedStandoffType.Value != 3 && rectangularSlabBusinessObject.SelectedStandoffType.Value != 1 && rectangularSlabBusinessObject.StandoffDistance <= 0)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStandoffDistance });
                }

                if (rectangularSlabBusinessObject.GroutStrength <= 0)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedGroutStrength });
                }

                // The lookup uses a substring match. Any entry whose Value contains the
                // 3D-components error message triggers the steel profile warning, however much
                // other text surrounds it.
                if (rectangularSlabBusinessObject.design?.ErrorsAndWarnings?.Count > 0)
                {
                    if (rectangularSlabBusinessObject.design.ErrorsAndWarnings.FirstOrDefault(x => x.Value.Contains(LocalizedText.AnchorToProfile3DComponentsErrorMessage)) != null)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SteelProfileWarning });
                    }


                }
                // This runs before IsAnchorSpacingValid is read below, so the spacing check uses
                // the flag as left by this call.
                ValidateAnchorSpacing(design);


                if (design != null)
                {
                    if (design.Geometry.IsAnchorSpacingValid == false)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.AnchorSpacingWarning });
                    }
                }

                // Unlike the steel profile check, this warning is triggered by any entry at all in
                // ErrorsAndWarnings, not by a specific message.
                if (rectangularSlabBusinessObject.SelectedPlateShape.Value != 1 && Globals.Default.IsAnchoronBasePlateforWarning == false)
                {
                    if (rectangularSlabBusinessObject.design.ErrorsAndWarnings?.Count > 0)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.AnchoronBasePlateWarning });
                    }

                }
                // The embedment is out of range when it is not positive, when it is not more than
                // three times the anchor diameter, or when it lies outside EmbedmentEffectiveMin
                // to EmbedmentEffectiveMax. For example, a diameter of 12 needs a nominal
                // embedment above 36, so 30 warns even if it lies within min and max. Because the
                // first two tests are negated comparisons, a nominal of 0 always warns.
                if (design != null && design.Anchor.Classification.AnchorGroupId == 2)
                {
                    if (!(design.Anchor.Attributes.EmbedmentNominal > 0) ||
                        !(design.Anchor.Attributes.EmbedmentNominal > (3 * design.Anchor.GetDiameter())) ||
                         design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin ||
                         design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.CalcAllEmbedmentWarning });
                    }
                }

                // Group 3 gets the same embedment test only when the classification reports
                // cast-in-place bolts; other group-3 anchors skip it.
                if (design != null
                    && design.Anchor.Classification.AnchorGroupId == 3
                    && design.Anchor.Classification.IsCastInPlaceBolts())
                {
                    if (!(design.Anchor.Attributes.EmbedmentNominal > 0) ||
                        !(design.Anchor.Attributes.EmbedmentNominal > (3 * design.Anchor.GetDiameter())) ||
                         design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin ||
                         design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.CalcAllEmbedmentWarning });
                    }
                }

                // All three anchor conditions and a fixture standoff of 2 must hold together for
                // the grout-pad standoff warning.
                if (design != null
                    && design.Anchor.Classification.AnchorTypeId == 2
                    && design.Anchor.Classification.AllowStandoff
                    && design.Fixture.Standoff == 2)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.ScrewAnchorsWithGroutpadStanoffWarning });
                }
                // The FEA remark needs three things together: the continuous anchor-to-concrete
                // preset, a non-null cloned force, and a valid FEA status.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorToConcreteContinous && force != null && (rectangularSlabBusinessObject.IsFEAStatusValid))
                {
                    // This is an insert at index 1, not an append, so the FEA remark lands second
                    // in the report, right after whichever note was added first. If the list is
                    // empty at this point, the remark becomes its only entry.
                    warningsforReports.Insert(Math.Min(1, warningsforReports.Count), new WarningsforReport { Value = LocalizedText.FEAReportRemark });
                }
                // The assignment replaces any earlier list on the object instead of merging with
                // it.
                rectangularSlabBusinessObject.WarningsandRemarksforReport = warningsforReports;
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers get no signal that the report
                // list was left unchanged.
                applicationLogger.ErrorAsync("Error while adding Warnings and Remarks to CBP Report", ex);
            }
        }

        /// <summary>
        /// Warningses the and remarksfor masonry.
        /// </summary>
        /// <param name="CMUWallBusinessObject">The CMU wall business object.</param>
        public static void WarningsandRemarksforMasonry(CMUWallBusinessObject CMUWallBusinessObject)
        {
            // A null wall returns before anything is logged or assigned.
            if (CMUWallBusinessObject == null) return;

            // The general anchor description is seeded for every wall regardless of brand, so
            // every successful run's list starts with it.
            List<WarningsforReport> warningsforReports = new List<WarningsforReport>()
            {
                new WarningsforReport { Value = LocalizedText.SelectedAnchorDescription }
            };

            try
            {
                // The masonry validation runs before the anchor and load-state checks below and
                // before the list is assigned.
                CommonValidations.DoMasonryValidationAndErrorChecks(CMUWallBusinessObject);

                // Brand 3 gets this text in addition to the seeded general description.
                if (CMUWallBusinessObject.SelectedAnchor.AnchorBrandId == 3)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedHiltiAnchorDescription });
                }

                // Uses the same mapping as the slab method: 2, 4, 6 and 8 add the first seismic
                // pair, 9 and 10 the second, and other values nothing.
                switch (CMUWallBusinessObject.SelectedLoadState.Value)
                {
                    case 2:
                    case 4:
                    case 6:
                    case 8:
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic1 });
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic2 });
                        break;
                    case 9:
                    case 10:
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic3 });
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic4 });
                        break;
                }

                // Masonry edge validation runs only for group-2 anchors, and it happens before the
                // list is assigned.
                if (CMUWallBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                {
                    ValidateEdgesforMasonry(CMUWallBusinessObject);
                }
                // The assignment is reached only if validation and every check succeed.
                CMUWallBusinessObject.WarningsandRemarksforReport = warningsforReports;
            }
            catch (Exception ex)
            {
                // As in the other methods, the failure is logged and not rethrown.
                applicationLogger.ErrorAsync("Error in WarningsandRemarksforMasonry()", ex);
            }

        }

        /// <summary>
        /// Warningses the and remarksfor sodm.
        /// </summary>
        /// <param name="soffitOfDeckMemberBusinessObject">The soffit of deck member business object.</param>
        public static void WarningsandRemarksforSODM(SoffitOfDeckMemberBusinessObject soffitOfDeckMemberBusinessObject)
        {
            // Of the three methods that start from a design, this one runs the fewest checks: it
            // has no temperature, edge, spacing, strength or standoff checks.
            try
            {
                // The checks below read this cloned design.
                Design design = ObjectCopier.Clone<Design>(soffitOfDeckMemberBusinessObject.design);
                List<WarningsforReport> warningsforReports = new List<WarningsforReport>();

                // Brand 3 is left out here, unlike the slab and base-mounted methods, so a brand-3
                // anchor gets only the brand-specific text below and not the general description.
                if (design != null && (design.Anchor.Classification.AnchorBrandId == 1
                    || design.Anchor.Classification.AnchorBrandId == 2
                    || design.Anchor.Classification.AnchorBrandId == 4))
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedAnchorDescription });
                }

                if (design?.Anchor.Classification.AnchorBrandId == 3)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedHiltiAnchorDescription });
                }

                if (design?.Anchor.Classification.AnchorGroupId == 2
                    && soffitOfDeckMemberBusinessObject.SelectedDirection.Value == 2)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedDirectionOverhead });
                }

                // Only states 2, 4, 6 and 8 are handled here, so states 9 and 10 add no seismic
                // text in this report.
                switch (soffitOfDeckMemberBusinessObject.SelectedLoadState.Value)
                {
                    case 2:
                    case 4:
                    case 6:
                    case 8:
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic1 });
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic2 });
                        break;

                }

                // Reads BaseMaterialStrengthUS, not BaseMaterialStrength, against the same
                // inclusive bounds used elsewhere.
                if (soffitOfDeckMemberBusinessObject.BaseMaterialStrengthUS < Constants.Base_Material_Strength_Min() || soffitOfDeckMemberBusinessObject.BaseMaterialStrengthUS > Constants.Base_Material_Strength_Max())
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedBaseMaterialStrength });
                }

                // A zero or negative thickness, or one below Hmin, adds the thickness warning.
                if (soffitOfDeckMemberBusinessObject.BaseMaterialThickness <= 0 || soffitOfDeckMemberBusinessObject.BaseMaterialThickness < soffitOfDeckMemberBusinessObject.Hmin)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.BaseMaterialThicknessforWarnings });
                }

                // This is the same embedment test used in the slab method: the nominal value must
                // be positive, more than three diameters, and within the effective min and max.
                if (design != null && design.Anchor.Classification.AnchorGroupId == 2)
                {
                    if (!(design.Anchor.Attributes.EmbedmentNominal > 0) ||
                        !(design.Anchor.Attributes.EmbedmentNominal > (3 * design.Anchor.GetDiameter())) ||
                         design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin ||
                         design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.CalcAllEmbedmentWarning });
                    }
                }
                // Group-3 anchors are tested only when they are cast-in-place bolts.
                if (design != null
                    && design.Anchor.Classification.AnchorGroupId == 3
                    && design.Anchor.Classification.IsCastInPlaceBolts())
                {
                    if (!(design.Anchor.Attributes.EmbedmentNominal > 0) ||
                        !(design.Anchor.Attributes.EmbedmentNominal > (3 * design.Anchor.GetDiameter())) ||
                         design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin ||
                         design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.CalcAllEmbedmentWarning });
                    }
                }

                // The assignment replaces the object's previous list.
                soffitOfDeckMemberBusinessObject.WarningsandRemarksforReport = warningsforReports;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while adding Warnings and Remarks to SODM Report", ex);
            }
        }

        /// <summary>
        /// Warningses the and remarksfor bme.
        /// </summary>
        /// <param name="baseMountedBusinessObject">The base mounted business object.</param>
        public static void WarningsandRemarksforBME(BaseMountedBusinessObject baseMountedBusinessObject)
        {
            // Any exception skips the assignment and is only logged.
            try
            {
                // This method uses the object's own design reference rather than a clone, so
                // ValidateEdges below writes its edge flags onto baseMountedBusinessObject.design
                // itself.
                Design design = baseMountedBusinessObject.design;
                List<WarningsforReport> warningsforReports = new List<WarningsforReport>();

                // Brand 3 is included here, so it gets both the general description and the
                // brand-specific text.
                if (design != null && (design.Anchor.Classification.AnchorBrandId == 1
                    || design.Anchor.Classification.AnchorBrandId == 2
                    || design.Anchor.Classification.AnchorBrandId == 3
                    || design.Anchor.Classification.AnchorBrandId == 4))
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedAnchorDescription });
                }

                if (design?.Anchor.Classification.AnchorBrandId == 3)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedHiltiAnchorDescription });
                }

                if (design?.Anchor.Classification.AnchorGroupId == 2
                    && baseMountedBusinessObject.SelectedDirection.Value == 2)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedDirectionOverhead });
                }
                // Only states 2, 4, 6 and 8 add seismic texts in this report.
                switch (baseMountedBusinessObject.SelectedLoadState.Value)
                {
                    case 2:
                    case 4:
                    case 6:
                    case 8:
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic1 });
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStateSeismic2 });
                        break;
                }

                // The strength is compared against the same inclusive bounds as the slab method.
                if (baseMountedBusinessObject.BaseMaterialStrength < Constants.Base_Material_Strength_Min() || baseMountedBusinessObject.BaseMaterialStrength > Constants.Base_Material_Strength_Max())
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedBaseMaterialStrength });
                }

                // The temperature limits -40 and 250 pass; values beyond them warn, with
                // short-term and long-term values checked separately.
                if (design != null && design.Anchor.Classification.AnchorGroupId == 2)
                {
                    if (Convert.ToDecimal(design.Enviroment.TempShort) < -40 || Convert.ToDecimal(design.Enviroment.TempShort) > 250)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedShortTermTemparature });
                    }
                    if (Convert.ToDecimal(design.Enviroment.TempLong) < -40 || Convert.ToDecimal(design.Enviroment.TempLong) > 250)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedLongTermTemparature });
                    }
                }

                // A non-positive thickness, or one below Hmin, adds the thickness warning.
                if (baseMountedBusinessObject.BaseMaterialThickness <= 0 || baseMountedBusinessObject.BaseMaterialThickness < baseMountedBusinessObject.Hmin)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.BaseMaterialThicknessforWarnings });
                }

                // This note depends only on anchor-to value 2, whatever the pad setting. With the
                // pad checked and value 2, both the note and the slab remark below are added.
                if (baseMountedBusinessObject.SelectedAnchorTo.Value == 2)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.HelpAnchorToSlabReportNote });
                }

                _ = baseMountedBusinessObject.IsHouseKeepingPadChecked;

                if (baseMountedBusinessObject.IsHouseKeepingPadChecked && baseMountedBusinessObject.SelectedAnchorTo.Value == 2)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.HelpAnchorToSlabReportRemark });
                }

                _ = baseMountedBusinessObject.IsHouseKeepingPadChecked;

                // With the pad checked, value 1 adds the pad remark instead of the slab remark.
                // Values other than 1 or 2 add neither remark.
                if (baseMountedBusinessObject.IsHouseKeepingPadChecked && baseMountedBusinessObject.SelectedAnchorTo.Value == 1)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.HelpAnchorToPadReportRemark });
                }
                // The four edge flags are recomputed here before being read; when design is null
                // nothing happens and the edge check is skipped.
                ValidateEdges(design);


                if (design != null)
                {
                    // Any single failing edge adds one combined edge warning.
                    if (
                   design.Member.IsEdgeCxMinusValid == false ||
                   design.Member.IsEdgeCxPlusValid == false ||
                   design.Member.IsEdgeCyMinusValid == false ||
                   design.Member.IsEdgeCyPlusValid == false)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.EdgeCxCyWarnings });
                    }
                }


                // Unlike the slab method, there is no plate-shape condition here, only strength
                // and the global single-anchor flag.
                if (baseMountedBusinessObject.Strength <= 0 && Globals.Default.IsStrength_SingleAnchor_NoBP_forWarning == false)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.SelectedStrength });
                }


                // This runs before the spacing flag is read below.
                ValidateAnchorSpacing(design);



                if (design != null)
                {
                    if (design.Geometry.IsAnchorSpacingValid == false)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.AnchorSpacingWarning });
                    }
                }


                // The base-plate warning depends only on the global BME flag; unlike the slab
                // method, there is no check of ErrorsAndWarnings.
                if (Globals.Default.IsAnchoronBasePlateWarningforBME == false)
                {
                    warningsforReports.Add(new WarningsforReport { Value = LocalizedText.AnchoronBasePlateWarning });
                }

                // Group-2 anchors must have a positive nominal embedment, more than three
                // diameters, and within the effective min and max, or the embedment warning is
                // added.
                if (design != null && design.Anchor.Classification.AnchorGroupId == 2)
                {
                    if (!(design.Anchor.Attributes.EmbedmentNominal > 0) ||
                        !(design.Anchor.Attributes.EmbedmentNominal > (3 * design.Anchor.GetDiameter())) ||
                         design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin ||
                         design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                    {
                        warningsforReports.Add(new WarningsforReport { Value = LocalizedText.CalcAllEmbedmentWarning });
                    }
                }

                // Group 3 is selected here by an explicit list of family ids (20, 36, 37, 38, 72)
                // instead of the IsCastInPlaceBolts test the other methods use; other families
                // skip the embedment test.
                if (design != null && design.Anchor.Classification.AnchorGroupId == 3)
                {
                    if (design.Anchor.Classification.AnchorFamilyId == 20 ||
                        design.Anchor.Classification.AnchorFamilyId == 36 ||
                        design.Anchor.Classification.AnchorFamilyId == 37 ||
                        design.Anchor.Classification.AnchorFamilyId == 38 ||
                        design.Anchor.Classification.AnchorFamilyId == 72)
                    {
                        if (!(design.Anchor.Attributes.EmbedmentNominal > 0) ||
                            !(design.Anchor.Attributes.EmbedmentNominal > (3 * design.Anchor.GetDiameter())) ||
                             design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin ||
                             design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                        {
                            warningsforReports.Add(new WarningsforReport { Value = LocalizedText.CalcAllEmbedmentWarning });
                        }
                    }
                }

                // The assignment replaces the object's previous list.
                baseMountedBusinessObject.WarningsandRemarksforReport = warningsforReports;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while adding Warnings and Remarks to BME Report", ex);
            }
        }

        /// <summary>
        /// Validates the edges.
        /// </summary>
        /// <param name="design">The design.</param>
        private static void ValidateEdges(Design design)
        {
            // A null design leaves every flag untouched and logs nothing.
            if (design != null)
            {
                // Each edge flag is set explicitly to true or false, so a false value left from an
                // earlier run is cleared when the edge now passes. If a call throws partway, the
                // flags already set keep their new values, the rest keep their old ones, and the
                // exception is logged, not rethrown.
                try
                {

                    // All four edges XM, XP, YM and YP are checked in the same way, each passing
                    // the anchor's MinSpacing to ValidateEdgeDistances.
                    if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.XM, design.Anchor.Attributes.MinSpacing))
                    {
                        design.Member.IsEdgeCxMinusValid = false;
                    }
                    else
                    {
                        design.Member.IsEdgeCxMinusValid = true;
                    }

                    if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.XP, design.Anchor.Attributes.MinSpacing))
                    {
                        design.Member.IsEdgeCxPlusValid = false;
                    }
                    else
                    {
                        design.Member.IsEdgeCxPlusValid = true;
                    }

                    if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.YM, design.Anchor.Attributes.MinSpacing))
                    {
                        design.Member.IsEdgeCyMinusValid = false;
                    }
                    else
                    {
                        design.Member.IsEdgeCyMinusValid = true;
                    }

                    if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.YP, design.Anchor.Attributes.MinSpacing))
                    {
                        design.Member.IsEdgeCyPlusValid = false;
                    }
                    else
                    {
                        design.Member.IsEdgeCyPlusValid = true;
                    }



                }

                catch (Exception ex)
                {
                    // The caller still reads the flags after this returns, so after a logged
                    // failure the edge warning reflects a mix of new and old values.
                    applicationLogger.ErrorAsync("Error on ValidateEdges method from Warnings and Remarks to CBP Report", ex);
                }
            }
        }
    }
}
