/*
 * Entity row for a standoff Type with an optional image, display order and translation menu id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class Standoff
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public Nullable<int> ImageID { get; set; }
        /// <summary>
        /// Spelled Displayorder, unlike DisplayOrder elsewhere, so code must use this exact
        /// property name.
        /// </summary>
        public Nullable<int> Displayorder { get; set; }
        public string TranslationMenuID { get; set; }
    
        public virtual Image Image { get; set; }

    }
}
