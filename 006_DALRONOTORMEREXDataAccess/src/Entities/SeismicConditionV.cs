/*
 * Entity row for a seismic condition Type with optional specification, image and display order,
 * plus a translation menu id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class SeismicConditionV
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public Nullable<int> ImageID { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
        public string TranslationMenuID { get; set; }
    
        /// <summary>
        /// Virtual so Entity Framework can lazy-load the image referenced by ImageID; it stays null
        /// when ImageID is null.
        /// </summary>
        public virtual Image Image { get; set; }

    }
}
