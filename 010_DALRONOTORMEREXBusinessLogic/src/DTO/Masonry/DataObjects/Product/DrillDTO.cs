using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
    /// <summary>
    /// DTO class for drill
    /// </summary>
    public class DrillDTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DrillDTO() { }

        /// <summary>
        /// Copy constructor for DTO.
        /// </summary>
        /// <param name="source">Source element to copy.</param>
        public DrillDTO(DrillDTO source)
        {
            // A null source throws ArgumentNullException, the same as the other copy constructors.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Copy all properties
            MethodId = source.MethodId;
            // All five values are numbers, so this copy shares nothing with the source.
            Size = source.Size;
            Length = source.Length;
            Depth = source.Depth;
            Diameter = source.Diameter;
        }

        /// <summary>
        /// Method_Id
        /// </summary>
        public int MethodId { get; set; }

        /// <summary>
        /// Size
        /// </summary>
        public double Size { get; set; }

        /// <summary>
        /// Length
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Depth
        /// </summary>
        public double Depth { get; set; }

        /// <summary>
        /// Diameter
        /// </summary>
        public double Diameter { get; set; }
    }
}
