/*
 * Maps rows of vw_LoadPlateShapes_AllCultures: a plate shape value named in four languages, with
 * an English name, image bytes, an optional default size and a display order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadPlateShapes_AllCultures")]
    public class PlateShapeView
    {
        /// <summary>
        /// Key is required because Value is not an Id-named property Entity Framework would pick up
        /// itself.
        /// </summary>
        [Key]
        [Column(Order =0)]
        public int Value { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string Spanish { get; set; }
        public string EngName { get; set; }
        public byte[] Image { get; set; }
        /// <summary>
        /// Pins the column name to Defaultsize with its lower-case s.
        /// </summary>
        [Column("Defaultsize")]
        public double? Defaultsize { get; set; }
        public int DisplayOrder { get; set; }

    }
}
