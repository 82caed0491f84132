/*
 * View-model logic for the rectangular slab geometric screen. It turns anchor, profile and
 * rotation events into UI state. It wires the screen's commands and runs the plate-material popup.
 * It forwards edited values to the shared CBP_Layout and RectangularSlab singletons, which then
 * recalculate. Most handlers act only when Globals.Default.SelectedDesignPreset is RectangularSlab
 * or RectangularSlabWall. Several setters push values to the 3D model synchronously and to the
 * business object on a background task. The material commands follow a fixed order: opening the
 * popup copies the selected material into editable fields, defaults or cancel overwrite those
 * fields, and SavePlateMaterialsCommand hands the fields to AssignVariables. The FEA-related
 * commands exist only when the FEAEnabled app setting is "true".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for userControlRectangularslabGeometricViewModel.cs
    /// </summary>
    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo, IuserControlRectangularslabGeometricViewModel

    {
        /// <summary>
        /// Action performed on the property Y change on profile page .
        /// </summary> 
        /// <param name="obj">Returns changed value</param>
        private void OnProfileInputYChange(List<double> obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabWall)
                {
                    LocationInputValidationMsg = string.Format(LocalizedTexts.LocalizedText.ProfileLocationInputLimitErrorMessage, obj[0], obj[1]);
                    locYOpen = true;
                    // Each call starts its own timer, so rapid changes give several timers, and
                    // each one closes both location popups when it fires.
                    StartCloseTimer();
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnProfileInputYChange: ", ex);
            }
        }
        /// <summary>
        /// Creates a one-shot three-second DispatcherTimer on the calling thread's dispatcher,
        /// whose tick closes the X and Y location popups.
        /// </summary>
        private void StartCloseTimer()
        {

            try
            {
                DispatcherTimer timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromSeconds(3);
                timer.Tick += TimerTick;
                timer.Start();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in StartCloseTimer: ", ex);
            }
        }
        private void TimerTick(object sender, EventArgs e)
        {
            try
            {
                // The sender is the timer made by StartCloseTimer. Stopping it and removing the
                // handler makes every timer fire once only.
                DispatcherTimer timer = (DispatcherTimer)sender;
                timer.Stop();
                timer.Tick -= TimerTick;
                // Both popups are closed together, whichever one was opened.
                locXOpen = false;
                locYOpen = false;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in TimerTick: ", ex);
            }

        }
        /// <summary>
        /// Action performed when Anchor type has changed and also when it is applying firstly
        /// </summary> 
        /// <param name="AnchorId">Id of the selected anchor</param>
        private void OnAnchorTypeChange(double AnchorId)
        {

            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabWall)
                {
                    if (Globals.Default.IsEmbeddedAnchor)
                    {

                        IsEnablePlateShape = false;
                        if (Globals.Default.IsEditedPlateAndAnchor)
                        {
                            SelectedPlateShape = _plateShapes.FirstOrDefault(p => p.Value == 4);
                        }
                        else
                        {
                            SelectedPlateShape = _plateShapes.FirstOrDefault(a => a.Value == (SelectedPlateShape != null && (SelectedPlateShape.Value == 8 || SelectedPlateShape.Value == 4) ? SelectedPlateShape.Value : 4));
                        }

                        IsEnablePlateEditor = false;
                        IsStandoffTypeEnable = false;
                        // Embedded anchors always get the standoff type whose Value is 1, with the
                        // selector disabled.
                        SelectedStandoffType = _standoffTypes.FirstOrDefault(a => a.Value == 1);
                    }
                    else
                    {
                        // Leaving embedded mode only re-enables the controls; the shape and
                        // standoff chosen earlier stay selected.
                        IsEnablePlateShape = true;
                        IsEnablePlateEditor = true;
                        IsStandoffTypeEnable = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnAnchorTypeChange: ", ex);
            }
        }

        /// <summary>
        /// A variant of OnAnchorTypeChange whose shape rule depends on the stored plate coordinates
        /// rather than the edited flag. It has no non-embedded branch, so it never re-enables the
        /// controls.
        /// </summary>
        private void OnAnchorsTypeChange(double AnchorId)
        {

            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabWall)
                {
                    if (Globals.Default.IsEmbeddedAnchor)
                    {

                        IsEnablePlateShape = false;
                        // With exactly five plate coordinates, an original shape of NONE or CIRCLE
                        // (compared in upper case) is replaced by Value 4. This step reads
                        // SelectedPlateShape directly, so a null selection throws here. The
                        // exception is logged, and the editor and standoff locking below is then
                        // skipped.
                        if (Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Count == 5)
                        {
                            if (SelectedPlateShape.OriginalPlateShape.ToUpper() == "NONE" || SelectedPlateShape.OriginalPlateShape.ToUpper() == "CIRCLE")
                            {
                                SelectedPlateShape = _plateShapes.FirstOrDefault(p => p.Value == 4);
                            }
                            else
                            {
                                // Same keep-8-or-4 rule as in OnAnchorTypeChange, e.g. Value 8
                                // stays 8 and Value 2 becomes 4.
                                SelectedPlateShape = _plateShapes.FirstOrDefault(a => a.Value == (SelectedPlateShape != null && (SelectedPlateShape.Value == 8 || SelectedPlateShape.Value == 4) ? SelectedPlateShape.Value : 4));
                            }
                        }
                        else
                        {
                            SelectedPlateShape = _plateShapes.FirstOrDefault(a => a.Value == (SelectedPlateShape != null && (SelectedPlateShape.Value == 8 || SelectedPlateShape.Value == 4) ? SelectedPlateShape.Value : 4));
                        }
                        
                        IsEnablePlateEditor = false;
                        IsStandoffTypeEnable = false;
                        SelectedStandoffType = _standoffTypes.FirstOrDefault(a => a.Value == 1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnAnchorsTypeChange: ", ex);
            }
        }
        public ICommand LoadedCommand { get; set; }

        /// <summary>
        /// Bound to the rotate button; each execution toggles the plate rotation between 0 and 1
        /// through OnRotation90Loaded.
        /// </summary>
        public ICommand Rotation90Command { get; set; }

        /// <summary>
        /// This and the other material and FEA commands below stay null unless InitializeCommands
        /// finds FEAEnabled set to "true".
        /// </summary>
        public ICommand  SavePlateMaterialsCommand { get; set; }

        public ICommand MaterialEditCommand { get; set; }

        public ICommand MaterialDefaultValuesCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// Takes a CBPProperties value as its parameter and routes it to OnSourceUpdate.
        /// </summary>
        public ICommand OnSourceUpdated { get; set; }

        public ICommand FEAAnalyzerCommand { get; set; }

        public ICommand OptimizeThicknessCommand { get; set; }

        public ICommand OpenHeatMapCommand { get; set; }

        /// <summary>
        /// Holds the maximum stress value
        /// </summary>
        public double Maxstress
        {
            get { return _maxstress; }
            set
            {
                if (value != _maxstress)
                {
                    _maxstress = value;
                }
            }
        }

        /// <summary>
        /// Must run before the view binds, since the command properties are null until assigned
        /// here. Loaded, rotation and source-update commands are always created. The FEA and
        /// material commands need the FEAEnabled setting to equal "true" exactly: the comparison is
        /// case-sensitive, and a missing key reads as null and fails. Every canExecute returns
        /// true, so the commands are never disabled.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                Logger.DebugAsync("Initializing commands for RectangularGeometric",
                    new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName }
                );

                 LoadedCommand = CreateCommand(
                     execute: () => OnUserControlLoaded(),
                     canExecute: () => true,
                     commandName: "LoadedCommand"
                 );
                Rotation90Command = CreateCommand(
                 execute: () => OnRotation90Loaded(),
                 canExecute: () => true,
                 commandName: "Rotation90Command"
             );
                // Uses CustomCommand rather than CreateCommand because the handler needs the
                // command parameter (the changed property).
                OnSourceUpdated = new CustomCommand(obj => OnSourceUpdate(obj), obj => true);
                
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    OptimizeThicknessCommand = CreateCommand(
                    execute: () => OnThicknessClick(),
                    canExecute: () => true,
                    commandName: "OptimizeThicknessCommand"
                );
                    // OpenHeatMapCommand and FEAAnalyzerCommand both run OnFEAAnalysisClick, so
                    // the two buttons behave the same.
                    OpenHeatMapCommand = CreateCommand(
                        execute: () => OnFEAAnalysisClick(),
                        canExecute: () => true,
                        commandName: "OpenHeatMapCommand"
                    );
                    FEAAnalyzerCommand = CreateCommand(
                        execute: () => OnFEAAnalysisClick(),
                        canExecute: () => true,
                        commandName: "FEAAnalyzerCommand"
                    );
                    MaterialEditCommand = CreateCommand(
                        execute: () => OnMaterialEdit(),
                        canExecute: () => true,
                        commandName: "MaterialEditCommand"
                    );
                    // The parameter is an int index into PlateMaterials, with -1 meaning no
                    // choice; see OnMaterialDefaultEdit.
                    MaterialDefaultValuesCommand = new CustomCommand(
                        obj => OnMaterialDefaultEdit(obj),
                        obj => true
                    );
                    // The parameter "Close" closes without toggling the popup; see OnCancelClick.
                    CancelCommand = new CustomCommand(
                        obj => OnCancelClick(obj),
                        obj => true
                    );
                    SavePlateMaterialsCommand = new CustomCommand(
                        obj => AssignVariables(obj),
                        obj => true
                    );
                }
                Logger.DebugAsync("Commands initialized successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync(
                    "Error occured in InitializeCommands: ",
                    ex
                );
            }
        }
        /// <summary>
        /// Returns false while a unit switch is in progress.
        /// </summary>
        private bool CanSourceUpdateExecute(object obj)
        {
            return !IsUnitSwitch;
        }

        /// <summary>
        /// Passes the updated property to the layout and recalculates where needed
        /// </summary>
        /// <param name="obj">Gives the property object</param>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                var property = (CBPProperties)obj;
                Logger.DebugAsync($"Source updated for property: {property}",
                    new Dictionary<string, object> { ["PropertyType"] = property.ToString() }
                );
                
                if (property == CBPProperties.Moment)                
                {
                    // The layout receives the value before the slab is recalculated, so
                    // CalculateRectangularSlab sees the new input.
                    CBP_Layout.Instance.OnVauesReceived(CBPProperties.Moment);
                    Messenger.Default.Send<MomentValidtionMessage>(new MomentValidtionMessage()
                    {
                        _validateFieldName = Constants.Const_Moment_Validate,
                    });

                    RectangularSlab.Instance.CalculateRectangularSlab();
                }
                else if (property == CBPProperties.Shear)
                {
                    CBP_Layout.Instance.OnVauesReceived(CBPProperties.Shear);
                    Messenger.Default.Send<MomentValidtionMessage>(new MomentValidtionMessage()
                    {
                        _validateFieldName = Constants.Const_Moment_Validate,
                    });
                    RectangularSlab.Instance.CalculateRectangularSlab();
                }
                else if (property== CBPProperties.BearingLength)
                {
                    // Bearing length is reported to the layout under PlateLength; no slab
                    // recalculation follows this case.
                    CBP_Layout.Instance.OnVauesReceived(CBPProperties.PlateLength);
                }
                else
                {
                    CBP_Layout.Instance.OnVauesReceived(property);
                    RectangularSlab.Instance.CalculateRectangularSlab();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing OnSourceUpdate",
                    ex,
                    new Dictionary<string, object> { ["PropertyObject"] = obj?.ToString() ?? "null" }
                );
            }
            
        }

        /// <summary>
        /// For checking whether form has been loaded or not
        /// </summary>
        /// <param name="obj">Gives the current object</param>
        /// <returns>Returns true if form has been loaded</returns>
        private bool CanUserControlLoadedExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Action to perform When the user control has been loaded.
        /// </summary>
        private void OnUserControlLoaded()
        {
            try
            {
                FEAImage = Globals.Default.IsNewDesign ? FEAStatus.NotStarted : RectangularSlab.Instance._rectangularSlabBusinessObject.FEAStatus;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnUserControlLoaded: ", ex);
            }
        }

        /// <summary>
        /// Toggles rotationValue between 0 and 1, sending the value held before the click. From 0,
        /// the 3D layout gets 0 and the field becomes 1. The next click sends 1 and resets to 0.
        /// Any other stored value does nothing.
        /// </summary>
        private void OnRotation90Loaded()
        {
            try
            {
                Logger.DebugAsync($"Rotation value updated for property: {rotationValue}",
                    new Dictionary<string, object> { ["PropertyType"] = rotationValue.ToString() }
                );
                if (rotationValue == 0)
                {
                    CBP_Layout.Instance._valuesTo3D.RotationValue = rotationValue;
                    // OnSourceUpdate takes the default branch for RotationValue, so every rotation
                    // forwards to the layout and recalculates the slab.
                    OnSourceUpdate(CBPProperties.RotationValue);
                    rotationValue = rotationValue + 1;
                }
                else if (rotationValue == 1)
                {
                    CBP_Layout.Instance._valuesTo3D.RotationValue = rotationValue;
                    OnSourceUpdate(CBPProperties.RotationValue);
                    rotationValue = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function OnRotation90Loaded", ex);
            }
        }

        /// <summary>
        /// Action When the material popup visibility has been enabled.
        /// </summary>
        private void OnMaterialEdit()
        {
            try
            {
                Logger.DebugAsync("Processing Material Edit for Rectangular Geometric",
                    new Dictionary<string, object>
                    {
                        ["CurrentLanguage"] = Thread.CurrentThread.CurrentUICulture.Name,
                        ["PreviousSelectedMaterialValue"] = PreviousSelectedMaterialValue,
                        ["SelectedPlateMaterial"] = SelectedPlateMaterial
                    }
                );
                // The toggle happens first, so the copy below runs only on the click that opens
                // the popup.
                MaterialPopUp = !MaterialPopUp;
                if (MaterialPopUp && SelectedPlateMaterial != null)
                {
                    PreviousSelectedMaterialValue = SelectedPlateMaterial;
                    PlateMaterialName = SelectedPlateMaterial.Name;
                    PlateMaterialElasticityModulus = SelectedPlateMaterial.ElasticModulus;
                    PlateMaterialPoissonsRatio = SelectedPlateMaterial.PoissonsRatio;
                    PlateMaterialSafetyFactor = SelectedPlateMaterial.SafetyFactor;
                    Strength = SelectedPlateMaterial.YieldStrength;
                }
                Logger.DebugAsync("Material Edit for Rectangular Geometric completed");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload", ex,
                    new Dictionary<string, object>
                    {
                        ["CurrentLanguage"] = Thread.CurrentThread.CurrentUICulture.Name,
                        ["PreviousSelectedMaterialValue"] = PreviousSelectedMaterialValue,
                        ["SelectedPlateMaterial"] = SelectedPlateMaterial
                    });
            }
        }

        /// <summary>
        /// Loads the defaults of the material at index obj in PlateMaterials into the editable
        /// fields; PlateMaterialName is not changed. obj must be a boxed int; -1, a null list or an
        /// empty list returns early. Any other unboxing failure or out-of-range index is logged.
        /// </summary>
        private void OnMaterialDefaultEdit(object obj)
        {
            try
            {
                if ((int)obj == -1 || PlateMaterials == null || PlateMaterials.Count == 0)
                {
                    return;
                }
                int v = (int)obj;
                Logger.DebugAsync($"Source updated for property: {v}",
                    new Dictionary<string, object> { ["PropertyType"] = v.ToString() }
                ); 
                // PreviousSelectedMaterialValue now points at the chosen list entry, so
                // OnCancelClick sees a name difference if the entry differs from
                // SelectedPlateMaterial.
                PreviousSelectedMaterialValue = PlateMaterials[v];
                PlateMaterialElasticityModulus = PlateMaterials[v].ElasticModulus;
                PlateMaterialSafetyFactor = PlateMaterials[v].SafetyFactor;
                Strength = PlateMaterials[v].YieldStrength;
                PlateMaterialPoissonsRatio = PlateMaterials[v].PoissonsRatio;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function OnMaterialDefaultEdit()", ex);
            }
        }

        /// <summary>
        /// Any parameter other than "Close", including null, toggles the popup; "Close" leaves its
        /// state alone. It then restores the edited fields from SelectedPlateMaterial if the
        /// previous material's name or any edited value differs. For example, after editing
        /// Strength from 250 to 300, Strength returns to the selected material's 250.
        /// </summary>
        private void OnCancelClick(object obj)
        {
            try
            {
                if (obj?.ToString() != "Close")
                {
                    MaterialPopUp = !MaterialPopUp;
                }

                // PlateMaterialName is neither compared nor restored here; only the four numeric
                // fields and the previous-material reference are reset.
                if (SelectedPlateMaterial != null && (PreviousSelectedMaterialValue?.Name != SelectedPlateMaterial.Name
                    || Strength != SelectedPlateMaterial.YieldStrength
                    || PlateMaterialElasticityModulus != SelectedPlateMaterial.ElasticModulus
                    || PlateMaterialPoissonsRatio != SelectedPlateMaterial.PoissonsRatio
                    || PlateMaterialSafetyFactor != SelectedPlateMaterial.SafetyFactor))
                {
                    PreviousSelectedMaterialValue = SelectedPlateMaterial;
                    PlateMaterialElasticityModulus = SelectedPlateMaterial.ElasticModulus;
                    PlateMaterialPoissonsRatio = SelectedPlateMaterial.PoissonsRatio;
                    PlateMaterialSafetyFactor = SelectedPlateMaterial.SafetyFactor;
                    Strength = SelectedPlateMaterial.YieldStrength;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync(
                    "Error processing OnCancelClick",
                    ex,
                    new Dictionary<string, object> { ["PropertyObject"] = obj?.ToString() ?? "null" }
                );
            }
        }

        public int DefaultIndex { get; set; }

        /// <summary>
        /// Retrieves or sets a value indicating the isOptimizedThicknessButton button has enabled or not
        /// </summary>
        public bool IsOptimizedThicknessButtonEnable
        {
            get { return _isOptimizedThicknessButtonEnable; }
            set
            {
                if (value != _isOptimizedThicknessButtonEnable)
                {
                    _isOptimizedThicknessButtonEnable = value;
                }
                // Notification is raised on every set, even when the value is unchanged.
                RaisePropertyChanged("IsOptimizedThicknessButtonEnable");
            }
        }
        /// <summary>
        /// Gets or sets the base material list 
        /// </summary>
        public ObservableCollection<BaseMaterialForm> Types
        {
            get { return _types; }
            set
            {
                if (value != _types)
                {
                    _types = value;
                }
                if (isLangChange && _types != null)
                {
                    SelectedType = _types.FirstOrDefault(a => a.Value == (SelectedType != null ? SelectedType.Value : 1)); ;
                }
                RaisePropertyChanged("Types");
            }
        }


        /// <summary>
        /// Gets or sets the base material selected type
        /// </summary>
        public BaseMaterialForm SelectedType
        {
            get { return _selectedType; }
            set
            {
                if (value != _selectedType)
                {
                    _selectedType = value;
                }
                // A language reload swaps in a localized instance of the same choice, which is not
                // re-sent to the 3D model.
                if (!isLangChange)
                {
                    CBP_Layout.Instance._valuesTo3D.SelectedBaseMaterialFormType = value;
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabWall)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedType = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in SelectedType():", ex);
                    }
                });
                RaisePropertyChanged("SelectedType");
            }
        }

        /// <summary>
        /// Gets or sets the base material thickness
        /// </summary>
        public double BaseMaterialThickness
        {
            get { return _baseMaterialThickness; }
            set
            {
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;
                }
                CBP_Layout.Instance._valuesTo3D.BaseMaterialThickness = value;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        double Thickness = 0;

                        if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabWall)
                        {
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness != value)
                            {
                                RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness = value;
                                if (RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate)
                                {
                                    Messenger.Default.Send<double>(value, "BaseMaterialThicknessChangedForRectangularSlab");
                                }
                            }
                            // Hmin is read after the new thickness is stored, so it reflects the
                            // slab with the updated value.
                            Thickness = RectangularSlab.Instance._rectangularSlabBusinessObject.Hmin;
                        }

                        // Validates the backing field as read when the task runs; the third
                        // argument, 2, is passed through as given.
                        var validateResponse = CommonValidations.ValidateBaseMaterialThickness(Thickness, _baseMaterialThickness, 2);

                        // Stores this property's messages for INotifyDataErrorInfo, then raises
                        // ErrorsChanged so bound controls refresh their error display.
                        _PropertyErrors["BaseMaterialThickness"] = validateResponse.Result.ErrorMessages;

                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(BaseMaterialThickness)));
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateResponse.Result.Key, validateResponse.Result.Errorparamters, validateResponse.Result.Value));
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in BaseMaterialThickness():", ex);
                    }
                });
                RaisePropertyChanged("BaseMaterialThickness");
            }
        }

        /// <summary>
        /// Gets or sets the plate materials list .
        /// </summary> 
        public ObservableCollection<PlateMaterial> PlateMaterials
        {
            get { return _plateMaterials; }
            set
            {
                // Kept before the field is replaced so the old values remain available for the
                // copy loop below.
                ObservableCollection<PlateMaterial> previousPlateMaterials = _plateMaterials;
                if (value != _plateMaterials)
                {
                    _plateMaterials = value;
                }
                try
                {
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.PlateMaterials = value;
                        if (isLangChange && PlateMaterials != null && previousPlateMaterials != null)
                        {
                            for (int i = 0; i < previousPlateMaterials.Count; i++)
                            {
                                // The safety factor carries over for every material. Yield
                                // strength, modulus and Poisson's ratio carry over only for
                                // PlateMaterialId 2. For example, an old id-2 entry with yield 300
                                // overrides the new entry's value, while other ids keep the newly
                                // loaded values.
                                PlateMaterials[i].SafetyFactor = previousPlateMaterials[i].SafetyFactor;
                                PlateMaterials[i].YieldStrength = PlateMaterials[i].PlateMaterialId == 2 ? previousPlateMaterials[i].YieldStrength : PlateMaterials[i].YieldStrength;
                                PlateMaterials[i].ElasticModulus = PlateMaterials[i].PlateMaterialId == 2 ? previousPlateMaterials[i].ElasticModulus : PlateMaterials[i].ElasticModulus;
                                PlateMaterials[i].PoissonsRatio = PlateMaterials[i].PlateMaterialId == 2 ? previousPlateMaterials[i].PoissonsRatio : PlateMaterials[i].PoissonsRatio;
                            }
                            // Looks up the new list entry whose id matches the business object's
                            // selected material, to get its localized name.
                            var pm = PlateMaterials.FirstOrDefault(p => p.PlateMaterialId == RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedPlateMaterial?.PlateMaterialId);
                            PreviousSelectedMaterialValue = pm;
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedPlateMaterial != null)
                            {
                                // The selection stays the business object's own instance and only
                                // takes the localized name, so its edited values are kept. If no
                                // entry matches, the name becomes null.
                                SelectedPlateMaterial = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateMaterial;
                                SelectedPlateMaterial.Name = pm?.Name;
                                PreviousSelectedMaterialValue = SelectedPlateMaterial;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in PlateMaterials property:", ex);
                }
                RaisePropertyChanged("PlateMaterials");
            }
        }

        /// <summary>
        /// Binding the image for the FEA status loader
        /// </summary>
        public FEAStatus FEAImage
        {
            get { return _fEAImage; }
            set
            {
                if (value != _fEAImage)
                {
                    if (value == FEAStatus.NotStarted)
                    {
                        _fEAImage = Globals.Default.FEAStatus = FEAStatus.NotStarted;
                    }
                    else
                    {
                        _fEAImage = Globals.Default.FEAStatus = value;
                    }
                }
                try
                {
                    var propertyInfo = typeof(LocalizedTexts).GetProperty(_fEAImage.ToString());
                    var localizedValue = propertyInfo?.GetGetMethod()?.Invoke(LocalizedTexts.LocalizedText, null);
                    if (propertyInfo != null && localizedValue != null)
                    {
                        FEATooltip = localizedValue.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in FEAImage property:", ex);
                }
                RaisePropertyChanged("FEAImage");
            }
        }

        /// <summary>
        /// Binding the Tooltip for the FEA status loader
        /// </summary>
        public string FEATooltip
        {
            get { return _fEATooltip; }
            set
            {
                if (value != _fEATooltip)
                {
                    _fEATooltip = value;
                }
                RaisePropertyChanged("FEATooltip");
            }
        }

        /// <summary>
        /// Binding the value for Minimum Location in Input
        /// </summary>
        public double InputMin
        {
            get { return _inputMin; }
            set
            {
                if (value != _inputMin)
                {
                    _inputMin = value;
                }
                RaisePropertyChanged("InputMin");
            }
        }

        /// <summary>
        /// Opened and closed through the same three-second timer as locYOpen; TimerTick resets
        /// both.
        /// </summary>
        public bool locXOpen
        {
            get { return _locXOpen; }
            set
            {
                if (value != _locXOpen)
                {
                    _locXOpen = value;
                }
                RaisePropertyChanged("locXOpen");
            }
        }

        /// <summary>
        /// The setter always stores and notifies. OnMaterialEdit and OnCancelClick flip it with
        /// !MaterialPopUp, so each call reverses the current state.
        /// </summary>
        public bool MaterialPopUp
        {
            get { return _materialPopUpOpen; }
            set
            {
                _materialPopUpOpen = value;
                RaisePropertyChanged("MaterialPopUp");
            }
        }

        /// <summary>
        /// Binding the value for Maximum Location in Input
        /// </summary>
        public double InputMax
        {
            get { return _inputMax; }
            set
            {
                if (value != _inputMax)
                {
                    _inputMax = value;
                }
                RaisePropertyChanged("InputMax");
            }
        }

        /// <summary>
        /// Bind the value for the location Y popup to open or close.
        /// </summary> 
        public bool locYOpen
        {
            get { return _locYOpen; }
            set
            {
                if (value != _locYOpen)
                {
                    _locYOpen = value;
                }
                RaisePropertyChanged("locYOpen");
            }
        }

        /// <summary>
        /// Binding the Location Input validation message
        /// </summary>
        public string LocationInputValidationMsg
        {
            get { return _locationInputValidationMsg; }
            set
            {
                if (value != _locationInputValidationMsg)
                {
                    _locationInputValidationMsg = value;
                }
                RaisePropertyChanged("LocationInputValidationMsg");
            }
        }



    }
}
