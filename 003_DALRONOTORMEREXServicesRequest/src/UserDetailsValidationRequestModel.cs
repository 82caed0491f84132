using System.ComponentModel.DataAnnotations;
namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Location subset of the sign-up fields, plus FieldEngineerID. None of them is [Required], so
    /// any of them may be null. FieldEngineerID is nullable, so null stands for "not given" while 0
    /// is a real value.
    /// </summary>
    public class UserDetailsValidationRequestModel
    {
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

        [Display(Name = "FieldEngineerID")]
        public int? FieldEngineerID { get; set; }
    }
}
