using System;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Represents Application entry check point model.
    /// </summary>
    public class ApplicationRequestCheckPointModel
    {
        /// <summary>
        /// Gets or sets the UUID of the application.
        /// </summary>
        /// <value>
        /// The UUID.
        /// </value>
        [Display(Name = "ApplicationId")]
        public string ApplicationId { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        [Display(Name = "UserId")]
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        [Display(Name = "Email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the current application verison.
        /// </summary>
        /// <value>
        /// The current application verison.
        /// </value>
        [Display(Name = "CurrentApplicationVerison")]
        public string CurrentApplicationVerison { get; set; }

        /// <summary>
        /// Gets or sets the number of launches.
        /// </summary>
        /// <value>
        /// The number of launches.
        /// </value>
        [Display(Name = "NumberOfLaunches")]
        public int NumberOfLaunches { get; set; }

        /// <summary>
        /// Gets or sets the last date of use.
        /// </summary>
        /// <value>
        /// The last date of use.
        /// </value>
        [Display(Name = "LastDateOfUse")]
        public DateTime LastDateOfUse { get; set; }

        /// <summary>
        /// Gets or sets the system information.
        /// </summary>
        /// <value>
        /// The system information.
        /// </value>
        [Display(Name = "SystemInformation")]
        public string SystemInformation { get; set; }

        /// <summary>
        /// Gets or sets the license key.
        /// </summary>
        /// <value>
        /// The license key.
        /// </value>
        [Display(Name = "License Key")]
        public string LicenseKey { get; set; }
    }
}
