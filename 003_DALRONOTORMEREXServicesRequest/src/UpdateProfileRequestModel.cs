/*
 * Carries every editable profile field to the update call as plain settable properties. Display
 * attributes give the captions, and no validation rules are attached.
 */
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Profile update sent to api/users/{Id}; the fields mirror CreateAccountRequestModel.
    /// </summary>
    public class UpdateProfileRequestModel
    {
        public string Id { get; set; }
        [Display(Name = "Title")]
        public string Title { get; set; }
        [Display(Name = "First Name")]
        public string FirstName { get; set; }
        [Display(Name = "Last Name")]
        public string LastName { get; set; }
        [Display(Name = "Suffix")]
        public string Suffix { get; set; }
        [Display(Name = "Mobile")]
        public string Mobile { get; set; }
        [Display(Name = "Phone")]
        public string Phone { get; set; }
        [Display(Name = "Fax")]
        public string Fax { get; set; }
        [Display(Name = "Address Line 1")]
        public string AddressLine1 { get; set; }
        [Display(Name = "Address Line 2")]
        public string AddressLine2 { get; set; }
        [Display(Name = "City")]
        public string City { get; set; }
        [Display(Name = "State")]
        public string State { get; set; }
        [Display(Name = "Zip")]
        public string Zip { get; set; }
        [Display(Name = "Country")]
        public string Country { get; set; }
        [Display(Name = "Preferred Language")]
        public string PreferredLanguage { get; set; }
        [Display(Name = "Secret Question")]
        public string SecretQuestion { get; set; }
        /// <summary>
        /// Answer goes with SecretQuestion, and ApplicationProfile holds the same value as
        /// SecretQuestionAnswer.
        /// </summary>
        [Display(Name = "Answer")]
        public string Answer { get; set; }
        [Display(Name = "Organization Name")]
        public string OrganizationName { get; set; }
        [Display(Name = "Organization Type")]
        public string OrganizationType { get; set; }
        /// <summary>
        /// HeadCount is a string, so it is carried as typed, and nothing here parses or bounds it.
        /// </summary>
        [Display(Name = "Head Count")]
        public string HeadCount { get; set; }
        [Display(Name = "Industry")]
        public string Industry { get; set; }
        /// <summary>
        /// IsIAgree is a non-nullable bool, so an unset value reads as false.
        /// </summary>
        [Display(Name = "IsIAgree")]
        public bool IsIAgree { get; set; }
        /// <summary>
        /// The caption reads "UseProfession" while the property is UserProfession. The caption is
        /// display text only.
        /// </summary>
        [Display(Name = "UseProfession")]
        public string UserProfession { get; set; }
        /// <summary>
        /// FieldEngineerID and TerritoryID are nullable, so null (not given) is kept apart from 0.
        /// </summary>
        [Display(Name = "FieldEngineerID")]
        public int? FieldEngineerID { get; set; }
        [Display(Name = "TerritoryID")]
        public int? TerritoryID { get; set; }
    }
}
