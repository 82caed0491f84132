/*
 * Supplies the anchor hole settings dialog with bindable snap, show-grid and grid size values plus
 * a close command, and reports grid size validation through INotifyDataErrorInfo. The constructor
 * reads the stored size from the base mounted or the rectangular slab object depending on the
 * preset. It assigns that size through the property so validation runs at once, then
 * InitializeCommands builds the command and loads both flags from the shared hole data. Each grid
 * size change is validated against a unit-based default, and the result sets the stored errors and
 * the OK button enable flag. HasErrors also reports to Globals.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.Shared;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.Shared.Globals;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.Settings.ViewModel
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    public class popUpAnchorHoleSettingsViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Interface Implimantation
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Maps a property name to its error messages, where a null list means no errors; GridSize
        /// is the only key this class ever stores.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        #endregion Interface Implimantation


        #region Constructor
        public popUpAnchorHoleSettingsViewModel( IApplicationLogger logger) : base(logger)
        {
            // Picks the same object the view's OK handler writes for the same preset, so the
            // dialog opens with the saved size.
            if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.BasePlate)
            {
                GridSize = BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.bGridSize;
            }
            else
            {
                GridSize = RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize;
            }             
            InitializeCommands();
        }
        #endregion

        #region Properties Settings popup
        private bool _isSnaptoGrid;
        public bool IsSnaptoGrid
        {
            get { return _isSnaptoGrid; }
            // Raises PropertyChanged on every set, even when the value is unchanged; the other
            // setters here do the same.
            set
            {
                if (value != _isSnaptoGrid)
                {
                    _isSnaptoGrid = value;
                    
                }
                RaisePropertyChanged(nameof(IsSnaptoGrid));
            }
        }

        private bool _isViewGrid;
        public bool IsViewGrid
        {
            get { return _isViewGrid; }
            set
            {
                if (value != _isViewGrid)
                {
                    _isViewGrid = value;
                }
                RaisePropertyChanged(nameof(IsViewGrid));
            }
        }
        private double _gridSize;
        public double GridSize
        {
            get { return _gridSize; }
            set
            {
                // The value is stored before validation, so an invalid size stays in the property
                // while the OK button is disabled.
                if (value != _gridSize)
                {
                    _gridSize = value;
                }
                // The default passed to the validator is 25.4 for imperial units and 1.00
                // otherwise, with no preset check.
                double defaultGridSize =1.00;
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)DALRONO.TORMEREX.BusinessLogic.DesignUnitEnum.Imperial)
                {
                    defaultGridSize = 25.4;
                }
                var errors = CommonValidations.ValidateGridSize(value, defaultGridSize);
                // When messages are present, ErrorsChanged fires, the list is stored under
                // GridSize, and the OK button is disabled.
                if (errors != null && errors.Result.ErrorMessages != null)
                {
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(GridSize)));
                    if (errors.Result.ErrorMessages != null)
                    {
                        _PropertyErrors[nameof(GridSize)] = errors.Result.ErrorMessages;
                        IsEnabledOKButton = false;
                    }
                    else
                    {
                        IsEnabledOKButton = true;
                    }
                }
                else
                {
                    // When there are no messages, storing null instead of removing the key keeps
                    // ContainsKey true, so GetErrors returns null for GridSize.
                    _PropertyErrors[nameof(GridSize)] = null;
                    IsEnabledOKButton = true;
                }
                RaisePropertyChanged("GridSize");
            }
        }

        /// <summary>
        /// Starts true, so OK is usable until a validation fails; the constructor's GridSize
        /// assignment already updates it.
        /// </summary>
        private bool _isEnabledOKButton = true;
        public bool IsEnabledOKButton
        {
            get { return _isEnabledOKButton; }
            set
            {
                if (value != _isEnabledOKButton)
                {
                    _isEnabledOKButton = value;

                }
                RaisePropertyChanged(nameof(IsEnabledOKButton));
            }
        }
        #endregion

        #region Command

        public ICommand CloseButtonCommand { get; set; }

        #endregion

        #region Command button

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for popUpAnchorHoleSettings",
                    new Dictionary<string, object> { { "ViewModelType", GetType().FullName } });

            CloseButtonCommand = CreateCommand(
                execute: () => OnCloseButtonClick(),
                    canExecute: () => true,
                    commandName: nameof(CloseButtonCommand));

            Logger.DebugAsync("Commands initialized successfully");
            // The flags come from the shared hole data, while GridSize comes from a business
            // object; the view's OK handler writes both places.
            IsSnaptoGrid = DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.holeData.bSnapToGrid;
            IsViewGrid = DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.holeData.bShowGrid;

        }

        private void OnCloseButtonClick()
        {
            try
            {

                Logger.LogEvent("Anchor layout: pop up setting close button clicked");
                // Follows the same rules as the view's closeWindow: with no active window nothing
                // happens, and more than one active window throws and is logged.
                var activeWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (activeWindow == null)
                    return;

                activeWindow.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close popupAnchorHoleSettingsVM", ex);
            }
        }
        #endregion


        #region NotifyPropertyChanged
        public event PropertyChangedEventHandler? PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Validate Property
        /// <summary>
        /// Provides the validation error information for a property or the entire object.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns>IEnumerable</returns>
        public IEnumerable GetErrors(string? propertyName)
        {
            // Unknown property names return null, as do known ones whose stored list is null.
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else return null;
        }

        public bool HasErrors
        {
            // Two different checks run here. ErrorsPresent counts only non-empty lists, and its
            // result goes to Globals.OnErrorsAndWarningsChanged as an Error condition, while the
            // returned PropertyErrorsPresent counts any non-null list. For example, a stored empty
            // list makes HasErrors true but reports false to Globals.
            get
            {
                bool errors = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Error, errors);
                return PropertyErrorsPresent();
            }
        }
        private bool ErrorsPresent()
        {
            bool bErrorsPresent = false;
            foreach (List<String> li in _PropertyErrors.Values)
            {
                if (li != null && li.Count > 0)
                {
                    bErrorsPresent = true;
                    break;
                }
            }
            return bErrorsPresent;
        }
        private bool PropertyErrorsPresent()
        {
            bool bPropertyErrorsPresent = false;
            foreach (var item in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[item] != null)
                {
                    bPropertyErrorsPresent = true;
                    break;
                }

            }
            return bPropertyErrorsPresent;
        }


        #endregion Validate Property
    }
}
