/*
 * Maps rows of vw_GetPlateShapeForBME: a shape keyed by Value, with a name per language, image
 * bytes and an optional default size.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetPlateShapeForBME")]
    public class GetPlateShapeForBMEView
    {
        [Key]
        public int Value { get; set; }
        public string Name { get; set; }
        public string EnglishName { get; set; }
        public string FrenchName { get; set; }
        public string SpanishName { get; set; }
        public string GermanName { get; set; }
        /// <summary>
        /// The dimensions are each nullable, so a shape may define only some of them, for example a
        /// radius without length or width.
        /// </summary>
        public double? Length { get; set; }
        public double? Width { get; set; }
        public double? Radius { get; set; }
        public byte[] Image { get; set; }
        public double? DefaultSize { get; set; }
    }
}
