/*
 * Drives the insert selector shown for anchors in the masonry (CMU wall) design preset. Messenger
 * handlers receive a connection style, a cast-in-place bolt family, additional insert properties
 * or earlier selections, and then start a chain of property setters. Setting InsertFamilyTypes
 * picks a family, the family setter loads and picks a size, the size setter loads and picks a
 * material, and the material setter loads additional properties and broadcasts them. At each step
 * the pick comes from the anchor tree, then from a remembered earlier selection, and otherwise the
 * first item. The isLangChange and _isSetActiveAnchorFromAnchorTree flags change that chain and
 * are reset in finally blocks once it has run. Each chosen value is also written into the shared
 * MasonryCMUWall business object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BusinessObjects.BusinessObjects;
using DevExpress.Xpo;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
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
using AnchorSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSize;

using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor
{
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;
    /// <summary>
    /// View model behind the masonry insert selector control. It raises PropertyChanged itself
    /// through RaisePropertyChanged, and it logs through the Logger inherited from
    /// LoggingViewModelBase.
    /// </summary>
    public class userControlInsertSelectorMasonryViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Anchor size taken from the last connection style message. The non cast-in-place loaders
        /// and the material setter read it. OnSelectedAnchorReceived sets it to null, so only one
        /// of this and _selectedAnchorFamily drives loading at a time.
        /// </summary>
        public AnchorSize _selectedAnchorSize { get; set; }
        /// <summary>
        /// Family set only by OnSelectedAnchorReceived and cleared by connection style messages.
        /// IsCastInPlaceBolt reads it to choose between the two loading paths, so it must be
        /// assigned before any loader runs.
        /// </summary>
        public AnchorFamily _selectedAnchorFamily { get; set; }

        /// <summary>
        /// True only while a message handler runs its synchronous setter chain. Each handler's
        /// finally block resets it, so a later user selection never takes the anchor tree branches.
        /// </summary>
        public bool _isSetActiveAnchorFromAnchorTree { get; set; }
        /// <summary>
        /// Anchor whose family ID, display size and material the setters match while the flag above
        /// is true. Handlers null it in finally together with the flag.
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize _activeAnchorFromAnchorTree { get; set; }
        #region Private Fields

        /// <summary>
        /// Set only inside OnLanguageReload. While true, the collection setters keep the current
        /// selections by ID instead of running the default selection chain, and the downstream
        /// loads are skipped.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// Resolved in the constructor. Both family loaders resolve it again when it is still null,
        /// which covers an instance built in design mode.
        /// </summary>
        IAnchorRepository _anchorRepository;

        /// <summary>
        /// Last Hnom read from the business object, sent on under the
        /// "PreviousSelectedHnomForRectangularSlab" token whenever a size or material is chosen
        /// outside an anchor tree selection.
        /// </summary>
        public BusinessLogic.BusinessObjects.Masonry.Hnom previousSelectedHnom { get; set; }

        /// <summary>
        /// Remembered material. LoadInsertMaterialTypes reselects it by a case-insensitive
        /// ProductMaterial match after a reload.
        /// </summary>
        public InsertMaterialType previousSelectedInsertMaterialType { get; set; }

        /// <summary>
        /// Remembered size. The family setter reselects it by DisplayNominalDiameter after the
        /// sizes are reloaded.
        /// </summary>
        public InsertSize previousSelectedInsertSize { get; set; }

        /// <summary>
        /// Remembered family. InsertFamilyTypes reuses it only when its InsertFamilyId equals
        /// SelectedPrevFamilyTypeId on the business object.
        /// </summary>
        public InsertFamilyType previousSelectedInsertFamilyType { get; set; }

        /// <summary>
        /// Typed as Enum. The handlers store Visibility.Visible or Visibility.Collapsed in it to
        /// show or hide the selector.
        /// </summary>
        private Enum _isInsertAvailable;
        private bool _isEnabled;
        private bool _isPopUpOpen;
        private PIRTypes _rebarType;
        private ObservableCollection<InsertFamilyType> _insertFamilyTypes;
        private InsertFamilyType _selectedInsertFamilyType;
        private ObservableCollection<InsertMaterialType> _insertMaterialtypes;
        private InsertMaterialType _selectedInsertMaterialType;
        /// <summary>
        /// The three index fields back plain bindable properties and no logic in this class reads
        /// them.
        /// </summary>
        private int _selectedInsertIndex;
        private ObservableCollection<InsertSize> _insertSize;
        private InsertSize _selectedInsertSize;
        private int _selectedIndexInsertMaterial;
        private int _selectedIndexInsertFamilyType;
        private static readonly object lockObj = new();
        private static readonly object lockObject = new();

        #endregion

        #region Constructor

        /// <summary>
        /// Resolves the repository and registers the messenger handlers. It skips both in the
        /// designer, so a design-time instance has no commands and receives no messages.
        /// </summary>
        public userControlInsertSelectorMasonryViewModel(IApplicationLogger logger) : base(logger)
        {
            // A fresh DependencyObject is only used to ask the designer whether it is active.
            // Returning here leaves _anchorRepository null.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                Logger.DebugAsync("In Design Mode, returning");
                return;
            }

            // GetRequiredService is called here, before any handler is registered, so a message
            // can never reach a loader that has no repository.
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();

            // LoadValues only logs. LoadCommands must run before the view binds, because the
            // command properties are null until it does.
            LoadCommands();
            LoadValues();

            // Register messenger events
            Logger.DebugAsync("Registering Messenger events");
            // An Unregister with the same key, and with the same token where one is used, comes
            // before each Register.
            Messenger.Default.Unregister("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModel");
            Messenger.Default.Register<ConnectionStyle>("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModel", OnConnectionStyleReceived);

            // The two additional-property registrations share the "SelectedHnom" token but use
            // different keys and payload types.
            Messenger.Default.Unregister("SelectedAdditionalPropertyForAdhesiveAnchor", "SelectedHnom");
            Messenger.Default.Register<InsertSizeAdditionalPropertiesForAdhesiveAnchors>("SelectedAdditionalPropertyForAdhesiveAnchor", OnSelectedAdditionalPropertyForAdhesiveAnchor, "SelectedHnom");

            Messenger.Default.Unregister("SelectedAnchorForCastInPlaceBolt", "CastInPlaceBoltSelected");
            // Cast-in-place bolt families come in through a separate key from connection styles
            // and are handled by OnSelectedAnchorReceived.
            Messenger.Default.Register<AnchorFamily>("SelectedAnchorForCastInPlaceBolt", OnSelectedAnchorReceived, "CastInPlaceBoltSelected");

            Messenger.Default.Unregister("SelectedAdditionalPropertyForCastInPlaceBolt", "SelectedHnom");
            Messenger.Default.Register<InsertSizeAdditionalPropertiesForCastInPlaceBolt>("SelectedAdditionalPropertyForCastInPlaceBolt", OnSelectedAdditionalPropertyForCastInPlaceBolt, "SelectedHnom");

            Messenger.Default.Unregister("ChangeLanguageCBPInsertsRegister", "OnLanguageChange");
            // Language changes arrive as a bool. OnLanguageReload acts only when it is true.
            Messenger.Default.Register<bool>("ChangeLanguageCBPInsertsRegister", OnLanguageReload, "OnLanguageChange");

            Messenger.Default.Unregister("PreviousSelectedInsertSizeForRectangularSlabFlagReceived", "PreviousSelectedInsertSizeForRectangularSlab");
            // The three "PreviousSelected…" registrations let other controls pass back earlier
            // selections, which the setter chain then prefers over the first item.
            Messenger.Default.Register<InsertSize>("PreviousSelectedInsertSizeForRectangularSlabFlagReceived", OnpreviousSelectedInsertSize, "PreviousSelectedInsertSizeForRectangularSlab");

            Messenger.Default.Unregister("PreviousSelectedInsertFamilyTypeForRectangularSlabFlagReceived", "PreviousSelectedInsertFamilyTypeForRectangularSlab");
            Messenger.Default.Register<InsertFamilyType>("PreviousSelectedInsertFamilyTypeForRectangularSlabFlagReceived", OnpreviousSelectedInsertFamilyType, "PreviousSelectedInsertFamilyTypeForRectangularSlab");

            Messenger.Default.Unregister("PreviousSelectedInsertMaterialTypeForRectangularSlabFlagReceived", "PreviousSelectedInsertMaterialTypeForRectangularSlab");
            Messenger.Default.Register<InsertMaterialType>("PreviousSelectedInsertMaterialTypeForRectangularSlabFlagReceived", OnpreviousSelectedInsertMaterialType, "PreviousSelectedInsertMaterialTypeForRectangularSlab");

            logger.InfoAsync("userControlInsertSelectorMasonryViewModel initialized");
        }

        /// <summary>
        /// Reloads the family and material lists in the new culture and keeps the current
        /// selections. It acts only under the Residential_EmbedPlate preset and only while the
        /// selector is enabled.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate && IsEnabled)
            {
                // The flag has to be set before the reload. The collection setters then match the
                // existing selections by ID instead of picking defaults and cascading further.
                isLangChange = isLang;

                if (isLangChange)
                {
                    try
                    {
                        // The cast-in-place family takes precedence. Otherwise the families are
                        // reloaded for the anchor size from the last connection style.
                        if (IsCastInPlaceBolt(_selectedAnchorFamily))
                        {
                            LoadInsertFamilyTypesForCastInPlaceBolt(_selectedAnchorFamily);
                        }
                        else
                        {
                            LoadInsertFamilyTypes(_selectedAnchorSize);
                        }
                        // Materials are reloaded directly because the lang-change path does not
                        // cascade from size to material. Sizes are not reloaded here.
                        LoadInsertMaterialTypes();
                    }
                    finally
                    {
                        // Resetting in finally keeps a failed reload from leaving every later
                        // setter stuck in lang-change mode.
                        isLangChange = false;
                    }
                }
            }
        }

        /// <summary>
        /// Turns on the insert path for one of five bolt family IDs and loads their insert
        /// families. Any other family hides the selector. It acts only under the
        /// Residential_EmbedPlate preset.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorFamily obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
            {
                // IsCastInPlaceBolt checks the same five IDs but also requires AnchorGroupId 3
                // before the later loaders treat the family as cast-in-place.
                if (obj.AnchorFamilyID == 20 || obj.AnchorFamilyID == 36 || obj.AnchorFamilyID == 37 || obj.AnchorFamilyID == 38 || obj.AnchorFamilyID == 72)
                {
                    try
                    {
                        // The tree flag and the active anchor are copied before loading so that
                        // the whole setter chain started below can match against them.
                        _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveFromAnchorTree;
                        _activeAnchorFromAnchorTree = obj.ActiveAnchor;
                        IsEnabled = true;
                        // It is assigned before loading because IsCastInPlaceBolt, the size loader
                        // and the material loader all read this field.
                        _selectedAnchorFamily = obj;
                        // Clearing the size keeps the material setter from taking its
                        // AnchorGroupId 2 branch for a stale connection style.
                        _selectedAnchorSize = null;
                        // Runs the full chain synchronously: families, then family, then sizes,
                        // then size, then materials, then material, then a broadcast of the
                        // additional properties.
                        LoadInsertFamilyTypesForCastInPlaceBolt(obj);

                        isInsertAvailable = Visibility.Visible;
                    }
                    finally
                    {
                        // The flags are cleared in finally, so only this chain can see the anchor
                        // tree values, even when loading throws.
                        _isSetActiveAnchorFromAnchorTree = false;
                        _activeAnchorFromAnchorTree = null;
                    }
                }
                else
                {
                    // Clearing the family makes IsCastInPlaceBolt false for later reloads. The
                    // current lists stay as they are.
                    _selectedAnchorFamily = null;
                    isInsertAvailable = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Handles the InsertSize Additional Properties for Cast In Place Bolt from the CIPB Selector user control.
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectedAdditionalPropertyForCastInPlaceBolt(InsertSizeAdditionalPropertiesForCastInPlaceBolt obj)
        {
            // The report value is reset before the preset check, so this reset happens under every
            // preset.
            Globals.Default.Hnom_US_Report = 0;
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
            {
                // Without a selected size there is nothing to attach the properties to, and no
                // calculation runs.
                if (this.SelectedInsertSize != null)
                {
                    try
                    {
                        // The received properties are stored on the size object. CanCalculate is
                        // then enabled just before the CMU wall is recalculated, so the
                        // calculation sees the new values.
                        this.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = obj;

                        // Calculate CMUWall
                        MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;
                        MasonryCMUWall.Instance.CalculateCMUWall();
                    }
                    catch (Exception ex)
                    {
                        // Errors from storing the properties or from the calculation are logged
                        // and not rethrown, so the messenger dispatch carries on.
                        Logger.ErrorAsync("Error occured in OnSelectedAdditionalPropertyForCastInPlaceBolt():", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the InsertSize Additional Properties for Adhesive Anchor from the Adhesive selector user control.
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectedAdditionalPropertyForAdhesiveAnchor(InsertSizeAdditionalPropertiesForAdhesiveAnchors obj)
        {
            // Same as the cast-in-place handler but for adhesive properties. It only stores and
            // recalculates, and it does not reset Hnom_US_Report.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
            {
                if (this.SelectedInsertSize != null)
                {
                    try
                    {
                        // The properties are stored on SelectedInsertSize, so a later size change
                        // leaves them on the old size object.
                        this.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = obj;

                        // Calculate CMUWall
                        MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;
                        MasonryCMUWall.Instance.CalculateCMUWall();
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in OnSelectedAdditionalPropertyForAdhesiveAnchor():", ex);
                    }
                }
            }
        }
        
        /// <summary>
        /// Decides from the connection style whether the insert path applies, then either loads
        /// insert families for the new anchor size or clears all insert state.
        /// </summary>
        private void OnConnectionStyleReceived(ConnectionStyle obj)
        {
            // The report value is reset before the preset check, as in the cast-in-place handler.
            Globals.Default.Hnom_US_Report = 0;
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
            {
                try
                {
                    // The tree values are captured before the family load so the chain it starts
                    // can match the tree's family, size and material.
                    _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveAnchorFromAnchorTree;
                    _activeAnchorFromAnchorTree = obj.ActiveAnchorFromAnchorTree;
                    // Clearing the family sends IsCastInPlaceBolt, and so every loader in the
                    // chain, down the connection-style path.
                    _selectedAnchorFamily = null;
                    this._selectedAnchorSize = obj.SelectedAnchorSize;
                    // IsEnabled is assigned before loading. OnLanguageReload later checks it to
                    // decide whether a reload is allowed.
                    IsEnabled = IsInsertPathEnabled(obj.AnchorGroupID, obj.ConnectionStyleId, _selectedAnchorSize);

                    if (IsEnabled)
                    {
                        // The setter chain picks family, size and material in turn; see
                        // InsertFamilyTypes.
                        LoadInsertFamilyTypes(_selectedAnchorSize);
                    }
                    else
                    {
                        // A disabled path wipes the lists, the remembered selections and the
                        // business object's insert fields, so no stale insert data feeds the
                        // calculation.
                        ClearMasonryInsertState();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the chain is only logged. IsEnabled keeps the value
                    // already assigned.
                    Logger.ErrorAsync("Error in OnConnectionStyleReceived. ", ex);
                }
                finally
                {
                    // Always reset flag at the end, even if an exception occurs
                    _isSetActiveAnchorFromAnchorTree = false;
                    _activeAnchorFromAnchorTree = null;
                }
            }
        }

        /// <summary>
        /// Stores a size sent back by another control, so a later reload can reselect it. Loading a
        /// new design clears it.
        /// </summary>
        private void OnpreviousSelectedInsertSize(InsertSize obj)
        {
            // Note: This stores the Insert Size since this is loaded when Insert Selector user control is loaded
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate && Globals.Default.IsNewDesignLoad == false)
            {
                // A null size is ignored here, while the family and material handlers do store
                // null.
                if (obj is not null)
                    this.previousSelectedInsertSize = obj;
            }
            else if (Globals.Default.IsNewDesignLoad)
            {
                // This branch runs under any preset whenever a new design is loading.
                this.previousSelectedInsertSize = null;
            }
        }

        /// <summary>
        /// Stores the family sent back by another control, including null, under the same preset
        /// and new-design rules as the size handler.
        /// </summary>
        private void OnpreviousSelectedInsertFamilyType(InsertFamilyType obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate && Globals.Default.IsNewDesignLoad == false)
            {
                this.previousSelectedInsertFamilyType = obj;
            }
            else if (Globals.Default.IsNewDesignLoad)
            {
                this.previousSelectedInsertFamilyType = null;
            }
        }

        /// <summary>
        /// Same rules for the material. A new design load also clears the business object's
        /// material.
        /// </summary>
        private void OnpreviousSelectedInsertMaterialType(InsertMaterialType obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate && Globals.Default.IsNewDesignLoad == false)
            {
                previousSelectedInsertMaterialType = obj;
            }
            else if (Globals.Default.IsNewDesignLoad)
            {
                // Clearing the business object too means the size setter cannot copy the old
                // material back into previousSelectedInsertMaterialType.
                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertMaterialType = null;
                this.previousSelectedInsertMaterialType = null;
            }
        }

        #endregion

        #region Public Properties
        public ICommand OnBaseMaterialChangedCommand { get; set; }
        public ICommand OpenPopUpCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even an equal one, and the other
        /// simple properties below do the same.
        /// </summary>
        public Enum isInsertAvailable
        {
            get => _isInsertAvailable;
            set
            {
                if (value != _isInsertAvailable)
                {
                    _isInsertAvailable = value;
                }
                RaisePropertyChanged("isInsertAvailable");
            }
        }
        /// <summary>
        /// Set by the handlers from IsInsertPathEnabled or for a cast-in-place family. It also
        /// gates OnLanguageReload.
        /// </summary>
        public bool IsEnabled
        {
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
        /// Both popup commands toggle this. Picking a material outside a language change also
        /// closes the popup.
        /// </summary>
        public bool IsPopUpOpen
        {
            get => _isPopUpOpen;

            set
            {
                _isPopUpOpen = value;
                RaisePropertyChanged("IsPopUpOpen");
            }
        }

        public PIRTypes RebarType
        {
            get { return _rebarType; }
            set
            {
                if (value != _rebarType) { _rebarType = value; }
                RaisePropertyChanged("RebarType");
            }
        }

        /// <summary>
        /// Assigning a family list starts the selection chain. During a language change the current
        /// family is only matched by ID in the new list. Otherwise a family is picked from the
        /// anchor tree, the remembered family, or the first item, and the assignment cascades into
        /// sizes and materials.
        /// </summary>
        public ObservableCollection<InsertFamilyType> InsertFamilyTypes
        {
            get
            {
                return _insertFamilyTypes;
            }
            set
            {
                if (_insertFamilyTypes != value)
                {
                    _insertFamilyTypes = value;
                }

                // Example: a current family with InsertFamilyId 4 and a reloaded list whose item 4
                // has a localized name leaves item 4 selected. If 4 is missing, the selection
                // becomes null.
                if (isLangChange && _insertFamilyTypes != null && _insertFamilyTypes.Count > 0 && SelectedInsertFamilyType != null)
                {
                    SelectedInsertFamilyType = _insertFamilyTypes.Where(a => a.InsertFamilyId == (SelectedInsertFamilyType?.InsertFamilyId ?? 1)).Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged("InsertFamilyTypes");

                // Select the first value by default
                if (!isLangChange)
                {
                    // An empty or null list clears the family, which in turn clears sizes and
                    // materials through the setters.
                    if (InsertFamilyTypes != null && InsertFamilyTypes.Count() > 0)
                    {
                        // A tree selection matches by InsertFamilyId and returns straight away, so
                        // the remembered family and the first-item fallback are skipped even when
                        // no item matches.
                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            // Select value from anchor tree
                            SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault(x => x.InsertFamilyId == _activeAnchorFromAnchorTree.InsertFamilyId);
                            return;
                        }
                        else if (previousSelectedInsertFamilyType is not null && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPrevFamilyTypeId == previousSelectedInsertFamilyType.InsertFamilyId)
                        {
                            // Select the previous value by default
                            SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault(a => a.InsertFamilyName.ToLower() == previousSelectedInsertFamilyType.InsertFamilyName.ToLower());
                        }

                        // If the remembered family was checked first, it was reused only when its
                        // ID equalled the business object's SelectedPrevFamilyTypeId, and it was
                        // matched by case-insensitive name. This step fills in the first family
                        // when nothing matched.
                        if (SelectedInsertFamilyType == null)
                        {
                            SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault();
                        }
                    }
                    else
                    {
                        // Clearing the selection here cascades: the family setter nulls the sizes
                        // and size, and the size setter nulls the materials.
                        SelectedInsertFamilyType = null;
                    }
                }
            }
        }

        /// <summary>
        /// Storing a family mirrors it to the business object and, outside a language change,
        /// reloads the sizes for it and picks one. A null family clears sizes and the selected
        /// size. Each assignment reloads, even one equal to the current value.
        /// </summary>
        public InsertFamilyType SelectedInsertFamilyType
        {
            get
            {
                return _selectedInsertFamilyType;
            }
            set
            {
                Logger.DebugAsync($"Setting SelectedInsertFamilyType: {value?.InsertFamilyName ?? "null"}");

                if (value != _selectedInsertFamilyType)
                {
                    _selectedInsertFamilyType = value;
                }
                RaisePropertyChanged("SelectedInsertFamilyType");

                // The business object's SelectedInsertFamilyType receives every value, null
                // included. SelectedPrevFamilyTypeId changes only for a non-null family, so it
                // keeps the last real ID for the InsertFamilyTypes check.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType = value;

                    if (value != null)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPrevFamilyTypeId = value.InsertFamilyId;
                    }
                }

                // During a language change the family is only relabeled. The sizes and their
                // selection stay as they are.
                if (!isLangChange)
                {
                    Logger.DebugAsync("Not a language change, proceeding with material type selection");

                    if (value != null)
                    {
                        if (IsCastInPlaceBolt(_selectedAnchorFamily))
                        {
                            Logger.DebugAsync("Loading InsertSizes for Cast In Place Bolts.");
                            // Cast-in-place sizes are loaded by family, anchor family and group,
                            // sorted by NominalDiameter before being bound.
                            this.InsertSizes = InsertSize.LoadAllInsertInsertSizesForCIPB(value.InsertFamilyId, _selectedAnchorFamily.AnchorFamilyID, _selectedAnchorFamily.AnchorGroupId).OrderBy(T => T.NominalDiameter).ToObservableCollection();

                            if (_isSetActiveAnchorFromAnchorTree)
                            {
                                // Select the value from anchor tree
                                Logger.DebugAsync("Setting SelectedInsertSize value.");
                                // For a tree selection the size matching the tree anchor's display
                                // size is chosen and the method returns, so no fallback runs even
                                // if the match is null.
                                SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == _activeAnchorFromAnchorTree.AnchorDisplaySize);
                                Logger.DebugAsync($"SelectedInsertSize : {(SelectedInsertSize != null ? "Valid" : "Not found")}");
                                return;
                            }
                            else
                            {
                                // Select the previous inputs value by default
                                Logger.DebugAsync("Setting Active Anchor not from Anchor Tree.");

                                // Otherwise the size whose DisplayNominalDiameter equals the
                                // remembered size is reselected when there is one.
                                if (previousSelectedInsertSize is not null)
                                {
                                    Logger.DebugAsync("Setting SelectedInsertSize value.");
                                    this.SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == previousSelectedInsertSize.DisplayNominalDiameter);
                                    Logger.DebugAsync($"SelectedInsertSize : {(SelectedInsertSize != null ? "Valid" : "Not found")}");
                                }
                            }

                            // Select the first value by default
                            if (SelectedInsertSize == null)
                            {
                                // The first size is chosen only when the selection is still null
                                // at this point.
                                this.SelectedInsertSize = InsertSizes.FirstOrDefault();
                                Logger.DebugAsync("Setting SelectedInsertSize value successfully.");
                            }
                        }
                        else
                        {
                            // Method defaults to 1 when the business object has no SelectedMethod
                            // yet, and it is passed to the size loader.
                            int method = 1;

                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod is not null)
                            {
                                method = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value;
                            }

                            Logger.DebugAsync("Loading InsertSizes not for Cast In Place Bolts.");

                            // This branch sits inside the non cast-in-place path and needs
                            // _selectedAnchorSize, which only connection style messages set. The
                            // preset decides between the masonry and CBP size queries.
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
                            {
                                InsertSizes = InsertSize.LoadAllInsertInsertSizesForMasonry(value.InsertFamilyId, _selectedAnchorSize.AnchorFamilyID, _selectedAnchorSize, method).OrderBy(T => T.NominalDiameter).ToObservableCollection();
                            }
                            else
                            {
                                InsertSizes = InsertSize.LoadAllInsertInsertSizesForCBP(value.InsertFamilyId, _selectedAnchorSize.AnchorFamilyID, _selectedAnchorSize, method).OrderBy(T => T.NominalDiameter).ToObservableCollection();
                            }

                            Logger.DebugAsync($"Loaded InsertSizes {InsertSizes?.Count}");

                            // The tree size is used only for AnchorGroupId 2 or a mechanical
                            // anchor with insert support. Other tree anchors fall through to the
                            // remembered size and then the first item.
                            if (_isSetActiveAnchorFromAnchorTree)
                            {
                                // Select the value from anchor tree
                                if (_activeAnchorFromAnchorTree.AnchorGroupId == 2 || (this.IsMechanicalAnchorWithInsertSupport(_activeAnchorFromAnchorTree.AnchorGroupId, _activeAnchorFromAnchorTree.ConnectionStyleId)))
                                {
                                    Logger.DebugAsync("Setting SelectedInsertSize value.");
                                    SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == _activeAnchorFromAnchorTree.AnchorDisplaySize);
                                    Logger.DebugAsync($"SelectedInsertSize : {(SelectedInsertSize != null ? "Valid" : "Not found")}");
                                    return;
                                }
                            }

                            // Select the previous inputs value by default
                            if (previousSelectedInsertSize is not null)
                            {
                                Logger.DebugAsync("Setting SelectedInsertSize value.");
                                // Matching uses DisplayNominalDiameter rather than object
                                // identity, because the reloaded list holds new size objects.
                                this.SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == previousSelectedInsertSize.DisplayNominalDiameter);
                                Logger.DebugAsync($"SelectedInsertSize : {(SelectedInsertSize != null ? "Valid" : "Not found")}");
                            }

                            // Select the first value by default
                            if (SelectedInsertSize == null)
                            {
                                // Both branches pick the first sorted size, so the smallest
                                // NominalDiameter is the default.
                                if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
                                {
                                    this.SelectedInsertSize = InsertSizes.FirstOrDefault();
                                }
                                else
                                {
                                    this.SelectedInsertSize = InsertSizes.FirstOrDefault();
                                }

                                Logger.DebugAsync("Setting SelectedInsertSize value successfully.");
                            }
                        }
                    }
                    else
                    {
                        // Clearing the sizes and then the size makes the size setter null the
                        // materials as well.
                        InsertSizes = null;
                        SelectedInsertSize = null;
                    }
                }
            }
        }

        /// <summary>
        /// Treats the family as cast-in-place when it is in AnchorGroupId 3 and has one of five
        /// family IDs. The null check is on the argument, while the ID checks read
        /// _selectedAnchorFamily; every caller in this class passes that field.
        /// </summary>
        private bool IsCastInPlaceBolt(AnchorFamily selectedAnchorFamily)
        {
            if (selectedAnchorFamily == null) return false;

            if (_selectedAnchorFamily.AnchorGroupId == 3)
                if (_selectedAnchorFamily.AnchorFamilyID == 20 || _selectedAnchorFamily.AnchorFamilyID == 36 || _selectedAnchorFamily.AnchorFamilyID == 37 || _selectedAnchorFamily.AnchorFamilyID == 38 || _selectedAnchorFamily.AnchorFamilyID == 72)
                    return true;

            return false;
        }

        /// <summary>
        /// Stores a material list and, during a language change, reselects the current material by
        /// MaterialSteelID. With no current material it picks the first item's ID, which selects
        /// the first item.
        /// </summary>
        public ObservableCollection<InsertMaterialType> InsertMaterialTypes
        {
            get
            {
                return _insertMaterialtypes;
            }
            set
            {
                if (_insertMaterialtypes != value)
                {
                    _insertMaterialtypes = value;
                }

                if (isLangChange && _insertMaterialtypes != null && _insertMaterialtypes.Count > 0)
                {
                    SelectedInsertMaterialType = _insertMaterialtypes.FirstOrDefault(x => x.MaterialSteelID == (SelectedInsertMaterialType?.MaterialSteelID ?? _insertMaterialtypes[0].MaterialSteelID));
                }

                RaisePropertyChanged("InsertMaterialTypes");
            }
        }

        /// <summary>
        /// Stores the material, mirrors it and the current Hnom to the business object and to
        /// listeners, and outside a language change loads the additional properties for the chosen
        /// size and material.
        /// </summary>
        public InsertMaterialType SelectedInsertMaterialType
        {
            get
            {
                return _selectedInsertMaterialType;
            }
            set
            {
                Logger.DebugAsync($"Setting SelectedInsertMaterialType: {value?.MaterialGrade ?? "null"}");

                if (value != _selectedInsertMaterialType)
                {
                    _selectedInsertMaterialType = value;
                }
                RaisePropertyChanged("SelectedInsertMaterialType");

                // Only this preset writes the material to the business object. The size setter
                // later reads it back to remember the material.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertMaterialType = value;
                }
                // The current Hnom is remembered and broadcast only for user-driven picks. A tree
                // selection clears the remembered Hnom instead.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom is not null && !_isSetActiveAnchorFromAnchorTree)
                {
                    previousSelectedHnom = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom;
                    Messenger.Default.Send<BusinessLogic.BusinessObjects.Masonry.Hnom>(previousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");
                }
                else if (_isSetActiveAnchorFromAnchorTree)
                {
                    previousSelectedHnom = null;
                }

                if (!isLangChange)
                {
                    // Closing the popup is the first step of any non-language material change.
                    IsPopUpOpen = false;
                    // AnchorGroupId 2 takes the adhesive path. A cast-in-place family, for which
                    // _selectedAnchorSize is null, falls through to the next branch.
                    if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == 2)
                    {
                        if (value != null)
                        {
                            // The unit argument is ToCurrentDesignUnit when it differs from
                            // TempCurrentDesignUnit, and 0 otherwise.
                            // SelectedBoreholeMoistureLevel and SelectedMethod are read without a
                            // check, so both must be set before this path runs.
                            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                            {
                                this.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors = InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(_selectedAnchorSize, SelectedInsertSize, SelectedInsertMaterialType, SelectedInsertFamilyType, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedBoreholeMoistureLevel.Value, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value, Globals.Default.ToCurrentDesignUnit, MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting);
                            }
                            else
                            {
                                this.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors = InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(_selectedAnchorSize, SelectedInsertSize, SelectedInsertMaterialType, SelectedInsertFamilyType, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedBoreholeMoistureLevel.Value, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value, 0, MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting);
                            }

                            // A user pick marks the business object's anchor as no longer set from
                            // the anchor tree.
                            if (!_isSetActiveAnchorFromAnchorTree)
                            {
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree = false;
                            }

                            // The loaded properties are broadcast without a key so the adhesive
                            // property selector can show them.
                            Messenger.Default.Send(SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors);
                        }
                        else
                        {
                            // The cast gives Send a typed null, so listeners for that collection
                            // type receive a clear.
                            Messenger.Default.Send((ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>)null);
                        }
                    }
                    else if (_selectedAnchorFamily != null && _selectedAnchorFamily.AnchorGroupId == 3)
                    {
                        // This repeats the five family IDs of IsCastInPlaceBolt inside the group 3
                        // check, so the bolt properties load only for those families.
                        if (_selectedAnchorFamily.AnchorFamilyID == 20 || _selectedAnchorFamily.AnchorFamilyID == 36 || _selectedAnchorFamily.AnchorFamilyID == 37 || _selectedAnchorFamily.AnchorFamilyID == 38 || _selectedAnchorFamily.AnchorFamilyID == 72)
                        {
                            if (value != null)
                            {
                                // Bolt properties depend on the family, size, material and insert
                                // family, all of which the chain has already chosen.
                                this.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts = InsertSize.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(_selectedAnchorFamily, SelectedInsertSize, SelectedInsertMaterialType, SelectedInsertFamilyType);

                                if (!_isSetActiveAnchorFromAnchorTree)
                                {
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree = false;
                                }

                                // The list is broadcast without a key, or a typed null when the
                                // material was cleared.
                                Messenger.Default.Send(SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts);
                            }
                            else
                            {
                                Messenger.Default.Send((ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>)null);
                            }
                        }
                    }
                }
            }
        }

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
        /// The language-change reselection and the notification happen only when a different
        /// collection reference is assigned.
        /// </summary>
        public ObservableCollection<InsertSize> InsertSizes
        {
            get
            {
                return _insertSize;
            }
            set
            {
                if (_insertSize != value)
                {
                    _insertSize = value;
                    if (isLangChange && _insertSize != null && _insertSize.Count > 0)
                    {
                        // During a language change the size with the current
                        // DisplayNominalDiameter is kept. With no current size the first item's
                        // diameter picks the first item.
                        SelectedInsertSize = _insertSize.FirstOrDefault(x => x.DisplayNominalDiameter == (SelectedInsertSize?.DisplayNominalDiameter ?? _insertSize[0].DisplayNominalDiameter));
                    }
                    RaisePropertyChanged("InsertSizes");
                }
            }
        }

        /// <summary>
        /// Selecting a size updates the remembered size and the business object, re-broadcasts
        /// Hnom, remembers the material, and outside a language change reloads the materials.
        /// Nothing runs when the same size is assigned again.
        /// </summary>
        public InsertSize SelectedInsertSize
        {
            get
            {
                return _selectedInsertSize;
            }
            set
            {
                Logger.DebugAsync($"Setting SelectedInsertSize: {value?.DisplayNominalDiameter ?? "null"}");

                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    RaisePropertyChanged("SelectedInsertSize");

                    // A null memory takes the first value assigned. Under the preset, every later
                    // non-null size replaces it as well.
                    if (previousSelectedInsertSize is null)
                    {
                        this.previousSelectedInsertSize = value;
                    }

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize = value;
                        if (value != null && previousSelectedInsertSize != null)
                        {
                            if (value != previousSelectedInsertSize)
                            {
                                previousSelectedInsertSize = value;
                            }
                        }
                    }
                    // Same Hnom rule as in the material setter: remember and broadcast for user
                    // picks, clear for tree picks.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom is not null && !_isSetActiveAnchorFromAnchorTree)
                    {
                        previousSelectedHnom = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom;
                        Messenger.Default.Send<BusinessLogic.BusinessObjects.Masonry.Hnom>(previousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");
                    }
                    else if (_isSetActiveAnchorFromAnchorTree)
                    {
                        previousSelectedHnom = null;
                    }

                    // The business object's material is remembered only when it has a non-blank
                    // ProductMaterial and the pick is not from the tree. This keeps a material
                    // name available for the reselection in LoadInsertMaterialTypes.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertMaterialType != null && !string.IsNullOrWhiteSpace(MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertMaterialType.ProductMaterial) && !_isSetActiveAnchorFromAnchorTree)
                    {
                        previousSelectedInsertMaterialType = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertMaterialType;
                    }
                    else if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == 1)
                    {
                        // For AnchorGroupId 1 the remembered material is dropped when no usable
                        // material is present.
                        previousSelectedInsertMaterialType = null;
                    }

                    if (!isLangChange)
                    {
                        if (value != null)
                        {
                            // Materials depend on the chosen size's family and OriginalDiameter,
                            // so they are reloaded after each size change.
                            LoadInsertMaterialTypes();
                        }
                        else
                        {
                            // A null size clears the materials, and the material setter then
                            // broadcasts a typed null.
                            InsertMaterialTypes = null;
                            SelectedInsertMaterialType = null;
                        }
                    }
                }
            }
        }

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

        public int SelectedIndexInsertFamilyType
        {
            get => _selectedIndexInsertFamilyType;
            set
            {
                if (value != _selectedIndexInsertFamilyType) { _selectedIndexInsertFamilyType = value; }
                RaisePropertyChanged("SelectedIndexInsertFamilyType");
            }
        }
        #endregion

        #region Public Command Methods
        /// <summary>
        /// Builds the three commands through the base class CreateCommand. Each one can always
        /// execute.
        /// </summary>
        private void LoadCommands()
        {
            Logger.DebugAsync("Initializing commands for InsertSelectorCBP", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            // Opening and closing both just toggle IsPopUpOpen.
            OpenPopUpCommand = CreateCommand(() => SetIsPopUpOpen(), () => true, "OpenPopUpCommand");
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, "CloseButtonCommand");
            OnBaseMaterialChangedCommand = CreateCommand(() => OnBaseMaterialChanged(), () => true, "OnBaseMaterialChangedCommand");

            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// A mechanical anchor supports inserts only as AnchorGroupId 1 together with
        /// ConnectionStyleId 2.
        /// </summary>
        private bool IsMechanicalAnchorWithInsertSupport(int anchorGroupId, int connectionStyleId)
        {
            return anchorGroupId == 1 && connectionStyleId == 2;
        }

        /// <summary>
        /// Decides whether a connection style enables the insert selector. Examples: group 2 with
        /// any style gives true; group 1 with style 2 gives true; group 1 with style 1 gives false;
        /// group 3 with style 2 and family 50 gives true; the same with family 36 gives false.
        /// </summary>
        private bool IsInsertPathEnabled(int anchorGroupId, int connectionStyleId, AnchorSize selectedAnchorSize)
        {
            if (anchorGroupId == 2)
            {
                return true;
            }

            if (IsMechanicalAnchorWithInsertSupport(anchorGroupId, connectionStyleId))
            {
                return true;
            }

            // Group 3 needs style 2 and a size whose family is not one of the five cast-in-place
            // IDs, because those families come in through OnSelectedAnchorReceived instead.
            return anchorGroupId == 3 &&
                   connectionStyleId == 2 &&
                   selectedAnchorSize != null &&
                   selectedAnchorSize.AnchorFamilyID != 20 &&
                   selectedAnchorSize.AnchorFamilyID != 36 &&
                   selectedAnchorSize.AnchorFamilyID != 37 &&
                   selectedAnchorSize.AnchorFamilyID != 38 &&
                   selectedAnchorSize.AnchorFamilyID != 72;
        }

        /// <summary>
        /// Resets all insert state. The remembered values are cleared first so the setter chain
        /// below cannot reselect them.
        /// </summary>
        private void ClearMasonryInsertState()
        {
            previousSelectedInsertFamilyType = null;
            previousSelectedInsertSize = null;
            previousSelectedInsertMaterialType = null;
            previousSelectedHnom = null;

            // Nulling InsertFamilyTypes already cascades through the family and size setters. The
            // later assignments make sure every field ends up null.
            InsertFamilyTypes = null;
            InsertMaterialTypes = null;
            InsertSizes = null;
            SelectedInsertFamilyType = null;
            SelectedInsertMaterialType = null;
            SelectedInsertSize = null;

            // Outside this preset the business object's insert fields are left untouched.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
            {
                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType = null;
                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertMaterialType = null;
                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize = null;
            }
        }

        /// <summary>
        /// Recalculates the CMU wall after a base material change, but only when a material is
        /// chosen and the matching additional properties exist.
        /// </summary>
        private void OnBaseMaterialChanged()
        {
            Logger.DebugAsync("Base material changed");

            // The first branch needs AnchorGroupId 3, ConnectionStyleID 2 and cast-in-place
            // additional properties on the selected anchor size.
            if (_selectedAnchorSize != null && _selectedAnchorSize.AnchorGroupId == 3 && SelectedInsertMaterialType != null && _selectedAnchorSize.ConnectionStyleID == 2 && _selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
            {
                Logger.DebugAsync("Calculating RectangularSlab for Cast In Place Anchors");
                MasonryCMUWall.Instance.CalculateCMUWall();
            }
            else if (_selectedAnchorSize != null && IsMechanicalAnchorWithInsertSupport(_selectedAnchorSize.AnchorGroupId, _selectedAnchorSize.ConnectionStyleID) && SelectedInsertMaterialType != null && _selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
            {
                // The second branch needs a mechanical anchor with insert support and mechanical
                // additional properties. Any other state skips the calculation.
                Logger.DebugAsync("Calculating RectangularSlab for Mechanical Anchors");
                MasonryCMUWall.Instance.CalculateCMUWall();
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Flips the popup, so a second use closes it.
        /// </summary>
        private void SetIsPopUpOpen()
        {
            Logger.DebugAsync("Setting IsPopUpOpen");
            IsPopUpOpen = !IsPopUpOpen;
        }

        /// <summary>
        /// Behaves the same as the open command: it also flips the flag.
        /// </summary>
        private void OnCloseButtonClick()
        {
            Logger.DebugAsync("Closing popup");
            IsPopUpOpen = !IsPopUpOpen;
        }

        /// <summary>
        /// Loads the material list for the selected size and picks a material. During a language
        /// change it keeps the current material by MaterialSteelID. Otherwise it tries the tree
        /// anchor, the remembered ProductMaterial and the first item in turn, and a tree MaterialID
        /// can override the result. Without a size it clears both.
        /// </summary>
        private void LoadInsertMaterialTypes()
        {
            Logger.DebugAsync("Loading Insert Material Types");

            if (SelectedInsertSize is not null)
            {
                // If Insert selector user control is loaded due to selection of Cast In Place bolt
                if (IsCastInPlaceBolt(_selectedAnchorFamily))
                {
                    Logger.DebugAsync("Loading Insert Material Types for Cast In Place Bolt");
                    // Cast-in-place materials are queried by the size's family and
                    // OriginalDiameter plus the bolt family's group and ID.
                    InsertMaterialTypes = InsertMaterialType.LoadAllInsertMaterialTypeForCIPB(SelectedInsertSize.InsertFamilyId, SelectedInsertSize.OriginalDiameter, _selectedAnchorFamily.AnchorGroupId, _selectedAnchorFamily.AnchorFamilyID);
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.Residential_EmbedPlate)
                {
                    Logger.DebugAsync("Loading Insert Material Types for MasonryCMUWall");
                    // IsCalcallSetActive is set to true before the masonry query on this path
                    // only.
                    Globals.Default.IsCalcallSetActive = true;
                    // The method defaults to 1 and the specification ID to 0 when the business
                    // object has none.
                    InsertMaterialTypes = InsertMaterialType.LoadAllInsertMaterialTypeForCBP(SelectedInsertSize.InsertFamilyId, SelectedInsertSize.OriginalDiameter, _selectedAnchorSize, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod?.Value ?? 1, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorMaterial == null ? 0 : MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorMaterial.SpecificationID);
                }
                else
                {
                    // Under any other preset, without a cast-in-place family, the list is cleared.
                    InsertMaterialTypes = null;
                }

                Logger.DebugAsync($"Loaded {InsertMaterialTypes?.Count ?? 0} Insert Material Types");

                // If Language is changed, need to take the matching material
                if (isLangChange)
                {
                    if (InsertMaterialTypes != null && InsertMaterialTypes.Count > 0)
                    {
                        Logger.DebugAsync("Setting SelectedInsertMaterialType");
                        // This repeats the InsertMaterialTypes setter's ID match, so the current
                        // material is kept across cultures.
                        SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == (SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialSteelID : InsertMaterialTypes[0].MaterialSteelID));
                        Logger.DebugAsync($"SelectedInsertMaterialType set: {(SelectedInsertMaterialType != null ? "Success" : "Null")}");
                    }
                }

                if (!isLangChange)
                {
                    Logger.DebugAsync("Not a language change, proceeding with material type selection");

                    if (InsertMaterialTypes != null && InsertMaterialTypes.Count > 0)
                    {
                        Logger.DebugAsync($"InsertMaterialTypes available. Count: {InsertMaterialTypes.Count}");

                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            // The tree material is used for adhesive anchors, mechanical anchors
                            // with insert support, or group 3 with one of the five cast-in-place
                            // family IDs.
                            if (_activeAnchorFromAnchorTree.AnchorGroupId == 2 || this.IsMechanicalAnchorWithInsertSupport(_activeAnchorFromAnchorTree.AnchorGroupId, _activeAnchorFromAnchorTree.ConnectionStyleId) || (_activeAnchorFromAnchorTree.AnchorGroupId == 3 && (_activeAnchorFromAnchorTree.AnchorFamilyId == 20 || _activeAnchorFromAnchorTree.AnchorFamilyId == 36 || _activeAnchorFromAnchorTree.AnchorFamilyId == 37 || _activeAnchorFromAnchorTree.AnchorFamilyId == 38 || _activeAnchorFromAnchorTree.AnchorFamilyId == 72)))
                            {
                                Logger.DebugAsync($"Setting active anchor from anchor tree. AnchorGroupId: {_activeAnchorFromAnchorTree.AnchorGroupId}, ConnectionStyleId: {_activeAnchorFromAnchorTree.ConnectionStyleId}, AnchorFamilyId: {_activeAnchorFromAnchorTree.AnchorFamilyId}");

                                // MaterialSteelID is matched against the tree anchor's MaterialID
                                // first.
                                SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == _activeAnchorFromAnchorTree.MaterialID);

                                Logger.DebugAsync($"SelectedInsertMaterialType by MaterialSteelID: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialGrade : "Not found")}");

                                if (SelectedInsertMaterialType == null)
                                {
                                    // The fallback compares names case-insensitively against
                                    // either the tree anchor's MaterialGrade or its Material. It
                                    // reads both without a null check.
                                    SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialGrade?.ToLower() == _activeAnchorFromAnchorTree.MaterialGrade.ToLower() || x.MaterialGrade?.ToLower() == _activeAnchorFromAnchorTree.Material.ToLower());
                                    Logger.DebugAsync($"SelectedInsertMaterialType by MaterialGrade: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialGrade : "Not found")}");
                                }
                                // Returning skips the remembered-material and first-item steps, so
                                // a tree pick with no match leaves the material null.
                                return;
                            }
                        }

                        Logger.DebugAsync("Not setting active anchor from anchor tree");

                        if (previousSelectedInsertMaterialType is not null)
                        {
                            Logger.DebugAsync($"Previous SelectedInsertMaterialType available: {previousSelectedInsertMaterialType.ProductMaterial}");
                            // Matching by lowercased ProductMaterial lets a remembered material
                            // survive a reload in which the objects and IDs differ.
                            var lowercaseProductMaterial = previousSelectedInsertMaterialType.ProductMaterial?.ToLower();

                            if (!string.IsNullOrWhiteSpace(lowercaseProductMaterial))
                            {
                                SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.ProductMaterial) && x.ProductMaterial.ToLower() == lowercaseProductMaterial);
                                Logger.DebugAsync($"SelectedInsertMaterialType by previous ProductMaterial: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.ProductMaterial : "Not found")}");
                            }
                        }

                        if (SelectedInsertMaterialType == null)
                        {
                            // The first material is picked when nothing matched so far.
                            SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault();
                            Logger.DebugAsync($"SelectedInsertMaterialType set to first available: {(SelectedInsertMaterialType != null ? SelectedInsertMaterialType.MaterialGrade : "None available")}");
                        }

                        if (_activeAnchorFromAnchorTree is not null)
                        {
                            Logger.DebugAsync($"Active anchor from anchor tree available. MaterialID: {_activeAnchorFromAnchorTree.MaterialID}");
                            // Whenever a tree anchor is still set this overrides the earlier pick
                            // by MaterialID. When no item has that ID it yields null.
                            SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == _activeAnchorFromAnchorTree.MaterialID);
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
                // With no size the list and the selection are both cleared.
                InsertMaterialTypes = null;
                SelectedInsertMaterialType = null;
            }

        }

        /// <summary>
        /// Loads families for a connection-style anchor size and assigns them, which starts the
        /// setter chain. Exceptions from that chain reach this catch, are logged and are shown in a
        /// message box.
        /// </summary>
        private void LoadInsertFamilyTypes(AnchorSize selectedAnchorSize)
        {
            Logger.DebugAsync("Loading Insert Family Types");
            try
            {
                // The loader catches its own query errors and returns an empty list, which clears
                // the selections downstream.
                this.InsertFamilyTypes = LoadInsertFamilyTypesForCBP(selectedAnchorSize);

                Logger.DebugAsync($"Loaded {InsertFamilyTypes?.Count ?? 0} Insert Family Types");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading Insert Family Types: " + ex.Message);
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForMasonry()", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Queries the insert families for the size's AnchorGroupId and maps each row to an
        /// InsertFamilyType with a name localized to the current culture. A null data set, an
        /// unknown group or an exception returns an empty collection.
        /// </summary>
        private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForCBP(AnchorSize selectedAnchorSize)
        {
            // Resolved lazily because the constructor skips resolution in design mode.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            Logger.DebugAsync("Loading Insert Family Types for CBP");

            ObservableCollection<InsertFamilyType> insertFamilyType = new();
            try
            {
                // Group 1 reads the mechanical view through the CBP query. Groups 2 and 3 both
                // read the masonry adhesive view.
                if (selectedAnchorSize.AnchorGroupId == 1)
                {
                    // Mechanical
                    var dataSet = _anchorRepository.LoadInsertFamilyTypesForCBP<LoadInsertFamilyTypesForCBPMechanicalView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);

                    if (dataSet != null)
                    {
                        // Only InsertFamilyId and the localized InsertFamilyName are copied from
                        // each row.
                        insertFamilyType = new ObservableCollection<InsertFamilyType>(dataSet.Select(item => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang<LoadInsertFamilyTypesForCBPMechanicalView>(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyType;
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == 2)
                {
                    // Masonry Adhesive
                    var dataSet = _anchorRepository.LoadInsertFamilyTypesForMasonry<LoadInsertFamilyTypesForMasonryAdhesiveView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);

                    if (dataSet != null)
                    {
                        insertFamilyType = new ObservableCollection<InsertFamilyType>(dataSet.Select(item => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang<LoadInsertFamilyTypesForMasonryAdhesiveView>(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyType;
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == 3)
                {
                    // Group 3 reuses the masonry adhesive query and view, filtered by the size's
                    // family, type and display size.
                    var dataSet = _anchorRepository.LoadInsertFamilyTypesForMasonry<LoadInsertFamilyTypesForMasonryAdhesiveView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);

                    if (dataSet != null)
                    {
                        insertFamilyType = new ObservableCollection<InsertFamilyType>(dataSet.Select(item => new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = Utility.GetLocalizedNameOnLang<LoadInsertFamilyTypesForMasonryAdhesiveView>(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));
                    }
                    else
                    {
                        return insertFamilyType;
                    }

                    Logger.DebugAsync("DataSet is not usable for Insert Family Types");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCBP()", ex);
            }

            // Any other group returns the empty collection built at the start.
            return insertFamilyType;
        }

        /// <summary>
        /// Assigns the bolt families and so starts the setter chain. Exceptions from that chain are
        /// logged and shown in a message box.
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
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Loads families for a cast-in-place bolt family. Families 20, 36, 37 and 38 use one view
        /// and family 72 uses another, both only in AnchorGroupId 3. Anything else, a null data set
        /// or an exception gives an empty collection.
        /// </summary>
        private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForCIPB(AnchorFamily anchorFamily)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            ObservableCollection<InsertFamilyType> insertFamilyType = new();

            try
            {
                // for casting in place bolt, having separate method to load insert family types
                // Masonry Cast In Place Bolt
                if (anchorFamily.AnchorGroupId == 3)
                {
                    // Unlike the masonry query, this query passes no display size, only the
                    // family, group, type and culture.
                    if (anchorFamily.AnchorFamilyID == 20 || anchorFamily.AnchorFamilyID == 36 || anchorFamily.AnchorFamilyID == 37 || anchorFamily.AnchorFamilyID == 38)
                    {
                        var dataSet = _anchorRepository.LoadInsertFamilyTypesForCIPB<LoadInsertFamilyTypesForCIPBCastInPlaceBoltView>(anchorFamily.AnchorFamilyID, anchorFamily.AnchorGroupId, anchorFamily.AnchorTypeID, Globals.Default.CurrentCulture);

                        if (dataSet != null)
                        {
                            insertFamilyType = new ObservableCollection<InsertFamilyType>(dataSet.Select(item => new InsertFamilyType
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = Utility.GetLocalizedNameOnLang<LoadInsertFamilyTypesForCIPBCastInPlaceBoltView>(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                            }));
                        }
                        else
                        {
                            return insertFamilyType;
                        }
                    }
                }

                if (anchorFamily.AnchorGroupId == 3)
                {
                    // Family 72 is queried through its own view type.
                    if (anchorFamily.AnchorFamilyID == 72)
                    {
                        var dataSet = _anchorRepository.LoadInsertFamilyTypesForCIPB<LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView>(anchorFamily.AnchorFamilyID, anchorFamily.AnchorGroupId, anchorFamily.AnchorTypeID, Globals.Default.CurrentCulture);

                        if (dataSet != null)
                        {
                            insertFamilyType = new ObservableCollection<InsertFamilyType>(dataSet.Select(item => new InsertFamilyType
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = Utility.GetLocalizedNameOnLang<LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView>(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                            }));
                        }
                        else
                        {
                            return insertFamilyType;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCIPB()", ex);
            }

            // The result is empty when neither branch matched.
            return insertFamilyType;
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifies bindings. The null-conditional call does nothing when no handler is attached.
        /// </summary>
        void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion

        #region Private Methods
        /// <summary>
        /// Only writes a debug entry, and the constructor calls it after LoadCommands.
        /// </summary>
        private void LoadValues()
        {
            Logger.DebugAsync("Loading values");
        }
        #endregion
    }
}
