/*
 * Holds the installation direction, setting torque, drill data and a close-spacing flag. Both
 * constructors ensure Drill is non-null at construction.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    public class InstallationDTO
    {
        public InstallationDTO()
        {
            Drill = new DrillDTO();
        }

        /// <summary>
        /// Drill is copied through DrillDTO's copy constructor, so a null source.Drill throws
        /// ArgumentNullException.
        /// </summary>
        public InstallationDTO(InstallationDTO source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(paramName: nameof(source));
            }

            Direction = source.Direction;
            SettingTorque = source.SettingTorque;
            Drill = new DrillDTO(source: source.Drill);
            IsCloslySpaced = source.IsCloslySpaced;
        }

        public string Direction { get; set; }

        public double SettingTorque { get; set; }

        public DrillDTO Drill { get; set; }

        public bool IsCloslySpaced { get; set; }
    }
}
