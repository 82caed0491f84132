using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
    /// <summary>
    /// DTO class for Installation condition, direction, 
    /// </summary>
    public class InstallationDTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public InstallationDTO() 
        {
            // The default instance always has a Drill object, so Drill.Depth and the other drill
            // fields can be read without a null check.
            Drill = new DrillDTO();
        }

        /// <summary>
        /// Copy constructor for DTO.
        /// </summary>
        /// <param name="source">Source element to copy.</param>
        public InstallationDTO(InstallationDTO source)
        {
            // A null source throws ArgumentNullException.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Copy all properties
            Direction = source.Direction;
            SettingTorque = source.SettingTorque;
            // Drill is copied deeply. If source.Drill is null, the DrillDTO copy constructor
            // throws.
            Drill = new DrillDTO(source.Drill);
            IsCloslySpaced = source.IsCloslySpaced;
        }

        /// <summary>
        /// condition direction
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// Anchor Torque
        /// </summary>
        public double SettingTorque { get; set; }

        /// <summary>
        /// Drill object
        /// </summary>
        public DrillDTO Drill { get; set; }

        /// <summary>
        /// Flag of anchor closly Spacied
        /// </summary>
        public bool IsCloslySpaced { get; set; }
    }
}
