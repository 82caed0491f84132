using System;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// The version a user runs, sent on update and read back by GetUserVersion.
    /// </summary>
    public class UpdateUserVersionRequestModel
    {
        [Display(Name = "User Email")]
        public string UserEmail { get; set; }
        [Display(Name = "CurrentApplicationVerison")]
        public string CurrentApplicationVerison { get; set; }
        [Display(Name = "Software Name")]
        public string SoftwareName { get; set; }
        [Display(Name = "Version Update Date")]
        public DateTime VersionUpdateDate { get; set; }
    }
}
