/*
 * Maps rows of vw_TemperatureRanges_AllCultures: a range value named in four languages, with
 * short- and long-term Cel and F names and values and an optional enabled flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_TemperatureRanges_AllCultures")]
    public class TemperatureRangeView
    {
    
        /// <summary>
        /// Key is required because Value is not Id-named; with a single key column no Column Order
        /// is needed.
        /// </summary>
        [Key]
        public int Value { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string Spanish { get; set; }
        public string German { get; set; }
        public string ShortTermCelName { get; set; }
        /// <summary>
        /// Every value here is a nullable double, whereas TemperatureRange stores F values as int
        /// and Cel values as decimal, and the entity's Display strings appear here as Name.
        /// </summary>
        public double? ShortTermCelValue { get; set; }
        public string LongTermCelName { get; set; }
        public double? LongTermCelValue { get; set; }
        public string ShortTermFName { get; set; }
        public double? ShortTermFValue { get; set; }
        public string LongTermFName { get; set; }
        public double? LongTermFValue { get; set; }
        public bool? IsEnabled { get; set; }

    }
}
