/*
 * Maps rows of vw_LoadPatternTypes_AllCultures: a pattern type value with its name in four
 * languages, an English name, image bytes, an optional anchor count, an IsBME flag and a display
 * order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadPatternTypes_AllCultures")]
    public class PatternTypeView
    {
        /// <summary>
        /// Key is required because Value does not match the Id naming convention Entity Framework
        /// uses to find a key.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }

        public string English { get; set; }

        public string French { get; set; }

        public string German { get; set; }

        public string Spanish { get; set; }

        public string EngName { get; set; }

        public byte[] Image { get; set; }

        public Nullable<int> AnchorCount { get; set; }
        public bool IsBME { get; set; }

        public int DisplayOrder { get; set; }
    }
}
