/*
 * Collects the outcome of one strength check: seismic, completion and pass flags, the force
 * result, the tension, shear and interaction results, a per-failure-mode utilization map, one
 * overall utilization entry, and the strength level. Each member other than the flags and Level
 * starts as a new instance, so a fresh result can be read without null checks on those members.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Solvers.Forces;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths;
using StrengthTension = DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths.StrengthTension;
using StrengthShear = DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths.StrengthShear;
using System.Collections.Generic;

namespace Masonry.AC58.Strengths
{
    public class StrengthResult
    {
        public bool IsSeismic { get; set; } = false!;

        public bool IsComplete { get; set; } = false!;

        public bool IsSatisfied { get; set; } = false!;

        public ForceResult Forces { get; set; } = new();

        public StrengthTension Tension { get; set; } = new();

        public StrengthShear Shear { get; set; } = new();

        public InteractionEffects Interaction { get; set; } = new();

        public Dictionary<FailureModeType, UtlizationInfo> Utlizations = new();

        public UtlizationInfo UtlizationData = new();

        public StrengthLevel Level { get; set; }
    }
}
