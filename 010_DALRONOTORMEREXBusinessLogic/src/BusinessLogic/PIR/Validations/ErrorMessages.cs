/*
 * Exposes one static lookup that takes a LocalizedErrorMessage; as written, it returns
 * string.Empty for every argument without reading it.
 */
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations
{
    public static class ErrorMessages
    {

        #region Public

        public static string GetLocalizedErrorMessages(LocalizedErrorMessage localizedErrorMessage)
        {
            string error = string.Empty;

            return error;
        }

        #endregion

    }
}
