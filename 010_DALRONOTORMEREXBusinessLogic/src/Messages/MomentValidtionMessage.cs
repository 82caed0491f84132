/*
 * Carries the name of one field, as a string, for moment validation.
 */
namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class MomentValidtionMessage
    {
        public string _validateFieldName { get; set; }

    }
}
