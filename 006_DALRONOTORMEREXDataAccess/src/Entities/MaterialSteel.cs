/*
 * Entity row for one steel material grade, holding its class, specification, grade text, integer
 * yield and ultimate values, a brittleness flag and a translation menu id.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    
    public class MaterialSteel
    {
        public int ID { get; set; }
        public Nullable<int> MaterialClassID { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public Nullable<int> MaterialYield { get; set; }
        public Nullable<int> MaterialUltimate { get; set; }
        public Nullable<bool> IsBrittle { get; set; }
        public Nullable<int> MaterialID { get; set; }
        public string TranslationMenuID { get; set; }
    
        /// <summary>
        /// Both navigations are virtual, so Entity Framework can lazy-load them through
        /// ImageID-style foreign keys here named MaterialID and MaterialClassID.
        /// </summary>
        public virtual Material Material { get; set; }
        public virtual MaterialClass MaterialClass { get; set; }
    }
}
