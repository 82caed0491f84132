/*
 * Holds the single email string that a caller submits in this request body.
 */
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    public class ForgotMessageRequestModel
    {
        public string Email { get; set; }
    }
}
