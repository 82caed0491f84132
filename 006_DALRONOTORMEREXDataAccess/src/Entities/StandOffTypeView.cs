/*
 * Maps rows of vw_LoadStandOffTypes_AllCultures: a standoff type value named in four languages, an
 * English name, an optional image id and a display order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadStandOffTypes_AllCultures")]
    public class StandOffTypeView
    {
        /// <summary>
        /// Key is required because Value does not follow the Id naming convention Entity Framework
        /// uses.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string Spanish { get; set; }
        public string EngName { get; set; }
        public int? ImageID { get; set; }
        public int DisplayOrder { get; set; }


    }
}
