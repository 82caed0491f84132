namespace DALRONO.TORMEREX.DataAccess.Model
{
    /// <summary>
    /// Lookup row for a design type; IsActive and DisplayOrder are nullable, so callers must decide
    /// how to treat rows with no value.
    /// </summary>
    public class DesignType
    {
        public int ID { get; set; }
        public string DesignTypeName { get; set; }
        public bool? IsActive { get; set; }
        public int? DisplayOrder { get; set; }
        /// <summary>ID of the allowable (ASD, service-load) design type, which the anchor queries default to.</summary>
        public const int Allowable = 2;
        public const int Service = Allowable;
    }
}
