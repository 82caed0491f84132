/*
 * View model behind the specification text control. It holds the text to show, taken from
 * Globals.Default when it is built, and exposes a close command and a drag command that both act
 * on whichever window is currently active. The text property raises its own PropertyChanged so
 * bindings refresh. Each window action catches and logs its exceptions through the base class
 * Logger rather than letting them reach the caller.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.SpecificationText.ViewModel
{
    public class SpecificationTextViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        #region Private Members
        private string _specificationText;

        #endregion

        #region Constructor

        public SpecificationTextViewModel(IApplicationLogger logger) : base(logger)
        {
            // Commands are built before the text is assigned; both steps run after base(logger),
            // so Logger is already available to InitializeCommands.
            InitializeCommands();

            this.SpecificationText = Globals.Default.SpecificationText;
        }
        #endregion

        #region Public Properties
        public string SpecificationText
        {
            get
            {
                return this._specificationText;
            }
            set
            {
                this._specificationText = value;
                // Notification is raised on every assignment, even when the new value equals the
                // old one.
                this.RaisePropertyChanged("SpecificationText");
            }
        }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }
        #endregion
        #region Private Methods
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for SpecificationText", new Dictionary<string, object>
           {
               { "ViewModelType", this.GetType().FullName }
           });

            // Create the close command
            CloseButtonCommand = CreateCommand(
                execute: () =>
                {
                    // The close command is made through CreateCommand with a name, and its
                    // canExecute always returns true, so the command never disables its button.
                    OnCloseButtonClick();
                  
                },
                canExecute: () => true,
                commandName: nameof(CloseButtonCommand)
            );

            // DragCommand is built with CustomCommand instead of CreateCommand; CanDrag always
            // allows it, and the command parameter is ignored by both delegates.
            DragCommand = new CustomCommand(OnDragClick, CanDrag);

            Logger.DebugAsync("Commands initialized successfully.");
        }

        private bool CanDrag(object obj)
        {
            return true;
        }
        private void OnDragClick(object obj)
        {
            try
            {
                // Get the active window
                var activeWindow = Application.Current.Windows
                                   .OfType<Window>()
                                   .SingleOrDefault(x => x.IsActive);
                if (activeWindow == null)
                {
                    return;
                }
                // WPF's DragMove throws InvalidOperationException unless the left mouse button is
                // down, so if the command is invoked any other way it ends in the catch and is
                // only logged.
                activeWindow.DragMove();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while drag in specificationText",ex);
            }
        }

        private void OnCloseButtonClick()
        {
            try
            {
                // Get the active window
                var activeWindow = Application.Current.Windows
                                   .OfType<Window>()
                                   .SingleOrDefault(x => x.IsActive);
                if (activeWindow == null)
                {
                    return;
                }
                // This uses the same active-window lookup as the drag handler. With no active
                // window nothing is closed, and more than one active window throws into the catch.
                activeWindow.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close in specificationText", ex);
            }
        }
        #endregion

        /// <summary>
        /// Declared here and raised by RaisePropertyChanged, which does nothing when no handler is
        /// attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
