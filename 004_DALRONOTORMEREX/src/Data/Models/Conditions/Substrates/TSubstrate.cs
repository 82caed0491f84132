using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Generic substrate encapsulating common features.
    /// </summary>
    public abstract class TSubstrate : IDisplayable
    {
        /// <summary>
        /// Gets the substrate type.
        /// </summary>
        public abstract SubstrateType Type { get; }

        /// <summary>
        /// Gets or sets the material properties of the substrate.
        /// </summary>
        public Material Material { get; set; }

        /// <summary>
        /// Gets or sets the thickness, e,g. of a slab or depth embedded, e.g. of a member.
        /// </summary>
        public Length Thickness { get; set; } = Length.Zero;

        /// <summary>
        /// Gets or sets the Borehole.
        /// </summary>
        /// <remarks>This information is useful for the breakout cone area calculuation.  It is useful because
        /// it could manifest into drilling stress cracks.  It is not yet implemented in this library.
        /// </remarks>
        public Borehole? Boreholes { get; set; } = new();

        /// <summary>
        /// Gets or sets the edges.
        /// </summary>
        public Boundry Edges { get; set; } = new();

        /// <summary>
        /// Renders the substrate as HTML in the given unit system; each substrate type supplies its
        /// own markup.
        /// </summary>
        public abstract string DisplayHTML(TDesignUnits units);

        /// <summary>
        /// Returns the substrate's data variables keyed by integer, formatted for the given units.
        /// </summary>
        public abstract Dictionary<int, DataVar> GetDataVars(TDesignUnits units);

        /// <summary>
        /// Prepares display values in the given units; call before rendering when a derived type
        /// depends on them.
        /// </summary>
        public abstract void SetDisplayValues(TDesignUnits units);
    }
}
