/*
 * Anchor pattern entry: a type, an optional anchor count, image bytes, a display order, an IsBME
 * flag and a translation menu key.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorPattern
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public Nullable<int> AnchorCount { get; set; }
        public byte[] Image { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsBME { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
