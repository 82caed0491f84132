/*
 * Groups anchors under a family with flags, a group and a type, an image reference, a display
 * order and a status. It holds collections of its anchors, its base material strength ranges and
 * its brands. AnchorBrand also holds a family collection, so the brand–family relation is a
 * collection on both sides.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorFamily
    {
        /// <summary>
        /// The three collections start as empty HashSets; the AnchorGroup and AnchorType references
        /// stay null until set.
        /// </summary>
        public AnchorFamily()
        {
            Anchors = new HashSet<Anchor>();
            AnchorFamilyBaseMaterialStrengths = new HashSet<AnchorFamilyBaseMaterialStrength>();
            AnchorBrands = new HashSet<AnchorBrand>();
        }

        public int ID { get; set; }
        public Nullable<bool> IsAnchorFamilyActive { get; set; }
        public Nullable<bool> IsAnchorFamilyMetric { get; set; }
        public Nullable<int> AnchorGroupID { get; set; }
        public Nullable<int> AnchorTypeID { get; set; }
        /// <summary>
        /// ImageID and ImageForTS are plain ints with no navigation property.
        /// </summary>
        public Nullable<int> ImageID { get; set; }
        public string AnchorFamilyName { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
        public Nullable<bool> IsBendingAllowed { get; set; }
        public Nullable<int> ImageForTS { get; set; }
        public Nullable<int> AnchorStatus { get; set; }
        public string TranslationMenuID { get; set; }

        public virtual ICollection<Anchor> Anchors { get; set; }
        public virtual ICollection<AnchorFamilyBaseMaterialStrength> AnchorFamilyBaseMaterialStrengths { get; set; }
        public virtual AnchorGroup AnchorGroup { get; set; }
        public virtual AnchorType AnchorType { get; set; }
        public virtual ICollection<AnchorBrand> AnchorBrands { get; set; }
    }
}
