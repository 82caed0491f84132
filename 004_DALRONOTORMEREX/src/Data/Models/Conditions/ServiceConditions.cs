using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions
{
    /// <summary>
    /// Service environment conditions.
    /// </summary>
    public class ServiceConditions
    {
        /// <summary>
        /// Gets or sets a value indicating whether the embedment is cracked or not.
        /// </summary>
        /// <remarks>All conditions use cracked conditions.</remarks>
        public bool Cracking { get; set; } = true;

        /// <summary>
        /// Gets or sets the zone of concrete corrosivity.
        /// </summary>
        public CorrosivityCategory Corrosivity { get; set; }

        /// <summary>
        /// Gets or sets the level of concrete corrosive exposure.
        /// </summary>
        public ConcreteExposure Exposure { get; set; }

        /// <summary>
        /// Gets or sets the short and long temperatures.
        /// </summary>
        public ServiceTemp Temps { get; set; } = new()
        {
            LongTerm = Temperature.Zero, ShortTerm = Temperature.Zero
                                           };
    }
}
