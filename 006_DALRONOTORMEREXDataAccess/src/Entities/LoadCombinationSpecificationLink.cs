namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// A link row joining one load combination to one specification. The same pair may appear more
    /// than once unless the database stops it.
    /// </summary>
    public class LoadCombinationSpecificationLink
    {
        // ID refers to the record's primary key for this link entry.
        public int ID { get; set; }

        // Foreign Key linking to the LoadCombination table.
        public int LoadCombinationID { get; set; }

        // Foreign Key linking to the specification.
        public int SpecificationID { get; set; }

        // Navigation Property: Allows Entity Framework to access the linked LoadCombination heading.
        public virtual LoadCombination LoadCombination { get; set; }
    }
}
