/*
 * Holds an anchor type and its AnchorFamilies, which the constructor sets to an empty set so a new
 * instance can take families at once.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorType
    {
        public AnchorType()
        {
            AnchorFamilies = new HashSet<AnchorFamily>();
        }

        public int ID { get; set; }
        public string AnchorTypeName { get; set; }
        public string TranslationMenuID { get; set; }

        public virtual ICollection<AnchorFamily> AnchorFamilies { get; set; }
    }
}
