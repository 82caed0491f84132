/*
 * Anchor group data: AnchorGroup carries an ID, a name, a translation menu key and its anchor
 * families, and AnchorGroupView reads Value and Name pairs keyed by Value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorGroup
    {
        public AnchorGroup()
        {
            // Starts as an empty set, so families can be added before anything is loaded.
            this.AnchorFamilies = new HashSet<AnchorFamily>();
        }

        public int ID { get; set; }
        public string AnchorGroupName { get; set; }
        public string TranslationMenuID { get; set; }

        public virtual ICollection<AnchorFamily> AnchorFamilies { get; set; }
    }

    [Table("vw_LoadAllAnchorGroups")]
    public class AnchorGroupView
    {
        [Key]
        public int Value { get; set; }

        public string Name { get; set; }
    }
}
