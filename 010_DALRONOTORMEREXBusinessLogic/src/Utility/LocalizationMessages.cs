namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    using Core;
    using DTO;
    using DALRONO.TORMEREX.DataAccess.IRepository;
    using DALRONO.TORMEREX.DataAccess.Repository;
    using DALRONO.TORMEREX.Shared;

    /// <summary>
    /// Reads localized error messages from the repository in the service locator through a static,
    /// shared reference.
    /// </summary>
    public class LocalizationMessages
    {
        /// <summary>
        /// Represents a reference to the localization repository.
        /// </summary>
        public static ILocalizationRepository _localizationRepository;

        public LocalizationMessages()
        {
            // Each new instance replaces the static repository that all callers share.
            _localizationRepository = ServiceLocator.GetRequiredService<ILocalizationRepository>();
        }

        /// <summary>
        /// Loads the selected localized error messages.
        /// </summary>
        /// <param name="lableName">Name of the lable.</param>
        /// <returns>The localized message, or the error text if loading failed.</returns>
        public static string LoadSelectedLocalizedErrorMessages(Cultures currentCulture, string lableName)
        {
            try
            {
                // Lets the static method work before any instance has been constructed.
                if (_localizationRepository == null)
                {
                    _localizationRepository = ServiceLocator.GetRequiredService<ILocalizationRepository>();
                }

                return _localizationRepository.LoadSelectedLocalizedErrorMessages(currentCulture, lableName);
            }
            catch (System.Exception e)
            {
                // On failure the exception message is returned in place of a localized text, so
                // callers cannot tell an error from a normal message.
                return e.Message;
            }
        }
    }
}
