/*
 * Describes a steel material: identity, classification strings, ductility, yield and ultimate
 * strengths, and a specification id. AnchorInsertDTO copies it whenever an insert is copied.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    public class SteelDTO
    {
        public SteelDTO()
        {
        }

        /// <summary>
        /// Copies all nine properties. A null source throws ArgumentNullException naming source,
        /// and AnchorInsertDTO's copy relies on that check.
        /// </summary>
        public SteelDTO(SteelDTO source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(paramName: nameof(source));
            }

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

        public int Id { get; set; }

        public string Category { get; set; }

        public string Class { get; set; }

        public string Type { get; set; }

        public string Grade { get; set; }

        public bool IsDuctile { get; set; }

        public double StrengthYield { get; set; }

        public double StrengthUltimate { get; set; }

        public int SpecificationId { get; set; }
    }
}
