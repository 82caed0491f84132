/*
 * Entity row for a temperature range with long- and short-term limits, each held as a display
 * string plus a value in F and in Cel, an enabled flag and a translation menu id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class TemperatureRange
    {
        public int ID { get; set; }
        public string Range { get; set; }
        public string LongTermFDisplay { get; set; }
        /// <summary>
        /// The F values are nullable ints while the Cel values below are nullable decimals, so the
        /// two sets do not share a numeric type.
        /// </summary>
        public Nullable<int> LongTermFValue { get; set; }
        public string ShortTermFDisplay { get; set; }
        public Nullable<int> ShortTermFValue { get; set; }
        public string LongTermCelDisplay { get; set; }
        public Nullable<decimal> LongTermCelValue { get; set; }
        public string ShortTermCelDisplay { get; set; }
        public Nullable<decimal> ShortTermCelValue { get; set; }
        public bool IsEnabled { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
