/*
 * An InvalidOperationException for a project that cannot be opened, whose message is chosen in the
 * current language when the exception is created. WarningMessage picks Spanish, French or German
 * text from Globals.Default.CurrentCulture. It falls back to English for any other culture, and
 * the constructor passes that text to the base class as Message.
 */
using System;

namespace DALRONO.TORMEREX.Shared
{
    public sealed class MasonryModuleUnavailableException : InvalidOperationException
    {
        /// <summary>
        /// Public and static, so the same localized text can be shown without throwing; it is
        /// rebuilt from the current culture on every read.
        /// </summary>
        public static string WarningMessage
        {
            get
            {
                switch (Globals.Default.CurrentCulture)
                {
                    case Cultures.Spanish:
                        return "Este proyecto no es compatible con la versión " +
                               "actual de BRATERIO Design Assist y no se puede abrir. " +
                               "Intente actualizar la aplicación.";
                    case Cultures.French:
                        return "Ce projet n’est pas compatible avec la version " +
                               "actuelle de BRATERIO Design Assist et ne peut pas être " +
                               "ouvert. Essayez de mettre à jour l’application.";
                    case Cultures.German:
                        return "Dieses Projekt ist nicht mit der aktuellen Version " +
                               "von BRATERIO Design Assist kompatibel und kann nicht " +
                               "geöffnet werden. Versuchen Sie, die Anwendung zu aktualisieren.";
                    case Cultures.English:
                    default:
                        return "This project is not compatible with the current version " +
                               "of BRATERIO Design Assist and cannot be opened. Try updating the " +
                               "application.";
                }
            }
        }

        /// <summary>
        /// The message is fixed at construction, so a later culture change does not alter an
        /// exception already created.
        /// </summary>
        public MasonryModuleUnavailableException() : base(WarningMessage)
        {
        }
    }
}
