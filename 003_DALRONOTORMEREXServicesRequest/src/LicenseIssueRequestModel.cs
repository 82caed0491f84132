/*
 * Request data for issuing a license: the confirmation code, MAC id and installed version.
 */
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    public class LicenseIssueRequestModel
    {
        /// <summary>
        /// Required fails validation when the code is null, empty or whitespace.
        /// </summary>
        [Display(Name = "Confirmation Code"), Required]
        public string ConfirmationCode { get; set; }
        [Display(Name = "MAC Id")]
        public string MACId { get; set; }
        [Display(Name = "InstalledVersion")]
        public string InstalledVersion { get; set; }
    }
}
