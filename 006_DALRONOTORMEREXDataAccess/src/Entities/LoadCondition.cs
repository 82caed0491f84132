namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;

    /// <summary>
    /// A load condition row. DisplayOrder may be null, so ordering by it must decide where nulls
    /// go.
    /// </summary>
    public class LoadCondition
    {
        // ID: INT
        public int ID { get; set; }

        // Condition: VARCHAR(256)
        public string Condition { get; set; }

        // DisplayOrder: INT (NULLable)
        public Nullable<int> DisplayOrder { get; set; }

        // Description: NVARCHAR(MAX)
        public string Description { get; set; }

        // TranslationMenuID: NVARCHAR(MAX)
        public string TranslationMenuID { get; set; }
    }
}
