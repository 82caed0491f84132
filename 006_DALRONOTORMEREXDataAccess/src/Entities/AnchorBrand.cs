/*
 * Holds a brand with a name, an active flag, a weblink and a translation menu key. It lists the
 * AnchorFamilies attached to the brand.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorBrand
    {
        /// <summary>
        /// AnchorFamilies starts empty so families can be added straight away.
        /// </summary>
        public AnchorBrand()
        {
            AnchorFamilies = new HashSet<AnchorFamily>();
        }

        public int ID { get; set; }
        public string AnchorBrandName { get; set; }
        public Nullable<bool> IsAnchorBrandActive { get; set; }
        public string AnchorBrandWeblink { get; set; }
        public string TranslationMenuID { get; set; }


        public virtual ICollection<AnchorFamily> AnchorFamilies { get; set; }
    }
}
