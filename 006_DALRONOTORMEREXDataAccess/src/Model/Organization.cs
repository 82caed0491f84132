namespace DALRONO.TORMEREX.DataAccess.Model
{
    /// <summary>
    /// Lookup row for an organization; nullable DisplayOrder means an unordered row has no position
    /// rather than position zero.
    /// </summary>
    public class Organization
    {
        public int ID { get; set; }
        public string OrganizationAbbreviation { get; set; }
        public string OrganizationTitle { get; set; }
        public string TranslationMenuID { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
