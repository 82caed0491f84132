/*
 * Holds an email address, the security question and the answer the user gave, each given a display
 * name.
 */
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Security-question answer checked before a password reset.
    /// </summary>
    public class CheckSQAnswerInformationModel
    {
        [Display(Name = "Email")]
        public string Email { get; set; }
        [Display(Name = "Secret Question")]
        public string SecretQuestion { get; set; }
        [Display(Name = "Answer")]
        public string Answer { get; set; }
    }
}
