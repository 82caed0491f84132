/*
 * Fills a Design's anchor classification, steel and attribute fields from catalogue records for
 * the chosen anchor family, material, size and either mechanical or adhesive properties. Each Map
 * method writes into the same D.Anchor object, so later calls overwrite fields set by earlier
 * ones: MapMechanicalProperties resets AnchorDiameter, Steel.Id and IsDuctileAnchor, and the order
 * of calls decides which value stays. The family, material and size mappers log and swallow
 * exceptions. The two property mappers log and rethrow. MapAdhesiveProperties also derives a
 * critical edge distance from bond strength and member thickness.
 */
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System.Linq;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        /// <summary>
        /// Copies family identifiers and flags into D.Anchor.Classification. If an assignment
        /// throws, the earlier ones stay and the error is only logged, so D can be left partly
        /// filled.
        /// </summary>
        void MapFamily(AnchorFamily anchorFamily, Design D)
        {
            try
            {
                D.Anchor.Classification.AnchorFamilyId = anchorFamily.AnchorFamilyID;
                D.Anchor.Classification.AnchorTypeId = anchorFamily.AnchorTypeID;
                D.Anchor.Classification.AnchorGroupId = anchorFamily.AnchorGroupId;
                D.Anchor.Classification.IsDuctileAnchor = anchorFamily.IsDuctile;
                D.Anchor.Classification.AllowBending = anchorFamily.IsBending;
                D.Anchor.Classification.AnchorBrandId = anchorFamily.AnchorBrandId;
                D.Anchor.Classification.AnchorFamilyName = anchorFamily.AnchorFamilyName;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in MapFamily() in CalculationSetup: ", ex, null);
            }
        }
        /// <summary>
        /// Copies the material record into D.Anchor.Insert.Steel. Steel.Id can later be replaced by
        /// the MaterialID from MapMechanicalProperties.
        /// </summary>
        void MapMaterial(AnchorMaterial anchorMaterial, Design D)
        {
            try
            {
                D.Anchor.Insert.Steel.Type = anchorMaterial.MaterialType;
                D.Anchor.Insert.Steel.Class = anchorMaterial.MaterialClassName;
                D.Anchor.Insert.Steel.Grade = anchorMaterial.MaterialGrade;
                D.Anchor.Insert.Steel.Id = anchorMaterial.MaterialID;
                D.Anchor.Insert.Steel.SpecificationId = anchorMaterial.SpecificationID;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in MapMaterial() in CalculationSetup: ", ex, null);
            }
        }
        /// <summary>
        /// ConnectionStyleId goes to Classification, while diameter and display size go to
        /// Attributes. MapMechanicalProperties and MapAdhesiveProperties both overwrite
        /// AnchorDiameter afterwards.
        /// </summary>
        void MapSizes(AnchorSize anchorSize, Design D)
        {
            try
            {
                D.Anchor.Attributes.AnchorDiameter = anchorSize.AnchorDiameter;
                D.Anchor.Classification.ConnectionStyleId = anchorSize.ConnectionStyleID;
                D.Anchor.Attributes.DisplaySize = anchorSize.AnchorDisplaySize;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in MapSizes() in CalculationSetup: ", ex, null);
            }
        }
        /// <summary>
        /// Maps the catalogue values for a mechanical anchor size onto D. Unlike the mappers above,
        /// it rethrows after logging, so the caller sees any failure.
        /// </summary>
        void MapMechanicalProperties(AnchorSizeAdditionalPropertiesForMechanicalAnchors properties, Design D)
        {
            try
            {
                D.Anchor.Attributes.StrengthSteelN = properties.Nsa;
                D.Anchor.Attributes.StrengthSteelVe = properties.VsaEq;
                D.Anchor.Attributes.StrengthSteelVeC2 = properties.VsaEqC2;
                D.Anchor.Attributes.StrengthSteelVn = properties.Vsa;
                D.Anchor.Attributes.MinThickness = properties.Hmin;
                D.Anchor.Attributes.AreaSteelN = properties.AseN;
                D.Anchor.Attributes.AreaSteelV = properties.AseV;
                D.Anchor.Attributes.StrengthUltimateV = properties.FutaV;
                D.Anchor.Attributes.StrengthUltimateN = properties.FutaN;
                // Explicit casts here and on AlphaSeismicV convert the catalogue value to double.
                // If the source is a nullable holding null, the cast throws, and the catch below
                // logs it and rethrows it to the caller.
                D.Anchor.Attributes.EmbedmentEffective = (double)properties.EmbedmentEffective;
                D.Anchor.Attributes.StrengthYieldV = properties.FyaV;
                // Yield tensile strength is set to zero instead of being copied from the record.
                D.Anchor.Attributes.StrengthYieldN = 0;
                // Diameter comes from BusinessObject.SelectedAnchorSize, not from the properties
                // record, and replaces whatever MapSizes wrote.
                D.Anchor.Attributes.AnchorDiameter = (double)BusinessObject.SelectedAnchorSize.AnchorDiameter;
                D.Anchor.Attributes.IsBrittle = properties.IsBrittle;
                D.Anchor.Attributes.EffectiveSteelArea = properties.EffectiveSteelArea;
                D.Anchor.Attributes.MaterialYield = properties.MaterialYield;
                D.Anchor.Attributes.MaterialUltimate = properties.MaterialUltimate;
                D.Anchor.Attributes.ThreadsPerInch = properties.ThreadsPerInch;
                D.Anchor.Attributes.DiameterNominal = properties.NominalDiameter;
                D.Anchor.Attributes.AlphaSeismicV = (double)properties.AlphaSeismicV;
                // Overrides the Steel.Id set by MapMaterial with the material tied to this size
                // record.
                D.Anchor.Insert.Steel.Id = properties.MaterialID;
                D.Anchor.Attributes.AreaBearing = properties.BearingArea;
                // Overrides the ductility flag that MapFamily copied from the family record.
                D.Anchor.Classification.IsDuctileAnchor = properties.IsDuctile;
                D.Anchor.Attributes.StrengthTested = properties.TestStrength;
                D.Anchor.Attributes.LengthEffective = properties.AnchorLengthEffective;
                D.Anchor.Classification.AllowStandoff = properties.IsStandoffPermitted;
                D.Anchor.Attributes.IsClampingRequired = properties.IsClampingRequired;
                D.Anchor.Classification.AllowCracked = properties.IsAnchorCrackApproved;
                // CriticalEdge is taken straight from the catalogue Cac value here, while the
                // adhesive path recomputes it.
                D.Anchor.Attributes.CriticalEdge = (properties.Cac);
                D.Anchor.Attributes.Category = properties.Category;
                D.Anchor.Attributes.NormalizationExponetUC = properties.nExpUc;
                D.Anchor.Attributes.NormalizationExponetCR = properties.nExpCr;
                D.Anchor.Attributes.NormalizationExponetEQ = properties.nExpEq;
                D.Anchor.Attributes.PsiCP = properties.PsiCP;
                D.Anchor.Attributes.PsiCN = properties.PsiCN;
                D.Anchor.Attributes.Kuc = properties.Kuncr;
                D.Anchor.Attributes.Kcr = properties.Kcr;
                D.Anchor.Attributes.StrengthPulloutEQ = properties.NpEq;
                D.Anchor.Attributes.StrengthPulloutUC = properties.NpUncr;
                D.Anchor.Attributes.StrengthPulloutCR = properties.NpCr;
                D.Anchor.Attributes.StrengthPulloutEQC2 = properties.NpEqC2;
                // Runs as the last step, after all attributes are set, and passes the four
                // catalogue minimum edge and spacing values to ComputePoint with D.
                ComputePoint(D, properties.Cmin, properties.Smin, properties.SminC, properties.CminS);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in MapMechanicalProperties() in CalculationSetup: ", ex, null);
                throw;
            }
        }

        /// <summary>
        /// Maps an adhesive insert size onto D, zeroes the steel shear and yield fields, chooses a
        /// minimum spacing and computes CriticalEdge. It rethrows after logging.
        /// </summary>
        void MapAdhesiveProperties(InsertSizeAdditionalPropertiesForAdhesiveAnchors adhesiveProperties, Design D)
        {
            try
            {
                // Steel tensile strength is filled with EffectiveSteelArea, the same value that
                // goes to AreaSteelN and EffectiveSteelArea below.
                D.Anchor.Attributes.StrengthSteelN = adhesiveProperties.EffectiveSteelArea;
                D.Anchor.Attributes.StrengthSteelVe = 0;
                D.Anchor.Attributes.StrengthSteelVn = 0;
                D.Anchor.Attributes.AreaSteelN = adhesiveProperties.EffectiveSteelArea;
                D.Anchor.Attributes.AreaSteelV = 0;
                D.Anchor.Attributes.StrengthUltimateV = 0;
                D.Anchor.Attributes.StrengthUltimateN = 0;
                D.Anchor.Attributes.StrengthYieldV = 0;
                D.Anchor.Attributes.StrengthYieldN = 0;
                // Both diameter fields use the selected insert's NominalDiameter, so a null value
                // there throws and is rethrown.
                D.Anchor.Attributes.AnchorDiameter = (double)BusinessObject.SelectedInsertSize.NominalDiameter;
                // This Cac value is temporary: the computed critical edge replaces it further
                // down.
                D.Anchor.Attributes.CriticalEdge = (adhesiveProperties.Cac);
                D.Anchor.Attributes.AreaBearing = adhesiveProperties.BearingArea;
                D.Anchor.Attributes.EmbedmentEffectiveMin = adhesiveProperties.HefMin;
                D.Anchor.Attributes.EmbedmentEffectiveMax = adhesiveProperties.HefMax;
                D.Anchor.Classification.AllowStandoff = adhesiveProperties.IsStandoffPermitted;
                D.Anchor.Attributes.IsClampingRequired = adhesiveProperties.IsClampingRequired;
                D.Anchor.Classification.AllowCracked = adhesiveProperties.IsAnchorCrackApproved;
                // The comparison with true treats a null flag as false. The reduced edge minimum
                // applies when either flag is true. Otherwise EdgeMin is used.
                if (BusinessObject.IsReducedTorque == true || BusinessObject.IsTorquedAnchor == true)
                {
                    D.Anchor.Attributes.MinSpacing = (adhesiveProperties.EdgeMinReduced) ;
                }
                else
                {
                    D.Anchor.Attributes.MinSpacing = (adhesiveProperties.EdgeMin);


                }
                D.Anchor.Attributes.Kuc = adhesiveProperties.KcUncracked;
                D.Anchor.Attributes.Kcr = adhesiveProperties.KcCracked;
                D.Anchor.Attributes.Category = adhesiveProperties.Category;
                D.Anchor.Attributes.PhiBond = adhesiveProperties.Phi;
                D.Anchor.Attributes.DiameterNominal = (double)BusinessObject.SelectedInsertSize.NominalDiameter;
                D.Anchor.Attributes.IsBrittle = adhesiveProperties.IsBrittle;
                D.Anchor.Attributes.EffectiveSteelArea = adhesiveProperties.EffectiveSteelArea;
                D.Anchor.Attributes.MaterialYield = adhesiveProperties.MaterialYield;
                D.Anchor.Attributes.MaterialUltimate = adhesiveProperties.MaterialUltimate;
                D.Anchor.Attributes.ThreadsPerInch = adhesiveProperties.ThreadsPerInch;
                D.Anchor.Attributes.AlphaSeismicV = (double)adhesiveProperties.AlphaSeismicV;
                D.Anchor.Attributes.AlphaSeismicVC2 = (double)adhesiveProperties.AlphaSeismicVC2;
                // Runs before the critical edge formula, which reads TauUC and TauLimit from
                // D.Anchor.Attributes.
                ComputeTauFinal(D);
                // EmbedmentEffective is not set by this method, so the value already on D is used.
                // If it is zero and the thickness is positive, the ratio is infinite, Math.Min
                // caps it at 2.4, and the result becomes 0 times a finite factor, which is 0.
                double tempThicknessPer=D.Member.Thickness/ D.Anchor.Attributes.EmbedmentEffective;
                double criticalEdge;
                // The unit flag only chooses the divisor for the bond stress, 1160 or 8. The
                // formula is otherwise the same in both branches.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // The critical edge is hef × (min(TauUC, TauLimit)/1160)^0.4 × (3.1 − 0.7 ×
                    // min(h/hef, 2.4)). For example, hef = 4, h = 6 and min tau = 1160 give a
                    // ratio of 1.5, a factor of 3.1 − 1.05 = 2.05 and a result of 4 × 1 × 2.05 =
                    // 8.2.
                    criticalEdge = D.Anchor.Attributes.EmbedmentEffective *
                        (Math.Pow(Math.Min( D.Anchor.Attributes.TauUC,D.Anchor.Attributes.TauLimit) / 1160, 0.4) * (3.1 - (0.7 * Math.Min(tempThicknessPer, 2.4))));
                }
                else {
                    // With the capped ratio of 2.4, the thickness factor reaches its lowest value,
                    // 3.1 − 1.68 = 1.42, so thicker members do not reduce it further.
                    criticalEdge = D.Anchor.Attributes.EmbedmentEffective *
                        (Math.Pow(Math.Min(D.Anchor.Attributes.TauUC, D.Anchor.Attributes.TauLimit) / 8, 0.4) * (3.1 - (0.7 * Math.Min(tempThicknessPer, 2.4))));
                }

                // Replaces the catalogue Cac written earlier, so the computed value is what later
                // calculations see.
                D.Anchor.Attributes.CriticalEdge = (criticalEdge);
            }
            catch (Exception ex)
            {
                // Logs and rethrows. Assignments made before the failure stay on D.
                applicationLogger.ErrorAsync("Error Occoured in MapAdhesiveProperties() in CalculationSetup: ", ex, null);
                throw;
            }

        }
    }
}
