using System.Collections.Generic;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The registration server's answer to a new account: the account's email and its claims, the
    /// first of which holds the user's id.
    /// </summary>
    public class RegistrationProfile
    {
        public string email { get; set; }

        public List<RegistrationClaim> claims { get; set; }
    }

    public class RegistrationClaim
    {
        public string m_type { get; set; }

        public string m_value { get; set; }
    }
}
