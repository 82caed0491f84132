using System.ComponentModel.DataAnnotations;
namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Represents Account Controllers Change Password Model.
    /// </summary>
    public class ChangePasswordRequestModel
    {
        /// <summary>
        /// Gets or sets the old password.
        /// </summary>
        /// <value>
        /// The old password.
        /// </value>
        [Display(Name = "Current password")]
        public string OldPassword { get; set; }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        /// <value>
        /// The new password.
        /// </value>
        [Display(Name = "New password")]
        public string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        /// <value>
        /// The confirm password.
        /// </value>
        [Display(Name = "Confirm new password")]
        public string ConfirmPassword { get; set; }

    }
}
