using System;
using System.ComponentModel.DataAnnotations;
namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Sign-up payload. Only Email, Username, Password, ConfirmPassword, FirstName, LastName,
    /// SecretQuestion, Answer, Mobile and ConfirmationCode carry [Required]; everything else may be
    /// null. Password must be 6 to 100 characters, so with the message template "{0}" becomes the
    /// display name and "{2}" becomes 6. ConfirmPassword must equal Password through [Compare].
    /// These attributes only take effect where a DataAnnotations validator is run on the model.
    /// RegistrationDate and VersionUpdateDate are non-nullable DateTime, so when unset they hold
    /// DateTime.MinValue rather than null.
    /// </summary>
    public class CreateAccountRequestModel
    {
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        [Required]
        [EmailAddress]
        [Display(Name = "Email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        [Required]
        [Display(Name = "Username")]
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [Required]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        /// <value>
        /// The confirm password.
        /// </value>
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Confirm password")]
        [Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        [Display(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the suffix.
        /// </summary>
        /// <value>
        /// The suffix.
        /// </value>
        [Display(Name = "Suffix")]
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        [Required]
        [Display(Name = "First Name")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        [Required]
        [Display(Name = "Last Name")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the preferred language.
        /// </summary>
        /// <value>
        /// The preferred language.
        /// </value>
        [Display(Name = "Preferred Language")]
        public string PreferredLanguage { get; set; }

        /// <summary>
        /// Gets or sets the secret question.
        /// </summary>
        /// <value>
        /// The secret question.
        /// </value>
        [Required]
        [Display(Name = "Secret Question")]
        public string SecretQuestion { get; set; }

        /// <summary>
        /// Gets or sets the answer.
        /// </summary>
        /// <value>
        /// The answer.
        /// </value>
        [Required]
        [Display(Name = "Answer")]
        public string Answer { get; set; }

        /// <summary>
        /// Gets or sets the name of the organization.
        /// </summary>
        /// <value>
        /// The name of the organization.
        /// </value>
        [Display(Name = "Organization Name")]
        public string OrganizationName { get; set; }

        /// <summary>
        /// Gets or sets the type of the organization.
        /// </summary>
        /// <value>
        /// The type of the organization.
        /// </value>
        [Display(Name = "Organization Type")]
        public string OrganizationType { get; set; }

        /// <summary>
        /// Gets or sets the head count.
        /// </summary>
        /// <value>
        /// The head count.
        /// </value>
        [Display(Name = "Head Count")]
        public string HeadCount { get; set; }

        /// <summary>
        /// Gets or sets the industry.
        /// </summary>
        /// <value>
        /// The industry.
        /// </value>
        [Display(Name = "Industry")]
        public string Industry { get; set; }

        /// <summary>
        /// Gets or sets the primary email.
        /// </summary>
        /// <value>
        /// The primary email.
        /// </value>
        
        [Display(Name = "Primary Email")]
        public string PrimaryEmail { get; set; }

        /// <summary>
        /// Gets or sets the secondary email.
        /// </summary>
        /// <value>
        /// The secondary email.
        /// </value>
        
        [Display(Name = "Secondary Email")]
        public string SecondaryEmail { get; set; }

        /// <summary>
        /// Gets or sets the address line1.
        /// </summary>
        /// <value>
        /// The address line1.
        /// </value>
        [Display(Name = "Address Line 1")]
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Gets or sets the address line2.
        /// </summary>
        /// <value>
        /// The address line2.
        /// </value>
        [Display(Name = "Address Line 2")]
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        [Display(Name = "Country")]
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        [Display(Name = "State")]
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        [Display(Name = "City")]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the zip.
        /// </summary>
        /// <value>
        /// The zip.
        /// </value>
        [Display(Name = "Zip")]
        public string Zip { get; set; }

        /// <summary>
        /// Gets or sets the mobile.
        /// </summary>
        /// <value>
        /// The mobile.
        /// </value>
        [Required]
        [Display(Name = "Mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// Gets or sets the phone.
        /// </summary>
        /// <value>
        /// The phone.
        /// </value>
        [Display(Name = "Phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the fax.
        /// </summary>
        /// <value>
        /// The fax.
        /// </value>
        [Display(Name = "Fax")]
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the registration date.
        /// </summary>
        /// <value>
        /// The registration date.
        /// </value>
        [Display(Name = "Registration Date")]
        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        [Display(Name = "Is Active User?")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the confirmation code.
        /// </summary>
        /// <value>
        /// The confirmation code.
        /// </value>
        [Required]
        [Display(Name = "Confirmation Code")]
        public string ConfirmationCode { get; set; }

        /// <summary>
        /// Gets or sets the mac id.
        /// </summary>
        /// <value>
        /// The mac id.
        /// </value>
        [Display(Name = "MAC Id")]
        public string MACId { get; set; }

        /// <summary>
        /// Gets or sets the name of the software.
        /// </summary>
        /// <value>
        /// The name of the software.
        /// </value>
        [Display(Name = "Software Name")]
        public string SoftwareName { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [Display(Name = "Version")]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the version update date.
        /// </summary>
        /// <value>
        /// The version update date.
        /// </value>
        [Display(Name = "Version Update Date")]
        public DateTime VersionUpdateDate { get; set; }

        /// <summary>
        /// Nullable so a sign-up without a field engineer sends null instead of 0.
        /// </summary>
        [Display(Name = "FieldEngineerID")]
        public int? FieldEngineerID { get; set; }

        /// <summary>
        /// Nullable for the same reason as FieldEngineerID: absent means null, not 0.
        /// </summary>
        [Display(Name = "TerritoryID")]
        public int? TerritoryID { get; set; }

        /// <summary>
        /// A plain bool with no [Required] or range check, so an unset value goes out as false;
        /// nothing here enforces that it is true.
        /// </summary>
        [Display(Name = "IsIAgree")]
        public bool IsIAgree { get; set; }

        /// <summary>
        /// The display name "UseProfession" does not match the property name UserProfession; any
        /// message built from the display name shows the former.
        /// </summary>
        [Display(Name = "UseProfession")]
        public string UserProfession { get; set; }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        [Display(Name = "IsAzureIDPRegister")]
        public bool IsAzureIDPRegister { get; set; }

    }
}
