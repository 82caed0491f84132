namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Answer to the forgot-password request: the account's e-mail and its security question.
    /// </summary>
    public class ResetPasswordSQAResponseModel
    {
        public string Email { get; set; }
        public string SecretQuestion { get; set; }
    }
}
