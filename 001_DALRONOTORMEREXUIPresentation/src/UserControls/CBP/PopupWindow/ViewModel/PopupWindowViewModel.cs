/*
 * Gives the generic popup a single close command, which closes whichever application window is
 * currently active.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.Windows.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.ViewModel
{
    public class PopupWindowViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {

        #region Constructor
        public PopupWindowViewModel( IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
        }


        #endregion

        #region Command

        public ICommand CloseButtonCommand { get; set; }

        #endregion

        #region Command button

        /// <summary>
        /// Logs before and after creating the command, so the command exists once the constructor
        /// returns.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for popUpBasePlateSettings",
                    new Dictionary<string, object> { { "ViewModelType", GetType().FullName } });

            // canExecute always returns true, so the command never reports itself unavailable.
            CloseButtonCommand = CreateCommand(
                execute: () => OnCloseButtonClick(),
                    canExecute: () => true,
                    commandName: nameof(CloseButtonCommand));

            Logger.DebugAsync("Commands initialized successfully");
            
        }
        private void OnCloseButtonClick()
        {
            try
            {
                // With no active window the command does nothing; more than one active window
                // makes SingleOrDefault throw, and the catch logs that instead of letting it
                // escape the command.
                var activeWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (activeWindow == null)
                    return;

                
                activeWindow.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in close popupWindowVM", ex);
            }
        }

        #endregion

        #region NotifyPropertyChanged
       
        public event PropertyChangedEventHandler? PropertyChanged ;

        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers the null-conditional
        /// skips it.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #endregion
    }
}
