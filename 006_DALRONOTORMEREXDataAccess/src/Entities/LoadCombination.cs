namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A load combination heading, linked to specifications through
    /// LoadCombinationSpecificationLink rows.
    /// </summary>
    public class LoadCombination
    {
        /// <summary>
        /// The constructor starts the links collection empty, so a new instance can have links
        /// added without a null check.
        /// </summary>
        public LoadCombination()
        {
            this.LoadCombinationSpecificationLinks = new HashSet<LoadCombinationSpecificationLink>();
        }

        // ID: INT
        public int ID { get; set; }

        // Type: NVARCHAR(MAX)
        public string Type { get; set; }

        // DisplayOrder: INT (NULLable)
        public Nullable<int> DisplayOrder { get; set; }

        // TranslationMenuID: NVARCHAR(MAX)
        public string TranslationMenuID { get; set; }

        // Navigation property for Code First relationship
        public virtual ICollection<LoadCombinationSpecificationLink> LoadCombinationSpecificationLinks { get; set; }
    }
}
