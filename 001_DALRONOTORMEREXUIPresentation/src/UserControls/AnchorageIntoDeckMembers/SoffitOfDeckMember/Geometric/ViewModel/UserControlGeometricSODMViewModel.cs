/*
 * Backs the geometric inputs of the soffit-of-deck-member preset: the list of base material forms,
 * the chosen form and the base material thickness. Each setter pushes its value into the value
 * holder of userControl3DSODM.Instance, asks that view to refresh, and writes the business object
 * of SoffitOfDeckMemberLogic.Instance, so the 3D view, this panel and the calculation share one
 * state. Messenger handlers for 3D edits, thickness text, language changes and unit switches go
 * back through those setters, and each acts only while SoffitOfDeckMember is the selected preset.
 * Thickness validation results are kept per property for INotifyDataErrorInfo and also sent out as
 * global warnings.
 */
using System;
using DALRONO.TORMEREX.Shared;
using System.ComponentModel;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections;
using BusinessObjects.Messages.ErrorMessage;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BusinessObjects;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System.Threading;
using System.Threading.Tasks;
using DALRONO.TORMEREX.BusinessLogic.Models;
using SoffitOfDeckMemberLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Geometric.ViewModel
{
    public class userControlGeometricSODMViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Set from OnLanguageReload's argument and cleared again once that reload has reassigned
        /// the thickness.
        /// </summary>
        bool isLangChange = false;
        
        /// <summary>
        /// Both events start with an empty delegate, so RaisePropertyChanged and the thickness
        /// setter can raise them without a null check even when no binding has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        /// <summary>
        /// Validation messages keyed by property name and read by GetErrors and HasErrors; in this
        /// class only the BaseMaterialThickness setter writes an entry, and the error checks below
        /// allow for a null list.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();



        /// <summary>
        /// InitializeCommands runs before LoadValues, so OnSourceUpdated exists by the time
        /// bindings attach. LoadValues assigns Types, whose setter reads userControl3DSODM.Instance
        /// to restore the selection, so that instance is already used during construction. An
        /// exception thrown by any step skips the remaining registrations and is only logged,
        /// through the logger argument.
        /// </summary>
        public userControlGeometricSODMViewModel(IApplicationLogger logger)
            : base(logger)
        {
            try
            {

                Logger.DebugAsync("Initializing GeoMetric SODM view model",
                    new Dictionary<string, object> { { "DesignPreset", Globals.Default.SelectedDesignPreset } });

                InitializeCommands();
                LoadValues();

                Messenger.Default.Register<SODMValues3DToGeometricControl>("SODMLayoutGeometricValueChanges", OnSODMValues3DToGeometricControlReceived);

                // Each of the three handlers below is unregistered by its message name and token
                // and then registered again under the same pair.
                Messenger.Default.Unregister("BaseMaterialThickness", "BaseMaterialThicknessComplete");
                Messenger.Default.Register<string>("BaseMaterialThickness", OnBaseMaterialThickness, "BaseMaterialThicknessComplete");

                Messenger.Default.Unregister("ChangeLanguageSODMGeomtericRegister", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageSODMGeomtericRegister", OnLanguageReload, "OnLanguageChange");

                Messenger.Default.Unregister("UnitSwitch", "GeometrySwitch");
                Messenger.Default.Register<bool>("UnitSwitch", GeometrySwitch, "GeometrySwitch");
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Exception occured in userControlGeometricSODMViewModel Constructor :", ex);
            }
        }

        /// <summary>
        /// Handles a UnitSwitch message: it reloads the form list, which reselects the form from
        /// the 3D view's choice, and then converts the thickness as a Length through Conversion3D,
        /// passing and reading it as text. Assigning the result runs the full setter, so the 3D
        /// view, the business object and the validation all see the converted value. The bool
        /// argument is only logged.
        /// </summary>
        public void GeometrySwitch(bool UnitSwitch)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    Logger.DebugAsync("Starting unit conversion for GeometricSODM",
                        new Dictionary<string, object>
                        {
                            { "UnitSwitch", UnitSwitch },
                            { "CurrentUnit", Globals.Default.ToCurrentDesignUnit }
                        });

                    var unitsConversion = new DynamicUnitsConversions();
                    LoadValues();
                    BaseMaterialThickness = Convert.ToDouble(unitsConversion.Conversion3D(BaseMaterialThickness.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in GeometrySwitch", ex,
                    new Dictionary<string, object>
                    {
                        { "UnitSwitch", UnitSwitch },
                        { "CurrentUnit", Globals.Default.ToCurrentDesignUnit }
                    });
            }
        }

        /// <summary>
        /// Takes only the BaseMaterialThickness entry of a 3D-side message and ignores other
        /// property names. Because the value goes through the setter, it is also written back to
        /// the 3D holder and that view is asked to refresh again.
        /// </summary>
        private void OnSODMValues3DToGeometricControlReceived
            (SODMValues3DToGeometricControl _objectSODMValues3DToGeometricControl)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    if (_objectSODMValues3DToGeometricControl.PropertyName == Constants.BaseMaterialThickness)
                    {
                        this.BaseMaterialThickness = _objectSODMValues3DToGeometricControl.PropertyValue;

                    }

                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnSODMValues3DToGeometricControlReceived :", ex);
            }
        }

        public void OnLanguageReload(bool isLang)
        {
            try
            {

                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    Logger.DebugAsync("Processing language reload for GeometricSODM",
                        new Dictionary<string, object>
                        {
                            { "IsLanguageChange", isLang },
                            { "CurrentLanguage", Thread.CurrentThread.CurrentUICulture.Name }
                        });

                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // Reassigning the current value is enough here, because the setter raises
                        // PropertyChanged and reruns validation and warning dispatch whether or
                        // not the value changed, so bindings and messages are rebuilt under the
                        // new culture.
                        BaseMaterialThickness = _baseMaterialThickness;
                        Logger.DebugAsync("Language reload completed for GeometricSODM");
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload", ex,
                    new Dictionary<string, object>
                    {
                        { "IsLanguageChange", isLang },
                        { "DesignPreset", Globals.Default.SelectedDesignPreset },
                        { "CurrentCulture", Thread.CurrentThread.CurrentCulture.Name }
                    });
            }
        }

        #region Command

        public ICommand OnSourceUpdated { get; set; }
       
        private void InitializeCommands()
        {
             // The can-execute lambda always returns true; the view's SourceUpdated handler passes
             // the SODMProperties value taken from the edited input's Tag.
             OnSourceUpdated = new CustomCommand(obj => OnSourceUpdate(obj), obj => true);
        }

        void OnBaseMaterialThickness(string baseMaterialThickness)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    BaseMaterialThickness = Convert.ToDouble(baseMaterialThickness);
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnBaseMaterialThickness :", ex);
            }
        }

        private bool CanSourceUpdateExecute(object obj) => true;

        /// <summary>
        /// Unboxes the command parameter, so a null or non-SODMProperties value throws and is only
        /// logged. Only HNomSelected sends a message, true on
        /// TriggerDummySelectedHNomSelectedBasematerialType; every other case is just logged.
        /// </summary>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                var propertyType = (SODMProperties)obj;

                Logger.DebugAsync($"Source updated for property: {propertyType}",
                    new Dictionary<string, object>
                    {
                { "PropertyType", propertyType.ToString() }
                    });

                if (propertyType == SODMProperties.HNomSelected)
                {
                   
                    Messenger.Default.Send<bool>(true, "TriggerDummySelectedHNomSelectedBasematerialType");
                }
               
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing OnSourceUpdate", ex,
                    new Dictionary<string, object>
                    {
                { "PropertyObject", obj?.ToString() ?? "null" }
                    });
            }
        }


        #endregion Command

        #region Design Preset

       
        public int DefaultIndex { get; set; }

        #endregion

        #region LoadValues

        /// <summary>
        /// Replaces the form list with a fresh one from BaseMaterialForm; if that call throws, the
        /// old list and the old selection stay in place.
        /// </summary>
        void LoadValues()
        {

            try
            {            
                Types = BaseMaterialForm.GetBaseMaterialForms();               
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in LoadValues()", ex);
            }
        }

        #endregion LoadValues

        #region UI Bindings

        
        


        ObservableCollection<BaseMaterialForm> _types;
        /// <summary>
        /// Raises PropertyChanged and retries the selection on every assignment, even when the same
        /// list is assigned again.
        /// </summary>
        public ObservableCollection<BaseMaterialForm> Types
        {
            get => _types;
            set
            {
                if (value != _types)
                {
                    _types = value;
                    
                }
                try
                {
                    // The selection is matched by Value against the 3D holder's form, so it
                    // becomes an item of the new list. For example, if the holder's form has Value
                    // V and the list holds an item with V, that item is selected; with no match,
                    // null is selected. If the holder has no form, the previous selection is kept.
                    if (value != null && value.Count > 0 && userControl3DSODM.Instance._sODMValuesTo3D.SelectedBaseMaterialFormType != null)
                    {
                        SelectedBaseMaterialFormType = value.FirstOrDefault(t => t.Value == userControl3DSODM.Instance._sODMValuesTo3D.SelectedBaseMaterialFormType.Value);
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in Types property : ", ex);
                }
                RaisePropertyChanged("Types");
            }
        }

        BaseMaterialForm _selectedBaseMaterialFormType;
        /// <summary>
        /// PropertyChanged is raised before the value is passed on. A non-null form is copied to
        /// the 3D holder and that view refreshes as HNomSelected. Null is not sent to the 3D view,
        /// but it is still written to the business object while SoffitOfDeckMember is the preset.
        /// </summary>
        public BaseMaterialForm SelectedBaseMaterialFormType
        {
            get
            {
                return _selectedBaseMaterialFormType;
            }
            set
            {
                if (value != _selectedBaseMaterialFormType)
                {
                    _selectedBaseMaterialFormType = value;
                }
                RaisePropertyChanged("SelectedBaseMaterialFormType");
                if (value != null)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedBaseMaterialFormType = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.HNomSelected);
                }
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in SelectedBaseMaterialFormType property : ", ex);
                }
            }
        }

        double _baseMaterialThickness;
        /// <summary>
        /// Every assignment, changed or not, notifies bindings, pushes the value to the 3D holder
        /// whatever the preset, and runs validation again.
        /// </summary>
        public double BaseMaterialThickness
        {
            get
            {
                return _baseMaterialThickness;
            }
            set
            {
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;
                    
                   
                }
                RaisePropertyChanged("BaseMaterialThickness");

                userControl3DSODM.Instance._sODMValuesTo3D.BaseMaterialThickness = value;
                userControl3DSODM.Instance.OnVauesReceived(SODMProperties.BaseMaterialThickness);
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                    {
                        // Only the business object write depends on the preset check.
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.BaseMaterialThickness = value;
                    }
                    // Validation compares against the business object's current Hmin; .Result
                    // blocks the calling thread until the validation task has finished.
                    Task<RandomErrorMessage> errorRandomMessage =
                      SoffitOfDeckMemberValidations.ValidateBaseMaterialThickness(SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.Hmin, value);
                    // The new list replaces the previous one, so GetErrors reflects only the
                    // latest check; ErrorsChanged then makes the bindings query GetErrors again.
                    _PropertyErrors["BaseMaterialThickness"] = errorRandomMessage.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("BaseMaterialThickness"));
                    // A new RandomErrorMessage is built from the result's key, parameters and
                    // value and handed to the global warning dispatch.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorRandomMessage.Result.Key, errorRandomMessage.Result.Errorparamters, errorRandomMessage.Result.Value));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in BaseMaterialThickness property : ", ex);
                }
            }
        }





        #endregion UI Bindings

        /// <summary>
        /// Property names are passed as literal strings, so renaming a bound property means
        /// updating its string in the matching setter.
        /// </summary>
        void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #region INotifyDataErrorInfo
        //Interface INotifyDataErrorInfo defines the contract that a class can implemnet in order to provide custom syncronous and asyncronous validation support.
        public IEnumerable GetErrors(string propertyName)
        {
            // Returns the latest list for a property that has been validated and null for any
            // other name; a null name makes ConcurrentDictionary throw ArgumentNullException.
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }

        /// <summary>
        /// Each read recomputes ErrorsPresent and publishes that result to Globals under
        /// GeoMetricSettings, so reading the property has a side effect. The value returned comes
        /// from PropertyErrorsPresent instead.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool error = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.GeoMetricSettings, error);
                if (error)
                {
                    //do nothing
                    try
                    {
                        Task.Factory.StartNew(() =>
                        {
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in HasErrors()", ex);
                    }
                }

                return PropertyErrorsPresent();
            }
        }


        /// <summary>
        /// True once any stored list holds at least one message; null and empty lists count as no
        /// error.
        /// </summary>
        bool ErrorsPresent()
        {
            var present = false;
            foreach (var list in _PropertyErrors.Values)
            {
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        present = true;
                        break;
                    }
                }
            }
            return present;

        }



        /// <summary>
        /// True once any key maps to a non-null list, whether or not that list holds any messages.
        /// </summary>
        bool PropertyErrorsPresent()
        {
            var present = false;
            foreach (var list in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[list] != null)
                {
                    present = true;
                    break;
                }
            }
            return present;
        }

        #endregion
    }
}
