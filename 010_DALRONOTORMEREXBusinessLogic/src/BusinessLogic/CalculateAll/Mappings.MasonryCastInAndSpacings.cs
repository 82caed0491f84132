/*
 * Copies anchor catalog data onto design objects and derives minimum spacing, edge distance and
 * bond stress from it. The masonry helpers build fresh family, material, size and embedment
 * objects on a CMUWallBusinessObject. GetSelectedMechanicalPropertiesForMasonry picks one
 * additional-properties row of the same type that MapMechanicalSelectionForMasonry accepts, ranked
 * by embedment and unit width. CIPBoltsMappings and CIPAnchorsMappings fill Design.Anchor. For
 * families 13 and 14, CIPAnchorsMappings calls ComputePoint, which reads Design.Geometry; it then
 * calls CalculateSpacingsAndEdges, which writes Geometry.CminGlobal. Results depend on the shared
 * Globals.Default.SelectedDesignPreset and, for the strength factor,
 * Globals.Default.ToCurrentDesignUnit.
 */
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
    public partial class Mappings
    {
        /// <summary>
        /// Cost-engine masonry: map the selected WARP mechanical anchor size onto the wall object.
        /// </summary>
        private void MapMechanicalSelectionForMasonry(
            global::BusinessObjects.BusinessObjects.AnchorData anchorData,
            AnchorSizeAdditionalPropertiesForMechanicalAnchors selectedMechanicalProperties,
            CMUWallBusinessObject obj)
        {
            // Leaves obj untouched when either argument is null. selectedMechanicalProperties may
            // be null, and every read of it below uses ?., so fields taken from it become null or
            // DateTime.MinValue.
            if (anchorData == null || obj == null) return;

            // Replaces SelectedAnchor with a new instance rather than editing the old one.
            // Classification comes from anchorData, and the approval report fields come from the
            // selected row.
            obj.SelectedAnchor = new AnchorFamily()
            {
                AnchorFamilyID = anchorData.AnchorFamilyId,
                AnchorFamilyName = anchorData.AnchorFamily,
                AnchorGroupId = anchorData.AnchorGroupId,
                AnchorGroupName = anchorData.AnchorGroup,
                AnchorTypeID = anchorData.AnchorTypeId,
                AnchorTypeName = anchorData.AnchorType,
                AnchorBrandId = anchorData.AnchorBrandId,
                AnchorBrandName = anchorData.AnchorBrand,
                AnchorStatus = anchorData.AnchorStatus,
                ApprovalReportNumber = selectedMechanicalProperties?.ApprovalReportNumber,
                ApprovalReportTitle = selectedMechanicalProperties?.ApprovalReportTitle,
                ApprovalStartDate = selectedMechanicalProperties?.ApprovalStartDate ?? DateTime.MinValue,
                ApprovalEndDate = selectedMechanicalProperties?.ApprovalEndDate ?? DateTime.MinValue,
                ApprovalDateRevision = selectedMechanicalProperties?.ApprovalDateRevision ?? DateTime.MinValue,
                OrganizationAbbreviation = selectedMechanicalProperties?.OrganizationAbbreviation
            };

            // MaterialType takes the selected row's value and falls back to anchorData.Material
            // when the row is null or its MaterialType is null.
            obj.SelectedAnchorMaterial = new AnchorMaterial()
            {
                AnchorFamilyID = anchorData.AnchorFamilyId,
                AnchorFamilyName = anchorData.AnchorFamily,
                AnchorTypeId = anchorData.AnchorTypeId,
                AnchorTypeName = anchorData.AnchorType,
                MaterialID = anchorData.MaterialID,
                MaterialType = selectedMechanicalProperties?.MaterialType ?? anchorData.Material,
                MaterialClassName = selectedMechanicalProperties?.MaterialClassName,
                MaterialGrade = anchorData.MaterialGrade
            };

            // Builds a new ObservableCollection from the catalog list, so the wall object holds
            // its own collection; a null source gives an empty one.
            var additionalList = anchorData.MechanicalAdditionalPropertiesList != null
                ? new System.Collections.ObjectModel.ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>(anchorData.MechanicalAdditionalPropertiesList)
                : new System.Collections.ObjectModel.ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
            // When the catalog supplies no rows but a selection exists, the selection becomes the
            // only entry. For example, a null list and selection S give [S], so the size's list
            // contains its selected row in that case.
            if (selectedMechanicalProperties != null && additionalList.Count == 0)
            {
                additionalList.Add(selectedMechanicalProperties);
            }

            // Nullable nut and washer geometry values become 0 when absent.
            obj.SelectedAnchorSize = new AnchorSize()
            {
                AnchorFamilyID = anchorData.AnchorFamilyId,
                AnchorFamilyName = anchorData.AnchorFamily,
                AnchorGroupId = anchorData.AnchorGroupId,
                AnchorGroupName = anchorData.AnchorGroup,
                AnchorTypeID = anchorData.AnchorTypeId,
                AnchorTypeName = anchorData.AnchorType,
                AnchorBrandId = anchorData.AnchorBrandId,
                AnchorBrand = anchorData.AnchorBrand,
                AnchorDisplaySize = anchorData.AnchorDisplaySize,
                AnchorDiameter = anchorData.Diameter,
                ConnectionStyleID = anchorData.ConnectionStyleId,
                NutGeometryID = anchorData.NutGeometryID ?? 0,
                NutHeight = anchorData.NutHeight ?? 0,
                WidthAcrossCorners = anchorData.WidthAcrossCorners ?? 0,
                WidthAcrossFlats = anchorData.WidthAcrossFlats ?? 0,
                WasherGeometryID = anchorData.WasherGeometryID ?? 0,
                WasherOD = anchorData.WasherOD ?? 0,
                WasherThickness = anchorData.WasherThickness ?? 0,
                NutFamilyID = anchorData.NutFamilyID ?? 0,
                WasherFamilyID = anchorData.WasherFamilyID ?? 0,
                AnchorSizeAdditionalPropertiesForMechanicalAnchors = additionalList,
                SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = selectedMechanicalProperties
            };

            // The value comes from the selected row's EmbedmentNominal, or from
            // anchorData.InitialEmbedment when there is no row. Name still comes from the
            // anchorData.Embedment string, so Name and Value can differ when the row's embedment
            // is not the catalog one.
            var selectedHnomValue =
                selectedMechanicalProperties?.EmbedmentNominal ??
                (anchorData.InitialEmbedment);

            obj.SelectedHnom = new BusinessObjects.Masonry.Hnom()
            {
                Name = anchorData.Embedment,
                Value = selectedHnomValue,
                MaterialGrade = anchorData.MaterialGrade
            };

            // For any connection style other than 2, the insert selections are cleared; style 2
            // keeps whatever insert selections obj already had.
            if (anchorData.ConnectionStyleId != 2)
            {
                obj.SelectedInsertFamilyType = null;
                obj.SelectedInsertMaterialType = null;
                obj.SelectedInsertSize = null;
            }
        }

        /// <summary>
        /// Select the best-matching WARP mechanical size/embedment for cost-engine masonry.
        /// </summary>
        private AnchorSizeAdditionalPropertiesForMechanicalAnchors GetSelectedMechanicalPropertiesForMasonry(
            global::BusinessObjects.BusinessObjects.AnchorData anchorData,
            CMUWallBusinessObject obj)
        {
            // The current selection prefers anchorData's row and otherwise uses the one already
            // stored on obj. The candidate list below uses the same precedence. Either argument
            // may be null here.
            var selected = anchorData?.MechanicalAdditionalProperties
                           ?? obj?.SelectedAnchorSize?.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors;
            var allAdditional = anchorData?.MechanicalAdditionalPropertiesList
                                ?? obj?.SelectedAnchorSize?.AnchorSizeAdditionalPropertiesForMechanicalAnchors;

            // With no candidates, the current selection is returned unchanged, even when it is
            // null.
            if (allAdditional == null || allAdditional.Count == 0) return selected;

            var selectedHnom = anchorData != null && !string.IsNullOrWhiteSpace(anchorData.Embedment)
                ? Convert.ToDouble(anchorData.Embedment)
                : obj.SelectedHnom?.Value ?? 0;
            // Unit width acts as the base thickness and defaults to 0. Example with target 2.0,
            // width 7.625 and rows at embedment 2.0 with Hmin 4, 6 and 8: there is no exact match,
            // so the largest Hmin below 7.625 is picked, which is 6. With width 3 instead, no Hmin
            // is below it, so the smallest Hmin above it is picked, which is 4. Comparisons are
            // exact double equality.
            var baseMaterialThickness = obj.SelectedMasonryUnitSize?.Width ?? 0;

            // Preferred order for masonry sizing:
            // 1) Exact match by both embedment and thickness
            // 2) For thickness > Hmin: largest Hmin in same embedment
            // 3) For thickness < Hmin: smallest Hmin in same embedment
            // 4) Fallback to same embedment, then nearest embedment
            var size =
                allAdditional.FirstOrDefault(t => t.EmbedmentNominal == selectedHnom && baseMaterialThickness == t.Hmin) ??
                allAdditional
                    .Where(t => t.EmbedmentNominal == selectedHnom && baseMaterialThickness > t.Hmin)
                    .OrderByDescending(x => x.Hmin)
                    .FirstOrDefault() ??
                allAdditional
                    .Where(t => t.EmbedmentNominal == selectedHnom && baseMaterialThickness < t.Hmin)
                    .OrderBy(x => x.Hmin)
                    .FirstOrDefault() ??
                allAdditional.FirstOrDefault(t => t.EmbedmentNominal == selectedHnom) ??
                allAdditional.OrderBy(item => Math.Abs(item.EmbedmentNominal - selectedHnom)).FirstOrDefault();

            // When no row shares the target embedment, the nearest embedment has already won. For
            // example, target 2.5 with rows at 2 and 3.25 gives 2, since 0.5 is less than 0.75.
            // The earlier selection is used only if the chain yields null.
            return size ?? selected;
        }

        /// <summary>
        /// Fills Design.Anchor for cast-in bolts. It dereferences
        /// CastInPlaceBoltAdditionalProperties and parses Embedment without guards, so both must be
        /// present and Embedment must parse as a number.
        /// </summary>
        public void CIPBoltsMappings(global::BusinessObjects.BusinessObjects.AnchorData anchorData, Design design)
        {
            design.Anchor.Classification.AnchorFamilyName = anchorData.AnchorFamily;
            design.Anchor.Classification.AnchorFamilyId = anchorData.AnchorFamilyId;
            design.Anchor.Classification.AnchorBrandId = anchorData.AnchorBrandId;
            design.Anchor.Classification.AnchorBrandName = anchorData.AnchorBrand;
            design.Anchor.Classification.AnchorGroupId = anchorData.AnchorGroupId;
            design.Anchor.Classification.AnchorGroupName = anchorData.AnchorGroup;
            design.Anchor.Classification.AnchorTypeId = anchorData.AnchorTypeId;
            design.Anchor.Classification.AnchorTypeName = anchorData.AnchorType;

            design.Anchor.Insert.Steel.Id = anchorData.MaterialID;
            design.Anchor.Attributes.DisplaySize = anchorData.AnchorDisplaySize;
            design.Anchor.Classification.ConnectionStyleId = anchorData.ConnectionStyleId;
            // These initial spacing and edge values from the catalog are replaced below in both
            // branches of the torque check.
            design.Anchor.Attributes.MinSpacing = anchorData.Cmin;
            design.Anchor.Attributes.MinEdging = anchorData.Smin;
            // DiameterDisplay is set from GetDiameter here and replaced by prop.NominalDiameter
            // further down.
            design.Anchor.Attributes.DiameterDisplay = design.Anchor.GetDiameter();

            var prop = anchorData.CastInPlaceBoltAdditionalProperties;
            // double.Parse uses the current culture, so the Embedment string must match its number
            // format.
            var embedment = double.Parse(anchorData.Embedment);

            // Effective embedment is nominal minus DistanceH, rounded to 3 places. For example, 6
            // minus 0.375 gives 5.625.
            design.Anchor.Attributes.EmbedmentEffective = Math.Round(embedment - prop.DistanceH, 3);
            design.Anchor.Attributes.EmbedmentNominal = double.Parse(anchorData.Embedment);
            design.Anchor.Attributes.DiameterNominal = prop.NominalDiameter;
            // Torqued anchors use 6 times the diameter for both edge and spacing. Otherwise the
            // edge is 4 times the diameter, and spacing is edge cover plus half of DistanceC. For
            // example, cover 1.5 and DistanceC 1.0 give 2.0.
            if (design.Actions.IsTorqued)
            {
                design.Anchor.Attributes.MinEdging = 6 * design.Anchor.GetDiameter();
                design.Anchor.Attributes.MinSpacing = 6 * design.Anchor.GetDiameter();
            }
            else
            {
                design.Anchor.Attributes.MinEdging = 4 * design.Anchor.GetDiameter();
                design.Anchor.Attributes.MinSpacing = design.Reinforcement.CoverEdge + 0.5 * prop.DistanceC;
            }

            design.Anchor.Attributes.DiameterDisplay = prop.NominalDiameter;
            design.Anchor.Classification.InsertFamilyId = prop.InsertFamilyID;
            design.Anchor.Attributes.MaterialYield = prop.MaterialYield;
            design.Anchor.Insert.Steel.Grade = prop.MaterialGrade;

            design.Anchor.Attributes.IsBrittle = prop.IsBrittle;
            design.Anchor.Attributes.EffectiveSteelArea = prop.EffectiveSteelArea;
            design.Anchor.Attributes.MaterialYield = prop.MaterialYield;
            design.Anchor.Attributes.MaterialUltimate = prop.MaterialUltimate;
            design.Anchor.Attributes.ThreadsPerInch = prop.ThreadsPerInch;

            design.Anchor.Attributes.AreaBearing = prop.BearingArea;
            design.Anchor.Attributes.EmbedmentEffectiveMax = prop.HefMax;
            design.Anchor.Attributes.EmbedmentEffectiveMin = prop.HefMin;

            design.Anchor.Attributes.AreaBearing = prop.BearingArea;
            design.Anchor.Attributes.DistanceC = prop.DistanceC;
            // Steel tension strength is set to the effective steel area, and the shear, ultimate
            // and yield strengths are zeroed for this anchor kind.
            design.Anchor.Attributes.StrengthSteelN = prop.EffectiveSteelArea;
            design.Anchor.Attributes.StrengthSteelVe = 0;
            design.Anchor.Attributes.StrengthSteelVn = 0;
            design.Anchor.Attributes.AreaSteelN = prop.EffectiveSteelArea;
            design.Anchor.Attributes.AreaSteelV = 0;
            design.Anchor.Attributes.StrengthUltimateV = 0;
            design.Anchor.Attributes.StrengthUltimateN = 0;
            design.Anchor.Attributes.StrengthYieldV = 0;
            design.Anchor.Attributes.StrengthYieldN = 0;
            // Uses the rounded effective embedment from above. For example, 5.625 gives a critical
            // edge of 8.4375.
            design.Anchor.Attributes.CriticalEdge = 1.5 * design.Anchor.Attributes.EmbedmentEffective;
            design.Anchor.Attributes.AreaBearing = prop.BearingArea;
            design.Anchor.Attributes.DistanceC = prop.DistanceC;

            design.Anchor.Classification.AllowStandoff = prop.IsStandoffPermitted;
            design.Anchor.Attributes.IsClampingRequired = prop.IsClampingRequired;
            design.Anchor.Classification.AllowCracked = prop.IsAnchorCrackApproved;
            design.Anchor.Attributes.DiameterNominal = prop.NominalDiameter;

            design.Anchor.Attributes.EffectiveSteelArea = prop.EffectiveSteelArea;
            design.Anchor.Attributes.MaterialYield = prop.MaterialYield;
            design.Anchor.Attributes.MaterialUltimate = prop.MaterialUltimate;
            design.Anchor.Attributes.ThreadsPerInch = prop.ThreadsPerInch;
            // DistanceEh receives the catalog DistanceCMin value.
            design.Anchor.Attributes.DistanceEh = prop.DistanceCMin;
            design.Anchor.Attributes.IsBrittle = prop.IsBrittle;
            design.Anchor.Attributes.WasherOD = prop.WasherOD;
            design.Anchor.Attributes.WidthAcrossCorners = prop.WidthAcrossCorners;
            design.Anchor.Attributes.NutHeight = prop.NutHeight;
            design.Anchor.Attributes.WasherThickness = prop.WasherThickness;
            // Minimum thickness is set only outside the masonry preset, and it uses the nominal
            // embedment, not the effective one. Torqued gives embedment plus 6 times
            // anchorData.Diameter; for example, 6 plus 6 times 0.5 gives 9. Otherwise it is
            // embedment plus base cover. Under masonry the earlier MinThickness is kept.
            if (Globals.Default.SelectedDesignPreset != DesignPresets.Masonry)
            {
                if (design.Actions.IsTorqued)
                {
                    design.Anchor.Attributes.MinThickness = embedment + 6 * anchorData.Diameter;
                }
                else
                {
                    design.Anchor.Attributes.MinThickness = embedment + design.Reinforcement.CoverBase;
                }
            }
        }

        /// <summary>
        /// Fills Design.Anchor for cast-in anchors. Classification, display size and the catalog
        /// spacing and edge values are always written. Everything else, including the spacing
        /// recalculation, runs only when CIPAdditionalProperties is present; when it is absent,
        /// prior values remain.
        /// </summary>
        public void CIPAnchorsMappings(global::BusinessObjects.BusinessObjects.AnchorData anchorData, Design design)
        {
            design.Anchor.Classification.AnchorFamilyName = anchorData.AnchorFamily;
            design.Anchor.Classification.AnchorFamilyId = anchorData.AnchorFamilyId;
            design.Anchor.Classification.AnchorBrandId = anchorData.AnchorBrandId;
            design.Anchor.Classification.AnchorBrandName = anchorData.AnchorBrand;
            design.Anchor.Classification.AnchorGroupId = anchorData.AnchorGroupId;
            design.Anchor.Classification.AnchorGroupName = anchorData.AnchorGroup;
            design.Anchor.Classification.AnchorTypeId = anchorData.AnchorTypeId;
            design.Anchor.Classification.AnchorTypeName = anchorData.AnchorType;
            design.Anchor.Insert.Steel.Id = anchorData.MaterialID;
            design.Anchor.Attributes.DisplaySize = anchorData.AnchorDisplaySize;
            design.Anchor.Classification.ConnectionStyleId = anchorData.ConnectionStyleId;
            design.Anchor.Attributes.MinSpacing = anchorData.Cmin;
            design.Anchor.Attributes.MinEdging = anchorData.Smin;
            design.Anchor.Attributes.DiameterDisplay = design.Anchor.GetDiameter();

            var prop = anchorData.CIPAdditionalProperties;
            if (prop != null)
            {
                // Effective embedment is taken directly from anchorData.Hef rather than derived as
                // in the bolt mapping.
                design.Anchor.Attributes.EmbedmentEffective = anchorData.Hef;
                design.Anchor.Attributes.AnchorDiameter = anchorData.Diameter;
                design.Anchor.Classification.IsDuctileAnchor = prop.IsDuctile;

                design.Anchor.Attributes.DiameterDisplay = prop.NominalDiameter;
                design.Anchor.Classification.InsertFamilyId = prop.InsertFamilyID;
                design.Anchor.Attributes.MaterialYield = prop.MaterialYield;
                design.Anchor.Attributes.DiameterNominal = prop.NominalDiameter;
                design.Anchor.Attributes.Kcr = prop.Kcr;
                design.Anchor.Attributes.StrengthTested = prop.TestStrength;
                design.Anchor.Classification.AllowStandoff = prop.IsStandoffPermitted;
                design.Anchor.Attributes.IsClampingRequired = prop.IsClampingRequired;
                design.Anchor.Classification.AllowCracked = prop.IsAnchorCrackApproved;

                design.Anchor.Attributes.EffectiveSteelArea = prop.EffectiveSteelArea;
                design.Anchor.Attributes.MaterialYield = prop.MaterialYield;
                design.Anchor.Attributes.MaterialUltimate = prop.MaterialUltimate;
                design.Anchor.Attributes.StrengthSteelN = prop.Nsa;
                design.Anchor.Attributes.StrengthSteelVe = prop.VsaEq;
                design.Anchor.Attributes.StrengthSteelVn = prop.Vsa;
                design.Anchor.Attributes.AreaSteelN = prop.AseN;
                design.Anchor.Attributes.AreaSteelV = prop.AseV;
                design.Anchor.Attributes.StrengthUltimateN = prop.FutaN;
                design.Anchor.Attributes.StrengthUltimateV = prop.FutaV;
                design.Anchor.Attributes.StrengthYieldV = prop.FyaV;
                // Tension yield strength is zeroed; shear yield comes from the catalog.
                design.Anchor.Attributes.StrengthYieldN = 0;
                design.Anchor.Attributes.StrengthSteelN = prop.Nsa;
                design.Anchor.Attributes.CriticalEdge = prop.Cac;
                design.Anchor.Attributes.AreaBearing = prop.Abrg;

                design.Anchor.Attributes.StrengthTested = prop.TestStrength;
                design.Anchor.Classification.AllowStandoff = prop.IsStandoffPermitted;
                design.Anchor.Attributes.IsClampingRequired = prop.IsClampingRequired;
                design.Anchor.Classification.AllowCracked = prop.IsAnchorCrackApproved;
                design.Anchor.Attributes.DiameterNominal = prop.NominalDiameter;
                design.Anchor.Attributes.IsBrittle = prop.IsBrittle;

                design.Anchor.Attributes.EffectiveSteelArea = prop.EffectiveSteelArea;
                design.Anchor.Attributes.MaterialYield = prop.MaterialYield;
                design.Anchor.Attributes.MaterialUltimate = prop.MaterialUltimate;
                design.Anchor.Attributes.ThreadsPerInch = prop.ThreadsPerInch;

                design.Anchor.Attributes.MinSpacingF = prop.CminF;
                design.Anchor.Attributes.Kuc = prop.Kuncr;
                design.Anchor.Attributes.Kcr = prop.Kcr;
                design.Anchor.Attributes.Category = prop.Category;
                design.Anchor.Attributes.StrengthPulloutEQ = prop.NpEq;
                design.Anchor.Attributes.StrengthPulloutUC = prop.NpUncr;
                design.Anchor.Attributes.StrengthPulloutCR = prop.NpCr;
                design.Anchor.Attributes.AlphaSeismicV = prop.AlphaSeismicV;
                // This value is overwritten by anchorData.Hmin below, and the later assignment is
                // the one that remains.
                design.Anchor.Attributes.MinThickness = prop.Hmin;

                design.Anchor.Attributes.WasherOD = prop.WasherOD;
                design.Anchor.Attributes.WidthAcrossCorners = prop.WidthAcrossCorners;
                design.Anchor.Attributes.NutHeight = prop.NutHeight;
                design.Anchor.Attributes.WasherThickness = prop.WasherThickness;
                // Under the masonry preset, the catalog Cmin replaces MinSpacing before
                // ComputePoint and CalculateSpacingsAndEdges read it.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    design.Anchor.Attributes.MinSpacing = prop.Cmin;
                }
                // The masonry commercial app preset zeroes effective length; every other preset
                // takes it from the catalog.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCommercialApp)
                {
                    design.Anchor.Attributes.LengthEffective = 0;
                }
                else
                {
                    design.Anchor.Attributes.LengthEffective = prop.AnchorLengthEffective;
                }
                design.Anchor.Attributes.MinThickness = anchorData.Hmin;
                // Only families 13 and 14 get interpolated spacing and edge values. ComputePoint
                // runs first because CalculateSpacingsAndEdges copies the resulting MinSpacing
                // into Geometry.CminGlobal. ComputePoint therefore sees the CminGlobal value from
                // before this call.
                if (design.Anchor.Classification.AnchorFamilyId == 13 || design.Anchor.Classification.AnchorFamilyId == 14)
                {
                    ComputePoint(design, prop.Cmin, prop.Smin, prop.SminC, prop.CminS);
                }
                CalculateSpacingsAndEdges(design);
            }
        }
        /// <summary>
        /// Both temperatures must lie within a band, and bands 1, 2 and 3 are tried in that order.
        /// If neither temperature set fits any band, both base values stay 0, so TauUC, TauCR and
        /// Tau all end up 0. baseTau30 receives the uncracked value and baseTau10 the cracked one.
        /// </summary>
        private void ComputeTauFinal(Design design, InsertSizeAdditionalPropertiesForAdhesiveAnchors addProp)
        {
            // determine base tau values by temperature category
            double baseTau30 = 0;
            double baseTau10 = 0;


            double shortTemp = design.Enviroment.TempShort;
            double longTemp = design.Enviroment.TempLong;

            if (shortTemp <= addProp.A_TempShort1 && longTemp <= addProp.A_TempLong1)
            {
                baseTau30 = addProp.TauUnCrackedT1;
                baseTau10 = addProp.TauCrackedT1;
            }
            else if (shortTemp <= addProp.A_TempShort2 && longTemp <= addProp.A_TempLong2)
            {
                baseTau30 = addProp.TauUnCrackedT2;
                baseTau10 = addProp.TauCrackedT2;
            }
            else if (shortTemp <= addProp.A_TempShort3 && longTemp <= addProp.A_TempLong3)
            {
                baseTau30 = addProp.TauUnCrackedT3;
                baseTau10 = addProp.TauCrackedT3;
            }

            // adjust for strength and exponent
            double concreteFactorUncr = ComputeIncreasingFactor(design.Member.Strength, addProp.nExpUncr);
            // Uncracked and cracked values are scaled by separate exponents over the same member
            // strength.
            double concreteFactorCr = ComputeIncreasingFactor(design.Member.Strength, addProp.nExpCr);

            design.Anchor.Attributes.TauUC = baseTau30 * concreteFactorUncr;
            design.Anchor.Attributes.TauCR = baseTau10 * concreteFactorCr;

            // TauLimit is Kc times the square root of embedment times strength, divided by pi
            // times diameter. For example, Kc 24, embedment 4, strength 2500 and diameter 0.5 give
            // 24 times 100 over 1.5708, about 1528. EmbedmentEffective must already be set before
            // this call.
            double tauCrackLimit = addProp.KcUncracked * Math.Sqrt(design.Anchor.Attributes.EmbedmentEffective * design.Member.Strength)
                                   / (Math.PI * addProp.NominalDiameter);

            double tauFinal;
            // Seismic designs record the seismic factor and scale the cracked value by it.
            // Otherwise StateId 2 selects the uncracked value, and any other state selects the
            // cracked one.
            if (design.Actions.IsSeismic)
            {
                design.Anchor.Attributes.AlphaSeismicN = addProp.AlphaSeismic;
                tauFinal = addProp.AlphaSeismic * design.Anchor.Attributes.TauCR;
            }
            else
            {
                tauFinal = (design.Member.StateId == 2)
                    ? design.Anchor.Attributes.TauUC
                    : design.Anchor.Attributes.TauCR;
            }

            design.Anchor.Attributes.Tau = tauFinal;
            design.Anchor.Attributes.TauLimit = tauCrackLimit;
        }

        /// <summary>
        /// Returns the strength divided by a reference value, raised to nExp. The reference is 2500
        /// when ToCurrentDesignUnit is 1 and 17.24 otherwise. For example, 5000 with exponent 0.1
        /// gives 2 to the power 0.1, about 1.072. A strength of 0 with a positive exponent gives 0.
        /// </summary>
        private double ComputeIncreasingFactor(double Strength, double nExp)
        {
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return Math.Pow(Strength / 2500, nExp);
            }
            else
            {
                return Math.Pow(Strength / (17.24), nExp);
            }
        }

        /// <summary>
        /// Interpolates on the straight line through the points (SminC, Cmin) and (Smin, CminS),
        /// where the first coordinate is edge and the second is spacing. Interpolation happens only
        /// when Smin is below SminC. If Cmin or SminC is non-zero but Smin is not below SminC,
        /// nothing is written. When Cmin and SminC are both 0, the fixed values CminS and Smin are
        /// used.
        /// </summary>
        private void ComputePoint(Design design, double Cmin, double Smin, double SminC, double CminS)
        {
            if (Cmin != 0 || SminC != 0)
            {
                if (Smin - SminC < 0)
                {
                    // Example: Cmin 4, SminC 6, Smin 3 and CminS 8 give a slope of 4 over -3,
                    // which is -1.333, and an intercept of 4 plus 8, which is 12. At edge 3 the
                    // line gives 8, which checks against CminS.
                    var line = (CminS - Cmin) / (Smin - SminC);
                    var yAxis = Cmin - (line * SminC);

                    // SminPoint is the spacing on the line at the global edge value. CminPoint is
                    // the edge on the line at the global spacing value. Continuing the example, a
                    // global edge of 4.5 gives spacing 6, and a global spacing of 5 gives edge
                    // 5.25.
                    var SminPoint = Math.Round((line * design.Geometry.SminGlobal) + yAxis, 3);
                    var CminPoint = Math.Round((design.Geometry.CminGlobal - yAxis) / line, 3);

                    //Calculation Edging
                    if (design.Geometry.SminGlobal < Smin)
                    {
                        // A global edge below Smin forces Smin. Otherwise CminPoint is clamped
                        // into the range from Smin to SminC, so the example's 5.25 is kept as it
                        // is.
                        design.Anchor.Attributes.MinEdging = Smin;
                    }
                    else if (CminPoint < SminC && CminPoint >= Smin)
                    {
                        design.Anchor.Attributes.MinEdging = CminPoint;
                    }
                    else if (CminPoint >= SminC)
                    {
                        design.Anchor.Attributes.MinEdging = SminC;
                    }
                    else if (CminPoint < Smin)
                    {
                        design.Anchor.Attributes.MinEdging = Smin;
                    }


                    //Calculation Spacing
                    if (design.Geometry.CminGlobal < Cmin)
                    {
                        // A global spacing below Cmin forces Cmin. Otherwise SminPoint is clamped
                        // into the range from Cmin to CminS, so the example's 6 is kept.
                        design.Anchor.Attributes.MinSpacing = Cmin;
                    }
                    else if (SminPoint < CminS && SminPoint >= Cmin)
                    {
                        design.Anchor.Attributes.MinSpacing = SminPoint;
                    }
                    else if (SminPoint >= CminS)
                    {
                        design.Anchor.Attributes.MinSpacing = CminS;
                    }
                    else if (SminPoint < Cmin)
                    {
                        design.Anchor.Attributes.MinSpacing = Cmin;
                    }
                }
            }
            else
            {
                // Without interpolation data, spacing takes CminS and edge takes Smin directly.
                design.Anchor.Attributes.MinSpacing = CminS;
                design.Anchor.Attributes.MinEdging = Smin;
            }
        }

        /// <summary>
        /// Acts only under the masonry preset. Hole locations 4 and 6 copy MinSpacing into
        /// CminGlobal, and location 5 copies MinSpacingF. Every other location or preset leaves
        /// CminGlobal as it was.
        /// </summary>
        public void CalculateSpacingsAndEdges(Design design)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
            {
                if (design.Member.HoleLocationId == 4 || design.Member.HoleLocationId == 6)
                {
                    design.Geometry.CminGlobal = (double)design.Anchor.Attributes.MinSpacing;
                    return;
                }
                if (design.Member.HoleLocationId == 5)
                {
                    design.Geometry.CminGlobal = (double)design.Anchor.Attributes.MinSpacingF;
                    return;
                }
            }
        }
    }
}
