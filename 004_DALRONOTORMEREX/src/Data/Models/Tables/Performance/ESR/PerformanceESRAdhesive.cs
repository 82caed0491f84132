/*
 * Holds adhesive anchor table values: diameters, embedment limits, edge and spacing minima and two
 * effectiveness factors. It also holds lookup dictionaries keyed by insert, service temperature
 * and moisture level. GetHmin and GetCac both read Diameter, so it must be set before either is
 * called; GetCac also relies on EffectivenessFactorUc.
 */
namespace DALRONO.TORMEREX.Data.Models.Tables.Performance.ESR;

using System;
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;
using DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;
using UnitsNet;

public class PerformanceESRAdhesive : TAnchorPerformance
{
    public Length Diameter { get; set; }
    public Length DiameterBit { get; set; }
    public Length EmbedmentMin { get; set; }
    public Length EmbedmentMax { get; set; }
    public Length Cmin { get; set; }
    public Length CminReduced { get; set; }
    public Length CminTOW { get; set; }
    public Length Smin { get; set; }
    public double EffectivenessFactorCr { get; set; }
    public double EffectivenessFactorUc { get; set; }

    /// <summary>
    /// Keyed by TInsert instances; neither TInsert, Rebar nor Rod overrides equality, so lookups
    /// match by reference.
    /// </summary>
    public Dictionary<TInsert, Dictionary<LoadAxis, StrengthSteel>> Inserts { get; set; } = new();
    public Dictionary<ServiceTemp, Dictionary<StrengthLevel, StrengthBond>> Taus { get; set; } = new();
    public Dictionary<ServiceTemp, Dictionary<StrengthLevel, StrengthAnchor>> Strengths { get; set; } = new();


    public Dictionary<BoreholeMoistureLevel, ClassifyAnchorSensitivity> Categories { get; set; } = new();


    /// <summary>
    /// Adds 1.25 in to embed when Diameter is below 0.5 in, otherwise twice DiameterBit. A 0.5 in
    /// diameter takes the second branch; for example, embed 4 in with a 0.75 in bit gives 5.5 in.
    /// </summary>
    public Length GetHmin(Length embed)
    {
        if (Diameter < Length.FromInches(0.5))
        {
            return embed + Length.FromInches(1.25);
        }

        return embed + 2 * DiameterBit;
    }

    /// <summary>
    /// Scales embed by (tauUc / 1160 psi)^0.4 and by 3.1 - 0.7 times hact/embed. The ratio is
    /// capped at 2.4 and tauUc at EffectivenessFactorUc times sqrt(embed in inches times fpc in
    /// psi), divided by pi times Diameter in inches. Example: embed 4 in and hact 6 in give a ratio
    /// of 1.5 and a factor of 2.05, so with tauUc 1160 psi below the cap the result is 8.2 in.
    /// </summary>
    public Length GetCac(Length embed, Length hact, Pressure tauUc, Pressure fpc)
    {
        var baseTau = Pressure.FromPoundsForcePerSquareInch(1160);
        var hRatio = hact / embed;

        hRatio = (hRatio > 2.4) ? 2.4 : hRatio;

        var tauLimit = Pressure.FromPoundsForcePerSquareInch(
            EffectivenessFactorUc * 
            System.Math.Sqrt(
                embed.Inches * fpc.PoundsForcePerSquareInch
            ) / (System.Math.PI * Diameter.Inches)
        );

        // Only the local copy of tauUc is capped; the caller's value is unchanged.
        tauUc = (tauUc > tauLimit) ? tauLimit : tauUc;

        // At the 2.4 cap the height factor is 1.42, its smallest; an hact of zero gives 3.1.
        return embed * Math.Pow(tauUc / baseTau, 0.4) * (3.1 - 0.7 * hRatio);
    }
    
    public bool CheckEmbedmentValid(Length embed)
    {
        // Inclusive at both ends, so an embedment equal to EmbedmentMin or EmbedmentMax passes.
        return embed >= EmbedmentMin && embed <= EmbedmentMax;
    }
}
