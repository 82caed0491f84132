using DALRONO.TORMEREX.Data.Models.Design.Options;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attributes
{
    /// <summary>
    /// Encapsulates the mechanical properties of a material.
    /// </summary>
    public struct Material
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public DesignElement Name { get; set; }

        /// <summary>
        /// Gets or sets the elastic moduli.
        /// </summary>
        public Pressure ElasticModulus { get; set; }

        /// <summary>
        /// Gets or sets the ultimate strength.
        /// </summary>
        public Pressure UltimateStrength { get; set; }

        /// <summary>
        /// Gets or sets the yield strength.
        /// </summary>
        public Pressure YieldStrength { get; set; }

        /// <summary>
        /// Gets or sets the density.
        /// </summary>
        public Density Density { get; set; }

        /// <summary>
        /// Gets or sets the possion's ratio.
        /// </summary>
        public double PossionsRatio { get; set; }

        /// <summary>
        /// Gets a value indicating whether yield strength is essentially absent, and this indicates that the the material is brittle.
        /// </summary>
        /// <remarks>This overrides <see cref="TDesignOptions.UseSoftLimits"/> for phi factors.</remarks>
        public readonly bool Brittle => this.YieldStrength <= Pressure.Zero;
    }
}
