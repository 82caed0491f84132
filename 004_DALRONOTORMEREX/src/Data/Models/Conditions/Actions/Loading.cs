using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
    /// <summary>
    /// Encapsulates a collection of actions acting on the attachment to be resisted by the connection.
    /// </summary>
    public class Loading
    {
        /// <summary>
        /// Gets or sets the Seismic Design Category.
        /// </summary>
        public SDC SDC { get; set; }

        /// <summary>
        /// Gets or sets the normal direction seismic ductility category.
        /// </summary>
        /// <remarks>This is a simplified concept of the more complex approach outlined in ACI 355.2 Attachement 1.
        /// For a more detailed evaluation, please defer to the manufacturer specific report.</remarks>
        public SeismicDuctilityMode DuctilityN { get; set; }

        /// <summary>
        /// Gets or sets the shear direction seismic ductility category.
        /// </summary>
        /// <remarks>This is a simplified concept of the more complex approach outlined in ACI 355.2 Attachement 1.
        /// For a more detailed evaluation, please defer to the manufacturer specific report.</remarks>
        public SeismicDuctilityMode DuctilityV { get; set; }

        /// <summary>
        /// Gets or sets the biaxial description of the loading.
        /// </summary>
        /// <remarks>In it's simplest for this is based on the centroid of the connection.</remarks>
        public Resultant Resultant { get; set; }
    }

    /// <summary>
    /// Force and moment components of the loading about the connection, plus a distributed load per
    /// unit length.
    /// </summary>
    public struct Resultant
    {
        /// <summary>
        /// Force components along the three axes; the struct default for each is zero.
        /// </summary>
        public Force Fx { get; set; }
        public Force Fy { get; set; }
        public Force Fz { get; set; }
        /// <summary>
        /// Moments about the three axes; the struct default for each is zero.
        /// </summary>
        public Torque Mx { get; set; }
        public Torque My { get; set; }
        public Torque Mz { get; set; }

        /// <summary>
        /// Distributed load along Y as force per unit length, kept apart from the point forces
        /// above.
        /// </summary>
        public ForcePerLength Dy { get; set; }
    }
}
