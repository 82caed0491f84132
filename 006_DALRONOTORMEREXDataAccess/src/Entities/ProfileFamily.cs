/*
 * Entity row for a profile family: name, description, optional image, display order,
 * specification, active flag, FEA profile name and translation menu id, owning a collection of
 * Profile rows.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    using System.Collections.Generic;
    
    public class ProfileFamily
    {
        public ProfileFamily()
        {
            // Starting with an empty HashSet keeps Profiles from being null on a new family, so
            // members can be added before saving.
            this.Profiles = new HashSet<Profile>();
        }
        
        public int ID { get; set; }
        public string ProfileFamilyName { get; set; }
        public string ProfileFamilyDescription { get; set; }
        public Nullable<int> ImageID { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string FEAProfileName { get; set; }
        public string TranslationMenuID { get; set; }
    
        public virtual Image Image { get; set; }
        public virtual ICollection<Profile> Profiles { get; set; }
    }
}
