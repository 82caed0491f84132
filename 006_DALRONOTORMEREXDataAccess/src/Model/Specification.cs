/*
 * Data holder for a specification: name, type, description, translation key, and optional
 * organization ID and rating.
 */
namespace DALRONO.TORMEREX.DataAccess.Model
{
    public class Specification
    {
        public int ID { get; set; }
        public string SpecificationName { get; set; }
        public string SpecificationType { get; set; }
        public int? OrganizationID { get; set; }
        public string SpecificationDescription { get; set; }
        public string TranslationMenuID { get; set; }
        public int? SpecificationRating { get; set; }
    }
}
