/*
 * Carries a licence key, its confirmation code and the MACId for revalidating a licence. The
 * Display attributes supply field captions and check nothing.
 */
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Licence key revalidation request.
    /// </summary>
    public class LicenseKeyValidateRequest
    {
        [Display(Name = "License Key")]
        public string LicenseKey { get; set; }
        [Display(Name = "Confirmation Code")]
        public string ConfirmationCode { get; set; }
        [Display(Name = "MAC Id")]
        public string MACId { get; set; }
    }
}
