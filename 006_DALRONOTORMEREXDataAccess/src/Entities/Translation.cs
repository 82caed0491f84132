/*
 * Entity row holding one text in eleven languages, with no English column, for a LookupID;
 * TranslationLookupID refers to a TranslationLookup that names the source table and column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class Translation
    {
        public int ID { get; set; }
        public int TranslationLookupID { get; set; }
        public int LookupID { get; set; }
        public string German { get; set; }
        public string Dutch { get; set; }
        public string French { get; set; }
        public string Spanish { get; set; }
        public string Chinese { get; set; }
        public string TraditionalChinese { get; set; }
        public string Czech { get; set; }
        public string Portuguese { get; set; }
        public string Russian { get; set; }
        public string Korean { get; set; }
        public string Italian { get; set; }
    }
}
