/*
 * Performance table values for a mechanical anchor: one sensitivity category, steel strengths by
 * load axis, pullout strengths by strength level, an embedment record, and Kc and Psi factors.
 */
namespace DALRONO.TORMEREX.Data.Models.Tables.Performance.ESR;

using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

public class PerformanceESRMechanical : TAnchorPerformance
{
    public ClassifyAnchorSensitivity Category { get; set; }

    public Dictionary<LoadAxis, StrengthSteel> SteelStrengths { get; set; } = new();
    public Dictionary<StrengthLevel, StrengthPullout> PulloutStrengths { get; set; } = new();

    public Embedment Embedment { get; set; }
    public double KcCr { get; set; }
    public double KcUc { get; set; }
    public double PsiCn { get; set; }
    public double PsiCp { get; set; }
}
