/*
 * Entity for a material record whose ACIMechanical and MaterialSteel collections, optional Image
 * and optional MaterialClass let Entity Framework load related rows. The nullable MaterialClassID
 * and ImageID pair with those references by naming convention.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class Material
    {
        /// <summary>
        /// Both collections start as empty HashSets, so related items can be added to a new
        /// instance without a null check.
        /// </summary>
        public Material()
        {
            this.ACIMechanicals = new HashSet<ACIMechanical>();
            this.MaterialSteels = new HashSet<MaterialSteel>();
        }

        public int ID { get; set; }
        public string MaterialType { get; set; }
        public Nullable<int> MaterialClassID { get; set; }
        public string MaterialDescription { get; set; }
        public Nullable<int> ImageID { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
        public string TranslationMenuID { get; set; }
    
        public virtual ICollection<ACIMechanical> ACIMechanicals { get; set; }
        public virtual Image Image { get; set; }
        public virtual MaterialClass MaterialClass { get; set; }
        public virtual ICollection<MaterialSteel> MaterialSteels { get; set; }
    }
}
