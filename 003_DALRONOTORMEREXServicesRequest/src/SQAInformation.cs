namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Answer to a correct security answer: the code that allows the password reset, with the
    /// account's e-mail and question.
    /// </summary>
    public class SQAInformation
    {
        public string Code { get; set; }
        public string Email { get; set; }
        public string SecretQuestion { get; set; }
    }
}
