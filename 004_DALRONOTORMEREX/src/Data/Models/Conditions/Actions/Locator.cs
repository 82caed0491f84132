using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
    /// <summary>
    /// Encapsulates a force location.
    /// </summary>
    public class ForceLocation
    {
        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public PointXY Location { get; set; } = new();

        /// <summary>
        /// Gets or sets the force value.
        /// </summary>
        public Force Force { get; set; }
    }

    /// <summary>
    /// Base for a code load combination that turns factored components into a required strength.
    /// </summary>
    public abstract class LoadCombinationBase
    {
        /// <summary>
        /// Clause reference the combination is taken from.
        /// </summary>
        public abstract string Reference { get; }

        public abstract string Defsetion { get; }

        /// <summary>
        /// Combines the resultant of each load component into one required-strength resultant.
        /// </summary>
        public abstract Resultant RequiredStrength(Dictionary<LoadComponent, Resultant> values);
    }
}
