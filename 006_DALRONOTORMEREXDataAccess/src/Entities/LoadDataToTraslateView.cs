/*
 * Maps each row of this translation view to English text, which is used as the key, together with
 * its French, Spanish and German forms.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadDataToTraslate")]

    public class LoadDataToTraslateView
    {
        [Key]
        public string English { get; set; }
        public String French { get; set; }
        public String Spanish { get; set; }
        public String German { get; set; }
    }
}
