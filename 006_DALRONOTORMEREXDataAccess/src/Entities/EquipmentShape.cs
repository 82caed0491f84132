/*
 * Equipment shape row with display order, image bytes, integer dimensions and a TranslationMenuID
 * string, keyed by ID by EF convention.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class EquipmentShape
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int DisplayOrder { get; set; }

        /// <summary>
        /// These bytes are loaded whenever this entity is read.
        /// </summary>
        public byte[] Image { get; set; } 

        public int Radius { get; set; }

        public int Length { get; set; }
        public int Width { get; set; }

        public int Height { get; set; }

        public string TranslationMenuID { get; set; }
    }
}
