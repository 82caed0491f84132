/*
 * Entity for a material class. MaterialCategoryID links it to an optional MaterialCategory, and it
 * has collections of related BaseMaterial, Material and MaterialSteel records.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class MaterialClass
    {
        /// <summary>
        /// All three collections start as empty HashSets, so a newly constructed instance never has
        /// a null collection.
        /// </summary>
        public MaterialClass()
        {
            this.BaseMaterials = new HashSet<BaseMaterial>();
            this.Materials = new HashSet<Material>();
            this.MaterialSteels = new HashSet<MaterialSteel>();
        }

        public int ID { get; set; }
        public string MaterialClassName { get; set; }
        public Nullable<int> MaterialCategoryID { get; set; }
        public string TranslationMenuID { get; set; }
    
        public virtual ICollection<BaseMaterial> BaseMaterials { get; set; }
        public virtual ICollection<Material> Materials { get; set; }
        public virtual MaterialCategory MaterialCategory { get; set; }
        public virtual ICollection<MaterialSteel> MaterialSteels { get; set; }
    }
}
