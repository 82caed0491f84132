/*
 * Carries an email, the security answer, a code and the new password twice for the reset call.
 * DataType.Password and Display only describe how fields are shown, and nothing here compares
 * Password with ConfirmPassword.
 */
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Password reset after the security question was answered.
    /// </summary>
    public class ResetPasswordSQARequestModel
    {
        [Display(Name = "Email")]
        public string Email { get; set; }
        [Display(Name = "Answer")]
        public string Answer { get; set; }
        [Display(Name = "Code")]
        public string Code { get; set; }
        [DataType(DataType.Password)]
        [Display(Name = "New password")]
        public string Password { get; set; }
        [DataType(DataType.Password)]
        [Display(Name = "Confirm new password")]
        public string ConfirmPassword { get; set; }
    }
}
