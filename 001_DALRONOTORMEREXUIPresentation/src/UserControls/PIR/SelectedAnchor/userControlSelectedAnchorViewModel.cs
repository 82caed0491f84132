/*
 * Decides which selected-anchor parts are visible for the current design preset. The preset is
 * read from Globals.Default when LoadedCommand runs. Setting DesignPresets cascades: LapSplice
 * makes IsVisible Visible and IsCastInPlaceReinforcedBar true, and any other preset gives
 * Collapsed and false. Every setter raises PropertyChanged for its property even when the value is
 * unchanged, so a repeated assignment still refreshes all three bindings.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// ViewModel for selected anchor control
    /// </summary>
    public class userControlSelectedAnchorViewModel : LoggingViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        #region "Private fields"
        private DesignPresets _designPresets;
        private Visibility _isVisible;
        private bool _isCastInPlaceReinforcedBar;
        #endregion

        #region "Event Handlers"
        /// <summary>
        /// Initialised with an empty delegate so RaisePropertyChanged can invoke it without a null
        /// check, even when nothing is bound.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion

        #region "Constructors"
        public userControlSelectedAnchorViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
        }

        #endregion

        /// <summary>
        /// Copies the preset from the event arguments through the DesignPresets setter, which
        /// triggers the same visibility cascade. The direct cast throws if the arguments are
        /// another type.
        /// </summary>
        private void Globals_DesignPresetChanged(object sender, EventArgs e)
        {
            DesignPresets = ((Globals.args)e).DesignPresets;
        }

        #region "Commands"
        public ICommand LoadedCommand { get; set; }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Initializes all commands
        /// </summary>
        void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for PIRSelectedAnchor", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            // Can-execute always returns true, so the command runs whenever the view invokes it.
            LoadedCommand = CreateCommand(() => OnUserControlLoaded(), () => true, "LoadedCommand");

            Logger.DebugAsync("Commands initialized successfully");
        }

        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading PIRSelectedAnchor control");

            // Assigning through the setter rather than the field runs the visibility cascade on
            // load.
            DesignPresets = Globals.Default.SelectedDesignPreset;

            Logger.DebugAsync("PIRSelectedAnchor control loaded successfully");
        }
        #endregion

        public DesignPresets DesignPresets
        {
            get { return _designPresets; }
            set
            {
                // The comparison only guards the field write; the notification and the IsVisible
                // update below run on every assignment.
                if (value != _designPresets)
                {
                    _designPresets = value;
                }
                RaisePropertyChanged("DesignPresets");

                if (DesignPresets == DesignPresets.LapSplice)
                    IsVisible = Visibility.Visible;
                else
                    IsVisible = Visibility.Collapsed;
            }
        }

        public Visibility IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (value != _isVisible)
                {
                    _isVisible = value;
                }
                RaisePropertyChanged("IsVisible");

                // Only Visible maps to true; Hidden and Collapsed both give false.
                switch (value)
                {
                    case Visibility.Visible:
                        IsCastInPlaceReinforcedBar = true;
                        break;
                    default:
                        IsCastInPlaceReinforcedBar = false;
                        break;
                }
            }

        }

        public bool IsCastInPlaceReinforcedBar
        {
            get { return _isCastInPlaceReinforcedBar; }
            set
            {
                if (value != _isCastInPlaceReinforcedBar)
                {
                    _isCastInPlaceReinforcedBar = value;
                }
                RaisePropertyChanged("IsCastInPlaceReinforcedBar");
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
