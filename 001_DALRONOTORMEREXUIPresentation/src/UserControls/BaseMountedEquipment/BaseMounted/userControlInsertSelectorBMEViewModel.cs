using BusinessObjects.BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.Messages.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;
    using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;
    using ConnectionStyleTypes = DALRONO.TORMEREX.BusinessLogic.Codes.ConnectionStyle;
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;

    // Wrapper control for inserting Insert on Concrete design preset
    public class userControlInsertSelectorBMEViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Set by OnLanguageReload only while a reload runs; while it is true, the collection
        /// setters re-select the current item by ID and the selection setters skip loading the next
        /// level.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// Resolved in the constructor; both family loaders resolve it again if it is still null,
        /// which is the case after the design-mode early return.
        /// </summary>
        private IAnchorRepository _anchorRepository;
        private bool _isEnabled;
        private bool _isPopUpOpen;
        private PIRTypes _rebarType;
        /// <summary>
        /// Backing lists for the three levels (family, material, size); setting any of them to null
        /// through its property clears the selection chain beneath it.
        /// </summary>
        private ObservableCollection<InsertFamilyType> _insertFamilyTypes;
        private InsertFamilyType _selectedInsertFamilyType;
        private ObservableCollection<InsertMaterialType> _insertMaterialtypes;
        private InsertMaterialType _selectedInsertMaterialType;
        private int _selectedInsertIndex;
        private ObservableCollection<InsertSize> _insertSize;
        private InsertSize _selectedInsertSize;
        private int _selectedIndexInsertMaterial;
        private int _selectedIndexInsertFamilyType;
        /// <summary>
        /// Set by OnConnectionStyleReceived when the selector is enabled and set to null when a
        /// cast-in-place bolt family arrives; it feeds the CBP loaders and OnBaseMaterialChanged,
        /// and its group picks the adhesive branch in the material setter.
        /// </summary>
        public AnchorSize _selectedAnchorSize { get; set; }
        /// <summary>
        /// Non-null only after OnSelectedAnchorReceived accepts one of the four cast-in-place bolt
        /// families; OnConnectionStyleReceived clears it, which sends later loads down the CBP
        /// path.
        /// </summary>
        public AnchorFamily _selectedAnchorFamily { get; set; }
        /// <summary>
        /// True only for the duration of a handler; both handlers reset it in finally, so
        /// user-driven selections made later never follow the tree anchor.
        /// </summary>
        public bool _isSetActiveAnchorFromAnchorTree { get; set; } = false;
        /// <summary>
        /// Read without a null check whenever the flag above is true, so the two must be set
        /// together; it also matters on its own at the end of the SelectedInsertSize setter.
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize _activeAnchorFromAnchorTree { get; set; }


        /// <summary>
        /// Restored by case-insensitive ProductMaterial when a new material list loads; the
        /// messenger fills it, and so does the SelectedInsertSize setter from the business object
        /// before it loads new materials.
        /// </summary>
        public InsertMaterialType previousSelectedInsertMaterialType { get; set; }
        /// <summary>
        /// Taken from the business object's SelectedHnom and broadcast under the
        /// "PreviousSelectedHnomForBME" token; set to null during tree-driven selection.
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom previousSelectedHnom { get; set; }
        /// <summary>
        /// Used after a size list reloads to pick the entry with the same DisplayNominalDiameter.
        /// </summary>
        public InsertSize previousSelectedInsertSize { get; set; }
        /// <summary>
        /// Used after a family list reloads to pick the entry whose InsertFamilyName matches,
        /// ignoring case, so the match carries across lists whose IDs differ.
        /// </summary>
        public InsertFamilyType previousSelectedInsertFamilyType { get; set; }

        /// <summary>
        /// Constructor for userControlInsertSelectorBMEViewModel
        /// </summary>
        public userControlInsertSelectorBMEViewModel(IApplicationLogger logger) : base(logger)
        {
            // Stops in the designer before any service lookup or messenger registration; the
            // repository stays null and the loaders resolve it later.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }
            // Initialize repository
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            //Loading commands
            LoadCommands();
            // Keeps up to date with connection style
            Messenger.Default.Unregister("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModel");
            // Every subscription here comes right after an Unregister with the same key and token;
            // keep each pair matched when you rename a key or token.
            Messenger.Default.Register<ConnectionStyle>("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModel", OnConnectionStyleReceived);
            // Get the message when a selection has been made in the popup of Insert Size(Additional Properties)
            Messenger.Default.Unregister("SelectedAdditionalPropertyForAdhesiveAnchor", "SelectedHnom");
            // The size popup's choice of adhesive-anchor additional properties arrives here under
            // the "SelectedHnom" token.
            Messenger.Default.Register<InsertSizeAdditionalPropertiesForAdhesiveAnchors>("SelectedAdditionalPropertyForAdhesiveAnchor", OnSelectedAdditionalPropertyForAdhesiveAnchor, "SelectedHnom");

            Messenger.Default.Unregister("SelectedAnchorForCastInPlaceBolt", "CastInPlaceBoltSelected");
            // Entry point for cast-in-place bolt families; it runs alongside the connection-style
            // path and loads families by anchor family instead of by anchor size.
            Messenger.Default.Register<AnchorFamily>("SelectedAnchorForCastInPlaceBolt", OnSelectedAnchorReceived, "CastInPlaceBoltSelected");

            Messenger.Default.Unregister("SelectedAdditionalPropertyForCastInPlaceBolt", "SelectedHnom");
            // The cast-in-place counterpart of the adhesive additional-property subscription, on
            // the same "SelectedHnom" token.
            Messenger.Default.Register<InsertSizeAdditionalPropertiesForCastInPlaceBolt>("SelectedAdditionalPropertyForCastInPlaceBolt", OnSelectedAdditionalPropertyForCastInPlaceBolt, "SelectedHnom");

            Messenger.Default.Unregister("ChangeLanguageuserControlInsertSelectorBMEViewModel", "OnLanguageChange");
            // The bool payload goes straight into isLangChange inside OnLanguageReload.
            Messenger.Default.Register<bool>("ChangeLanguageuserControlInsertSelectorBMEViewModel", OnLanguageReload, "OnLanguageChange");

            Messenger.Default.Unregister("PreviousSelectedInsertMaterialTypeForBMEFlagReceived", "PreviousSelectedInsertMaterialTypeForBME");
            // The next three subscriptions only store previous selections; nothing reloads until a
            // list setter runs again.
            Messenger.Default.Register<InsertMaterialType>("PreviousSelectedInsertMaterialTypeForBMEFlagReceived", OnpreviousSelectedInsertMaterialTypeForBME, "PreviousSelectedInsertMaterialTypeForBME");

            Messenger.Default.Unregister("PreviousSelectedInsertSizeForBMEFlagReceived", "PreviousSelectedInsertSizeForBME");
            // Stores the size that the SelectedInsertFamilyType setter looks for by display
            // diameter.
            Messenger.Default.Register<InsertSize>("PreviousSelectedInsertSizeForBMEFlagReceived", OnpreviousSelectedInsertSizeForBME, "PreviousSelectedInsertSizeForBME");

            Messenger.Default.Unregister("PreviousSelectedInsertFamilyTypeForBMEFlagReceived", "PreviousSelectedInsertFamilyTypeForBME");
            // Stores the family that the InsertFamilyTypes setter looks for by name.
            Messenger.Default.Register<InsertFamilyType>("PreviousSelectedInsertFamilyTypeForBMEFlagReceived", OnpreviousSelectedInsertFamilyTypeForBME, "PreviousSelectedInsertFamilyTypeForBME");

        }
        /// <summary>
        /// Keeps the value only under the BaseMountedEquipment preset; a null payload clears the
        /// remembered size, and the next reload then falls back to the first size.
        /// </summary>
        private void OnpreviousSelectedInsertSizeForBME(InsertSize obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                previousSelectedInsertSize = obj;
            }
        }
        /// <summary>
        /// Same pattern as the size handler; the SelectedInsertSize setter can later overwrite this
        /// value from the business object.
        /// </summary>
        private void OnpreviousSelectedInsertMaterialTypeForBME(InsertMaterialType obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                previousSelectedInsertMaterialType= obj;
            }
        }
        /// <summary>
        /// Same pattern; a null payload makes the next family reload select the first family.
        /// </summary>
        private void OnpreviousSelectedInsertFamilyTypeForBME(InsertFamilyType obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                previousSelectedInsertFamilyType = obj;
            }
        }
        /// <summary>
        /// Accepts a cast-in-place bolt family and rebuilds the family list from it; any other
        /// family only clears _selectedAnchorFamily.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorFamily obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                // Exactly these four families take the CIPB path; this matches the test in
                // IsCastInPlaceBolt, so the setters later route through the CIPB loaders.
                if (obj.AnchorFamilyID == (int)CastInPlaceBoltFamilies.UntorqueControlledExpansionAnchorBolt ||
                    obj.AnchorFamilyID == (int)CastInPlaceBoltFamilies.CastInPlaceAnchorBolt ||
                    obj.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HeadedStud ||
                        obj.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HookBolt)
                {
                    try
                    {
                        // The tree state must be in place before the family list loads, because
                        // the list setter and the setters it chains into read it synchronously.
                        _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveFromAnchorTree;
                        _activeAnchorFromAnchorTree = obj.ActiveAnchor;
                        // Enables the selector with no connection-style check, unlike
                        // OnConnectionStyleReceived.
                        IsEnabled = true;
                        _selectedAnchorFamily = obj;
                        // Clearing the anchor size means OnBaseMaterialChanged never recalculates
                        // on this path and the material setter skips its adhesive branch.
                        _selectedAnchorSize = null;
                        // Assigns InsertFamilyTypes, which chains family, size and material
                        // selection before the finally block runs.
                        LoadInsertFamilyTypesForCastInPlaceBolt(obj);
                    }
                    finally
                    {
                        // Runs even if loading throws; there is no catch here, but the loader
                        // catches and reports its own errors.
                        _isSetActiveAnchorFromAnchorTree = false;
                        _activeAnchorFromAnchorTree = null;
                    }
                }
                else
                {
                    // Turns IsCastInPlaceBolt false so later reloads use the CBP loaders; the
                    // lists already loaded are left as they are.
                    _selectedAnchorFamily = null;
                }
            }

        }
        /// <summary>
        /// Stores the popup choice on the current size and recalculates; it is dropped when no size
        /// is selected.
        /// </summary>
        private void OnSelectedAdditionalPropertyForCastInPlaceBolt(InsertSizeAdditionalPropertiesForCastInPlaceBolt obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                if (SelectedInsertSize != null)
                {
                    SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = obj;
                    BaseMounted.Instance.CalculateBaseMounted();
                }
            }
        }
        // Handler for OnSelAdditionalPropertyForAdhesiveAnchor message received
        private void OnSelectedAdditionalPropertyForAdhesiveAnchor(InsertSizeAdditionalPropertiesForAdhesiveAnchors obj)
        {
            // Same flow as the cast-in-place handler: store the choice on the current size, then
            // recalculate the whole base-mounted design.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                if (SelectedInsertSize != null)
                {
                    SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = obj;
                    BaseMounted.Instance.CalculateBaseMounted();
                }
            }
        }
        // Handler for ConnectionStyle recieved message from AnchorPosition designer
        private void OnConnectionStyleReceived(ConnectionStyle obj)
        {
            // Rebuilds the selector from a new connection style: clear all levels, decide
            // enablement from the anchor group, then reload families for the received anchor size.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                try
                {
                    // The tree state is set before the lists are cleared, so the null cascade
                    // started below already sees the new flag.
                    _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveAnchorFromAnchorTree;
                    _activeAnchorFromAnchorTree = obj.ActiveAnchorFromAnchorTree;
                    // Setting null cascades: the family setter gets an empty list and sets
                    // SelectedInsertFamilyType to null, which clears sizes; that clears the size,
                    // which clears materials and sets SelectedInsertMaterialType to null, writing
                    // nulls into the business object along the way.
                    InsertFamilyTypes = null;
                    InsertMaterialTypes = null;
                    InsertSizes = null;
                    // Cleared after the lists, so the null cascade above still ran with the old
                    // family and may have sent a null cast-in-place property list.
                    _selectedAnchorFamily = null;

                    // Mechanical anchors enable the selector only for
                    // FixedToStructureByMechanicalAnchors; any other group ID leaves IsEnabled at
                    // its previous value.
                    if (obj.AnchorGroupID == (int)AnchorGroup.MechanicalAnchor)
                    {
                        IsEnabled = obj.ConnectionStyleId == (int)ConnectionStyleTypes.FixedToStructureByMechanicalAnchors;
                    }
                    else if (obj.AnchorGroupID == (int)AnchorGroup.AdhesiveAnchor)
                    {
                        // Adhesive anchors enable the selector whatever the connection style.
                        IsEnabled = true;
                    }
                    else if (obj.AnchorGroupID == (int)AnchorGroup.CastInPlaceBolt)
                    {
                        // Cast-in-place bolts need the fixed connection style and must not be one
                        // of the four families that OnSelectedAnchorReceived handles; a null
                        // SelectedAnchorSize throws here and ends in the catch below.
                        IsEnabled = obj.ConnectionStyleId == (int)ConnectionStyleTypes.FixedToStructureByMechanicalAnchors
                            && obj.SelectedAnchorSize.AnchorFamilyID != (int)CastInPlaceBoltFamilies.UntorqueControlledExpansionAnchorBolt
                            && obj.SelectedAnchorSize.AnchorFamilyID != (int)CastInPlaceBoltFamilies.CastInPlaceAnchorBolt
                            && obj.SelectedAnchorSize.AnchorFamilyID != (int)CastInPlaceBoltFamilies.HeadedStud
                            && obj.SelectedAnchorSize.AnchorFamilyID != (int)CastInPlaceBoltFamilies.HookBolt;
                    }
                    // Only an enabled selector keeps the anchor size and loads families; with the
                    // selector disabled, _selectedAnchorSize keeps its previous value.
                    if (IsEnabled)
                    {
                        _selectedAnchorSize = obj.SelectedAnchorSize;
                        LoadInsertFamilyTypes(_selectedAnchorSize);
                    }
                    else
                    {
                        // The list is already null from the clearing above; assigning it again
                        // just re-raises the notifications.
                        InsertFamilyTypes = null;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged here, with no message box, and the lists stay in
                    // whatever state they reached.
                    Logger.ErrorAsync("Error in OnConnectionStyleReceived. ", ex);
                }
                finally
                {
                    // Resets the tree state whether or not loading succeeded.
                    _isSetActiveAnchorFromAnchorTree = false;
                    _activeAnchorFromAnchorTree = null;
                }
            }
        }
       
        ///<Summary>
        /// The method Loads new data on language change on the popups
        /// </Summary>
        public void OnLanguageReload(bool isLang)
        {
            // Reloads only the family list so localized names refresh; the size and material lists
            // are not reloaded, and the cascade is held back by isLangChange.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                isLangChange = isLang;
                if (isLangChange)
                {
                    // Picks the loader that matches the path that built the current list: by
                    // anchor family for the four cast-in-place families, otherwise by anchor size
                    // through LoadValues.
                    if (IsCastInPlaceBolt(_selectedAnchorFamily))
                    {
                        LoadInsertFamilyTypesForCastInPlaceBolt(_selectedAnchorFamily);
                    }
                    else
                    {
                        // LoadValues loads only while IsEnabled is true; otherwise it clears the
                        // family list.
                        LoadValues();
                    }
                    // Reset right after the synchronous reload so that later user selections
                    // cascade normally again.
                    isLangChange = false;
                }
            }
        }

        /// <summary>
        /// Binding command for toggeling popup
        /// </summary>
        public ICommand OpenPopUpCommand { get; set; }
        /// <summary>
        /// Binding Command for Close Button
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }
        /// <summary>
        /// Binding Command for OnBaseMaterialChanged
        /// </summary>
        public ICommand OnBaseMaterialChangedCommand { get; set; }
        /// <summary>
        /// All three commands can always execute; CreateCommand gets the command name, apparently
        /// for its own logging.
        /// </summary>
        private void LoadCommands()
        {
            Logger.DebugAsync("Initializing commands for InsertSelectorBME", new Dictionary<string, object>
            {
                { "ViewModelType", GetType().FullName }
            });
            OpenPopUpCommand = CreateCommand(() => SetIsPopUpOpen(), () => { return true; }, nameof(OpenPopUpCommand));
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => { return true; }, nameof(CloseButtonCommand));
            OnBaseMaterialChangedCommand = CreateCommand(() => OnBaseMaterialChanged(), () => { return true; }, nameof(OnBaseMaterialChangedCommand));
            Logger.DebugAsync("Commands initialized successfully", null);
        }
        /// <summary>
        /// This method is called when button is clicked to open the popup
        /// </summary>
        private void SetIsPopUpOpen()
        {
            // The log entry is built before the toggle, so it records the state before and after.
            Logger.DebugAsync("SetIsPopUpOpen called: toggling popup state for InsertSelectorBME control", new Dictionary<string, object>
            {
                { "PreviousState", IsPopUpOpen },
                { "NewState", !IsPopUpOpen }
            });
            // A plain toggle, so a second click closes the popup.
            IsPopUpOpen = !IsPopUpOpen; //toggle popup
            Logger.DebugAsync("Popup state changed for InsertSelectorBME control", null);
        }
        /// <summary>
        /// This methos is called when the popup close button is clicked
        /// </summary>
        private void OnCloseButtonClick()
        {
            // Flips the same flag that the open command flips, rather than forcing it to false.
            Logger.DebugAsync("OnCloseButtonClick called: toggling popup state", new Dictionary<string, object>
            {
                { "PreviousState", IsPopUpOpen },
                { "NewState", !IsPopUpOpen }
            });
            // Choosing a material also forces IsPopUpOpen to false in the material setter.
            IsPopUpOpen = !IsPopUpOpen;
            Logger.DebugAsync("Popup state close button clicked", null);
        }


        /// <summary>
        /// This method is Called when Material Is Changed
        /// </summary>
        private void OnBaseMaterialChanged()
        {
            // Recalculates only when a material is selected, ConnectionStyleID equals 2 and the
            // anchor size has additional properties for its group; adhesive anchors and the four
            // cast-in-place families (where _selectedAnchorSize is null) never recalculate here.
            if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == (int)AnchorGroup.CastInPlaceBolt
            && SelectedInsertMaterialType != null && _selectedAnchorSize.ConnectionStyleID == 2 &&
                _selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
            {
                // The cast-in-place branch needs
                // SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors to be set.
                BaseMounted.Instance.CalculateBaseMounted();
            }
            else if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == (int)AnchorGroup.MechanicalAnchor
                && SelectedInsertMaterialType != null && _selectedAnchorSize.ConnectionStyleID == 2 &&
                _selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
            {
                // The mechanical branch needs the mechanical additional properties instead.
                BaseMounted.Instance.CalculateBaseMounted();
            }

        }

        /// <summary>
        /// The method loads InsertFamilyTypes based on selected SelectedAnchorSize([AnchorFamilyID], [AnchorTypeID], [AnchorGroupID], [AnchorTypeCharID])
        /// </summary>
        private void LoadInsertFamilyTypes(AnchorSize selectedAnchorSize)
        {
            // Assigning through the property starts the whole selection cascade, so this catch
            // also covers errors thrown further down the chain, such as in the material setter.
            try
            {
                InsertFamilyTypes = LoadInsertFamilyTypesForCBP(selectedAnchorSize);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypes()", ex);
                // Unlike OnConnectionStyleReceived, a failure here is shown to the user.
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// The method Gets InsertFamilyTypes based on selected SelectedAnchorSize([AnchorFamilyID], [AnchorTypeID], [AnchorGroupID], [AnchorTypeCharID])
        /// </summary>
        private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForCBP(AnchorSize selectedAnchorSize)
        {
            // Resolves the repository lazily, covering instances whose constructor returned early
            // in design mode.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            // Starts empty, so an unknown group, a null result or an exception all return an empty
            // list, never null; the family setter then sets the selection to null.
            var insertFamilyTypesData = new ObservableCollection<InsertFamilyType>();
            try
            {
                // The three groups call the same repository method and differ only in the view
                // type they ask for; the mapping is the same in each.
                if (selectedAnchorSize.AnchorGroupId == (int)AnchorGroup.MechanicalAnchor)
                {
                    // A null selectedAnchorSize throws on the line above, inside the try, and ends
                    // as an empty list; this happens when LoadValues runs before any size was
                    // kept.
                    List<LoadInsertFamilyTypesForCBPMechanicalView> data =  _anchorRepository.LoadInsertFamilyTypesForCBP<LoadInsertFamilyTypesForCBPMechanicalView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID,
                        selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);
                    if (data != null)
                    {
                        // Each row becomes an ID plus a name localized to the current culture
                        // through the row's "InsertFamilyName" property.
                        insertFamilyTypesData = new ObservableCollection<InsertFamilyType>(data.Select((item) => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        // Returns the same empty list as the fall-through at the end.
                        return insertFamilyTypesData;
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == (int)AnchorGroup.AdhesiveAnchor)
                {
                    // Adhesive rows go through the same ID and localized-name mapping.
                    List<LoadInsertFamilyTypesForCBPAdhesiveView> data = _anchorRepository.LoadInsertFamilyTypesForCBP<LoadInsertFamilyTypesForCBPAdhesiveView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID,
                        selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);
                    if (data != null)
                    {
                        insertFamilyTypesData = new ObservableCollection<InsertFamilyType>(data.Select((item) => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyTypesData;
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == (int)AnchorGroup.CastInPlaceBolt)
                {
                    // This branch is reached for cast-in-place sizes that
                    // OnConnectionStyleReceived accepted, that is, families outside the four.
                    List<LoadInsertFamilyTypesForCBPCastInPlaceView> data = _anchorRepository.LoadInsertFamilyTypesForCBP<LoadInsertFamilyTypesForCBPCastInPlaceView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID,
                        selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);
                    if (data != null)
                    {
                        insertFamilyTypesData = new ObservableCollection<InsertFamilyType>(data.Select((item) => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyTypesData;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the caller receives the empty list and sees no exception.
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCBP()", ex);
            }
            return insertFamilyTypesData;
        }
        /// <summary>
        /// The method loads InsertFamilyTypes based on selected anchorFamily 
        /// </summary>
        private void LoadInsertFamilyTypesForCastInPlaceBolt(AnchorFamily anchorFamily)
        {
            // The cast-in-place counterpart of LoadInsertFamilyTypes: assigning through the
            // property starts the cascade, and failures show a message box.
            try
            {
                InsertFamilyTypes = LoadInsertFamilyTypesForCIPB(anchorFamily);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCIPB()", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// The method Gets InsertFamilyTypes based on selected AnchorFamily
        /// </summary>
        private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForCIPB(AnchorFamily anchorFamily)
        {
            // Lazy resolution, as in the CBP loader.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            // Starts empty; a null anchorFamily or a family not matched below returns an empty
            // list.
            var insertFamilyTypesData = new ObservableCollection<InsertFamilyType>();
            try
            {
                // The four families share one view type; the repository is queried by family,
                // group and type IDs with no size.
                if (anchorFamily.AnchorGroupId == (int)AnchorGroup.CastInPlaceBolt
                    && (anchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.UntorqueControlledExpansionAnchorBolt
                    || anchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.CastInPlaceAnchorBolt
                    || anchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HeadedStud
                    || anchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HookBolt))
                {
                    List<LoadInsertFamilyTypesForCIPBCastInPlaceBoltView> data = _anchorRepository.LoadInsertFamilyTypesForCIPB<LoadInsertFamilyTypesForCIPBCastInPlaceBoltView>(anchorFamily.AnchorFamilyID, anchorFamily.AnchorGroupId, anchorFamily.AnchorTypeID,
                        Globals.Default.CurrentCulture);
                    // Rows map to an ID plus a name localized through "InsertFamilyName".
                    if (data != null)
                    {
                        insertFamilyTypesData = new ObservableCollection<InsertFamilyType>(data.Select((item) => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyTypesData;
                    }
                }
                else if (anchorFamily.AnchorGroupId == (int)AnchorGroup.CastInPlaceBolt
                    && anchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.CastInPlaceBoltsPlusConnectorGroup)
                {
                    List <LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView> data = _anchorRepository.LoadInsertFamilyTypesForCIPB<LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView>(anchorFamily.AnchorFamilyID, anchorFamily.AnchorGroupId, anchorFamily.AnchorTypeID, Globals.Default.CurrentCulture);
                    if (data != null)
                    {
                        insertFamilyTypesData = new ObservableCollection<InsertFamilyType>(data.Select((item) => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyTypesData;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the empty list reaches the family setter, which clears the
                // selection.
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCIPB()", ex);
            }
            return insertFamilyTypesData;
        }
        /// <summary>
        /// Private method to set LoadValues ie 
        /// </summary>
        private void LoadValues()
        {
            // Mirrors the end of OnConnectionStyleReceived using the stored anchor size;
            // OnLanguageReload calls it for the CBP path.
            if (IsEnabled)
            {
                LoadInsertFamilyTypes(_selectedAnchorSize);
            }
            else
            {
                InsertFamilyTypes = null;
            }
        }

        /// <summary>
        /// Is Enabled for DynamicInsert collapsable
        /// </summary>
        public bool IsEnabled
        {
            // Notifies on every assignment, including an unchanged value.
            get { return _isEnabled; }
            set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                }
                RaisePropertyChanged("IsEnabled");
            }
        }
        /// <summary>
        /// The value to set datacontext for POPUP content
        /// </summary>
        public bool IsPopUpOpen
        {
            get
            {
                return _isPopUpOpen;
            }
            set
            {
                // No equality check, so every assignment notifies.
                _isPopUpOpen = value;
                RaisePropertyChanged("IsPopUpOpen");
            }
        }

        /// <summary>
        /// The value of RebarType
        /// </summary>
        public PIRTypes RebarType
        {
            // Setting the same value again still raises a notification.
            get
            {
                return _rebarType;
            }

            set
            {
                if (value != _rebarType)
                {
                    _rebarType = value;
                }

                RaisePropertyChanged("RebarType");
            }
        }

        /// <summary>
        /// Gets or sets a list of Insert Family Types
        /// </summary>
        public ObservableCollection<InsertFamilyType> InsertFamilyTypes
        {
            get
            {
                return _insertFamilyTypes;
            }
            // Applies the list, optionally re-selects for a language change, notifies, and then,
            // outside a language change, chooses the selected family, which starts the size and
            // material cascade.
            set
            {
                if (value != _insertFamilyTypes)
                {
                    _insertFamilyTypes = value;
                }
                // During a language change the selection is mapped to the same ID in the newly
                // localized list; with no current selection it looks for ID 1.
                if (isLangChange && _insertFamilyTypes != null)
                {
                    // Example: ID 3 is selected and the reloaded list contains ID 3, so that new
                    // object is chosen and its name updates; if ID 3 is missing the selection
                    // becomes null, and the setter still skips the cascade because isLangChange is
                    // true.
                    SelectedInsertFamilyType = _insertFamilyTypes.Where(a => a.InsertFamilyId == (SelectedInsertFamilyType != null ? SelectedInsertFamilyType.InsertFamilyId : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("InsertFamilyTypes");
                // Normal order: tree anchor first, then the previous family by name, then the
                // first item; an empty or null list clears the selection.
                if (!isLangChange)
                {
                    if (!(InsertFamilyTypes == null) && InsertFamilyTypes.Count() > 0)
                    {
                        //if IsSetActiveAnchorFromAnchorTree is true then set SelectedInsertFamilyType
                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            // Matches on the tree anchor's InsertFamilyId; the return skips the
                            // first-item fallback, so an ID missing from the list leaves the
                            // selection null.
                            SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault(x => x.InsertFamilyId == _activeAnchorFromAnchorTree.InsertFamilyId);
                            return;
                        }//if the previous inserted insertFamilyType is not null then set the same in selecteditem
                        else if (previousSelectedInsertFamilyType != null)
                        {
                            // Matching by name, ignoring case, lets the choice survive a reload
                            // whose IDs differ; with no match the selection becomes null and the
                            // cascade clears sizes.
                            SelectedInsertFamilyType = _insertFamilyTypes.FirstOrDefault(a => a.InsertFamilyName.ToLower() == previousSelectedInsertFamilyType.InsertFamilyName.ToLower());
                        }// if no previous inserted data exists, then seting the first item as default
                        // On the connection-style path the list was nulled first, which already
                        // cleared the selection, so this fallback sees null unless a match was
                        // found above.
                        if (SelectedInsertFamilyType == null)
                        {
                            SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault();
                        }
                    }
                    else
                    {
                        // An empty list clears the selection, which in turn clears sizes and
                        // materials.
                        SelectedInsertFamilyType = null;
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets SelectedInsertFamilyType
        /// </summary>
        public InsertFamilyType SelectedInsertFamilyType
        {
            get
            {
                return _selectedInsertFamilyType;
            }
            set
            {
                // Stores the value, notifies, mirrors it into the business object under the BME
                // preset (even when unchanged), and outside a language change loads sizes for it.
                if (value != _selectedInsertFamilyType)
                {
                    _selectedInsertFamilyType = value;
                }
                RaisePropertyChanged("SelectedInsertFamilyType");
                // Set the value in Wrapper business Object
                // SelectedInsertFamilyType Type is not similar across basemounted and basemountedequipment designpresets
                // Type can be different between SelectedInsertFamilyType and _baseMountedBusinessObject.SelectedInsertFamilyType
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    // The business object's property may have a different declared type, as the
                    // note above says; this assignment relies on the value being compatible with
                    // it.
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType = value;
                }
                // During a language change the size and material lists are not reloaded.
                if (!isLangChange)
                {
                    //if Selected Insert Family Type is not null
                    if (value != null)
                    {
                        // Load InsertSizes for CIPB
                        if (IsCastInPlaceBolt(_selectedAnchorFamily))
                        {

                            // The CIPB loader keys on insert family, anchor family and group; the
                            // result is sorted by NominalDiameter before it is wrapped.
                            InsertSizes = InsertSize.LoadAllInsertInsertSizesForCIPB(value.InsertFamilyId, _selectedAnchorFamily.AnchorFamilyID, _selectedAnchorFamily.AnchorGroupId).OrderBy(T => T.NominalDiameter).ToObservableCollection();
                            {
                                //if IsSetActiveAnchorFromAnchorTree is true then set SelectedInsertSize
                                if (_isSetActiveAnchorFromAnchorTree)
                                {
                                    // Matches the tree anchor's AnchorDisplaySize against
                                    // DisplayNominalDiameter; the return skips the fallbacks, so a
                                    // miss leaves the size null.
                                    SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == _activeAnchorFromAnchorTree.AnchorDisplaySize);
                                    return;
                                }
                                else if (previousSelectedInsertSize != null)
                                {
                                    // Keeps the earlier size when the new list has one with the
                                    // same display diameter; otherwise the selection becomes null
                                    // and the fallback below applies.
                                    SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == previousSelectedInsertSize.DisplayNominalDiameter);
                                }
                                if (SelectedInsertSize == null)
                                {
                                    // The first entry is the smallest NominalDiameter, because of
                                    // the sort above.
                                    SelectedInsertSize = InsertSizes.FirstOrDefault();
                                }
                            }
                        }
                        else
                        {
                            // Falls back to 1 when the business object has no method selected.
                            int SelectedMethodValue = 1;
                            //if Method is null then set SelectedMethodValue to 1
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod != null)
                            {
                                SelectedMethodValue = BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value;
                            }
                            // Load InsertSizes for the following cases
                            // To get the "orderby" to work InsertSizes data retrived from LoadAllInsertInsertSizesForCBP is converted to OBSERVABLECOLLECTION using OrderBy
                            InsertSizes = InsertSize.LoadAllInsertInsertSizesForCBP(value.InsertFamilyId, _selectedAnchorSize.AnchorFamilyID, _selectedAnchorSize, SelectedMethodValue).OrderBy(T => T.NominalDiameter).ToObservableCollection();
                            {
                                //if IsSetActiveAnchorFromAnchorTree is true then set SelectedInsertSize
                                if (_isSetActiveAnchorFromAnchorTree)
                                {
                                    // Only adhesive anchors, and mechanical anchors with the fixed
                                    // connection style, take the size from the tree; other tree
                                    // anchors fall through to the previous size or the first size.
                                    if (_activeAnchorFromAnchorTree.AnchorGroupId == (int)AnchorGroup.AdhesiveAnchor || (_activeAnchorFromAnchorTree.AnchorGroupId == (int)AnchorGroup.MechanicalAnchor && _activeAnchorFromAnchorTree.ConnectionStyleId == (int)ConnectionStyleTypes.FixedToStructureByMechanicalAnchors))
                                    {
                                        // Returns without a fallback, so a tree size missing from
                                        // the list leaves the size null.
                                        SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == _activeAnchorFromAnchorTree.AnchorDisplaySize);
                                        return;
                                    }
                                }
                                // Restores by display diameter; a miss sets the selection to null,
                                // which clears the material list.
                                if (previousSelectedInsertSize != null && !(InsertSizes == null))
                                {
                                    SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == previousSelectedInsertSize.DisplayNominalDiameter);
                                }
                                // Falls back to the smallest size, since the list is sorted by
                                // NominalDiameter.
                                if (SelectedInsertSize == null && !(InsertSizes == null))
                                {
                                    SelectedInsertSize = InsertSizes.FirstOrDefault();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Clears the size list first; clearing the size then clears the material
                        // list and selection through the size setter.
                        InsertSizes = null;
                        SelectedInsertSize = null;
                    }
                }
            }
        }
        /// <summary>
        /// The method called to check CastInPlaceBolt
        /// </summary>
        private bool IsCastInPlaceBolt(AnchorFamily selectedAnchorFamily)
        {
            // The null test looks at the parameter, but the checks below read the
            // _selectedAnchorFamily field; every call in this file passes that field, so both
            // refer to the same object.
            if (selectedAnchorFamily == null)
            {
                return false;
            }
            // True only for the CastInPlaceBolt group with one of the four families;
            // CastInPlaceBoltsPlusConnectorGroup and every other family return false.
            if (_selectedAnchorFamily.AnchorGroupId == (int)AnchorGroup.CastInPlaceBolt)
            {
                if (_selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.UntorqueControlledExpansionAnchorBolt ||
                    _selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.CastInPlaceAnchorBolt ||
                    _selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HeadedStud ||
                    _selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HookBolt)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Gets or sets a list of Insert match Types
        /// </summary>
        public ObservableCollection<InsertMaterialType> InsertMaterialTypes
        {
            get
            {
                return _insertMaterialtypes;
            }
            set
            {
                // Unlike the family list, this setter never picks a default outside a language
                // change; the SelectedInsertSize setter does that after the assignment.
                if (value != _insertMaterialtypes)
                {
                    _insertMaterialtypes = value;
                }
                // During a language change the selected MaterialSteelID is looked up in the new
                // list; with nothing selected, the first item's ID is used.
                if (isLangChange && _insertMaterialtypes != null && _insertMaterialtypes.Count > 0)
                {
                    // Example: MaterialSteelID 12 is selected and the reloaded list also has 12,
                    // so that entry is chosen; with no selection, item 0's ID matches item 0
                    // itself.
                    SelectedInsertMaterialType = _insertMaterialtypes.Where(x => x.MaterialSteelID == (SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialSteelID : _insertMaterialtypes[0].MaterialSteelID)).Select(x => x).FirstOrDefault();
                }
                RaisePropertyChanged("InsertMaterialTypes");
            }
        }

        /// <summary>
        /// Gets or sets SelectedInsertType
        /// </summary>
        public InsertMaterialType SelectedInsertMaterialType
        {
            get
            {
                return _selectedInsertMaterialType;
            }
            set
            {
                // Stores the value, notifies, closes the popup, mirrors the value into the
                // business object, remembers the Hnom, and then loads and broadcasts the
                // additional properties for the current anchor group.
                if (value != _selectedInsertMaterialType)
                {
                    _selectedInsertMaterialType = value;
                }
                RaisePropertyChanged("SelectedInsertMaterialType");
                // Set the value in Wrapper business Object
                IsPopUpOpen = false;
                // SelectedInsertSize Type is not similar across basemounted and basemountedequipment designpresets
                // Type can be different between SelectedInsertSize and _baseMountedBusinessObject.SelectedInsertMaterialType
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    // Written under the BME preset even when the value is unchanged.
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertMaterialType = value;
                }
                // Outside tree-driven selection the business object's current Hnom is remembered
                // and broadcast; during tree-driven selection the remembered Hnom is dropped
                // instead.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedHnom is not null && !_isSetActiveAnchorFromAnchorTree)
                {
                    // Broadcast under the "PreviousSelectedHnomForBME" token; the payload is the
                    // same object that the business object holds.
                    previousSelectedHnom = BaseMounted.Instance._baseMountedBusinessObject.SelectedHnom;
                    Messenger.Default.Send(previousSelectedHnom, "PreviousSelectedHnomForBME");
                }
                else if (_isSetActiveAnchorFromAnchorTree)
                {
                    // The null-forgiving operator only silences the nullable warning; the field
                    // really becomes null.
                    previousSelectedHnom = null!;
                }
                // A logic from further down, in which the selected material from above is sent to nvi, (to make the selected material available and flowing in the nvi document).
                if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == (int)AnchorGroup.AdhesiveAnchor)
                {

                    // This branch uses _selectedAnchorSize, while the cast-in-place branch below
                    // uses _selectedAnchorFamily; the two handlers never leave both set to their
                    // respective groups, so only one branch runs.
                    if (value != null)
                    {
                        
                        // Reads SelectedInsertSize, the hole condition and the method without null
                        // checks, so all three must be set before a non-null adhesive material
                        // arrives; the family and material are passed as they currently stand.
                        SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors = InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(_selectedAnchorSize, SelectedInsertSize, SelectedInsertMaterialType, SelectedInsertFamilyType, Convert.ToInt32(BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value), BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, 0, false
                        );

                        // Clears any earlier hole-condition warning first, so that it reappears
                        // only when the new load finds nothing.
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("HoleConditionWarning"));//To remove the error message if any
                        // A null or empty result means the chosen hole condition has no matching
                        // properties.
                        if (SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors == null ||
                            SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count == 0)
                        {
                            // Posts the warning with its text, empties the results and broadcasts
                            // the emptied result object as "CBPCalculationCompleted" so listeners
                            // refresh, then shows the warning in a message box.
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("HoleConditionWarning", LocalizedText.HoleConditionWarning));
                            BaseMounted.Instance._baseMountedBusinessObject.result.EmptyNVI();
                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject, "CBPCalculationCompleted");
                            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.HoleConditionWarning, WPFMessageBoxButtons.OK);
                        }

                        // Sent even when the list is empty or null, so the popup always reflects
                        // the latest load.
                        Messenger.Default.Send(SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors);
                    }
                    else
                    {
                        // A null material sends a typed null so listeners clear their adhesive
                        // property lists.
                        Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>(null);
                    }
                }
                else if (_selectedAnchorFamily != null && _selectedAnchorFamily.AnchorGroupId == (int)AnchorGroup.CastInPlaceBolt)
                {
                    // Load AdditionalProperties InsertSizeAdditional_... so that view is populated
                    //A logic from further down, in which the selected material from above is sent to nvi, (to make the selected material available and flowing in the nvi document).
                    if (_selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.UntorqueControlledExpansionAnchorBolt ||
                        _selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.CastInPlaceAnchorBolt ||
                        _selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HeadedStud ||
                        _selectedAnchorFamily.AnchorFamilyID == (int)CastInPlaceBoltFamilies.HookBolt)
                    {
                        // Only the four families load cast-in-place properties; other
                        // cast-in-place families send nothing here.
                        if (value != null)
                        {
                            // SelectedInsertSize is dereferenced here, so a size must be selected
                            // before a material; the size setter keeps this order.
                            SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts = InsertSize.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(_selectedAnchorFamily, SelectedInsertSize, SelectedInsertMaterialType, SelectedInsertFamilyType);
                            Messenger.Default.Send(SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts);
                        }
                        else
                        {
                            // A typed null lets listeners of the cast-in-place list clear it.
                            Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>>(null);
                        }
                    }
                }


            }
        }
        /// <summary>
        /// Gets or sets Selected Insert Index
        /// </summary>
        public int SelectedInsertIndex
        {
            get
            {
                return _selectedInsertIndex;
            }
            set
            {
                // Plain stored value that notifies on every assignment.
                if (value != _selectedInsertIndex)
                {
                    _selectedInsertIndex = value;
                }
                RaisePropertyChanged("SelectedInsertIndex");
            }
        }
        public ObservableCollection<InsertSize> InsertSizes
        {
            set
            {
                // Unlike the other setters, this one notifies only when the reference changes.
                if (_insertSize != value)
                {
                    _insertSize = value;
                    RaisePropertyChanged("InsertSizes");
                }
            }
            get
            {
                return _insertSize;
            }
        }
        /// <summary>
        /// Gets or sets SelectedInsertSize
        /// </summary>
        public InsertSize SelectedInsertSize
        {
            get
            {
                return _selectedInsertSize;
            }
            set
            {
                // Stores the size, notifies, mirrors it into the business object, remembers Hnom
                // and material, and outside a language change loads the material list and picks a
                // material, which triggers the additional-property load.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                }
                RaisePropertyChanged("SelectedInsertSize");
                // Set the value in Wrapper business Object
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    // Written under the BME preset, and also for a null value during clearing.
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize = value;
                }
                // Runs before the material list reloads, so the business object still holds the
                // old material, and that material becomes the one to restore by name below.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedHnom is not null && !_isSetActiveAnchorFromAnchorTree)
                {
                    previousSelectedHnom = BaseMounted.Instance._baseMountedBusinessObject.SelectedHnom;
                    previousSelectedInsertMaterialType = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertMaterialType;
                    // The remembered material is not broadcast; only the Hnom is sent.
                    Messenger.Default.Send(previousSelectedHnom, "PreviousSelectedHnomForBME");
                }
                else if (_isSetActiveAnchorFromAnchorTree)
                {
                    // Tree-driven selection skips remembering, so a stale Hnom or material cannot
                    // override the tree anchor.
                    previousSelectedHnom = null!;
                }

                if (!isLangChange)
                {
                    if (value != null)
                    {
                        // Load InsertMaterialTypes for CIPB
                        if (IsCastInPlaceBolt(_selectedAnchorFamily))
                        {
                            // Keyed on insert family, OriginalDiameter, and the anchor family's
                            // group and ID.
                            InsertMaterialTypes = InsertMaterialType.LoadAllInsertMaterialTypeForCIPB(value.InsertFamilyId, value.OriginalDiameter, _selectedAnchorFamily.AnchorGroupId, _selectedAnchorFamily.AnchorFamilyID);
                        }
                        else
                        {
                            // Load InsertMaterialTypes for the following cases
                            InsertMaterialTypes = BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod != null ?
                                InsertMaterialType.LoadAllInsertMaterialTypeForCBP(value.InsertFamilyId, value.OriginalDiameter, _selectedAnchorSize, BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, 0) : null;
                        }
                        

                        // A null list, for example from the CBP path with no method selected,
                        // leaves the current material selection untouched.
                        if (InsertMaterialTypes != null && InsertMaterialTypes.Count() > 0)
                        {
                            //if IsSetActiveAnchorFromAnchorTree is true and ConnectionStyleId is 2 then set SelectedInsertMaterialType
                            if (_isSetActiveAnchorFromAnchorTree)
                            {
                                // Because && binds tighter than ||, this reads: adhesive, or
                                // mechanical with the fixed style, or cast-in-place in one of the
                                // four families.
                                if (_activeAnchorFromAnchorTree.AnchorGroupId == (int)AnchorGroup.AdhesiveAnchor || _activeAnchorFromAnchorTree.AnchorGroupId == (int)AnchorGroup.MechanicalAnchor && _activeAnchorFromAnchorTree.ConnectionStyleId == (int)ConnectionStyleTypes.FixedToStructureByMechanicalAnchors ||
                                    (_activeAnchorFromAnchorTree.AnchorGroupId == (int)AnchorGroup.CastInPlaceBolt && (_activeAnchorFromAnchorTree.AnchorFamilyId == (int)CastInPlaceBoltFamilies.UntorqueControlledExpansionAnchorBolt ||
                                    _activeAnchorFromAnchorTree.AnchorFamilyId == (int)CastInPlaceBoltFamilies.CastInPlaceAnchorBolt ||
                                    _activeAnchorFromAnchorTree.AnchorFamilyId == (int)CastInPlaceBoltFamilies.HeadedStud ||
                                    _activeAnchorFromAnchorTree.AnchorFamilyId == (int)CastInPlaceBoltFamilies.HookBolt)))
                                {
                                    // Matches the tree's MaterialID first, then its Material text,
                                    // and returns without the generic fallbacks; each assignment
                                    // reruns the material setter and its property load.
                                    SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == _activeAnchorFromAnchorTree.MaterialID);
                                    if (SelectedInsertMaterialType == null)
                                    {
                                        SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.ProductMaterial == _activeAnchorFromAnchorTree.Material);
                                    }
                                    return;
                                }
                            }
                            // The comparison ignores case; with no match the selection becomes
                            // null and the first-item fallback below applies.
                            if (previousSelectedInsertMaterialType != null)
                            {
                                SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.ProductMaterial.ToLower() == previousSelectedInsertMaterialType.ProductMaterial.ToLower());
                            }
                            // Also covers the case where no previous material was remembered.
                            if (SelectedInsertMaterialType == null)
                            {
                                SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault();
                            }
                            // Reached when a tree anchor is held but failed the group test above,
                            // for example a mechanical anchor with another connection style; its
                            // MaterialID, if it is in the list, overrides the choice made so far.
                            if(_activeAnchorFromAnchorTree != null)
                            {               
                                var treeMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == _activeAnchorFromAnchorTree.MaterialID);
                                if (treeMaterialType != null)
                                {
                                    SelectedInsertMaterialType = treeMaterialType;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null size clears the material list, and then the material, which sends
                        // null property lists for the current group.
                        InsertMaterialTypes = null;
                        SelectedInsertMaterialType = null;
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets Selected Insert Index
        /// </summary>
        public int SelectedIndexInsertMaterial
        {
            get
            {
                return _selectedIndexInsertMaterial;
            }
            set
            {
                // No equality check, so every assignment notifies.
                _selectedIndexInsertMaterial = value;
                RaisePropertyChanged("SelectedIndexInsertMaterial");
            }
        }

        /// <summary>
        /// Gets or sets Selected Insert Index
        /// </summary>
        public int SelectedIndexInsertFamilyType
        {
            get
            {
                return _selectedIndexInsertFamilyType;
            }
            set
            {
                // Notifies even when the value is unchanged.
                if (value != _selectedIndexInsertFamilyType)
                {
                    _selectedIndexInsertFamilyType = value;
                }
                RaisePropertyChanged("SelectedIndexInsertFamilyType");
            }
        }

        /// <summary>
        /// Raised only through RaisePropertyChanged, which the setters call with literal names, so
        /// renaming a property means updating its string as well.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call lets the setters run with no subscribers, for example
            // before binding.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
