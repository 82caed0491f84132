/*
 * Maps rows of vw_GetLatestNewsImages, keyed by ID: image bytes with name, description, region,
 * language code, sequence, active flag, and when and by whom the row was modified.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetLatestNewsImages")]
    public class GetLatestNewsImagesView
    {
        [Key]
        public int ID { get; set; }
        public Byte[] Image { get; set; }
        public String ImageName { get; set; }
        public String Description { get; set; }
        public String Region { get; set; }
        /// <summary>
        /// Language and ModifiedBy are plain int codes; nothing in this class resolves them to
        /// other entities.
        /// </summary>
        public int Language { get; set; }
        public int Sequence { get; set; }
        public bool IsActive { get; set; }
        public DateTime Modified { get; set; }
        public int ModifiedBy { get; set; }
    }
}
