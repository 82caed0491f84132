using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Data.Models.Conditions.Standoff;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Fixtures
{
    /// <summary>
    /// Encapsulates the generic properties of a fixture.
    /// </summary>
    public abstract partial class TFixture : IDisplayable
    {
        /// <summary>
        /// Gets or sets the fixture outline.
        /// </summary>
        public Boundry Vertices { get; set; } = new();

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        public Material Material { get; set; }

        /// <summary>
        /// Gets or sets the fixture hole geometry.
        /// </summary>
        public List<FixtureHole> FixtureHoles { get; set; } = [];

        /// <summary>
        /// Gets or sets the position of the control point, referenced to the global fixing coordinate frame. 
        /// </summary>
        public PointXY Position { get; set; } = new();

        /// <summary>
        /// Gets or sets a value indicating whether the fixture is Valid.
        /// </summary>
        /// <remarks>Useful for non-refined data structuring dturing data entry.</remarks>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets the standoff.
        /// </summary>
        public TStandoff Standoff { get; set; } = new StandoffNull();

        /// <summary>
        /// Gets or sets the connection of the fixture to the anchor.
        /// </summary>
        public AnchorFixtureConnectionType AnchorFixtureConnection { get; set; }

        /// <summary>
        /// Gets the thickness.
        /// </summary>
        /// <remarks>This is overrriden in eact inherited type.</remarks>
        public abstract Length GetThickness();

        /// <summary>
        /// Returns an empty string for any units, so a fixture adds no markup of its own.
        /// </summary>
        public virtual string DisplayHTML(TDesignUnits units)
        {
            return string.Empty;
        }

        ///<inheritdoc/>
        public virtual Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
        {
            return [];
        }

        ///<inheritdoc/>
        public virtual void SetDisplayValues(TDesignUnits units)
        {
        }
    }
}
