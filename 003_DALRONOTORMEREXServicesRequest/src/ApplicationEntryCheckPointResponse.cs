using System;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Response returned by the application entry check point; it answers one
    /// ApplicationRequestCheckPointModel. Note the names differ from the request: NoOfLaunches and
    /// LastDayOfUse here versus NumberOfLaunches and LastDateOfUse there, so properties do not map
    /// onto each other by name.
    /// </summary>
    public class ApplicationEntryCheckPointResponse
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is application update available.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is application update available; otherwise, <c>false</c>.
        /// </value>
        public bool IsApplicationUpdateAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid license key.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid license key; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidLicenseKey { get; set; }

        /// <summary>
        /// Gets or sets the no of launches.
        /// </summary>
        /// <value>
        /// The no of launches.
        /// </value>
        public int NoOfLaunches { get; set; }

        /// <summary>
        /// Gets or sets the last day of use.
        /// </summary>
        /// <value>
        /// The last day of use.
        /// </value>
        public DateTime LastDayOfUse { get; set; }

        /// <summary>
        /// Gets or sets the current application version.
        /// </summary>
        /// <value>
        /// The current application version.
        /// </value>
        public string CurrentApplicationVersion { get; set; }

    }
}
