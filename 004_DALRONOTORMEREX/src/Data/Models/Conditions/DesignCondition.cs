using DALRONO.TORMEREX.Data.Models.Conditions.Actions;
using DALRONO.TORMEREX.Data.Models.Conditions.Attachements;
using DALRONO.TORMEREX.Data.Models.Conditions.Fixtures;
using DALRONO.TORMEREX.Data.Models.Conditions.Substrates;
using DALRONO.TORMEREX.Data.Models.Design.Options;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;
using DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions
{
    public partial class DesignCondition : IDisplayable
    {
        /// <summary>
        /// Gets or sets the anchor used for the connection evaluation.
        /// </summary>
        public TAnchor? Anchor { get; set; }

        /// <summary>
        /// Gets or sets the insert used with the anchor; null when none is chosen.
        /// </summary>
        public TInsert? Insert { get; set; }

        /// <summary>
        /// Gets or sets the attachment carried by the connection; null when none is chosen.
        /// </summary>
        public TAttachment? Attachment { get; set; }

        /// <summary>
        /// Gets or sets the fixture between attachment and substrate; null when none is chosen.
        /// </summary>
        public TFixture? Fixture { get; set; }

        /// <summary>
        /// Gets or sets the substrate.
        /// </summary>
        public TSubstrate Substrate { get; set; } = new SubstrateMasonry();

        #region SomethingWithActions
        /// <summary>
        /// Gets or sets the combined loading for evaluation.
        /// </summary>
        public Loading? Loading { get; set; }
        #endregion

        /// <summary>
        /// Gets or sets the environmental conditions.
        /// </summary>
        public ServiceConditions? Environmental { get; set; }

        /// <summary>
        /// Gets or sets the DesignOptions for code provisions.
        /// </summary>
        public TDesignOptions? Options { get; set; }

        /// <summary>
        /// Returns an empty string for any units, so a design condition adds no markup of its own.
        /// </summary>
        public string DisplayHTML(TDesignUnits units)
        {
            return string.Empty;
        }

        ///<inheritdoc/>
        public Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
        {
            // Returns an empty dictionary for any units, so callers get no data variables from a
            // design condition.
            return [];
        }

        ///<inheritdoc/>
        public void SetDisplayValues(TDesignUnits units)
        {
        }
    }
}
