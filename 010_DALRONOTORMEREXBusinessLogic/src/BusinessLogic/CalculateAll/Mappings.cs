/*
 * Copies an anchor catalogue record (AnchorData) onto a Design, or onto a masonry
 * CMUWallBusinessObject, before calculation. MapVariables(AnchorData, Design) first sets the
 * classification and display fields that every anchor group shares, then dispatches on
 * AnchorGroupId 1, 2 or 3 to a group-specific mapping. It finishes by applying temperature limits
 * for Anchor.Types.Adhesive anchors and zeroing them for all other groups. The mechanical mapping
 * picks a size row matching the embedment and member thickness to set minimum thickness and edge
 * distance. The adhesive mapping picks a row by hole direction and drilling method, then derives
 * the critical edge from bond stress and the thickness-to-embedment ratio. Several steps read the
 * static Globals.Default preset, unit and flag settings, so the results depend on that global
 * state at call time.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
    /// <summary>
    /// This class is used to assign the database value to the respective properties in the view model class
    /// </summary>
    public partial class Mappings
    {
        /// <summary>
        /// Anchor Repository instance variable.
        /// </summary>
        private static IAnchorRepository _anchorRepository;
        /// <summary>
        /// Instance logger; unlike the static repository field above, each Mappings object holds
        /// its own.
        /// </summary>
        private Logging.Interfaces.IApplicationLogger _applicationLogger;

        /// <summary>
        /// This method is used to assign the database value to the respective properties i.e to the design model
        /// </summary>
        /// <param name="anchorData">database objects</param>
        /// <param name="design">Instance of the design view model to which the values to be assigned</param>
        public void MapVariables(AnchorData anchorData, Design design)
        {
            // The shared classification and display fields are assigned first, so GetDiameter at
            // the end of this block runs on an anchor that already carries the new values.
            design.Anchor.Classification.AnchorFamilyName = anchorData.AnchorFamily;
            design.Anchor.Classification.AnchorFamilyId = anchorData.AnchorFamilyId;
            design.Anchor.Classification.AnchorBrandId = anchorData.AnchorBrandId;
            design.Anchor.Classification.AnchorBrandName = anchorData.AnchorBrand;
            design.Anchor.Classification.AnchorGroupId = anchorData.AnchorGroupId;
            design.Anchor.Classification.AnchorGroupName = anchorData.AnchorGroup;
            design.Anchor.Classification.AnchorTypeId = anchorData.AnchorTypeId;
            design.Anchor.Classification.AnchorTypeName = anchorData.AnchorType;
            design.Anchor.Classification.AnchorStatus = anchorData.AnchorStatus;
            design.Anchor.Classification.AnchorStatus = anchorData.AnchorStatus;
            design.Anchor.Insert.Steel.Id = anchorData.MaterialID;
            design.Anchor.Attributes.DisplaySize = anchorData.AnchorDisplaySize;
            design.Anchor.Classification.ConnectionStyleId = anchorData.ConnectionStyleId;
            // MinSpacing takes the Cmin value and MinEdging the Smin value. The group mappings
            // below may later overwrite MinSpacing (adhesive) or Attributes.Cmin (mechanical).
            design.Anchor.Attributes.MinSpacing = anchorData.Cmin;
            design.Anchor.Attributes.MinEdging = anchorData.Smin;
            design.Anchor.Attributes.DiameterDisplay = design.Anchor.GetDiameter();

            // Group ids 1, 2 and 3 select the mechanical, adhesive and cast-in-place mappings. Any
            // other id skips group-specific mapping but still reaches the temperature step below.
            switch (anchorData.AnchorGroupId)
            {
                case 1: // mechanical
                    MechanicalMappings(anchorData, design);
                    break;
                case 2: // adhesive
                    AdhesiveMappings(anchorData, design);
                    break;
                case 3: // CipBolts
                    // Group 3 branches on the classification just assigned above:
                    // IsCastInPlaceBolts chooses between the bolt mapping and the cast-in-place
                    // anchor mapping.
                    if (design.Anchor.Classification.IsCastInPlaceBolts())
                        CIPBoltsMappings(anchorData, design);
                    else
                        CIPAnchorsMappings(anchorData, design);
                    break;
            }

            // Only adhesive anchors carry temperature-band data. For every other group, both
            // limits are reset to 0, so limits left on this design by an earlier adhesive mapping
            // do not survive.
            if (anchorData.AnchorGroupId == (int)Anchor.Types.Adhesive)
            {
                CalculateTemperatureRange(anchorData, design);
            }
            else
            {
                design.Anchor.Attributes.ShortTermLimit = 0;
                design.Anchor.Attributes.LongTermLimit = 0;
            }
        }

        /// <summary>
        /// Maps Anchor Values and Assign to Input Masonry Object
        /// </summary>
        /// <param name="anchorData"></param>
        /// <param name="design"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CalculationResult MapVariables(AnchorData anchorData, DesignCondition design, CMUWallBusinessObject obj)
        {
            // The group id is taken from the anchor data first, then from the business object's
            // selected anchor, and falls back to 0 when both are null. For example, a null
            // anchorData with SelectedAnchor.AnchorGroupId 2 resolves to 2.
            var AnchorGroup = (anchorData?.AnchorGroupId ?? obj?.SelectedAnchor?.AnchorGroupId) ?? 0;
            if (obj != null && obj.SelectedAnchor != null)
            {
                // Writes the resolved group back so the selected anchor agrees with the branch
                // taken below, including the case where the id came from anchorData.
                obj.SelectedAnchor.AnchorGroupId = AnchorGroup;
            }

            // Only the mechanical group id takes the mechanical path. Every other value, including
            // the fallback 0, is mapped as adhesive.
            if (AnchorGroup == (int)Anchor.Types.Mechanical) // mechanical			
                return MechanicalMappings(anchorData, design, obj);
            else
                return AdhesiveMappings(anchorData, design, obj); // adhesive
        }

        /// <summary>
        /// Calculates ultimate bond stress and direct loads for temperatures below a selected range.
        /// </summary>
        /// <param name="anchorData">Anchor Data Object</param>
        /// <param name="design">Design Conditions</param>
        private void CalculateTemperatureRange(AnchorData anchorData, Design design)
        {
            // Only the first adhesive properties row is consulted. The list must hold at least one
            // element, or indexing throws ArgumentOutOfRangeException.
            InsertSizeAdditionalPropertiesForAdhesiveAnchors additionalProperties = anchorData.AdhesiveAdditionalPropertiesList[0];

            double shortTemp = design.Enviroment.TempShort;
            double longTemp = design.Enviroment.TempLong;

            // Bands are tested in the order 1, 2, 3. A design fits a band only when both its
            // short-term and long-term temperatures are at or below that band's limits. For
            // example, short 40 and long 30 against band-1 limits 43 and 24 fails on the long term
            // and moves on to band 2.
            if (shortTemp <= additionalProperties.A_TempShort1 && longTemp <= additionalProperties.A_TempLong1)
            {
                double tauUncracked = additionalProperties.TauUnCrackedT1; // tauConst
                double tauCracked = additionalProperties.TauCrackedT1; // tauSus
            }
            else if (shortTemp <= additionalProperties.A_TempShort2 && longTemp <= additionalProperties.A_TempLong2)
            {
                double tauUncracked = additionalProperties.TauUnCrackedT2; // tauConst
                double tauCracked = additionalProperties.TauCrackedT2; // tauSus
            }
            else if (shortTemp <= additionalProperties.A_TempShort3 && longTemp <= additionalProperties.A_TempLong3)
            {
                double tauUncracked = additionalProperties.TauUnCrackedT3; // tauConst
                double tauCracked = additionalProperties.TauCrackedT3; // tauSus
            }
            else
            {
                // When no band fits, the limits become the highest short-term and long-term
                // temperatures across the three bands; for example, short limits 43, 60 and 80
                // give ShortTermLimit 80. When a band does fit, neither limit is assigned here.
                design.Anchor.Attributes.ShortTermLimit = Math.Max(additionalProperties.A_TempShort1, Math.Max(additionalProperties.A_TempShort2, additionalProperties.A_TempShort3));
                design.Anchor.Attributes.LongTermLimit = Math.Max(additionalProperties.A_TempLong1, Math.Max(additionalProperties.A_TempLong2, additionalProperties.A_TempLong3));
            }
        }


        /// <summary>
        /// Sets the classification and display fields shared by all groups, plus MinThickness from
        /// A_Hmin. These are the same assignments AdhesiveMappings starts with, and no
        /// group-specific attribute is touched.
        /// </summary>
        public void CommonVariables(AnchorData anchorData, Design design)
        {
            design.Anchor.Attributes.MinThickness = anchorData.A_Hmin; // hmin;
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
        }

        /// <summary>
        /// Replaces SelectedAnchorSize with a fresh instance, so size data from an earlier mapping
        /// on this design is discarded before the mechanical row is attached.
        /// </summary>
        public void MechanicalMappings(AnchorData anchorData, Design design)
        {
            design.Anchor.Attributes.SelectedAnchorSize = new AnchorSize();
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
            // Effective embedment comes straight from Hef here, whereas the adhesive path parses
            // it from the Embedment string.
            design.Anchor.Attributes.EmbedmentEffective = anchorData.Hef;

            AnchorSizeAdditionalPropertiesForMechanicalAnchors additionalProperties = anchorData.MechanicalAdditionalProperties;
            ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> additionalPropertiesForMechanicalAnchorsList = anchorData.MechanicalAdditionalPropertiesList;

            // Without a mechanical properties row, only the common fields and a blank
            // SelectedAnchorSize are set; nothing below runs, including ComputePoint.
            if (additionalProperties != null)
            {
                design.Anchor.Attributes.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = anchorData.MechanicalAdditionalProperties;

                design.Anchor.Classification.IsDuctileAnchor = additionalProperties.IsDuctile;
                design.Anchor.Classification.AllowStandoff = additionalProperties.IsStandoffPermitted;
                design.Anchor.Classification.AllowCracked = additionalProperties.IsAnchorCrackApproved;
                design.Anchor.Insert.Steel.Type = additionalProperties.MaterialType;
                design.Anchor.Insert.Steel.Class = additionalProperties.MaterialClassName;
                design.Anchor.Insert.Steel.Grade = additionalProperties.MaterialGrade;
                // Steel id is overwritten with the row's material id, replacing the value copied
                // from anchorData a few lines earlier.
                design.Anchor.Insert.Steel.Id = additionalProperties.MaterialID;
                design.Anchor.Attributes.StrengthTested = additionalProperties.TestStrength;
                design.Anchor.Attributes.AnchorDiameter = additionalProperties.AnchorDiameter;
                design.Anchor.Attributes.Kcr = additionalProperties.Kcr;
                design.Anchor.Attributes.Kuc = additionalProperties.Kuncr;
                design.Anchor.Attributes.IsClampingRequired = additionalProperties.IsClampingRequired;
                design.Anchor.Attributes.StrengthSteelN = additionalProperties.Nsa;
                design.Anchor.Attributes.StrengthSteelVe = additionalProperties.VsaEq;
                design.Anchor.Attributes.StrengthSteelVn = additionalProperties.Vsa;
                design.Anchor.Attributes.AreaSteelN = additionalProperties.AseN;
                design.Anchor.Attributes.AreaSteelV = additionalProperties.AseV;
                design.Anchor.Attributes.StrengthUltimateV = additionalProperties.FutaV;
                design.Anchor.Attributes.StrengthUltimateN = additionalProperties.FutaN;
                design.Anchor.Attributes.StrengthYieldV = additionalProperties.FyaV;
                // Tension yield strength is set to 0, while shear yield comes from the row.
                design.Anchor.Attributes.StrengthYieldN = 0;
                design.Anchor.Attributes.IsBrittle = additionalProperties.IsBrittle;
                design.Anchor.Attributes.EffectiveSteelArea = additionalProperties.EffectiveSteelArea;
                design.Anchor.Attributes.MaterialYield = additionalProperties.MaterialYield;
                design.Anchor.Attributes.MaterialUltimate = additionalProperties.MaterialUltimate;
                design.Anchor.Attributes.ThreadsPerInch = additionalProperties.ThreadsPerInch;
                design.Anchor.Attributes.DiameterNominal = additionalProperties.NominalDiameter;
                design.Anchor.Attributes.AlphaSeismicV = additionalProperties.AlphaSeismicV;
                design.Anchor.Attributes.AreaBearing = additionalProperties.BearingArea;
                design.Anchor.Attributes.CriticalEdge = additionalProperties.Cac;
                design.Anchor.Attributes.Category = additionalProperties.Category;

                design.Anchor.Attributes.NormalizationExponetUC = additionalProperties.nExpUc;
                design.Anchor.Attributes.NormalizationExponetCR = additionalProperties.nExpCr;
                design.Anchor.Attributes.NormalizationExponetEQ = additionalProperties.nExpEq;

                design.Anchor.Attributes.PsiCP = additionalProperties.PsiCP;
                design.Anchor.Attributes.PsiCN = additionalProperties.PsiCN;
                design.Anchor.Attributes.StrengthPulloutEQ = additionalProperties.NpEq;
                design.Anchor.Attributes.StrengthPulloutUC = additionalProperties.NpUncr;
                design.Anchor.Attributes.StrengthPulloutCR = additionalProperties.NpCr;

                design.Anchor.Attributes.CcrN = additionalProperties.CcrN;
                design.Anchor.Attributes.ScrN = additionalProperties.ScrN;
                design.Anchor.Attributes.GammaInstMcUncr = additionalProperties.GammaInstMcUncr;
                design.Anchor.Attributes.GammaInstMcCr = additionalProperties.GammaInstMcCr;
                design.Anchor.Attributes.GammaMsN = additionalProperties.GammaMsN;
                design.Anchor.Attributes.M0Rks = additionalProperties.M0Rks;
                design.Anchor.Attributes.GammaMsV = additionalProperties.GammaMsV;
                design.Anchor.Attributes.FactorK7 = additionalProperties.FactorK7;
                design.Anchor.Attributes.GammaInstVconc = additionalProperties.GammaInstVconc;
                design.Anchor.Attributes.CcrSP = additionalProperties.CcrSP;
                design.Anchor.Attributes.ScrSP = additionalProperties.ScrSP;
                design.Anchor.Attributes.GammaInstMspUncr = additionalProperties.GammaInstMspUncr;
                design.Anchor.Attributes.GammaInstMspCr = additionalProperties.GammaInstMspCr;
                design.Anchor.Attributes.DispDlsN = additionalProperties.DispDlsN;
                design.Anchor.Attributes.DispDlsV = additionalProperties.DispDlsV;
                // Cmin set here may be replaced again below by a thickness-matched list row when a
                // size list exists and the preset is not up_eppm.
                design.Anchor.Attributes.Cmin = additionalProperties.Cmin;
                design.Anchor.Attributes.GammaInstMpUncr = additionalProperties.GammaInstMpUncr;
                design.Anchor.Attributes.GammaInstMpCr = additionalProperties.GammaInstMpCr;
                // Each displacement ratio is the design displacement divided by the row's limit,
                // capped at 1. For example, 0.3 over 0.6 gives 0.5, while 0.9 over 0.6 gives 1.
                // The limits must be assigned before this step, which the lines just above do.
                design.Anchor.Attributes.DispRatioN = Math.Min(1, design.Actions.DisplacementN / design.Anchor.Attributes.DispDlsN);
                design.Anchor.Attributes.DispRatioV = Math.Min(1, design.Actions.DisplacementV / design.Anchor.Attributes.DispDlsV);

                design.Anchor.Attributes.WasherOD = additionalProperties.WasherOD;
                design.Anchor.Attributes.WidthAcrossCorners = additionalProperties.WidthAcrossCorners;
                design.Anchor.Attributes.NutHeight = additionalProperties.NutHeight;
                design.Anchor.Attributes.WasherThickness = additionalProperties.WasherThickness;

                if (design.Anchor.Classification.ConnectionStyleId == (int)Anchor.ConnectionStyles.INSERT)
                {
                    design.Anchor.Attributes.IsBrittle = additionalProperties.IsBrittle;
                    design.Anchor.Attributes.EffectiveSteelArea = additionalProperties.EffectiveSteelArea;
                    design.Anchor.Attributes.ThreadsPerInch = additionalProperties.ThreadsPerInch;
                    design.Anchor.Attributes.DiameterNominal = additionalProperties.NominalDiameter;
                }

                // Under the up_eppm preset, MinThickness is always anchorData.Hmin. Other presets
                // look for a thickness-specific row in the size list.
                if (Globals.Default.SelectedDesignPreset != DesignPresets.up_eppm)
                {
                    // A missing or empty list falls back to anchorData.Hmin, and Cmin keeps the
                    // value from the single properties row.
                    if (additionalPropertiesForMechanicalAnchorsList == null || additionalPropertiesForMechanicalAnchorsList.Count == 0)
                    {
                        design.Anchor.Attributes.MinThickness = anchorData.Hmin;
                    }
                    else
                    {
                        var selectAdditionalProperties = additionalPropertiesForMechanicalAnchorsList.FirstOrDefault(t => t.EmbedmentNominal == Convert.ToDouble(anchorData.Embedment) && design.Member.Thickness == t.Hmin);

                        if (selectAdditionalProperties == null)
                            selectAdditionalProperties = additionalPropertiesForMechanicalAnchorsList.Where(t => t.EmbedmentNominal == Convert.ToDouble(anchorData.Embedment) && design.Member.Thickness > t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault();

                        if (selectAdditionalProperties == null)
                            selectAdditionalProperties = additionalPropertiesForMechanicalAnchorsList.Where(t => t.EmbedmentNominal == Convert.ToDouble(anchorData.Embedment) && design.Member.Thickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault();

                        if (selectAdditionalProperties == null)
                            selectAdditionalProperties = additionalPropertiesForMechanicalAnchorsList.FirstOrDefault(t => t.EmbedmentNominal == Convert.ToDouble(anchorData.Embedment));

                        // With no row for this embedment, both values fall back to the anchor
                        // data; otherwise both come from the same selected row.
                        design.Anchor.Attributes.MinThickness = selectAdditionalProperties == null ? anchorData.Hmin : selectAdditionalProperties.Hmin;
                        design.Anchor.Attributes.Cmin = selectAdditionalProperties == null ? anchorData.Cmin : selectAdditionalProperties.Cmin;
                    }
                }
                else
                {
                    design.Anchor.Attributes.MinThickness = anchorData.Hmin;
                }

                // Effective length comes from the row for every preset except eppm_ncma, where
                // LengthEffective is left as it was.
                if (Globals.Default.SelectedDesignPreset != DesignPresets.eppm_ncma)
                {
                    design.Anchor.Attributes.LengthEffective = additionalProperties.AnchorLengthEffective;
                }

                // For cast-in-place types, the row's critical edge is replaced by the Cac of a
                // list row whose Hmin equals the MinThickness chosen above and whose embedment
                // equals EmbedmentNominal. This step must follow the MinThickness selection; with
                // no list or no match, the earlier value stays.
                if (design.Anchor.Classification.AnchorTypeId == (int)Anchor.Types.CastInPlace)
                {
                    // Used to get critical edge
                    var additionalPropertyByHmin = additionalPropertiesForMechanicalAnchorsList?.FirstOrDefault(t => t.Hmin == Convert.ToDouble(design.Anchor.Attributes.MinThickness) && design.Anchor.Attributes.EmbedmentNominal == Convert.ToDouble(t.EmbedmentNominal));
                    if (additionalPropertyByHmin != null)
                    {
                        design.Anchor.Attributes.CriticalEdge = additionalPropertyByHmin.Cac;
                    }
                }

                // Runs last, and takes the row's Cmin, Smin, SminC and CminS directly rather than
                // the possibly replaced values on the design.
                ComputePoint(design, additionalProperties.Cmin, additionalProperties.Smin, additionalProperties.SminC, additionalProperties.CminS);
            }
        }

        public void AdhesiveMappings(AnchorData anchorData, Design design)
        {
            // MinThickness from A_Hmin is provisional; it is recomputed or reassigned when a
            // properties row matches.
            design.Anchor.Attributes.MinThickness = anchorData.A_Hmin; // hmin;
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
            // Embedment is parsed with double.Parse into both effective and nominal embedment. A
            // null or non-numeric string throws, and parsing follows the current culture.
            design.Anchor.Attributes.EmbedmentEffective = double.Parse(anchorData.Embedment);
            design.Anchor.Attributes.EmbedmentNominal = double.Parse(anchorData.Embedment);

            // The row is the first whose hole condition id equals the installation direction and
            // whose drilling method id equals the drill method id, both converted to int. If none
            // matches, the bond, edge and steel attributes below keep their earlier values.
            InsertSizeAdditionalPropertiesForAdhesiveAnchors additionalProperties = anchorData.AdhesiveAdditionalPropertiesList.FirstOrDefault(x => x.HoleConditionID == Convert.ToInt32(design.Anchor.Installation.Direction) && x.DrillingMethodID == Convert.ToInt32(design.Anchor.Installation.Drill.MethodId));

            if (additionalProperties != null)
            {
                // Replaces the DiameterDisplay obtained from GetDiameter with the row's nominal
                // diameter.
                design.Anchor.Attributes.DiameterDisplay = additionalProperties.NominalDiameter;
                design.Anchor.Classification.InsertFamilyId = additionalProperties.InsertFamilyID;

                design.Anchor.Attributes.MaterialYield = additionalProperties.MaterialYield;
                design.Anchor.Attributes.DiameterNominal = additionalProperties.NominalDiameter;
                // The bond's d (17.6.5), as the single design takes it from the insert's nominal diameter.
                design.Anchor.Attributes.AnchorDiameter = additionalProperties.NominalDiameter;

                // eppm_ncma keeps the catalogue A_Hmin. Other presets recompute Hmin from the
                // drill bit, embedment and nominal diameter, and write it to the caller's
                // AnchorData as well as to the design.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.eppm_ncma)
                {
                    design.Anchor.Attributes.MinThickness = anchorData.A_Hmin;
                }
                else
                {
                    // Relies on DiameterNominal having just been set from this row; moving this
                    // above that assignment would use the previous anchor's diameter.
                    anchorData.Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH(anchorData.DrillBitId, double.Parse(anchorData.Embedment), design.Anchor.Attributes.DiameterNominal);
                    design.Anchor.Attributes.MinThickness = anchorData.Hmin;
                }

                // Reduced-torque actions take the row's reduced minimum edge value. Either branch
                // replaces the Cmin-based MinSpacing assigned at the start.
                if (design.Actions.IsReducedTorqued)
                {
                    design.Anchor.Attributes.MinSpacing = additionalProperties.EdgeMinReduced;
                }
                else
                {
                    design.Anchor.Attributes.MinSpacing = additionalProperties.EdgeMin;
                }

                design.Anchor.Classification.AllowStandoff = additionalProperties.IsStandoffPermitted;
                design.Anchor.Attributes.IsClampingRequired = additionalProperties.IsClampingRequired;
                // On this path, StrengthSteelN and AreaSteelN both take EffectiveSteelArea,
                // whereas the mechanical mapping takes Nsa and AseN.
                design.Anchor.Attributes.StrengthSteelN = additionalProperties.EffectiveSteelArea;
                design.Anchor.Attributes.AreaSteelN = additionalProperties.EffectiveSteelArea;
                design.Anchor.Attributes.CriticalEdge = additionalProperties.Cac;
                design.Anchor.Attributes.AreaBearing = additionalProperties.BearingArea;
                design.Anchor.Attributes.EmbedmentEffectiveMin = additionalProperties.HefMin;
                design.Anchor.Attributes.EmbedmentEffectiveMax = additionalProperties.HefMax;

                design.Anchor.Classification.AllowStandoff = additionalProperties.IsStandoffPermitted;
                design.Anchor.Attributes.IsClampingRequired = additionalProperties.IsClampingRequired;
                design.Anchor.Classification.AllowCracked = additionalProperties.IsAnchorCrackApproved;

                design.Anchor.Attributes.Kuc = additionalProperties.KcUncracked;
                design.Anchor.Attributes.Kcr = additionalProperties.KcCracked;
                design.Anchor.Attributes.Category = additionalProperties.Category;
                // In this class, only the adhesive mapping assigns PhiBond.
                design.Anchor.Attributes.PhiBond = additionalProperties.Phi;

                design.Anchor.Attributes.DiameterNominal = additionalProperties.NominalDiameter;

                design.Anchor.Attributes.IsBrittle = additionalProperties.IsBrittle;
                design.Anchor.Attributes.EffectiveSteelArea = additionalProperties.EffectiveSteelArea;
                design.Anchor.Attributes.MaterialYield = additionalProperties.MaterialYield;
                design.Anchor.Attributes.MaterialUltimate = additionalProperties.MaterialUltimate;
                design.Anchor.Attributes.ThreadsPerInch = additionalProperties.ThreadsPerInch;

                design.Anchor.Attributes.AlphaSeismicV = additionalProperties.AlphaSeismicV;
                design.Anchor.Attributes.AlphaSeismicVC2 = additionalProperties.AlphaSeismicVC2;
                design.Anchor.Attributes.GammaInstVconc = additionalProperties.GammaInstVconc;
                design.Anchor.Attributes.CcrSP = additionalProperties.CcrSP;
                design.Anchor.Attributes.ScrSP = additionalProperties.ScrSP;
                design.Anchor.Attributes.GammaInstNuncr = additionalProperties.GammaInstNuncr;
                design.Anchor.Attributes.GammaInstNcr = additionalProperties.GammaInstNcr;

                design.Anchor.Attributes.WasherOD = additionalProperties.WasherOD;
                design.Anchor.Attributes.WidthAcrossCorners = additionalProperties.WidthAcrossCorners;
                design.Anchor.Attributes.NutHeight = additionalProperties.NutHeight;
                design.Anchor.Attributes.WasherThickness = additionalProperties.WasherThickness;

                // Runs after the row attributes are in place and before the critical-edge step,
                // which reads TauUC and TauLimit.
                ComputeTauFinal(design, additionalProperties);

                // Displacement ratios are computed from the row only when
                // design.Details.IsCEN_AS() is true; otherwise they keep whatever values the
                // design already held.
                if (design.Details.IsCEN_AS())
                {
                    design.Anchor.Attributes.DispRatioN = ComputeDispRatioN(additionalProperties, design);
                    design.Anchor.Attributes.DispRatioV = ComputeDispRatioV(additionalProperties, design);
                }
            }
            else
            {
                // Records on the global Globals.Default that no matching adhesive row was found;
                // this branch runs only when the row is null, so the flag is set to true here.
                Globals.Default.IsAdhesivePropertiesNull = additionalProperties == null;
            }

            // compute critical edge
            var Alpha = design.Member.Thickness / design.Anchor.Attributes.EmbedmentEffective;

            // The critical edge is computed whether or not a row matched. CSA details use twice
            // the effective embedment, so 4 gives 8.
            if (design.Details.IsCSA())
            {
                design.Anchor.Attributes.CriticalEdge = 2 * design.Anchor.Attributes.EmbedmentEffective;
            }
            else
            {
                // Alpha, the member thickness over the effective embedment, is capped at 2.4 and
                // scaled by 0.7, so the factor 3.1 minus that product never drops below 1.42. For
                // example, thickness 12 and hef 4 give alpha 3, capped to 2.4, which gives a
                // factor of 3.1 - 1.68 = 1.42.
                var alphaLimitFactor = (0.7 * Math.Min(Alpha, 2.4));

                // In unit system 1, the smaller of TauUC and TauLimit is divided by 1160; in other
                // unit systems it is divided by 8. The quotient is raised to 0.4 and multiplied by
                // the factor and hef. For example, a governing stress of 1160 gives 1, so with
                // factor 1.42 and hef 4 the critical edge is 5.68.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    design.Anchor.Attributes.CriticalEdge = design.Anchor.Attributes.EmbedmentEffective *
                        (Math.Pow(Math.Min(design.Anchor.Attributes.TauUC, design.Anchor.Attributes.TauLimit) / 1160, 0.4) * (3.1 - alphaLimitFactor));
                }
                else
                {
                    design.Anchor.Attributes.CriticalEdge = design.Anchor.Attributes.EmbedmentEffective *
                        (Math.Pow(Math.Min(design.Anchor.Attributes.TauUC, design.Anchor.Attributes.TauLimit) / 8, 0.4) * (3.1 - alphaLimitFactor));
                }
            }

            // Outside eppm_ncma, adhesive anchors get LengthEffective 0; under eppm_ncma it keeps
            // its previous value.
            if (Globals.Default.SelectedDesignPreset != DesignPresets.eppm_ncma)
            {
                design.Anchor.Attributes.LengthEffective = 0;
            }
        }
    }
}
