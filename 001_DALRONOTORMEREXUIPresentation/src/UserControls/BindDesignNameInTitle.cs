/*
 * Shows the current design name in the main window title and stores it in the application
 * resources and the shared globals, running on the UI thread.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public class BindDesignNameInTitle : LoggingViewModelBase
    {
        public BindDesignNameInTitle(IApplicationLogger logger) : base(logger)
        {

        }

        public void start(string titleValue)
        {            
            // Invoke runs the update synchronously on the UI dispatcher, so a caller on another
            // thread waits until it finishes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    if (Application.Current.Windows.Count > 0)
                    {
                        (Application.Current.Windows[0] as MainWindow).Title = (LocalizedText.ZalleVo + "-" + titleValue.ToUpper());
						// The resource and the global keep the name as given; only the title is
						// upper-cased, so "deck" shows as the prefix, a dash, then "DECK".
						Application.Current.Resources["DesignName"] = titleValue;
						Shared.Globals.Default.DesignName = titleValue;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged, not rethrown, and any later steps are skipped.
                    Logger.ErrorAsync("Error while binding design name in title", ex);
                }
            });
        }

    }
}
