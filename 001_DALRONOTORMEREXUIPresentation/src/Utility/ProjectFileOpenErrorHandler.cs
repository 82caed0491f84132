/*
 * Reports a failed project open in two steps. It logs the exception with the file path as
 * structured data, then shows an OK-only alert on the WPF UI thread. A
 * MasonryModuleUnavailableException shows its own message; any other exception shows a generic
 * text followed by the path.
 */
using System;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    internal static class ProjectFileOpenErrorHandler
    {
        internal static void Handle(
            IApplicationLogger applicationLogger,
            string filePath,
            Exception exception)
        {
            // The returned task is not awaited, so the dialog step does not wait for logging.
            applicationLogger.ErrorAsync(
                "Project file could not be opened",
                exception,
                new System.Collections.Generic.Dictionary<string, object>
                {
                    ["FilePath"] = filePath ?? string.Empty
                });

            // Invoke runs synchronously on the UI thread, so this can be called from a background
            // thread and blocks until the dialog closes.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                string message = exception is MasonryModuleUnavailableException
                    ? exception.Message
                    : "The project file could not be opened. Verify that the file exists and that you have permission to access it." +
                      Environment.NewLine + Environment.NewLine + (filePath ?? string.Empty);

                WPFMessageBox.Show(
                    LocalizedText.ZalleVo,
                    message,
                    WPFMessageBoxButtons.OK,
                    WPFMessageBoxImage.Alert);
            });
        }
    }
}
