/*
 * Carries a design file and its tracking details as settable properties with no validation
 * attributes.
 */
namespace DALRONO.TORMEREX.Services.Request
{
    public class DesignAnalyticsRequest
    {
        public string UserId { get; set; }
        public string DesignFileId { get; set; }
        public string DesignFileName { get; set; }
        /// <summary>
        /// Creation and update times are kept as strings, so no date format is checked here.
        /// </summary>
        public string CreatedOn { get; set; }
        public string UpdatedOn { get; set; }
        public byte[] DesignFile { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from 0.
        /// </summary>
        public int? IsRead { get; set; }
        public string FileAnalyticsID { get; set; }
        public bool IsTesting { get; set; }
        public string ApplicationName { get; set; }
        public string CompareID { get; set; }
        public int TriggerPoint { get; set; }

        /// <summary>
        /// Gets or sets the design language.
        /// </summary>
        /// <value>
        /// The design language.
        /// </value>
        public string DesignLanguage { get; set; }
    }
}
