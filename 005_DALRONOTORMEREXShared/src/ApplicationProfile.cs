/*
 * Holds one user's identity, contact, organisation and licence state as plain settable properties,
 * marked [Serializable] so the whole object can be persisted in one piece. No property checks or
 * derives anything.
 */
using System;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The signed-in user's profile and this installation's registration, kept in
    /// Globals.ProfileInformation and saved encrypted through Repository.EncryptProfile.
    /// </summary>
    [Serializable]
    public class ApplicationProfile
    {
        public string Id { get; set; }
        public string Username { get; set; }
        public string ProfileName { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string Suffix { get; set; }
        public string LastName { get; set; }
        public string PrimaryEmail { get; set; }
        public string SecondaryEmail { get; set; }
        /// <summary>
        /// Password and access_token are ordinary string properties, so they travel with every copy
        /// or serialization of the object.
        /// </summary>
        public string Password { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string PreferredLanguage { get; set; }
        public string OrganizationName { get; set; }
        public string OrganizationType { get; set; }
        public string HeadCount { get; set; }
        public string Industry { get; set; }
        /// <summary>
        /// UserProfessionID and UserProfession sit side by side as a numeric id and a text, and
        /// nothing here keeps the two consistent.
        /// </summary>
        public int UserProfessionID { get; set; }
        public string UserProfession { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string SecretQuestion { get; set; }
        /// <summary>
        /// SecretQuestionAnswer holds what the profile request models call Answer.
        /// </summary>
        public string SecretQuestionAnswer { get; set; }
        public string ConfirmationCode { get; set; }
        public bool IsIAgree { get; set; }
        public bool IsWebUserUpdated { get; set; }
        public string access_token { get; set; }
        public string SoftwareName { get; set; }
        public string ApplicationId { get; set; }
        public string MachineCPUId { get; set; }
        public string LicenseKey { get; set; }
        /// <summary>
        /// Each DateTime property stays at DateTime.MinValue until it is set, so that value is the
        /// only sign of an unset date.
        /// </summary>
        public DateTime KeyIssueDate { get; set; }
        public string CurrentApplicationVersion { get; set; }
        /// <summary>
        /// IsActive and IsUnAuthorizedAccess are independent flags, and both default to false.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsUnAuthorizedAccess { get; set; }
        /// <summary>
        /// RemainingDays is a string, while NoOfLaunches is an int that starts at 0.
        /// </summary>
        public string RemainingDays { get; set; }
        public int NoOfLaunches { get; set; }
        public DateTime AppInstallDate { get; set; }
        public DateTime RegistrationDate { get; set; }
        public DateTime ActivationDate { get; set; }
        public DateTime LastDateOfUse { get; set; }
        public DateTime LastUpdateInstalled { get; set; }
        public DateTime VersionUpdateDate { get; set; }
        public DateTime LastLicenseKeyCheck { get; set; }
    }
}
