using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps stored images as raw bytes. Each row loads the whole blob into memory.
    /// </summary>
    [Table("vw_LoadImages")]
    public class LoadImages
    {
        // Matches: ID → int
        [Key]
        public int ID { get; set; }

        // Matches: Image → byte[] (BLOB/Image)
        public byte[] Image { get; set; }
    }
}
