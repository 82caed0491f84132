/*
 * Holds the drilling method, size, length, depth and diameter of an installation. The copy
 * constructor copies each value.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    public class DrillDTO
    {
        public DrillDTO()
        {
        }

        /// <summary>
        /// Copies all five properties. A null source throws ArgumentNullException naming source.
        /// </summary>
        public DrillDTO(DrillDTO source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(paramName: nameof(source));
            }

            MethodId = source.MethodId;
            Size = source.Size;
            Length = source.Length;
            Depth = source.Depth;
            Diameter = source.Diameter;
        }

        public int MethodId { get; set; }

        public double Size { get; set; }

        /// <summary>
        /// Length is an int, unlike the double-valued sizes beside it.
        /// </summary>
        public int Length { get; set; }

        public double Depth { get; set; }

        public double Diameter { get; set; }
    }
}
