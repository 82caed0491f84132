namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// The user as the registration server knows him (the answer to a user lookup).
    /// </summary>
    public class UserDetailModel
    {
        public string Id { get; set; }

        public string PrimaryEmail { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string UserFunction { get; set; }

        public string Country { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Version { get; set; }

        public bool? IsAzureIDPRegister { get; set; }
    }
}
