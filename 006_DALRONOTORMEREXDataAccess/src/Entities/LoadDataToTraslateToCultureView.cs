/*
 * Maps each row of the translation-to-culture view to English text and its French, German and
 * Spanish forms. The English text is the key, so tracked rows that repeat it share one entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadDataToTraslateToCulture")]

    public class LoadDataToTraslateToCultureView
    {
        [Key]
        public string English { get; set; }

        public String French { get; set; }
        public String German { get; set; }
        public String Spanish { get; set; }
    }
}
