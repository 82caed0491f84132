/*
 * Runs the insert selection panel for the CBeam and PAF design presets as a chain of dependent
 * lists. A connection-style message or a cast-in-place anchor message decides whether the panel is
 * enabled and loads the insert family types. Selecting a family loads sizes, selecting a size
 * loads material types, and selecting a material loads additional properties that are then
 * broadcast by message. Each selection is copied into the RectangularSlab singleton's business
 * object. The setters share isLangChange, the anchor-tree fields and the remembered previous
 * selections, and these decide whether a fresh list keeps, re-matches or defaults its selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BusinessObjects.BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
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
using DALRONO.TORMEREX.UIPresentation.Properties;
using static DALRONO.TORMEREX.UIPresentation.UserControls.AnchorTree;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using Globals = DALRONO.TORMEREX.Shared.Globals;
using AnchorSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSize;

using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
    using ConnectionStyles = DALRONO.TORMEREX.BusinessLogic.Codes.ConnectionStyle;
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;

    /// <summary>
    /// Two sources drive the chain: _selectedAnchorSize, set by OnConnectionStyleReceived, and
    /// _selectedAnchorFamily, set by OnSelectedAnchorReceived. Each handler clears the other's
    /// field, so IsCastInPlaceBolt and the group checks in the setters follow one path.
    /// </summary>
    public class userControlInsertSelectorCBPViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// True only while OnLanguageReload reloads the lists. While it is true, the collection and
        /// selection setters keep the current selection by ID and skip loading the dependent lists.
        /// </summary>
        private bool isLangChange = false;

        #region IRepository
        /// <summary>
        /// Property to store IAnchorRepository instance
        /// </summary>
        private IAnchorRepository _anchorRepository;
        #endregion

        /// <summary>
        /// Property to store the visibility
        /// </summary>
        private Enum _isInsertAvailable;

        /// <summary>
        /// Property to store the checked state
        /// </summary>
        private bool _isEnabled;

        /// <summary>
        /// Property to store the popup state
        /// </summary>
        private bool _isPopUpOpen;

        /// <summary>
        /// Property to store the RebarTypeOnSelect
        /// </summary>
        private PIRTypes _rebarType;

        /// <summary>
        /// InsertFamilyTypes - Collection
        /// </summary>
        private ObservableCollection<InsertFamilyType> _insertFamilyTypes;

        /// <summary>
        /// selectedInsertFamilyType 
        /// </summary>
        private InsertFamilyType _selectedInsertFamilyType;

        /// <summary>
        /// InsertMaterialtypes - Collection
        /// </summary>
        private ObservableCollection<InsertMaterialType> _insertMaterialtypes;

        /// <summary>
        /// _selectedInsertMaterialType
        /// </summary>
        private InsertMaterialType _selectedInsertMaterialType;

        /// <summary>
        /// selectedInsertIndex
        /// </summary>
        private int _selectedInsertIndex;

        /// <summary>
        /// InsertSizes - Collection
        /// </summary>
        private ObservableCollection<InsertSize> _insertSize;

        /// <summary>
        /// selectedInsertSize
        /// </summary>
        private InsertSize _selectedInsertSize;

        /// <summary>
        /// selectedAnchorSize
        /// </summary>
        // selectedAnchorFamily
        public AnchorSize _selectedAnchorSize { get; set; }
        /// <summary>
        /// Set by OnSelectedAnchorReceived for the accepted cast-in-place families and cleared by
        /// OnConnectionStyleReceived. IsCastInPlaceBolt reads it to choose the loader for sizes and
        /// material types.
        /// </summary>
        public AnchorFamily _selectedAnchorFamily { get; set; }
        /// <summary>
        /// The remembered family, Hnom, material and size. The family, material and size come from
        /// the Previous... messages, and the material is also taken from the slab by the
        /// SelectedInsertSize setter. When a new list arrives, they are re-matched by name or
        /// display diameter rather than by reference. When one is null, that step is skipped and
        /// the first-entry fallback applies.
        /// </summary>
        public InsertFamilyType previousSelectedInsertFamilyType { get; set; }
        /// <summary>
        /// Copied from the slab's SelectedHnom when a size or material is chosen outside an
        /// anchor-tree activation, then broadcast under "PreviousSelectedHnomForRectangularSlab".
        /// An anchor-tree activation sets it to null instead.
        /// </summary>
        public BusinessLogic.BusinessObjects.CBP.Hnom previousSelectedHnom { get; set; }
        public InsertMaterialType previousSelectedInsertMaterialType { get; set; }
        public InsertSize previousSelectedInsertSize { get; set; }
        private int _selectedIndexInsertMaterial;

        /// <summary>
        /// _selectedIndexInsertFamilyType
        /// </summary>
        private int _selectedIndexInsertFamilyType;
        /// <summary>
        /// Set from the incoming message only while OnSelectedAnchorReceived or
        /// OnConnectionStyleReceived runs, and reset in their finally blocks. Only the cascade
        /// triggered synchronously by that message matches against _activeAnchorFromAnchorTree;
        /// afterwards the remembered previous selections apply again.
        /// </summary>
        public bool _isSetActiveAnchorFromAnchorTree { get; set; }
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize _activeAnchorFromAnchorTree { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger"></param>
        public userControlInsertSelectorCBPViewModel(IApplicationLogger logger) : base(logger)
        {
            // Return if in design mode
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // In the designer this early return leaves the repository and the commands
                // unassigned and registers no messages. The two family loaders resolve the
                // repository themselves when it is null.
                Logger.DebugAsync("In Design Mode, returning");
                return;
            }

            // If this is still null later, LoadInsertFamilyTypesForCBP and
            // LoadInsertFamilyTypesForCIPB resolve it again before querying.
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();

            // Initialize commands
            LoadCommands();

            // Load values
            LoadValues();

            Logger.DebugAsync("Registering Messenger events");

            // Register Action as Messenger
            Messenger.Default.Unregister("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModel");
            // Each Register is preceded by an Unregister for the same token and key strings. The
            // connection-style registration uses a token alone. Every handler ignores its message
            // unless the preset is CBeam or PAF.
            Messenger.Default.Register<ConnectionStyle>("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModel", OnConnectionStyleReceived);
            Messenger.Default.Unregister("SelectedAdditionalPropertyForAdhesiveAnchor", "SelectedHnom");
            Messenger.Default.Register<InsertSizeAdditionalPropertiesForAdhesiveAnchors>("SelectedAdditionalPropertyForAdhesiveAnchor", OnSelectedAdditionalPropertyForAdhesiveAnchor, "SelectedHnom");
            Messenger.Default.Unregister("SelectedAnchorForCastInPlaceBolt", "CastInPlaceBoltSelected");
            Messenger.Default.Register<AnchorFamily>("SelectedAnchorForCastInPlaceBolt", OnSelectedAnchorReceived, "CastInPlaceBoltSelected");
            Messenger.Default.Unregister("SelectedAdditionalPropertyForCastInPlaceBolt", "SelectedHnom");
            Messenger.Default.Register<InsertSizeAdditionalPropertiesForCastInPlaceBolt>("SelectedAdditionalPropertyForCastInPlaceBolt", OnSelectedAdditionalPropertyForCastInPlaceBolt, "SelectedHnom");
            Messenger.Default.Unregister("ChangeLanguageCBPInsertsRegister", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageCBPInsertsRegister", OnLanguageReload, "OnLanguageChange");
            Messenger.Default.Unregister("PreviousSelectedInsertSizeForRectangularSlabFlagReceived", "PreviousSelectedInsertSizeForRectangularSlab");
            Messenger.Default.Register<InsertSize>("PreviousSelectedInsertSizeForRectangularSlabFlagReceived", OnpreviousSelectedInsertSize, "PreviousSelectedInsertSizeForRectangularSlab");
            Messenger.Default.Unregister("PreviousSelectedInsertFamilyTypeForRectangularSlabFlagReceived", "PreviousSelectedInsertFamilyTypeForRectangularSlab");
            Messenger.Default.Register<InsertFamilyType>("PreviousSelectedInsertFamilyTypeForRectangularSlabFlagReceived", OnpreviousSelectedInsertFamilyType, "PreviousSelectedInsertFamilyTypeForRectangularSlab");
            Messenger.Default.Unregister("PreviousSelectedInsertMaterialTypeForRectangularSlabFlagReceived", "PreviousSelectedInsertMaterialTypeForRectangularSlab");
            Messenger.Default.Register<InsertMaterialType>("PreviousSelectedInsertMaterialTypeForRectangularSlabFlagReceived", OnpreviousSelectedInsertMaterialType, "PreviousSelectedInsertMaterialTypeForRectangularSlab");

            logger.InfoAsync("userControlInsertSelectorCBPViewModel initialized");

        }

        /// <summary>
        /// Acts only for CBeam or PAF, only when the panel is enabled, and only when the message
        /// carries true. It reloads the family types from whichever source is current, then the
        /// material types. Because isLangChange is set, the InsertFamilyTypes setter re-picks the
        /// family with the same InsertFamilyId and the family setter skips reloading sizes, so the
        /// size list stays as it was.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                if (this.IsEnabled)
                {
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        try
                        {
                            // Uses the same loader as the original selection: a cast-in-place
                            // family reloads through the CIPB path, and anything else reloads
                            // through _selectedAnchorSize.
                            if (IsCastInPlaceBolt(_selectedAnchorFamily))
                                LoadInsertFamilyTypesForCastInPlaceBolt(_selectedAnchorFamily);
                            else
                                LoadInsertFamilyTypes(_selectedAnchorSize);
                            // With no selected size, LoadInsertMaterialTypes clears the materials.
                            // Otherwise the InsertMaterialTypes setter keeps the material with the
                            // current MaterialSteelID. If that ID is missing, the setter leaves
                            // the selection null, and the isLangChange step inside
                            // LoadInsertMaterialTypes then falls back to the first entry's ID.
                            LoadInsertMaterialTypes();
                        }
                        finally
                        {
                            // Reset in finally so that an exception during the reload cannot leave
                            // the setters in language-change mode.
                            isLangChange = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Both are static, so every instance shares them. lockObj wraps the hole-condition message
        /// box in the SelectedInsertMaterialType setter.
        /// </summary>
        private static readonly object lockObj = new object();
        private static readonly object lockObject = new object();

        /// <summary>
        /// Only families 20, 36, 37, 38 and 72 enable the panel. Such a family becomes
        /// _selectedAnchorFamily while _selectedAnchorSize is cleared, so IsCastInPlaceBolt is true
        /// and the material setter takes the cast-in-place branch. Any other family clears
        /// _selectedAnchorFamily and collapses the panel, leaving IsEnabled and the loaded lists
        /// unchanged.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorFamily obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                if (obj.AnchorFamilyID == 20 || obj.AnchorFamilyID == 36 || obj.AnchorFamilyID == 37 || obj.AnchorFamilyID == 38 || obj.AnchorFamilyID == 72)
                {
                    try
                    {
                        // The tree fields are set before loading so that the family, size and
                        // material selections triggered synchronously by the load match the tree
                        // anchor's IDs.
                        _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveFromAnchorTree;
                        _activeAnchorFromAnchorTree = obj.ActiveAnchor;

                        IsEnabled = true;

                        // Must be assigned before the load, because the family setter calls
                        // IsCastInPlaceBolt(_selectedAnchorFamily) to choose the size loader.
                        _selectedAnchorFamily = obj;
                        _selectedAnchorSize = null;

                        LoadInsertFamilyTypesForCastInPlaceBolt(obj);

                        // The panel becomes visible only after the family list and its cascade
                        // have loaded.
                        isInsertAvailable = Visibility.Visible;
                    }
                    finally
                    {
                        // The finally block restores user-driven selection even if loading throws,
                        // so later changes match remembered selections instead of the tree anchor.
                        _isSetActiveAnchorFromAnchorTree = false;
                        _activeAnchorFromAnchorTree = null;
                    }

                }
                else
                {
                    // IsEnabled is left as it was, so OnLanguageReload can still run for an
                    // enabled panel after this branch.
                    _selectedAnchorFamily = null;
                    isInsertAvailable = Visibility.Collapsed;
                }

            }
        }
        /// <summary>
        /// OnSelectedAdditionalPropertyForCastInPlaceBolt Method (Messenger Action)
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectedAdditionalPropertyForCastInPlaceBolt(InsertSizeAdditionalPropertiesForCastInPlaceBolt obj)
        {
            // Zeroed before the preset check, so this happens for every preset, not only CBeam and
            // PAF.
            Globals.Default.Hnom_US_Report = 0;
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                // With no selected size, the message is dropped and no calculation runs.
                if (SelectedInsertSize != null)
                {
                    try
                    {
                        SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = obj;
                        // CanCalculate is set right before each calculation triggered here.
                        // Exceptions from storing or calculating are only logged.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                        RectangularSlab.Instance.CalculateRectangularSlab();
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync(
                        "Error occured in OnSelectedAdditionalPropertyForCastInPlaceBolt():", ex);
                    }
                }
            }
        }

        /// <summary>
        /// OnSelectedAdditionalPropertyForAdhesiveAnchor Method (Messenger Action)
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectedAdditionalPropertyForAdhesiveAnchor(InsertSizeAdditionalPropertiesForAdhesiveAnchors obj)
        {
            // Same flow as the cast-in-place handler, except Hnom_US_Report is left unchanged.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                if (SelectedInsertSize != null)
                {
                    try
                    {
                        SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = obj;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                        RectangularSlab.Instance.CalculateRectangularSlab();
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync(
                        "Error occured in OnSelectedAdditionalPropertyForAdhesiveAnchor():", ex);
                    }
                }
            }
        }

        /// <summary>
        /// OnConnectionStyleReceived Method(Messenger Action)
        /// </summary>
        /// <param name="obj"></param>
        private void OnConnectionStyleReceived(ConnectionStyle obj)
        {
            // Zeroed for every preset, as in the cast-in-place additional-property handler.
            Globals.Default.Hnom_US_Report = 0;
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                try
                {
                    _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveAnchorFromAnchorTree;
                    _activeAnchorFromAnchorTree = obj.ActiveAnchorFromAnchorTree;

                    // Clearing the lists runs the setter cascade. A null family list nulls the
                    // family selection, which nulls the sizes and any selected size, which in turn
                    // nulls the materials and the selected material. The material setter then
                    // broadcasts a null additional-property collection chosen by the old
                    // _selectedAnchorSize or _selectedAnchorFamily, since both still hold the
                    // earlier anchor at this point.
                    InsertFamilyTypes = null;
                    InsertMaterialTypes = null;
                    InsertSizes = null;
                    _selectedAnchorFamily = null;

                    // Enable rules by anchor group. Group 1 is enabled only with connection style
                    // ID 2, and group 2 always. Group 3 needs style 2 and a family outside 20, 36,
                    // 37, 38 and 72; those families are accepted by OnSelectedAnchorReceived
                    // instead. Any other group keeps the previous IsEnabled. Example: group 3,
                    // style 2, family 36 gives false.
                    if (obj.AnchorGroupID == 1)
                    {
                        IsEnabled = obj.ConnectionStyleId == 2;
                    }
                    else if (obj.AnchorGroupID == 2)
                    {
                        IsEnabled = true;
                    }
                    else if (obj.AnchorGroupID == 3)
                    {
                        IsEnabled = obj.ConnectionStyleId == 2 && obj.SelectedAnchorSize.AnchorFamilyID != 20 && obj.SelectedAnchorSize.AnchorFamilyID != 36 && obj.SelectedAnchorSize.AnchorFamilyID != 37 && obj.SelectedAnchorSize.AnchorFamilyID != 38 && obj.SelectedAnchorSize.AnchorFamilyID != 72;
                    }

                    if (this.IsEnabled)
                    {
                        // Only an enabled panel stores the new anchor size. When disabled,
                        // _selectedAnchorSize keeps its earlier value.
                        _selectedAnchorSize = obj.SelectedAnchorSize;
                        LoadInsertFamilyTypes(_selectedAnchorSize);
                    }
                    else
                    {
                        // Assigning null again still raises change notification and re-runs the
                        // null cascade, because this setter notifies whether or not the reference
                        // changed.
                        InsertFamilyTypes = null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in OnConnectionStyleReceived. ", ex);
                }
                finally
                {
                    // Cleared in finally so the tree anchor applies only to the cascade run by
                    // this message, even when loading fails.
                    _isSetActiveAnchorFromAnchorTree = false;
                    _activeAnchorFromAnchorTree = null;
                }
            }
        }

        /// <summary>
        /// OnpreviousSelectedInsertSize
        /// </summary>
        private void OnpreviousSelectedInsertSize(InsertSize obj)
        {
            // Read by the SelectedInsertFamilyType setter, which looks up the new size list by
            // DisplayNominalDiameter.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                previousSelectedInsertSize = obj;
            }
        }

        /// <summary>
        /// OnpreviousSelectedInsertFamilyType
        /// </summary>
        private void OnpreviousSelectedInsertFamilyType(InsertFamilyType obj)
        {
            // Read by the InsertFamilyTypes setter, which looks up the new list by
            // InsertFamilyName, ignoring case.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                previousSelectedInsertFamilyType = obj;
            }
        }

        /// <summary>
        /// OnpreviousSelectedInsertMaterialType
        /// </summary>
        private void OnpreviousSelectedInsertMaterialType(InsertMaterialType obj)
        {
            // Read by LoadInsertMaterialTypes, which matches ProductMaterial ignoring case. The
            // SelectedInsertSize setter also overwrites it from the slab's current material.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
            {
                previousSelectedInsertMaterialType = obj;
            }
        }

        /// <summary>
        /// OnBaseMaterialChangedCommand
        /// </summary>
        public ICommand OnBaseMaterialChangedCommand { get; set; }

        /// <summary>
        /// OpenPopUpCommand
        /// </summary>
        public ICommand OpenPopUpCommand { get; set; }

        /// <summary>
        /// CloseButtonCommand
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }

        /// <summary>
        /// LoadCommands to Init Commands for View
        /// </summary>
        private void LoadCommands()
        {
            // All three commands can always execute. The open and close commands both toggle
            // IsPopUpOpen rather than setting a fixed value.
            Logger.DebugAsync("Initializing commands for InsertSelectorCBP", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            OpenPopUpCommand = CreateCommand(
            execute: () => { SetIsPopUpOpen(); },
            canExecute: () => true,
            commandName: "OpenPopUpCommand"
            );

            CloseButtonCommand = CreateCommand(
            execute: () => { OnCloseButtonClick(); },
            canExecute: () => true,
            commandName: "CloseButtonCommand"
            );

            OnBaseMaterialChangedCommand = CreateCommand(
            execute: () => { OnBaseMaterialChanged(); },
            canExecute: () => true,
            commandName: "OnBaseMaterialChangedCommand"
            );

            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// OnBaseMaterialChanged Method
        /// </summary>
        private void OnBaseMaterialChanged()
        {
            Logger.DebugAsync("Base material changed");
            // Recalculates only when an anchor size is selected with a through connection and a
            // material is selected. The matching additional properties must also exist:
            // cast-in-place anchor properties for group 3, mechanical anchor properties for group
            // 1. Group 2 never recalculates here. Nor does a cast-in-place family chosen through
            // OnSelectedAnchorReceived, since that handler leaves _selectedAnchorSize null.
            if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == 3 && SelectedInsertMaterialType != null &&
                _selectedAnchorSize.ConnectionStyleID == (int)ConnectionStyles.ThroughConnection &&
                _selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
            {
                Logger.DebugAsync("Calculating RectangularSlab for Cast In Place Anchors");
                RectangularSlab.Instance.CalculateRectangularSlab();
            }
            else if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == 1 && SelectedInsertMaterialType != null &&
                     _selectedAnchorSize.ConnectionStyleID == (int)ConnectionStyles.ThroughConnection &&
                     _selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
            {
                Logger.DebugAsync("Calculating RectangularSlab for Mechanical Anchors");
                RectangularSlab.Instance.CalculateRectangularSlab();
            }
        }

        /// <summary>
        /// SetIsPopUpOpen Method
        /// </summary>
        private void SetIsPopUpOpen()
        {
            Logger.DebugAsync("Setting IsPopUpOpen");
            IsPopUpOpen = !IsPopUpOpen;
        }

        /// <summary>
        /// CloseButtonClick Method
        /// </summary>
        private void OnCloseButtonClick()
        {
            Logger.DebugAsync("Closing popup");
            // Toggles the flag exactly as SetIsPopUpOpen does.
            IsPopUpOpen = !IsPopUpOpen;
        }

        #region LoadInsertMaterialTypes
        /// <summary>
        /// LoadInsertMaterialTypes Method
        /// </summary>
        private void LoadInsertMaterialTypes()
        {
            // Outside a language reload the material is chosen in this order. First, an
            // anchor-tree match by MaterialSteelID, then by grade or material name. Otherwise the
            // remembered ProductMaterial, then the first entry, and finally an override by the
            // tree anchor's MaterialID. Each assignment runs the SelectedInsertMaterialType
            // setter, which may load and broadcast additional properties.
            Logger.DebugAsync("Loading Insert Material Types");

            // Without a selected size, the else branch clears both the list and the selection.
            if (SelectedInsertSize != null)
            {
                // Check if the selected anchor family is Cast In Place Bolt
                if (IsCastInPlaceBolt(_selectedAnchorFamily) == true)
                {
                    Logger.DebugAsync("Loading Insert Material Types for Cast In Place Bolt");
                    // Cast-in-place materials are keyed by insert family, original diameter, and
                    // the anchor family's group and family IDs.
                    InsertMaterialTypes = InsertMaterialType.LoadAllInsertMaterialTypeForCIPB(SelectedInsertSize.InsertFamilyId,
                        SelectedInsertSize.OriginalDiameter, _selectedAnchorFamily.AnchorGroupId, _selectedAnchorFamily.AnchorFamilyID);
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
                {
                    Logger.DebugAsync("Loading Insert Material Types for CBP");
                    // A missing anchor material is passed as specification ID 0. Method 1 is used
                    // when the slab has no method selected yet, as when loading sizes.
                    InsertMaterialTypes = InsertMaterialType.LoadAllInsertMaterialTypeForCBP(SelectedInsertSize.InsertFamilyId,
                        SelectedInsertSize.OriginalDiameter, _selectedAnchorSize, RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod?.Value ?? 1,
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial == null ? 0 : RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial.SpecificationID);
                }
                else
                {
                    // Any other preset gets no material list. The logged count is then 0, and the
                    // checks below select nothing.
                    InsertMaterialTypes = null;
                }
                Logger.DebugAsync($"Loaded {InsertMaterialTypes?.Count ?? 0} Insert Material Types");

                // Repeats the InsertMaterialTypes setter's step. When the current MaterialSteelID
                // is missing from the new list, that step leaves the selection null. This second
                // pass then uses the first entry's ID, so the first entry is chosen.
                if (isLangChange && InsertMaterialTypes != null && InsertMaterialTypes.Count > 0)
                {
                    Logger.DebugAsync("Setting SelectedInsertMaterialType");
                    SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == (SelectedInsertMaterialType != null ?
                        SelectedInsertMaterialType.MaterialSteelID : InsertMaterialTypes[0].MaterialSteelID));
                    Logger.DebugAsync($"SelectedInsertMaterialType set: {(SelectedInsertMaterialType != null ? "Success" : "Null")}");
                }

                if (!isLangChange)
                {
                    Logger.DebugAsync("Not a language change, proceeding with material type selection");
                    if (InsertMaterialTypes != null && InsertMaterialTypes.Count > 0)
                    {
                        Logger.DebugAsync($"InsertMaterialTypes available. Count: {InsertMaterialTypes.Count}");

                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            // The tree anchor is used only for group 2, group 1 with a through
                            // connection, or group 3 in families 20, 36, 37, 38 or 72. Any other
                            // tree anchor falls through to the remembered and first-entry rules
                            // below.
                            if (_activeAnchorFromAnchorTree.AnchorGroupId == 2 ||
                                (_activeAnchorFromAnchorTree.AnchorGroupId == 1 && _activeAnchorFromAnchorTree.ConnectionStyleId == (int)ConnectionStyles.ThroughConnection) ||
                                (_activeAnchorFromAnchorTree.AnchorGroupId == 3 && (_activeAnchorFromAnchorTree.AnchorFamilyId == 20 ||
                                _activeAnchorFromAnchorTree.AnchorFamilyId == 36 ||
                                _activeAnchorFromAnchorTree.AnchorFamilyId == 37 ||
                                _activeAnchorFromAnchorTree.AnchorFamilyId == 38 ||
                                _activeAnchorFromAnchorTree.AnchorFamilyId == 72)))
                            {
                                Logger.DebugAsync($"Setting active anchor from anchor tree. AnchorGroupId: {_activeAnchorFromAnchorTree.AnchorGroupId}, ConnectionStyleId: {_activeAnchorFromAnchorTree.ConnectionStyleId}, AnchorFamilyId: {_activeAnchorFromAnchorTree.AnchorFamilyId}");
                                // The tree anchor's MaterialID is matched against MaterialSteelID
                                // first. If that fails, MaterialGrade is compared, ignoring case,
                                // against the tree anchor's MaterialGrade or Material; for
                                // example, a tree grade "X1" matches an entry graded "x1". The
                                // return skips every later rule, so the selection may stay null.
                                SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == _activeAnchorFromAnchorTree.MaterialID);
                                Logger.DebugAsync($"SelectedInsertMaterialType by MaterialSteelID: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialGrade : "Not found")}");

                                if (SelectedInsertMaterialType == null)
                                {
                                    SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialGrade?.ToLower() == _activeAnchorFromAnchorTree.MaterialGrade.ToLower()
                                    || x.MaterialGrade?.ToLower() == _activeAnchorFromAnchorTree.Material.ToLower());
                                    Logger.DebugAsync($"SelectedInsertMaterialType by MaterialGrade: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialGrade : "Not found")}");
                                }
                                return;
                            }
                        }

                        Logger.DebugAsync("Not setting active anchor from anchor tree");
                        // Matches on ProductMaterial, ignoring case, so an equivalent material in
                        // the new size's list is kept even though it is a different object.
                        if (previousSelectedInsertMaterialType != null)
                        {
                            Logger.DebugAsync($"Previous SelectedInsertMaterialType available: {previousSelectedInsertMaterialType.ProductMaterial}");
                            var prevInsMatType = previousSelectedInsertMaterialType.ProductMaterial.ToLower();
                            SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.ProductMaterial.ToLower() == prevInsMatType);
                            Logger.DebugAsync($"SelectedInsertMaterialType by previous ProductMaterial: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.ProductMaterial : "Not found")}");
                        }

                        // Only a null selection falls back to the first entry; a material picked
                        // above is kept.
                        if (SelectedInsertMaterialType == null)
                        {
                            SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault();
                            Logger.DebugAsync($"SelectedInsertMaterialType set to first available: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialGrade : "None available")}");
                        }

                        // This runs after the fallback and replaces it only when an entry has the
                        // tree anchor's MaterialID.
                        if (_activeAnchorFromAnchorTree != null)
                        {
                            // A tree anchor reaches this point only when it failed the group and
                            // family check above, since a passing one returns early, or when
                            // _isSetActiveAnchorFromAnchorTree is false.
                            Logger.DebugAsync($"Active anchor from anchor tree available. MaterialID: {_activeAnchorFromAnchorTree.MaterialID}");
                            var treeMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == _activeAnchorFromAnchorTree.MaterialID);
                            if (treeMaterialType != null)
                            {
                                SelectedInsertMaterialType = treeMaterialType;
                            }
                            Logger.DebugAsync($"SelectedInsertMaterialType by active anchor MaterialID: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialGrade : "Not found")}");
                        }
                    }
                    else
                    {
                        Logger.DebugAsync("InsertMaterialTypes is null or empty");
                    }

                }
                else
                {
                    Logger.DebugAsync("Language change detected, skipping material type selection");
                }


            }
            else
            {
                // Clearing the selection here runs the material setter with null, which broadcasts
                // a null additional-property collection for the current anchor type.
                InsertMaterialTypes = null;
                SelectedInsertMaterialType = null;
            }
        }
        #endregion

        #region LoadInsertFamilyTypes
        /// <summary>
        /// Method to Load InsertFamilyTypes
        /// </summary>

        private void LoadInsertFamilyTypes(AnchorSize selectedAnchorSize)
        {
            // Assigning the result runs the InsertFamilyTypes setter, so the whole family, size
            // and material cascade executes inside this try. A failure anywhere in it is logged
            // and reported with the localized loading-error message box.
            // LoadInsertFamilyTypesForCBP catches its own errors, so its failures arrive here as
            // an empty list, not an exception.
            Logger.DebugAsync("Loading Insert Family Types");

            try
            {
                InsertFamilyTypes = LoadInsertFamilyTypesForCBP(selectedAnchorSize);
                Logger.DebugAsync($"Loaded {InsertFamilyTypes?.Count ?? 0} Insert Family Types");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error loading Insert Family Types: {ex.Message}");
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCBP()", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Maps the repository rows for the anchor size's group to InsertFamilyType items, with
        /// names localized for the current culture. Groups 1, 2 and 3 each query a different view
        /// type with the same arguments: family, group, type ID, display size and culture. Any
        /// other group, a null result or an exception gives an empty collection. A null anchor size
        /// also fails inside the try and yields an empty one.
        /// </summary>
        private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForCBP(AnchorSize selectedAnchorSize)
        {
            // Resolved here when the constructor skipped resolution in design mode.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            Logger.DebugAsync("Loading Insert Family Types for CBP");
            // Starts empty so that every failure path returns a bindable collection rather than
            // null.
            ObservableCollection<InsertFamilyType> insertFamilyTypeCollection = new ObservableCollection<InsertFamilyType>();

            try
            {
                if (selectedAnchorSize.AnchorGroupId == 1)
                {
                    var mechanicalAnchor = _anchorRepository.LoadInsertFamilyTypesForCBP<LoadInsertFamilyTypesForCBPMechanicalView>
                    (selectedAnchorSize.AnchorFamilyID,
                       selectedAnchorSize.AnchorGroupId,
                       selectedAnchorSize.AnchorTypeID,
                       selectedAnchorSize.AnchorDisplaySize,
                       Shared.Globals.Default.CurrentCulture);

                    if (mechanicalAnchor != null)
                    {
                        // Each row keeps only its InsertFamilyId and the InsertFamilyName
                        // localized for CurrentCulture.
                        insertFamilyTypeCollection = new ObservableCollection<InsertFamilyType>(
                        mechanicalAnchor.Select(item => new InsertFamilyType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == 2)
                {
                    var adhesiveAnchor = _anchorRepository.LoadInsertFamilyTypesForCBP<LoadInsertFamilyTypesForCBPAdhesiveView>(
                       selectedAnchorSize.AnchorFamilyID,
                       selectedAnchorSize.AnchorGroupId,
                       selectedAnchorSize.AnchorTypeID,
                       selectedAnchorSize.AnchorDisplaySize,
                       Shared.Globals.Default.CurrentCulture
                   );

                    if (adhesiveAnchor != null)
                    {
                        insertFamilyTypeCollection = new ObservableCollection<InsertFamilyType>(
                        adhesiveAnchor.Select(item => new InsertFamilyType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == 3)
                {
                    var castInPlaceBolt = _anchorRepository.LoadInsertFamilyTypesForCBP<LoadInsertFamilyTypesForCBPCastInPlaceView>
                   (selectedAnchorSize.AnchorFamilyID,
                       selectedAnchorSize.AnchorGroupId,
                       selectedAnchorSize.AnchorTypeID,
                       selectedAnchorSize.AnchorDisplaySize,
                       Shared.Globals.Default.CurrentCulture);

                    if (castInPlaceBolt != null)
                    {
                        insertFamilyTypeCollection = new ObservableCollection<InsertFamilyType>(
                        castInPlaceBolt.Select(item => new InsertFamilyType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyTypeCollection;
                    }
                    Logger.DebugAsync("DataSet is not usable for Insert Family Types");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCBP()", ex);
            }
            return insertFamilyTypeCollection;
        }

        /// <summary>
        /// Same error handling as LoadInsertFamilyTypes, with the cast-in-place loader. The setter
        /// cascade also runs inside this try, so its failures show the loading-error message box.
        /// </summary>
        private void LoadInsertFamilyTypesForCastInPlaceBolt(AnchorFamily anchorFamily)
        {
            try
            {
                InsertFamilyTypes = LoadInsertFamilyTypesForCIPB(anchorFamily);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCIPB()", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }


        /// <summary>
        /// Acts only for group 3. Families 20, 36, 37 and 38 query one view type, and family 72
        /// another. Unlike the CBP loader, no display size is passed. Any other group or family, a
        /// null result or an exception gives an empty collection.
        /// </summary>
        private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForCIPB(AnchorFamily anchorFamily)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<InsertFamilyType> insertFamilyTypeCollection = new ObservableCollection<InsertFamilyType>();

            try
            {
                if (anchorFamily.AnchorGroupId == 3)
                {
                    if (anchorFamily.AnchorFamilyID == 20 ||
                    anchorFamily.AnchorFamilyID == 36 ||
                    anchorFamily.AnchorFamilyID == 37 ||
                    anchorFamily.AnchorFamilyID == 38)
                    {
                        var castInPlaceBoltType = _anchorRepository.LoadInsertFamilyTypesForCIPB<LoadInsertFamilyTypesForCIPBCastInPlaceBoltView>
                           (anchorFamily.AnchorFamilyID,
                            anchorFamily.AnchorGroupId,
                            anchorFamily.AnchorTypeID,
                            Shared.Globals.Default.CurrentCulture);
                        if (castInPlaceBoltType != null)
                        {
                            insertFamilyTypeCollection = new ObservableCollection<InsertFamilyType>(
                            castInPlaceBoltType.Select(item => new InsertFamilyType()
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "InsertFamilyName")
                            }));
                        }
                        else
                        {
                            return insertFamilyTypeCollection;
                        }
                    }
                    else if (anchorFamily.AnchorFamilyID == 72)
                    {
                        var castInPlaceBoltType = _anchorRepository.LoadInsertFamilyTypesForCIPB<LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView>
                       (anchorFamily.AnchorFamilyID,
                        anchorFamily.AnchorGroupId,
                        anchorFamily.AnchorTypeID,
                        Shared.Globals.Default.CurrentCulture);
                        if (castInPlaceBoltType != null)
                        {
                            insertFamilyTypeCollection = new ObservableCollection<InsertFamilyType>(
                            castInPlaceBoltType.Select(item => new InsertFamilyType()
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "InsertFamilyName")
                            }));
                        }
                        else
                        {
                            return insertFamilyTypeCollection;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCIPB()", ex);
            }

            return insertFamilyTypeCollection;
        }

        /// <summary>
        /// Method to Load Values
        /// </summary>
        private void LoadValues()
        {
            // Only logs; no lists are filled until a message arrives.
            Logger.DebugAsync("Loading values");
        }

        /// <summary>
        /// Property to store the Visibility
        /// </summary>
        public Enum isInsertAvailable
        {
            get => _isInsertAvailable;

            set
            {
                // The guard only skips a redundant assignment; RaisePropertyChanged still runs on
                // every set. Every setter in this class works this way except InsertSizes and
                // SelectedInsertSize.
                if (value != _isInsertAvailable)
                {
                    _isInsertAvailable = value;
                }

                RaisePropertyChanged("isInsertAvailable");
            }
        }

        /// <summary>
        /// Property to store the check state
        /// </summary>
        public bool IsEnabled
        {
            // Set by the two anchor handlers and checked by OnLanguageReload before any reload.
            get => _isEnabled;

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
        /// Property to store the PopUp state
        /// </summary>
        public bool IsPopUpOpen
        {
            get => _isPopUpOpen;

            set
            {
                // Toggled by both popup commands, and forced to false whenever a material is
                // selected outside a language reload.
                _isPopUpOpen = value;
                RaisePropertyChanged("IsPopUpOpen");
            }
        }

        /// <summary>
        /// RebarType
        /// </summary>
        public PIRTypes RebarType
        {
            get => _rebarType;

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
        /// Method to store the InsertFamilyTypes
        /// </summary>
        public ObservableCollection<InsertFamilyType> InsertFamilyTypes
        {
            get => _insertFamilyTypes;

            set
            {
                if (value != _insertFamilyTypes)
                {
                    _insertFamilyTypes = value;
                }

                // During a language reload, and only if a family was already selected, the
                // selection is replaced by the entry with the same InsertFamilyId. It becomes null
                // if the reloaded list lacks that ID.
                if (isLangChange && _insertFamilyTypes != null && _insertFamilyTypes.Count > 0 && SelectedInsertFamilyType != null)
                {
                    SelectedInsertFamilyType = _insertFamilyTypes
                        .Where(a => a.InsertFamilyId == (SelectedInsertFamilyType != null ? SelectedInsertFamilyType.InsertFamilyId : 1))
                        .Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged("InsertFamilyTypes");

                // Outside a language reload, an anchor-tree activation selects by InsertFamilyId
                // and returns even if nothing matched. Otherwise the remembered family is matched
                // by name. An empty or null list clears the selection, which also clears sizes and
                // materials.
                if (!isLangChange)
                {
                    if (InsertFamilyTypes != null && InsertFamilyTypes.Count() > 0)
                    {
                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault(x => x.InsertFamilyId == _activeAnchorFromAnchorTree.InsertFamilyId);
                            return;
                        }
                        else
                        {
                            if (previousSelectedInsertFamilyType != null)
                            {
                                //Set the same insert family type as before.
                                SelectedInsertFamilyType = InsertFamilyTypes
                                .FirstOrDefault(a => a.InsertFamilyName.ToLower() == previousSelectedInsertFamilyType.InsertFamilyName.ToLower());
                            }
                        }
                        // Only a null selection falls back to the first entry. A selection that
                        // survived the earlier steps, including one held before this list arrived,
                        // is kept.
                        if (SelectedInsertFamilyType == null)
                        {
                            SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault();
                            return;
                        }
                    }
                    else
                    {
                        SelectedInsertFamilyType = null;
                    }

                }
            }
        }

        /// <summary>
        /// Property to store the InsertFamilyType
        /// </summary>
        public InsertFamilyType SelectedInsertFamilyType
        {
            get => _selectedInsertFamilyType;

            set
            {
                // Every assignment, even of the same object, pushes the value to the slab and,
                // outside a language reload, reloads the size list. The equality guard covers only
                // the field.
                Logger.DebugAsync("Setting SelectedInsertFamilyType: " + (value?.InsertFamilyName ?? "null"));
                if (value != _selectedInsertFamilyType)
                {
                    _selectedInsertFamilyType = value;
                }
                RaisePropertyChanged("SelectedInsertFamilyType");

                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
                {
                    // Written to the slab before the size list reloads, so the slab already holds
                    // the new family when the size and material setters push their own values.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType = value;
                }

                if (!isLangChange)
                {
                    Logger.DebugAsync("Not a language change, proceeding with material type selection");
                    if (value != null)
                    {
                        // Check if the selected anchor family is Cast In Place Bolt
                        if (IsCastInPlaceBolt(_selectedAnchorFamily) == true)
                        {
                            Logger.DebugAsync("Loading InsertSizes for Cast In Place Bolts.");
                            // Sizes are sorted by NominalDiameter before selection, so the
                            // first-entry fallback picks the smallest. Example: nominal diameters
                            // 12, 8 and 10 load as 8, 10, 12, and a null selection then becomes 8.
                            InsertSizes = ExtensionMethods.ToObservableCollection(InsertSize.LoadAllInsertInsertSizesForCIPB(value.InsertFamilyId, _selectedAnchorFamily.AnchorFamilyID, _selectedAnchorFamily.AnchorGroupId).OrderBy(T => T.NominalDiameter));
                            if (_isSetActiveAnchorFromAnchorTree)
                            {
                                Logger.DebugAsync("Setting SelectedInsertSize value.");
                                // The tree anchor is matched on display diameter against
                                // AnchorDisplaySize. The return keeps a null result instead of
                                // falling back.
                                SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == _activeAnchorFromAnchorTree.AnchorDisplaySize);
                                Logger.DebugAsync("SelectedInsertSize : " + (SelectedInsertSize != null ? "Valid" : "Not found"));
                                return;
                            }
                            else
                            {
                                Logger.DebugAsync("Setting Active Anchor not from Anchor Tree.");

                                if (previousSelectedInsertSize != null)
                                {
                                    Logger.DebugAsync("Setting SelectedInsertSize value.");
                                    // The remembered size is matched by DisplayNominalDiameter,
                                    // not by reference. If that diameter is absent, the selection
                                    // becomes null.
                                    SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == previousSelectedInsertSize.DisplayNominalDiameter);
                                    Logger.DebugAsync("SelectedInsertSize : " + (SelectedInsertSize != null ? "Valid" : "Not found"));
                                }


                            }
                            // A null selection here falls back to the first, smallest, size.
                            if (SelectedInsertSize == null)
                            {
                                SelectedInsertSize = InsertSizes.FirstOrDefault();
                                Logger.DebugAsync("Setting SelectedInsertSize value successfully.");
                            }
                        }
                        else
                        {
                            // Method 1 is used when the slab has no method selected, the same
                            // default as in LoadInsertMaterialTypes. This branch reads
                            // _selectedAnchorSize, which OnConnectionStyleReceived sets before
                            // loading families.
                            int methodVal = 1;
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod != null)
                            {
                                methodVal = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value;
                            }
                            Logger.DebugAsync("Loading InsertSizes not for Cast In Place Bolts.");
                            InsertSizes = ExtensionMethods.ToObservableCollection(InsertSize.LoadAllInsertInsertSizesForCBP(
                                value.InsertFamilyId, _selectedAnchorSize.AnchorFamilyID, _selectedAnchorSize, methodVal).OrderBy(T => T.NominalDiameter));
                            Logger.DebugAsync($"Loaded InsertSizes {InsertSizes?.Count}");
                            // Condition to check if the _selectedAnchorFamily is passed from anchor tree:
                            if (_isSetActiveAnchorFromAnchorTree)
                            {
                                // Only group 2 or group 1 through-connection tree anchors are
                                // matched here. Other tree anchors fall through to the remembered
                                // size and first-entry rules.
                                if (_activeAnchorFromAnchorTree.AnchorGroupId == 2 ||
                                    (_activeAnchorFromAnchorTree.AnchorGroupId == 1 && _activeAnchorFromAnchorTree.ConnectionStyleId == (int)ConnectionStyles.ThroughConnection))
                                {
                                    Logger.DebugAsync("Setting SelectedInsertSize value.");
                                    SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == _activeAnchorFromAnchorTree.AnchorDisplaySize);
                                    Logger.DebugAsync("SelectedInsertSize : " + (SelectedInsertSize != null ? "Valid" : "Not found"));
                                    return;
                                }
                            }
                            if (previousSelectedInsertSize != null)
                            {
                                Logger.DebugAsync("Setting SelectedInsertSize value.");
                                SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == previousSelectedInsertSize.DisplayNominalDiameter);
                                Logger.DebugAsync("SelectedInsertSize : " + (SelectedInsertSize != null ? "Valid" : "Not found"));
                            }

                            if (SelectedInsertSize == null)
                            {
                                SelectedInsertSize = InsertSizes.FirstOrDefault();
                                Logger.DebugAsync("Setting SelectedInsertSize value successfully.");
                            }


                        }
                    }
                    else
                    {
                        // A null family clears the size list and selection. If a size was
                        // selected, the size setter then clears the materials too.
                        InsertSizes = null;
                        SelectedInsertSize = null;
                    }
                }

            }
        }
        /// <summary>
        /// True only for group 3 families 20, 36, 37, 38 and 72. The null check is on the parameter
        /// while the tests read _selectedAnchorFamily; every call in this class passes
        /// _selectedAnchorFamily, so both refer to the same object.
        /// </summary>
        private bool IsCastInPlaceBolt(AnchorFamily selectedAnchorFamily)
        {
            if (selectedAnchorFamily == null) return false;

            if (_selectedAnchorFamily.AnchorGroupId == 3)
            {
                if (_selectedAnchorFamily.AnchorFamilyID == 20 ||
                _selectedAnchorFamily.AnchorFamilyID == 36 ||
                _selectedAnchorFamily.AnchorFamilyID == 37 ||
                _selectedAnchorFamily.AnchorFamilyID == 38 ||
                _selectedAnchorFamily.AnchorFamilyID == 72)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Method to store the InsertMaterialTypes
        /// </summary>
        public ObservableCollection<InsertMaterialType> InsertMaterialTypes
        {
            get => _insertMaterialtypes;

            set
            {
                if (value != _insertMaterialtypes)
                {
                    _insertMaterialtypes = value;
                }

                // During a language reload the selection is replaced by the entry with the same
                // MaterialSteelID. When nothing was selected, the first entry's ID is used; when
                // the current ID is missing, the result is null. Outside a reload, selection is
                // left to LoadInsertMaterialTypes.
                if (isLangChange && _insertMaterialtypes != null && _insertMaterialtypes.Count > 0)
                {
                    SelectedInsertMaterialType = _insertMaterialtypes.FirstOrDefault(x => x.MaterialSteelID == (SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialSteelID : _insertMaterialtypes[0].MaterialSteelID));
                }

                RaisePropertyChanged("InsertMaterialTypes");
            }
        }

        /// <summary>
        /// Method to store the InsertMaterialType
        /// </summary>
        public InsertMaterialType SelectedInsertMaterialType
        {
            get => _selectedInsertMaterialType;

            set
            {
                // Every set, even of the same object, pushes the value to the slab and updates the
                // remembered Hnom. Outside a language reload it also closes the popup and reloads
                // additional properties. The if-else runs at most one branch: adhesive when
                // _selectedAnchorSize is group 2, otherwise cast-in-place when
                // _selectedAnchorFamily qualifies.
                Logger.DebugAsync("Setting SelectedInsertMaterialType: " + (value?.MaterialGrade ?? "null"));
                if (value != _selectedInsertMaterialType)
                {
                    _selectedInsertMaterialType = value;
                }
                RaisePropertyChanged("SelectedInsertMaterialType");

                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF) 
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertMaterialType = value;
                }

                // The slab's current Hnom is remembered and broadcast only for user-driven
                // changes. An anchor-tree activation nulls the remembered value instead. With no
                // Hnom and no activation, the value is left as it is.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom != null && !_isSetActiveAnchorFromAnchorTree)
                {
                    previousSelectedHnom = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom;
                    Messenger.Default.Send(previousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");

                }
                else if (_isSetActiveAnchorFromAnchorTree)
                {
                    previousSelectedHnom = null;
                }

                if (!isLangChange)
                {
                    IsPopUpOpen = false;
                    if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == 2)
                    {
                        if (value != null)
                        {
                            // Passes ToCurrentDesignUnit when it differs from
                            // TempCurrentDesignUnit, and 0 otherwise. Both calls read the slab's
                            // SelectedHoleCondition and SelectedMethod through Value, and write
                            // into SelectedInsertSize.
                            if(Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit) // for Report CurrentUnitSystem changes
                            {
                                SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors = InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(_selectedAnchorSize,
                                SelectedInsertSize, SelectedInsertMaterialType,
                                SelectedInsertFamilyType,
                                Convert.ToInt32(RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value),
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value,
                                Globals.Default.ToCurrentDesignUnit);
                            }
                            else
                            {
                                SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors = InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(_selectedAnchorSize,
                                SelectedInsertSize, SelectedInsertMaterialType,
                                SelectedInsertFamilyType,
                                Convert.ToInt32(RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value),
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value,
                                0);
                            }

                            // A HoleConditionWarning without text is sent first. If the loaded
                            // list is null or empty, several things follow. The warning is sent
                            // again with localized text, the slab result is emptied through
                            // EmptyNVI, and the slab is broadcast as "CBPCalculationCompleted".
                            // Finally a message box is shown under lockObj.
                            Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("HoleConditionWarning"));

                            if (SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors == null ||
                                SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count == 0)
                            {
                                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("HoleConditionWarning", LocalizedText.HoleConditionWarning));
                                RectangularSlab.Instance._rectangularSlabBusinessObject.result?.EmptyNVI();
                                Messenger.Default.Send(RectangularSlab.Instance._rectangularSlabBusinessObject, "CBPCalculationCompleted");
                                lock (lockObj)
                                {
                                    WPFMessageBox.Show(LocalizedText.ZalleVo,
                                                              LocalizedText.HoleConditionWarning, WPFMessageBoxButtons.OK);
                                }
                            }
                            //For design tab
                            if (!_isSetActiveAnchorFromAnchorTree) RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree = false;
                            // Outside an anchor-tree activation, the slab's selected anchor is
                            // first marked as not set from the tree. The list is then broadcast
                            // without a key, even when null or empty.
                            Messenger.Default.Send(SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors);
                            return;
                        }
                        else
                        {
                            // A null material broadcasts a null collection typed for adhesive
                            // additional properties.
                            Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>(null);
                            return;
                        }
                    }
                    else if (_selectedAnchorFamily != null && _selectedAnchorFamily.AnchorGroupId == 3)
                    {
                        if (_selectedAnchorFamily.AnchorFamilyID == 20 ||
                               _selectedAnchorFamily.AnchorFamilyID == 36 ||
                               _selectedAnchorFamily.AnchorFamilyID == 37 ||
                               _selectedAnchorFamily.AnchorFamilyID == 38 ||
                               _selectedAnchorFamily.AnchorFamilyID == 72)
                        {
                            if (value != null)
                            {
                                // Cast-in-place additional properties are loaded from the family,
                                // size, material and insert family type alone; no unit or slab
                                // values are passed.
                                SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts =
                                        InsertSize.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(_selectedAnchorFamily,
                                       SelectedInsertSize,
                                       SelectedInsertMaterialType,
                                       SelectedInsertFamilyType);
                                //For design tab
                                if (!_isSetActiveAnchorFromAnchorTree) RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree = false;
                                Messenger.Default.Send(SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts);
                                return;
                            }
                            else
                            {
                                // A null material broadcasts a null collection typed for
                                // cast-in-place additional properties.
                                Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>>(null);
                                return;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Method to store the SelectedInsertIndex
        /// </summary>
        public int SelectedInsertIndex
        {
            get
            {
                return _selectedInsertIndex;
            }

            set
            {
                if (value != _selectedInsertIndex)
                {
                    _selectedInsertIndex = value;
                }

                RaisePropertyChanged("SelectedInsertIndex");
            }
        }

        /// <summary>
        /// Method to store the InsertSize
        /// </summary>
        public ObservableCollection<InsertSize> InsertSizes
        {
            get => _insertSize;

            set
            {
                // Everything here, including notification, runs only when the reference changes;
                // assigning the same collection does nothing. During a language reload the
                // selection is re-matched by DisplayNominalDiameter. When no size was selected,
                // the first entry's diameter is used.
                if (_insertSize != value)
                {
                    _insertSize = value;
                    if (isLangChange && _insertSize != null && _insertSize.Count > 0)
                    {
                        SelectedInsertSize = _insertSize.FirstOrDefault(x => x.DisplayNominalDiameter == (SelectedInsertSize != null ? SelectedInsertSize.DisplayNominalDiameter : _insertSize[0].DisplayNominalDiameter));
                    }
                    RaisePropertyChanged("InsertSizes");
                }
            }
        }

        /// <summary>
        /// Method to store the SelectInsertSize
        /// </summary>
        public InsertSize SelectedInsertSize
        {
            get => _selectedInsertSize;

            set
            {
                Logger.DebugAsync("Setting SelectedInsertSize: " + (value?.DisplayNominalDiameter ?? "null"));
                // All work happens only when the size actually changes, so re-assigning the
                // current size does not reload the materials.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;

                    RaisePropertyChanged("SelectedInsertSize");

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBeam || Globals.Default.SelectedDesignPreset == DesignPresets.PAF)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize = value;
                    }

                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom != null && !_isSetActiveAnchorFromAnchorTree)
                    {
                        previousSelectedHnom = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom;
                        Messenger.Default.Send(previousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");
                    }
                    else if (_isSetActiveAnchorFromAnchorTree)
                    {
                        previousSelectedHnom = null;
                    }

                    // The slab's current material is taken as the remembered material before
                    // LoadInsertMaterialTypes replaces it. The new size's list can then be
                    // re-matched on ProductMaterial. Anchor-tree activations skip this step.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertMaterialType != null && !_isSetActiveAnchorFromAnchorTree)
                    {
                        previousSelectedInsertMaterialType = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertMaterialType;
                    }
                    if (!isLangChange)
                    {
                        // Outside a reload, a non-null size loads its materials, and a null size
                        // clears the material list and selection.
                        if (value != null)
                        {
                            //Load InsertMaterialTypes
                            LoadInsertMaterialTypes();
                        }
                        else
                        {
                            InsertMaterialTypes = null;
                            SelectedInsertMaterialType = null;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Method to store the SelectedIndexInsertMaterial
        /// </summary>
        public int SelectedIndexInsertMaterial
        {
            get
            {
                return _selectedIndexInsertMaterial;
            }

            set
            {
                _selectedIndexInsertMaterial = value;
                RaisePropertyChanged("SelectedIndexInsertMaterial");
            }
        }

        /// <summary>
        /// Method to store the SelectedIndexInsertFamilyType
        /// </summary>
        public int SelectedIndexInsertFamilyType
        {
            get
            {
                return _selectedIndexInsertFamilyType;
            }

            set
            {
                if (value != _selectedIndexInsertFamilyType)
                {
                    _selectedIndexInsertFamilyType = value;
                }

                RaisePropertyChanged("SelectedIndexInsertFamilyType");
            }
        }

        #endregion

        #region IRaisePropertyChanged
        /// <summary>
        /// Property to Check if Property is Changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to RaiseProperty Changed
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Raises this class's own PropertyChanged event. Listeners receive every notification
            // from the setters above, including repeated ones for unchanged values.
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
