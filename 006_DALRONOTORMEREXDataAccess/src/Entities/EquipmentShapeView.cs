/*
 * Read model of vw_LoadEquipmentShapes_AllCultures: each row carries a shape Value, its text in
 * four languages, image bytes and integer dimensions.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadEquipmentShapes_AllCultures")]
    public class EquipmentShapeView
    {
        /// <summary>
        /// Value is the sole key, so tracked queries return one object per distinct Value.
        /// </summary>
        [Key]
        public int Value { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string Spanish { get; set; }
        public string German { get; set; }
        public byte[] Image { get; set; }
        public int Radius { get; set; }
        public int Height { get; set; }
        public int Length { get; set; }
        public int Width { get; set; }
    }
}
