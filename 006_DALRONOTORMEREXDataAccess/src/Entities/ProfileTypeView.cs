/*
 * Maps rows of vw_LoadProfileTypes_AllCultures: a profile type value named in four languages, with
 * an English name, FEA profile name, image bytes, description, display order, specification,
 * family name and active flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;


namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadProfileTypes_AllCultures")]
    public class ProfileTypeView
    {
        /// <summary>
        /// Key is required because Value is not an Id-named property Entity Framework would infer.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string Spanish { get; set; }
        public string EngName { get; set; }
        public string FEAProfileName { get; set; }
        public byte[] Image { get; set; }
        public string Description { get; set; }
        public int DisplayOrder { get; set; }
        public int SpecificationID { get; set; }
        public string ProfileFamilyName { get; set; }
        /// <summary>
        /// DisplayOrder, SpecificationID and IsActive are non-nullable here, so a null in any of
        /// them fails when rows are read.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
