/*
 * Holds part of the CMU wall construction view model: the short-term and long-term temperature
 * text, the X and Y eccentricities, enable flags for construction controls, the conversion of
 * plate and hole lengths on a unit switch, and the INotifyDataErrorInfo members that expose
 * validation results to bindings. The setters share state with the singleton business object under
 * MasonryCMUWall.Instance, with Globals.Default and with the 3D values in CMUWall_Layout.Instance.
 * The validation results written here all go into the _PropertyErrors dictionary, keyed by
 * property or group name. ShortTerm and LongTerm store trimmed text and notify at once, then
 * validate on a background task, while EccentricityX validates synchronously. HasErrors and
 * GetErrors read that dictionary, and ErrorsPresent also excuses some fixture keys depending on
 * the selected fixture type.
 */
using BusinessObjects.Messages.ErrorMessage;
using static BusinessObjects.QuantityAttribute;
using RestSharp.Extensions;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Reports;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DataTable = System.Data.DataTable;
using FontAwesome.WPF;
using static System.Net.Mime.MediaTypeNames;
using System.Text.RegularExpressions;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Public properties

        #region Construction controls

        /// <summary>
        /// Gets the short-term value, trimming any temperature units (°F).
        /// </summary>
        public string ShortTerm 
        {

            /// <summary>
            /// Retrieves the cleaned short-term temperature value, trimming "°F".
            /// </summary>
            /// <returns>String representation of the cleaned value or empty if null.</returns>
            get
            {
                // TrimEnd with a character list strips any run of trailing '°' and 'F' characters,
                // so "120°F" reads as "120". Null or empty backing text reads as string.Empty,
                // never as null.
                if (!string.IsNullOrEmpty(_shortTerm)) { return _shortTerm.TrimEnd('°', 'F'); }
                else 
                { return string.Empty; }
            }
            set
            {
                try
                {
                    // The comparison is made against the stored text, which is already trimmed.
                    // Assigning "120°F" while "120" is stored therefore counts as a change: the
                    // text is trimmed back to "120" and IsShortTermValueChanged still becomes
                    // true.
                    if (value != _shortTerm)
                    {
                        if (!string.IsNullOrEmpty(_shortTerm))
                        {
                            // The incoming text is trimmed of any trailing degree sign or F
                            // before it is stored, also for the first value assigned.
                            value = value.TrimEnd('°', 'F');                            
                            _shortTerm = value;
                        }
                        else
                        {
                            // On this branch a null value passes through the ?. operator and is
                            // stored as null; later reads then return string.Empty.
                            value = value?.TrimEnd('°', 'F');
                            _shortTerm = value;                            
                        }
                        // Mark as changed when the value is updated
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsShortTermValueChanged = true;
                    }
                    else
                    {
                        // Reassigning the same text clears the change flag instead of leaving it
                        // as it was, so the flag only reflects the latest assignment.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsShortTermValueChanged = false;
                    }

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing ShortTerm", ex);
                }

                // Notification is raised after the try, whether or not the update above threw, and
                // before any of the validation below has run.
                RaisePropertyChanged("ShortTerm");

                // Everything below runs on a thread-pool thread started by Task.Factory.StartNew.
                // The setter returns at once, and the error entries, ErrorsChanged events and
                // warning messages arrive later from that thread. The lambda captures value after
                // trimming.
                Task.Factory.StartNew(() =>
                {

                    try
                    {

                        // The 3D values receive the text before any validation, so text that later
                        // fails validation still reaches the 3D layer.
                        CMUWall_Layout.Instance._valuesTo3D.ShortTerm = value;
                        if ((Globals.Default.SelectedDesignPreset == DesignPresets.UserDefinedLoads))
                        {
                            if (value is not null)
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedTemperatureRange.ShortTermValue = Convert.ToDouble(value);

                            MasonryCMUWall.Instance._CMUWallBusinessObject.ShortTerm = value;
                        }

                        // Result blocks this worker thread until the validation task completes.
                        // The basic check is stored under "ShortTerm" first, and the merged result
                        // below may replace it.
                        var responseTemperature = MasonryValidations.ValidateMasonryTemperature(value, "ShortTermTemperatureErrorMessage");
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                        _PropertyErrors["ShortTerm"] = responseTemperature.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(responseTemperature.Result.Key, responseTemperature.Result.Errorparamters, responseTemperature.Result.Value));

                        if (value is not null)
                        {

                            // The service-range check pairs the new short-term number with the
                            // long-term number already held in SelectedTemperatureRange, and
                            // LongTerm's setter does the reverse. Both write the same
                            // "TempServiceRange" key, so whichever task finishes last decides the
                            // range errors shown.
                            var responseTemperatureRange = CommonValidations.ValidateMasonryTempServiceRange(Convert.ToDouble(value), MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedTemperatureRange.LongTermValue, false).Result;

                            _PropertyErrors["TempServiceRange"] = responseTemperatureRange.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("TempServiceRange"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(responseTemperatureRange.Key, responseTemperatureRange.Errorparamters, responseTemperatureRange.Value));

                        }
                        // Only when the anchor group is 2 and an insert size is selected does the
                        // limit check get insert data; every other case validates the limit with a
                        // null insert.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorGroupId==2 && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize!=null)
                        {
                            // Only the first adhesive-anchor entry of the insert is used. Index 0
                            // throws if that list is empty, and the catch then logs it and skips
                            // the remaining steps.
                            var insert = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                            var response = CommonValidations.ValidateShortTerm(value, insert, "ShortTermLimitErrorMessage").Result;
                            // This result is stored only when the basic temperature check stored
                            // under the same key a few lines above found no errors.
                            _PropertyErrors["ShortTerm"] = responseTemperature.Result.ErrorMessages?.Count > 0 ? responseTemperature.Result.ErrorMessages : response.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                            // The basic check's result was already sent above, so both responses
                            // reach SendWarningsAndErrorMessages whichever list was kept under
                            // "ShortTerm".
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(response.Key, response.Errorparamters, response.Value));

                        }
                        else
                        {
                            var response = CommonValidations.ValidateShortTerm(value,null, "ShortTermLimitErrorMessage").Result;
                            // A null basic list counts as no errors, because null?.Count > 0 is
                            // false. For example, if the basic check returns null and the limit
                            // check returns one message, that one message is stored under
                            // "ShortTerm".
                            _PropertyErrors["ShortTerm"] = responseTemperature.Result.ErrorMessages?.Count > 0 ? responseTemperature.Result.ErrorMessages : response.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(response.Key, response.Errorparamters, response.Value));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing ShortTerm", ex);
                    }
                });

            }
        }

        /// <summary>
        /// The unit switch's "BasePlateSwitch" step: converts the masonry plate and hole data once.
        /// </summary>
        public void BasePlateSwitch(bool UnitSwitch)
        {
            // Conversion runs only under the MasonryCMU preset; under any other preset the call
            // has no effect.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMU)
            {
                ConvertAnchorAndPlateDataByUnitSwitch();
            }
        }

        /// <summary>
        /// Converts each stored plate and hole length in place: it formats the number as text,
        /// passes it through Conversion3D as a length and parses the result back. Because the
        /// values are overwritten, each unit switch must call this exactly once, since a second
        /// call would convert numbers that are already converted.
        /// </summary>
        private void ConvertAnchorAndPlateDataByUnitSwitch()
        {
            try
            {
                DynamicUnitsConversions dynamic = new DynamicUnitsConversions();
                // The plate grid size is read from the business object, and the converted number
                // is written both there and into Globals, so the two copies agree afterwards even
                // if they differed before.
                double plateGridSize = Convert.ToDouble(dynamic.Conversion3D(MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.plateData.bGridSize.ToString(), QuantityType.Length));
                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.plateData.bGridSize = plateGridSize;
                Globals.Default.PlateAndAnchorData.plateData.bGridSize = plateGridSize;
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData is not null)
                {
                    // The hole grid size follows the same pattern, but Globals is updated only
                    // when it also holds hole data.
                    double holeGridSize = Convert.ToDouble(dynamic.Conversion3D(MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.bGridSize.ToString(), QuantityType.Length));
                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.bGridSize = holeGridSize;
                    if (Globals.Default.PlateAndAnchorData.holeData is not null)
                        Globals.Default.PlateAndAnchorData.holeData.bGridSize = holeGridSize;
                }

                // Hole radius and hole eccentricities, and below them the radius and plate side
                // length, are read from and written to Globals only. Only those Globals copies are
                // converted here.
                if (Globals.Default.PlateAndAnchorData.holeData is not null)
                {
                    double nRadius = Convert.ToDouble(dynamic.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.nRadius.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.nRadius = nRadius;

                    double holeEccenX = Convert.ToDouble(dynamic.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.dEccentricInX = holeEccenX;
                    double holeEccenY = Convert.ToDouble(dynamic.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.dEccentricInY = holeEccenY;

                }



                double Radius = Convert.ToDouble(dynamic.Conversion3D(Globals.Default.PlateAndAnchorData.Radius.ToString(), QuantityType.Length));
                Globals.Default.PlateAndAnchorData.Radius = Radius;

                double plateSideLength = Convert.ToDouble(dynamic.Conversion3D(Globals.Default.PlateAndAnchorData.plateData.bSideLength.ToString(), QuantityType.Length));
                Globals.Default.PlateAndAnchorData.plateData.bSideLength = plateSideLength;

            }
            catch (Exception ex)
            {
                // An exception ends the conversion part-way. Fields converted before it keep their
                // new values, and the rest stay in the previous units.
                Logger.ErrorAsync("Error in function ConvertAnchorAndPlateDataByUnitSwitch(): ", ex);
            }
        }

        /// <summary>
        /// Gets the long-term value, trimming any temperature units (°F).
        /// </summary>
        public string LongTerm
        {
            /// <summary>
            /// Retrieves the cleaned long-term temperature value, trimming "°F".
            /// </summary>
            /// <returns>String representation of the cleaned value or empty if null.</returns>
            get
            {
                if (!string.IsNullOrEmpty(_longTerm)) { return _longTerm.TrimEnd('°', 'F'); }
                else { return string.Empty; }
            }
            set
            {
                try
                {
                    // As with ShortTerm, the comparison is against the trimmed stored text, so the
                    // same number with a "°F" suffix counts as a change.
                    if (value != _longTerm)
                    {
                        if(!string.IsNullOrEmpty(_longTerm))
                        {
                            // As with ShortTerm, text is trimmed before it is stored, also for
                            // the first value assigned.
                            value = value.TrimEnd('°', 'F');
                            _longTerm = value;
                            // Changing an existing long-term value marks it as changed and clears
                            // the short-term flag, so only the long-term edit stays flagged.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsLongTermValueChanged = true;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsShortTermValueChanged = false; // Reset on LongTerm change
                        }
                        else {
                            // On the first long-term assignment while a saved design is loaded,
                            // the short-term flag is set instead, and the long-term flag is left
                            // untouched.
                            if (Globals.Default.IsSavedDesignLoad)
                                MasonryCMUWall.Instance._CMUWallBusinessObject.IsShortTermValueChanged = true;
                            value = value?.TrimEnd('°', 'F');
                            _longTerm = value;
                        }
                    }
                    else
                    {
                        // Assigning the same text clears both change flags.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsShortTermValueChanged = false;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsLongTermValueChanged = false;
                    }
                                    
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing LongTerm", ex);
                }
                // Raised whatever the outcome of the try above, and before the background
                // validation starts.
                RaisePropertyChanged("LongTerm");


                // Follows the same background pattern as ShortTerm: it updates the 3D value,
                // copies the text under user-defined loads, runs the basic, range and limit
                // checks, and logs any exception.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CMUWall_Layout.Instance._valuesTo3D.LongTerm = value;
                        if ((Globals.Default.SelectedDesignPreset == DesignPresets.UserDefinedLoads))
                        {
                            if (value is not null)
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedTemperatureRange.LongTermValue = Convert.ToDouble(value);
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LongTerm = value;
                        }

                        var responseTemperature = MasonryValidations.ValidateMasonryTemperature(value, "LongTermTemperatureErrorMessage");
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                        _PropertyErrors["LongTerm"] = responseTemperature.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(responseTemperature.Result.Key, responseTemperature.Result.Errorparamters, responseTemperature.Result.Value));

                        if (value is not null)
                        {
                            // Here the stored short-term number is paired with the new long-term
                            // number, and the result is written into the "TempServiceRange" key it
                            // shares with ShortTerm.
                            var responseTemperatureRange = CommonValidations.ValidateMasonryTempServiceRange(MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedTemperatureRange.ShortTermValue, Convert.ToDouble(value), false).Result;
                            _PropertyErrors["TempServiceRange"] = responseTemperatureRange.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("TempServiceRange"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(responseTemperatureRange.Key, responseTemperatureRange.Errorparamters, responseTemperatureRange.Value));


                        }
                        // Besides anchor group 2 and a selected insert size, insert data is used
                        // only when isLangChange is false. During a language change the else
                        // branch validates with a null insert.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize != null && !isLangChange)
                        {
                            var insert = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                            var response = CommonValidations.ValidateLongTerm(value, insert, "LongTermLimitErrorMessage").Result;
                            // This is stored only when the basic temperature check stored under
                            // the same key above found no errors.
                            _PropertyErrors["LongTerm"] = responseTemperature.Result.ErrorMessages?.Count > 0 ? responseTemperature.Result.ErrorMessages : response.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(response.Key, response.Errorparamters, response.Value));

                        }
                        else
                        {
                            var response = CommonValidations.ValidateLongTerm(value, null, "LongTermLimitErrorMessage").Result;
                            // As for ShortTerm, basic temperature messages take precedence, and
                            // the limit messages are kept only when the basic list is null or
                            // empty.
                            _PropertyErrors["LongTerm"] = responseTemperature.Result.ErrorMessages?.Count > 0 ? responseTemperature.Result.ErrorMessages : response.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(response.Key, response.Errorparamters, response.Value));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing LongTerm", ex);
                    }

                });

            }
        }


        /// <summary>
        /// Gets or sets the X-axis eccentricity value.
        /// Updates the 3D model, the validation and the business object when the value changes.
        /// </summary>
        public double EccentricityX
        {
            get
            {
                return _eccentricityX;
            }
            set
            {
                // Equal values return before any side effect, so there is no 3D update, validation
                // or PropertyChanged. Exact double equality is used.
                if (value == _eccentricityX)
                { return; }

                _eccentricityX = value;
                // During a unit switch the 3D value is left alone and OnSourceUpdate is skipped.
                // The field, the business object and the notification are still updated.
                if (!IsUnitSwitch)
                {
                    // Update the eccentricity at the 3D model
                    CMUWall_Layout.Instance._valuesTo3D.EccentricityX = value;                    
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.UserDefinedLoads)
                    {                      
                        // Validation runs synchronously and blocks the caller. The number is
                        // formatted with the invariant culture, so the validator always sees a dot
                        // separator: 1.5 becomes "1.5" whatever the UI locale.
                        var response = CommonValidations.ValidateMasonryEccentricityX(value.ToString(CultureInfo.InvariantCulture)).GetAwaiter().GetResult();
                        // With fixture type 3 the "Eccentrivalues" entry is set to null, which
                        // neither error check counts. When SelectedFixtureType is null the
                        // comparison is true, so the messages are stored.
                        _PropertyErrors["Eccentrivalues"] = SelectedFixtureType?.Value != 3 ? response.ErrorMessages : null;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("Eccentrivalues"));
                        RandomErrorMessage responseMessage = new RandomErrorMessage(response.Key, response.Errorparamters, response.Value);

                        Utilities.SendWarningsAndErrorMessages(response);
                    }
                    // Each eccentricity setter calls OnSourceUpdate with the other axis: X passes
                    // EccentricityY here, and the Y setter passes EccentricityX.
                    if (!IsUnitSwitch)
                    { OnSourceUpdate(MasonryProperties.EccentricityY); }
                  
                    // These two steps are inside the try. If validation throws, the field has
                    // already changed but the business object and the binding notification are not
                    // updated.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.EccentricityX = value;
                    RaisePropertyChanged("EccentricityX");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occurred in EccentricityX():", ex);
                }

            }
        }

        /// <summary>
        /// Gets or sets the Y-axis eccentricity value.
        /// Updates the 3D model and the business object when the value changes.
        /// </summary>
        public double EccentricityY
        {
            get
            {
                return _eccentricityY;
            }
            set
            {
                if (value == _eccentricityY)
                { return; }

                _eccentricityY = value;
                if (!IsUnitSwitch)
                {
                    // Update the eccentricity at the 3D model
                    CMUWall_Layout.Instance._valuesTo3D.EccentricityY = value;                 
                }

                try
                {
                    if (!IsUnitSwitch)
                    { OnSourceUpdate(MasonryProperties.EccentricityX); }
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.UserDefinedLoads)
                    {
                        // Y is written to the business object only under user-defined loads, while
                        // X writes it under every preset. Y also runs no validation in its setter.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.EccentricityY = value; 
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occurred in EccentricityY():", ex);
                }

                // This sits outside the try, so it is raised for every change even when the steps
                // above fail.
                RaisePropertyChanged("EccentricityY");
            }
        }


        /// <summary>
        /// Validates the Y eccentricity text when the textbox loses focus and applies the parsed value.
        /// </summary>
        /// <param name="sender">sender object of the textbox control</param>
        /// <param name="e">Contains event data</param>
        private void TextBoxYEccentricityPosition_LostFocus(object sender, RoutedEventArgs e)
        {
            // The direct cast throws InvalidCastException if the sender is not a TextBox.
            string value = ((System.Windows.Controls.TextBox)sender).Text;

            // Regular expression for validation
            Regex regex = new Regex(@"^-?\d{1,2}(\.\d{1,3})?$");

            // The pattern accepts an optional leading minus, one or two integer digits, and
            // optionally a dot followed by one to three decimals. "-12.345" and "7" pass, while
            // "123", "1.", ".5", "+1" and "1,5" fail.
            if (!regex.IsMatch(value))
            {
                // Handle invalid input
                _PropertyErrors["Eccentrivalues"] = new List<string>() { LocalizedText.MasonryEccentricityYErrorMessage };
                // On text that fails the pattern, the error is stored and EccentricityY keeps its
                // current value.
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Eccentrivalues"));
                return;
            }

            // Parse the value safely
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsedValue))
            {
                // Text that matched the pattern always parses under the invariant culture, so a
                // match always reaches the setter. If the parsed number equals the current value,
                // the setter returns without effect.
                EccentricityY = parsedValue;
            }
        }

        #region Ecentricity properties enable/disable

        /// <summary>
        /// Gets text for eccentricity x position.
        /// </summary>
        public string HelpEccentricityXPosition
        {
            get
            {
                // The help text is fetched from LocalizedText on every read, so it follows the
                // current language without a stored copy.
                return LocalizedText.HelpEccentricityXPosition;
            }
        }

        /// <summary>
        /// Gets text for eccentricity Y position.
        /// </summary>
        public string HelpEccentricityYPosition
        {
            get
            {
                return LocalizedText.HelpEccentricityYPosition;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the X eccentricity is enabled.
        /// </summary>
        public bool IsEccentricityXEnable
        {
            get
            {
                return _isEccentricityXEnable;
            }

            set
            {
                if (value != _isEccentricityXEnable)
                {
                    _isEccentricityXEnable = value;
                }
                // PropertyChanged is raised on every assignment, even when the value did not
                // change; the other enable flags below behave the same way.
                RaisePropertyChanged("IsEccentricityXEnable");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Y eccentricity is enabled.
        /// </summary>
        public bool IsEccentricityYEnable
        {
            get
            {
                return _isEccentricityYEnable;
            }

            set
            {
                if (value != _isEccentricityYEnable)
                {
                    _isEccentricityYEnable = value;
                }
                RaisePropertyChanged("IsEccentricityYEnable");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wheater the Plate shape is enabled.
        /// </summary>
        public bool IsEnablePlateShape
        {
            get
            {
                return _isEnablePlateShape;
            }

            set
            {
                if (value != _isEnablePlateShape)
                {
                    _isEnablePlateShape = value;
                }
                RaisePropertyChanged("IsEnablePlateShape");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wheater the Plate editor is enabled.
        /// </summary>
        public bool IsEnablePlateEditor
        {
            get
            {
                return _isEnablePlateEditor;
            }

            set
            {
                if (value != _isEnablePlateEditor)
                {
                    _isEnablePlateEditor = value;
                }
                RaisePropertyChanged("IsEnablePlateEditor");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wheater the Plate StandOffType is enabled.
        /// </summary>
        public bool IsEnableStandOffType
        {
            get
            {
                return _isEnableStandOffType;
            }

            set
            {
                if (value != _isEnableStandOffType)
                {
                    _isEnableStandOffType = value;
                }
                RaisePropertyChanged("IsEnableStandOffType");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating wheater the Plate AnchorPatteren is enabled.
        /// </summary>
        public bool IsEnableAnchorPatteren
        {
            get
            {
                return _isEnableAnchorPatteren;
            }

            set
            {
                if (value != _isEnableAnchorPatteren)
                {
                    _isEnableAnchorPatteren = value;
                }
                RaisePropertyChanged("IsEnableAnchorPatteren");
            }
        }

        #endregion Ecentricity properties enable/disable

      


        #endregion Construction controls

        #endregion Public properties

        #region Events

        private void RaisePropertyChanged(string propertyName)
        {
            // Callers pass property names as string literals, so renaming a property means
            // updating its literal as well.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Events

        #region INotifyDataErrorInfo Members

        /// <summary>
        /// Gets a value indicating whether any property has errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Two rules are in play here. The flag sent to Globals comes from ErrorsPresent,
                // which ignores empty lists and excuses fixture keys, while the returned value
                // comes from PropertyErrorsPresent, which counts any non-null entry. For example,
                // an entry holding an empty list reports false to Globals but makes HasErrors
                // true.
                bool flag = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.MasonaryCMUWall, flag);
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Gets the error messages for the property with the given key.
        /// </summary>
        /// <param name="propertyName">The key of the property to find errors for.</param>
        /// <returns>
        /// The error messages for the property.
        /// </returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Unknown keys return null rather than an empty sequence. A known key returns its
            // stored list itself, which may also be null.
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }

        /// <summary>
        /// Stops at the first entry that has at least one message and is not excused by the
        /// selected fixture type, and returns true for it.
        /// </summary>
        public bool ErrorsPresent()
        {
            bool haserror = false;
            foreach (var item in _PropertyErrors)
            {
                if (item.Value != null && item.Value.Count > 0)
                {
                    // Fixture type 3 excuses the thickness key and all four fixture edge keys,
                    // while type 1 excuses thickness only. For example, with an error only under
                    // FixtureEdgeXM, type 3 gives false and type 1 gives true. The keys are
                    // matched with nameof, so they must equal the property names exactly.
                    if (SelectedFixtureType?.Value == 3)
                    {
                        if (item.Key == nameof(FixtureThickness)) continue;
                        if (item.Key == nameof(FixtureEdgeXM)) continue;
                        if (item.Key == nameof(FixtureEdgeXP)) continue;
                        if (item.Key == nameof(FixtureEdgeYP)) continue;
                        if (item.Key == nameof(FixtureEdgeYM)) continue;
                    }
                    if (SelectedFixtureType?.Value == 1)
                    {
                        if (item.Key == nameof(FixtureThickness)) continue;
                    }
                    haserror = true;
                    break;
                }
            }
            return haserror;
        }

        private bool PropertyErrorsPresent()
        {
            bool haserror = false;
            // Any non-null entry counts, including an empty list; message counts and the fixture
            // type are not considered.
            foreach (string item in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[item] != null)
                {
                    haserror = true;
                    break;
                }
            }
            return haserror;
        }
        #endregion

        /// <summary>
        /// Being static, the flag is shared by every instance of this view model rather than held
        /// per control.
        /// </summary>
        private static bool IsCallFromContructor = false;

        /// <summary>
        /// Each of the four arrays lists three message keys for one edge direction. The readonly
        /// modifier fixes the array reference, not its elements.
        /// </summary>
        private static readonly string[] EdgeCxMinusMessageKeys = new string[] { "EdgeCxMinusErrorMessage", "EdgeCxMinusCminErrorMessage", "EdgeCxMinusMaxLimitErrorMessage" };
        private static readonly string[] EdgeCxPlusMessageKeys = new string[] { "EdgeCxPlusErrorMessage", "EdgeCxPlusCminErrorMessage", "EdgeCxPlusMaxLimitErrorMessage" };
        private static readonly string[] EdgeCyMinusMessageKeys = new string[] { "EdgeCyMinusErrorMessage", "EdgeCyMinusCminErrorMessage", "EdgeCyMinusMaxLimitErrorMessage" };
        private static readonly string[] EdgeCyPlusMessageKeys = new string[] { "EdgeCyPlusErrorMessage", "EdgeCyPlusCminErrorMessage", "EdgeCyPlusMaxLimitErrorMessage" };

        /// <summary>
        /// Message carrying the value selected in a combo box.
        /// </summary>
        public class ComboSelectionChangedMessage
        {
            public int SelectedValue { get; }

            /// <summary>
            /// The selected value is set once here and exposed through a get-only property, so a
            /// message cannot change after it is created.
            /// </summary>
            public ComboSelectionChangedMessage(int value)
            {
                SelectedValue = value;
            }
        }
    }

  
}
