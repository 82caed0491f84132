using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
    /// <summary>
    /// DTO class for Steel, steel related properties of the anchor
    /// </summary>
    public class SteelDTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SteelDTO() { }

        /// <summary>
        /// Copy constructor for DTO.
        /// </summary>
        /// <param name="source">Source element to copy.</param>
        public SteelDTO(SteelDTO source)
        {
            // A null source throws ArgumentNullException. This covers the case where an
            // AnchorInsertDTO being copied has a null Steel.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Every field is a value type or a string, so the copy shares no mutable state with
            // the source.
            Id = source.Id;
            Category = source.Category;
            Class = source.Class;
            Type = source.Type;
            Grade = source.Grade;
            IsDuctile = source.IsDuctile;
            StrengthYield = source.StrengthYield;
            StrengthUltimate = source.StrengthUltimate;
            SpecificationId = source.SpecificationId;
        }

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Class
        /// </summary>
        public string Class { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Grade
        /// </summary>
        public string Grade { get; set; }

        /// <summary>
        /// Is Ductile
        /// </summary>
        public bool IsDuctile { get; set; }

        /// <summary>
        /// Sls, un_sls etc
        /// </summary>
        public double StrengthYield { get; set; }

        /// <summary>
        /// Uts
        /// </summary>
        public double StrengthUltimate { get; set; }

        /// <summary>
        /// SpecificationId
        /// </summary>
        public int SpecificationId { get; set; }
    }
}
