/*
 * Drives the EULA screen. Agree takes one of two paths, chosen by IsStartupRequired: it either
 * opens the startup project in a custom dialog, or closes the EULA dialog and sends an
 * OpenExternalFile message carrying StartFilePath. Disagree shuts the application down. The
 * dialogs are looked up in the application resources by key. The dialog field links
 * NavigateToStartUp to the Globals.StartDesignClick handler, which closes the startup, EULA and
 * activation dialogs in that order.
 */
using DevExpress.Xpo.DB;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Messages;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.EULAScreen.ViewModel
{
    /// <summary>
    /// Class Name          : EULAScreenViewModel
    /// Description         : This class has property and methods for EULA Screen 
    /// </summary>
    public class EULAScreenViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Private Variables
        private bool _isStartupRequired;
        private bool _isIAgree;
        private string? _startFilePath;
        /// <summary>
        /// These fields hold the dialogs last taken from the application resources, and the dialog
        /// that NavigateToStartUp created.
        /// </summary>
        private ICustomContentDialog? dialogEULAScreen;
        private ICustomContentDialog? dialogActivationProcess;
        private ICustomContentDialog? dialog;
        #endregion

        #region Public Variables
        public bool IsStartupRequired
        {
            get { return _isStartupRequired; }
            // PropertyChanged is raised on every set, even when the value does not change.
            set
            {
                if (value != _isStartupRequired)
                {
                    _isStartupRequired = value;
                }
                RaisePropertyChanged(nameof(IsStartupRequired));
            }
        }
        public bool IsIAgree
        {
            get { return _isIAgree; }
            set
            {
                if (value != _isIAgree)
                {
                    _isIAgree = value;
                }
                RaisePropertyChanged(nameof(IsIAgree));
            }
        }
        public string? StartFilePath
        {
            get { return _startFilePath; }
            set
            {
                if (value != _startFilePath)
                {
                    _startFilePath = value;
                }
                RaisePropertyChanged(nameof(StartFilePath));
            }
        }

        public ICommand DragCommand { get; set; }

        ///<summary>
        /// Command to Agree EULA.
        ///</summary>     

        public ICommand AgreebuttonCommand { get; set; }

        ///<summary>
        /// Command to Disagree EULA.
        ///</summary>          
        public ICommand DisAgreebuttonCommand { get; set; }

        #endregion
        /// <summary>
        /// An empty delegate is attached up front, so the event can be raised without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate
        {
        };

        /// <summary>
        /// Maps a property name to its list of validation messages. GetErrors and HasErrors read
        /// only from this map.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        public EULAScreenViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
        }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for EULAScreen", new Dictionary<string, object>
            {
                { "ViewModelType", GetType().FullName! }
            });
            // CanDrag always returns true, so dragging is never disabled.
            DragCommand = new CustomCommand(OnDragClick, CanDrag);
            AgreebuttonCommand = CreateCommand(() => OnAgreebuttonClick(), () => true, nameof(AgreebuttonCommand));
            DisAgreebuttonCommand = CreateCommand(() => OnDisAgreebuttonClick(), () => true, nameof(DisAgreebuttonCommand));
            Logger.DebugAsync("Commands initialized successfully");
        }

        private bool CanDrag(object obj)
        {
            return true;
        }

        /// <summary>
        /// Manage Grid Dragging 
        /// </summary>
        private void OnDragClick(object obj)
        {
            try
            {
                // If no window is active, nothing happens. If more than one reports IsActive,
                // SingleOrDefault throws, and the catch below logs it.
                var wnd = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (wnd == null)
                {
                    return;
                }
                // WPF's DragMove throws unless the left mouse button is down; that case also ends
                // in the log.
                wnd.DragMove();
            }
            catch (Exception exc)
            {
                Logger.ErrorAsync("Error while drag EULA", exc);
            }
        }

        /// <summary>
        /// Manage Agree button click 
        /// </summary>
        private void OnAgreebuttonClick()
        {
            try
            {
                Logger.LogEvent("User clicked on EULA agree button");
                // True means the startup project has to be shown next. False means the user opened
                // a file, which is sent on after the EULA dialog closes.
                if (IsStartupRequired)
                {
                    NavigateToStartUp();//Navigate to Startup page.
                }
                else
                {
                    CloseEULAScreenDialog();//Close EULA screen Custom Dialog.
                    OpenExternalFile openExternalFile = new();
                    // StartFilePath may be null here; it is passed on unchanged in the message.
                    openExternalFile.ExternalFilePath = StartFilePath;
                    Messenger.Default.Send<OpenExternalFile>(openExternalFile);
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorAsync("Error while AgreeButtonClick , EULA", exc);
            }
        }

        /// <summary>
        /// Manage DisAgree button click 
        /// </summary>
        private void OnDisAgreebuttonClick()
        {
            try
            {
                Logger.LogEvent("User clicked on EULA disagree button");
                // Ends the application with exit code 110.
                Application.Current.Shutdown(110);
            }
            catch (Exception exc)
            {
                Logger.ErrorAsync("Error while OnDisAgreeButtonClick , EULA", exc);
            }
        }

        public void NavigateToStartUp()
        {
            try
            {
                Window wnd = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive)!;
                StartupProject startupProject = ServiceLocator.GetRequiredService<StartupProject>();
                IDialogManager dialogManager = new DialogManager(wnd, startupProject.Dispatcher);
                // The dialog is kept in a field so Globals_StartDesignClick can close it later.
                dialog = dialogManager.CreateCustomContentDialog(startupProject, DialogMode.Cancel);
                // Provide an event-based solution
                Shared.Globals.StartDesignClick += Globals_StartDesignClick;
                dialog.Show();
            }
            catch (Exception exc)
            {
                Logger.ErrorAsync("Error while opening the startup project window", exc);
            }
        }

        //Close EULA Screen Custom Dialog
        private void CloseEULAScreenDialog()
        {
            try
            {
                // A missing resource key gives null, and the pattern then fails, so nothing is
                // closed. A value that is not an ICustomContentDialog makes the cast throw, and
                // the catch logs it.
                if (Application.Current.Resources["EULAScreenDialog"] is object dialogEULA)
                {
                    if (dialogEULA != null)
                    {
                        dialogEULAScreen = (ICustomContentDialog)dialogEULA;
                        if (dialogEULAScreen != null)
                        {
                            dialogEULAScreen.Close();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorAsync("Error while closing EULA screen dialog", exc);
            }
        }

        /// <summary>
        /// Close Activation Process Dialog
        /// </summary>
        private void CloseActivationProcessDialog()
        {
            try
            {
                if (Application.Current.Resources["ActivationDialog"] is object dialogActivationResource)
                {
                    if (dialogActivationResource != null)
                    {
                        dialogActivationProcess = (ICustomContentDialog)dialogActivationResource;
                        if (dialogActivationProcess != null)
                        {
                            dialogActivationProcess.Close();
                            // Clearing the entry makes later calls find null and do nothing. The
                            // EULA dialog's entry, by contrast, is left in place.
                            Application.Current.Resources["ActivationDialog"] = null!;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorAsync("Error while closing activation process dialog", exc);
            }
        }

        /// <summary>
        /// Globals_StartDesignClick Event
        /// </summary>
        private void Globals_StartDesignClick(object? sender, EventArgs e)
        {
            try
            {
                // Nothing is closed unless NavigateToStartUp has created the startup dialog first.
                if (dialog != null)
                {
                    dialog.Close();
                    CloseEULAScreenDialog();
                    CloseActivationProcessDialog();
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorAsync("Error while Globals_StartDesignClick", exc);
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public IEnumerable GetErrors(string? propertyName)
        {
            // Returns the stored message list for a known property name; otherwise it returns
            // null.
            if (_PropertyErrors.ContainsKey(propertyName!))
            {
                return _PropertyErrors[propertyName!];
            }

            return null!;
        }

        public bool HasErrors { get { return PropertyErrorsPresent(); } }

        private bool PropertyErrorsPresent()
        {
            bool retVal = false;

            // Any key whose list is not null counts as an error, even if the list is empty. For
            // example, {"A": null, "B": []} gives true once "B" is reached.
            foreach (var k in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[k] != null)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }
    }
}
