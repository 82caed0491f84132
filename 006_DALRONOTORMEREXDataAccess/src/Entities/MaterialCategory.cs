/*
 * Entity for a material category whose MaterialClasses collection starts empty, so classes can be
 * added without a null check.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class MaterialCategory
    {
        public MaterialCategory()
        {
            this.MaterialClasses = new HashSet<MaterialClass>();
        }

        public int ID { get; set; }
        public string MaterialCategoryName { get; set; }
    
        public virtual ICollection<MaterialClass> MaterialClasses { get; set; }
    }
}
