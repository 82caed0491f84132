/*
 * Backs the masonry anchor picker for the Block design preset. It loads anchor families from the
 * anchor repository for the current method, splits them into mechanical, adhesive and
 * cast-in-place lists plus a gallery grouped by anchor type name, and reacts to messenger messages
 * for method, hole condition, extra properties, anchor-tree picks, language and unit changes.
 * Picking an anchor runs a chain of setters: SelectedAnchor loads materials, the AnchorMaterials
 * setter picks a material, SelectedAnchorMaterial loads sizes, the AnchorSizes setter picks a
 * size, and SelectedAnchorSize loads and broadcasts extra properties. The isLangChange and
 * _isSetActiveFromAnchorTree flags change how each step restores earlier choices.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Messages.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Input;
using BusinessLogic_Hnom = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom;

using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using HoleCondition = DALRONO.TORMEREX.BusinessLogic.Models.HoleCondition;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor
{
    using AnchorGroup = DALRONO.TORMEREX.Shared.AnchorTypes;
    using AnchorConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Codes.ConnectionStyle;
    using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
    using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;
    using Image = System.Drawing.Image;
    /// <summary>
    /// View model for the masonry anchor selector.
    /// </summary>
    public class userControlAnchorSelectorViewModelMasonry : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false and is only read here. The SelectedAnchor setter runs its tail (combo
        /// visibility, material loading and the cast-in-place bolt message) only once this is true
        /// and no language reload is running. Until then, picking an anchor updates the business
        /// object but loads no materials or sizes.
        /// </summary>
        public bool _isInitialLoad = false;
        /// <summary>
        /// Read by the SelectedAnchor setter in the Block preset. When true, IsHnomSavedAfterSwitch
        /// from the CMU wall business object is copied into Globals._isSwitchedHnomFromSavedFile.
        /// When false, that global is set to false on every anchor change.
        /// </summary>
        public bool _isHnomFromSavedFile = false;
        /// <summary>
        /// True only inside OnLanguageReload. While it is set, the collection setters re-pick the
        /// item that matches the current selection by id or name instead of running the normal
        /// selection chain. The selection setters also skip their loading and messaging, so a
        /// language switch relabels the lists without resetting the user's choices.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// Static, so every instance shares one repository. The constructor overwrites it each
        /// time. Each loader except LoadProducts resolves it again through ServiceLocator when it
        /// finds it null.
        /// </summary>
        public static IAnchorRepository _anchorRepository;
        /// <summary>
        /// Filled by CloneAnchors with the result of ObjectCopier.Clone on ChemicalAnchors after
        /// each method or hole-condition reload.
        /// </summary>
        private ObservableCollection<AnchorFamily> _chemicalAnchorsClone;
        private ObservableCollection<AnchorFamily> _castInPlaceAnchorsClone;
        /// <summary>
        /// Hnom that the CMU wall business object held just before the last anchor change. The
        /// SelectedAnchor setter captures it and sends it on
        /// "PreviousSelectedHnomForRectangularSlab". It is not captured when the change comes from
        /// the anchor tree.
        /// </summary>
        public BusinessLogic_Hnom previousSelectedHnom { get; set; }
        public InsertSize previousSelectedInsertSize { get; set; }
        /// <summary>
        /// Material that the business object held before the last non-tree anchor change. The
        /// AnchorMaterials setter uses it as a fallback, matching it by English anchor type name
        /// when the current material is not in a newly loaded list.
        /// </summary>
        public AnchorMaterial previousSelectedAnchorMaterial { get; set; }
        /// <summary>
        /// Together with the insert family type and insert size, this holds the insert choice from
        /// before an anchor change. All three are captured and broadcast when the new anchor needs
        /// its size normalised. They are set to null and broadcast as null when it does not.
        /// </summary>
        public InsertMaterialType previousSelectedInsertMaterialType { get; set; }
        public InsertFamilyType previousSelectedInsertFamilyType { get; set; }

        /// <summary>
        /// Set to true by OnUserControlLoaded when the view fires LoadedCommand.
        /// </summary>
        public bool _IsUserControlLoaded { get; set; } = false;
        /// <summary>
        /// True only while OnSelectedAnchorSizeFromAnchorTree runs. In that window, the material
        /// and size setters match against ActiveAnchor instead of the earlier selections. The
        /// SelectedAnchor setter also stops capturing previous values, so a tree pick does not
        /// overwrite the user's remembered choices.
        /// </summary>
        public bool _isSetActiveFromAnchorTree { get; set; } = false;
        /// <summary>
        /// The anchor-tree entry being applied. It is non-null only inside
        /// OnSelectedAnchorSizeFromAnchorTree, which clears it in its finally block. The material
        /// and size setters read it only while _isSetActiveFromAnchorTree is true.
        /// </summary>
        public BusinessLogic.BusinessObjects.AnchorTree.AnchorSize ActiveAnchor { get; set; }
        /// <summary>
        /// Display size of the size that was selected before the anchor or material changed. It is
        /// captured by the SelectedAnchor setter, or by SelectedAnchorMaterial when it is still
        /// empty. The AnchorSizes setter reads it once to reselect the same size and then resets it
        /// to empty. Example: it holds "1/2\"" and the new family offers "1/2\"", so that size is
        /// chosen again instead of the first one. It can also become null through the ?. capture,
        /// which IsNullOrEmpty treats like empty.
        /// </summary>
        public string previousSelectedAnchorSize = string.Empty;

        /// <summary>
        /// The setup order matters. SelectedMethod comes first because LoadProducts filters by it.
        /// The repository must be resolved before LoadProducts, which uses the field without a null
        /// check. The gallery is built from the loaded Anchors. Commands and messenger handlers are
        /// wired last, so no message can arrive before the lists exist.
        /// </summary>
        public userControlAnchorSelectorViewModelMasonry(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger) : base(logger)
        {
            SelectedMethod = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance
                ._CMUWallBusinessObject.SelectedMethod;
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            // AnchorTypes.Both makes LoadProducts run both the mechanical and the adhesive
            // repository queries and join their results, mechanical first.
            Anchors = LoadProducts(AnchorTypes.Both, SelectedMethod);
            LoadsAnchorsGallery();
            LoadCommands();
            InitializeMessanger();
            InitializeCommands();
        }

        /// <summary>
        /// Rebuilds both gallery views from Anchors and leaves them as they were when Anchors is
        /// null. LeftAnchorGallery holds the GroupBy groups, keyed by AnchorTypeName in order of
        /// first appearance. RightAnchorGallery gets one AnchorsGallery per key, carrying that
        /// type's anchors as a list. Example: Anchors with type names [A, B, A] gives left keys A
        /// and B, and right entries A with 2 anchors and B with 1.
        /// </summary>
        private void LoadsAnchorsGallery()
        {
            if (Anchors != null)
            {
                LeftAnchorGallery = Anchors.GroupBy(a => a.AnchorTypeName).ToObservableCollection();
                RightAnchorGallery = new ObservableCollection<AnchorsGallery>();
                foreach (var anchorFamily in LeftAnchorGallery)
                {
                    // Filters Anchors again for each key and materializes the result with ToList,
                    // so each right-hand entry holds its own list rather than the lazy grouping.
                    var temp = Anchors.Where(a => a.AnchorTypeName == anchorFamily.Key).ToList();
                    RightAnchorGallery.Add(new AnchorsGallery() { Key = anchorFamily.Key, Anchor = temp });
                }
            }
        }

        /// <summary>
        ///     Clone Anchors
        /// </summary>
        private void CloneAnchors()
        {
            // Snapshots ChemicalAnchors into _chemicalAnchorsClone. Both reload handlers call this
            // last, after ChemicalAnchors has been rebuilt for the new method or hole condition.
            _chemicalAnchorsClone = ObjectCopier.Clone(ChemicalAnchors);
        }
        #region LoadedCommand
        /// <summary>
        /// Assigned by InitializeCommands, the final constructor step. The view executes it when
        /// the control has loaded.
        /// </summary>
        public ICommand LoadedCommand { get; set; }

        #endregion

        /// <summary>
        /// Builds LoadedCommand through the base class CreateCommand with a can-execute that always
        /// returns true, and logs before and after.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for userControlAnchorSelectorMasonry",
                new Dictionary<string, object>
                {
                    { "ViewModelType", GetType().FullName }
                });

            // Initialize Loaded Command
            LoadedCommand = CreateCommand(OnUserControlLoaded, () => true, nameof(LoadedCommand));

            Logger.DebugAsync("Commands initialized successfully", null);
        }

        /// <summary>
        /// Only raises _IsUserControlLoaded between two debug log calls. No lists or selections are
        /// touched when the view loads.
        /// </summary>
        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading CMUWallInstallation control", null);

            _IsUserControlLoaded = true;

            Logger.DebugAsync("CMUWallInstallation control loaded successfully", null);
        }


        #region Messages
        /// <summary>
        /// Initializes the messages
        /// </summary>
        private void InitializeMessanger()
        {
            //selected Method received
            Messenger.Default.Unregister(nameof(userControlAnchorSelectorViewModelMasonry));
            // Each registration below is preceded by an Unregister with the same key and token.
            // This keeps one handler per key when a new instance of this view model is built.
            // Method messages use the class name as their key and re-run product loading in
            // OnSelectedMethodReceived.
            Messenger.Default.Register<Method>(nameof(userControlAnchorSelectorViewModelMasonry),
                OnSelectedMethodReceived);

            //selected Hole Condition received
            Messenger.Default.Unregister("userControlAnchorSelectorViewModelMasonryOnSelectedHoleConditionReceived");
            // Hole-condition messages trigger a full product reload, but the received
            // HoleCondition value itself is not read by the handler.
            Messenger.Default.Register<HoleCondition>("userControlAnchorSelectorViewModelMasonryOnSelectedHoleConditionReceived",
                OnSelectedHoleConditionReceived);

            //selected Additional Property For Mechanical Anchor
            Messenger.Default.Unregister("SelectedAdditionalPropertyForMechanicalAnchor", "SelectedHnom");
            // Extra-property rows picked for a mechanical anchor size arrive here under the
            // "SelectedHnom" token. They feed the CMU wall calculation.
            Messenger.Default
                .Register<AnchorSizeAdditionalPropertiesForMechanicalAnchors>("SelectedAdditionalPropertyForMechanicalAnchor",
                    OnSelectedAdditionalPropertyForMechanicalAnchorReceived, "SelectedHnom");

            //selected Additional Property for Cast in place Anchor
            Messenger.Default.Unregister("SelectedAdditionalPropertyForCastInPlaceAnchor", "SelectedHnom");
            // Same pattern as the mechanical registration, for extra-property rows of
            // cast-in-place anchor sizes.
            Messenger.Default
                .Register<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>("SelectedAdditionalPropertyForCastInPlaceAnchor",
                    OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived, "SelectedHnom");

            //selected Anchor Size From Anchor Tree
            Messenger.Default.Unregister("SelectedAnchorSizeFromAnchorTree", "SelectedAnchorSizeFromAnchorTree");
            // Anchor-tree picks re-drive the whole selection chain through
            // OnSelectedAnchorSizeFromAnchorTree.
            Messenger.Default.Register<BusinessLogic.BusinessObjects.AnchorTree.AnchorSize>("SelectedAnchorSizeFromAnchorTree",
                OnSelectedAnchorSizeFromAnchorTree, "SelectedAnchorSizeFromAnchorTree");

            // Change language of numeric rangeslider value.
            Messenger.Default.Unregister("ChangeLanguageMasonryAnchorRegister", "OnLanguageChange");
            // A bool message signals a language change. OnLanguageReload acts on it only when the
            // flag is true.
            Messenger.Default.Register<bool>("ChangeLanguageMasonryAnchorRegister", OnLanguageReload, "OnLanguageChange");

            // Sending message for anchor size load on switching measurement units
            Messenger.Default.Unregister("AnchorSizeLoad", "AnchorSizeLoadBySwitch");
            // A bool message signals a switch of measurement units. The handler ignores the value
            // and reloads from the business object's anchor.
            Messenger.Default.Register<bool>("AnchorSizeLoad", AnchorSizeLoadBySwitch, "AnchorSizeLoadBySwitch");
        }

        /// <summary>
        /// Set flag to true when language change
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            // Runs only in the Block preset. isLangChange stays true for the whole reload, so
            // every collection setter re-finds the current item in the freshly localized list by
            // id instead of resetting the selection. The flag is cleared at the end, so later user
            // picks run the normal chain.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
            {
                this.isLangChange = isLang;

                if (isLangChange == true)
                {
                    // Materials reload first, while the flag is set. The AnchorMaterials setter
                    // therefore re-selects the material with the same AnchorFamilyID and
                    // AnchorTypeEnglishName, and SelectedAnchorMaterial skips reloading sizes.
                    LoadAnchorMaterials();

                    // The Anchors setter re-picks SelectedAnchor by family id. Example:
                    // SelectedAnchor has family 7 and the new list also holds family 7, so the
                    // localized family-7 entry becomes SelectedAnchor.
                    Anchors = LoadProducts(AnchorTypes.Both, SelectedMethod);
                    MechanicalAnchors = Anchors.Where(a => a.AnchorGroupId == (int)AnchorGroup.Mechanical).ToObservableCollection();
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.GroutedCMU)
                    {
                        Anchors = Anchors.Where(x => (x.AnchorGroupId != (int)AnchorGroup.Adhesive)).ToObservableCollection();
                        ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                    }
                    else
                    {
                        ChemicalAnchors = Anchors.Where(a => a.AnchorGroupId == (int)AnchorGroup.Adhesive).ToObservableCollection();
                    }
                    CastInPlaceAnchors = Anchors.Where(a => a.AnchorGroupId == (int)AnchorGroup.CastInPlace).ToObservableCollection();
                    // The gallery is rebuilt so its group keys and anchor names use the new
                    // language.
                    LoadsAnchorsGallery();

                    isLangChange = false;
                }
            }
        }

        /// <summary>
        /// Runs only in the Block preset. It marks the gallery refresh as caused by a unit switch;
        /// OnItemClickCommand sets the same global back to false for a user pick. Reassigning the
        /// business object's anchor runs the whole SelectedAnchor setter again, so materials and
        /// sizes are reloaded for the new units.
        /// </summary>
        public void AnchorSizeLoadBySwitch(bool isSwitchUnit)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
            {
                Globals.Default.UnitSwitchForAnchorGallery = true;
                SelectedAnchor = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance
                    ._CMUWallBusinessObject.SelectedAnchor;
                LoadAnchorSizes(SelectedAnchor);
            }
        }

        /// <summary>
        /// Applies an anchor-tree pick in the Block preset. The flag and ActiveAnchor are set
        /// before SelectedAnchor is assigned, so every setter in the chain matches material and
        /// size against the tree entry. The finally block always clears both, even when matching
        /// throws, so later user picks behave normally.
        /// </summary>
        private void OnSelectedAnchorSizeFromAnchorTree(BusinessLogic.BusinessObjects.AnchorTree.AnchorSize obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
            {
                try
                {
                    _isSetActiveFromAnchorTree = true;
                    ActiveAnchor = obj;
                    // A family must match on family, group and type id, and exactly one match is
                    // accepted. With zero or several matches, SelectedAnchor is left unchanged and
                    // the chain does not run.
                    var result = Anchors.Where(a => a.AnchorFamilyID == obj.AnchorFamilyId && a.AnchorGroupId == obj.AnchorGroupId && a.AnchorTypeID == obj.AnchorTypeId).ToList();
                    if (result != null && result.Count == 1)
                    {
                        SelectedAnchor = result[0];
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error when set Active Anchor Received. ", ex, null);
                }
                finally
                { 
                    _isSetActiveFromAnchorTree = false;
                    ActiveAnchor = null; 
                }
            }
        }

        /// <summary>
        /// Additional Property For CastIn PlaceAnchor Received
        /// </summary>
        /// <param name="obj">AnchorSizeAdditionalPropertiesForCastInPlaceAnchors</param>
        private void OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived(BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors obj)
        {
            // Runs only in the Block preset. It stores the picked cast-in-place extra-property row
            // on both this view model's SelectedAnchorSize and the business object's size, then
            // recalculates the CMU wall. Errors from the business object write or the calculation
            // are logged and swallowed.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
            {
                SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;
                try
                {
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance.CalculateCMUWall();
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived():", ex, null);
                }
            }
        }

        /// <summary>
        /// Additional Property for Mechanical Anchor Received
        /// </summary>
        /// <param name="obj">DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors</param>
        private void OnSelectedAdditionalPropertyForMechanicalAnchorReceived(
            AnchorSizeAdditionalPropertiesForMechanicalAnchors obj)
        {
            // Mechanical counterpart of the cast-in-place handler. It runs only when a size is
            // selected, writes the row to both size objects, and recalculates. Failures are logged
            // and do not reach the messenger.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
            {
                if (SelectedAnchorSize != null)
                {
                    SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;
                    try
                    {
                        BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;
                        BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance.CalculateCMUWall();
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("OnSelectedAdditionalPropertyForMechanicalAnchorReceived():", ex, null);
                    }
                }



            }
        }

        /// <summary>
        /// Selected Method receiving method
        /// </summary>
        /// <param name="obj">DALRONO.TORMEREX.BusinessLogic.Models.Method</param>
        private void OnSelectedMethodReceived(Method obj)
        {
            // Runs only in the Block preset. It reloads all products for the new method, then
            // selects a default family, rebuilds the gallery and group lists, and snapshots the
            // adhesive list.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
            {
                SelectedMethod = obj;
                Anchors = LoadProducts(AnchorTypes.Both, SelectedMethod);

                // The default is the family whose name sorts last. Example: names "A", "C", "B"
                // make "C" the selection. SelectedAnchor is assigned after Anchors is replaced,
                // because its setter looks the family up again in Anchors.
                SelectedAnchor = Anchors.OrderByDescending(x => x.AnchorFamilyName).FirstOrDefault();
                LoadsAnchorsGallery();
                MechanicalAnchors = MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Mechanical).ToObservableCollection();

                if (Globals.Default.SelectedDesignPreset == DesignPresets.GroutedCMU)
                {
                    ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                    ObservableCollection<AnchorFamily> temp = new ObservableCollection<AnchorFamily>();
                    temp = Anchors.Where(x => x.AnchorGroupId != (int)AnchorGroup.Adhesive).ToObservableCollection();
                    Anchors = temp;
                }
                else
                {
                    ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Adhesive).ToObservableCollection();
                }
                // The cast-in-place list is always derived from the possibly filtered Anchors,
                // after the adhesive decision.
                CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.CastInPlace).ToObservableCollection();
                CloneAnchors();
            }

        }

        /// <summary>
        /// Selected hole condition received
        /// </summary>
        /// <param name="obj">DALRONO.TORMEREX.BusinessLogic.Models.HoleCondition</param>
        private void OnSelectedHoleConditionReceived(HoleCondition obj)
        {
            // Runs only in the Block preset. It reloads products with the current SelectedMethod,
            // so the list follows the same queries as a method change. It then picks a default
            // family before rebuilding the group lists.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
            {
                Anchors = LoadProducts(AnchorTypes.Both, SelectedMethod);
                LoadsAnchorsGallery();

                AnchorFamily selected_Anchor = Anchors.FirstOrDefault();
                if (Globals.Default.SelectedDesignPreset != DesignPresets.GroutedCMU)
                {
                    // Prefers the family with AnchorFamilyID 16 when the reloaded list contains
                    // it.
                    selected_Anchor = Anchors.FirstOrDefault(x => x.AnchorFamilyID == 16);
                }
                else
                {
                    selected_Anchor = Anchors.FirstOrDefault(x => x.AnchorFamilyID == RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID);
                }

                // When the preferred family is missing, the first anchor is used. If Anchors is
                // empty, null is assigned, and the SelectedAnchor setter then keeps its earlier
                // family.
                if (selected_Anchor == null)
                {
                    selected_Anchor = Anchors.FirstOrDefault();
                }

                SelectedAnchor = selected_Anchor;
                MechanicalAnchors  = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Mechanical).ToObservableCollection();
                
                if(Globals.Default.SelectedDesignPreset == DesignPresets.GroutedCMU)
                {
                    ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                    ObservableCollection<AnchorFamily> temp = new ObservableCollection<AnchorFamily>();
                    temp = Anchors.Where(x => x.AnchorGroupId != (int)AnchorGroup.Adhesive).ToObservableCollection();
                    Anchors = temp;
                }
                else
                {
                    ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Adhesive).ToObservableCollection();
                }

                CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.CastInPlace).ToObservableCollection();
                // Snapshots the adhesive list after it has been rebuilt, as the method handler
                // does.
                CloneAnchors();
            }
        }
        #endregion

        #region Commands

        public ICommand OpenPopUpCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        /// <summary>
        /// OpenPopUpCommand and CloseButtonCommand toggle the popup and are always enabled.
        /// ItemClickCommand uses CustomCommand, so the clicked gallery item can arrive as a
        /// parameter.
        /// </summary>
        private void LoadCommands()
        {
            Logger.DebugAsync("Initializing commands for userControlAnchorSelector",
                new Dictionary<string, object>
                {
                    { "ViewModelType", GetType().FullName }
                });

            OpenPopUpCommand = CreateCommand(SetIsOpenPopUp, () => true, nameof(OpenPopUpCommand));
            CloseButtonCommand = CreateCommand(OnCloseButtonClick, () => true, nameof(CloseButtonCommand));
            ItemClickCommand = new CustomCommand(OnItemClickCommand, (obj) => true);
            
            Logger.DebugAsync("Commands initialized successfully", null);
        }

        /// <summary>
        /// Method for close button , close the popup
        /// </summary>
        private void OnCloseButtonClick()
        {

            // Toggles rather than closes, so it shuts the popup only when it is open.
            // OnItemClickCommand relies on it being open when an item is clicked.
            IsPopUpOpen = !IsPopUpOpen;
        }

        /// <summary>
        /// Method when item click
        /// </summary>
        /// <param name="obj">DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily</param>
        private void OnItemClickCommand(object obj)
        {
            try
            {
                OnCloseButtonClick();
                // The as cast yields null when the parameter is not an AnchorFamily. Assigning
                // null leaves the current family selected, because the SelectedAnchor setter
                // ignores null.
                var selectedAnchor = obj as AnchorFamily;
                // Marks the change as a user pick from the gallery, as opposed to the unit-switch
                // reload, which sets this global to true.
                Globals.Default.UnitSwitchForAnchorGallery = false;
                SelectedAnchor = selectedAnchor;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while OnItemClickCommand", ex, null);
            }
        }

        /// <summary>
        /// Popup state change method
        /// </summary>
        private void SetIsOpenPopUp()
        {
            // Flips the popup state, so the same command both opens and closes it.
            IsPopUpOpen = !IsPopUpOpen;
        }

        #region Properties

        private bool _isPopUpOpen;
        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsPopUpOpen
        {
            get { return _isPopUpOpen; }

            set
            {
                _isPopUpOpen = value;
                RaisePropertyChanged("IsPopUpOpen");
            }
        }

        /// <summary>
        /// A plain auto-property that raises no change event. It is read from the business object
        /// in the constructor and replaced by each Method message. LoadProducts turns a null value
        /// into method id 0.
        /// </summary>
        public Method SelectedMethod { get; set; }

        private ObservableCollection<AnchorFamily> _anchors;
        /// <summary>
        /// Besides storing the list, this setter re-picks SelectedAnchor during a language reload,
        /// when the new list is non-empty.
        /// </summary>
        public ObservableCollection<AnchorFamily> Anchors
        {
            get
            {
                return _anchors;
            }
            set
            {
                _anchors = value;
                if (isLangChange && _anchors != null && _anchors.Count > 0)
                {
                    // Looks for the entry with the current SelectedAnchor's family id, or family
                    // id 2 when nothing is selected. The assignment re-enters the SelectedAnchor
                    // setter, which skips the group clearing while isLangChange is true. When no
                    // entry matches, null is assigned and the old selection stays.
                    SelectedAnchor = _anchors.Select(a => a).Where(a => a.AnchorFamilyID == (SelectedAnchor != null ? SelectedAnchor.AnchorFamilyID : 2)).FirstOrDefault();
                }
                RaisePropertyChanged("Anchors");
            }
        }

        /// <summary>
        /// Groups of anchors keyed by AnchorTypeName, filled by LoadsAnchorsGallery.
        /// </summary>
        private ObservableCollection<IGrouping<string, AnchorFamily>> _leftAnchorGallery;
        /// <summary>
        /// Anchors
        /// </summary>
        public ObservableCollection<IGrouping<string, AnchorFamily>> LeftAnchorGallery
        {
            get
            {
                return _leftAnchorGallery;
            }
            set
            {
                _leftAnchorGallery = value;
                RaisePropertyChanged("LeftAnchorGallery");

            }
        }

        private ObservableCollection<AnchorsGallery> _rightAnchorGallery;
        /// <summary>
        /// One AnchorsGallery per anchor type name, in the same order as LeftAnchorGallery, each
        /// with its own list of anchors.
        /// </summary>
        public ObservableCollection<AnchorsGallery> RightAnchorGallery
        {
            get
            {
                return _rightAnchorGallery;
            }
            set
            {
                _rightAnchorGallery = value;
                RaisePropertyChanged("RightAnchorGallery");

            }
        }

        private ObservableCollection<AnchorFamily> _mechanicalAnchors;
        public ObservableCollection<AnchorFamily> MechanicalAnchors
        {
            get
            {
                return _mechanicalAnchors;
            }
            set
            {
                _mechanicalAnchors = value;

                if (isLangChange && _mechanicalAnchors != null && _mechanicalAnchors.Count > 0)
                {
                    // During a language reload, finds the mechanical entry with the same family id
                    // as the current mechanical selection, or family id 2 when there is none.
                    SelectedMechanicalAnchor = _mechanicalAnchors.Select(a => a).Where(a => a.AnchorFamilyID == (SelectedMechanicalAnchor != null ? SelectedMechanicalAnchor.AnchorFamilyID : 2)).FirstOrDefault();
                    // Stores the index of the overall SelectedAnchor in this list. The index is -1
                    // when the selected family is not in this list, for example when an adhesive
                    // anchor is active.
                    SelectedIndexMechanical = _mechanicalAnchors.IndexOf(SelectedAnchor);
                }

                RaisePropertyChanged("MechanicalAnchors");
            }
        }

        private ObservableCollection<AnchorFamily> _chemicalAnchors;

        public ObservableCollection<AnchorFamily> ChemicalAnchors
        {
            get
            {
                return _chemicalAnchors;
            }
            set
            {
                _chemicalAnchors = value;

                if (isLangChange && _chemicalAnchors != null && _chemicalAnchors.Count > 0)
                {
                    // Same language-reload re-pick as for MechanicalAnchors, applied to the
                    // adhesive list and its own selection.
                    SelectedChemicalAnchor = _chemicalAnchors.Select(a => a)
                        .Where(a => a.AnchorFamilyID ==
                                    (SelectedChemicalAnchor != null ? SelectedChemicalAnchor.AnchorFamilyID : 2))
                        .FirstOrDefault();
                    // The index is -1 when SelectedAnchor is not in the adhesive list.
                    SelectedIndexChemical = _chemicalAnchors.IndexOf(SelectedAnchor);
                }
                RaisePropertyChanged("ChemicalAnchors");
            }
        }

        private ObservableCollection<AnchorFamily> _castInPlaceAnchors;
        public ObservableCollection<AnchorFamily> CastInPlaceAnchors
        {
            get
            {
                return _castInPlaceAnchors;
            }
            set
            {
                _castInPlaceAnchors = value;

                if (isLangChange && _castInPlaceAnchors != null && _castInPlaceAnchors.Count > 0)
                {
                    // Same language-reload re-pick, applied to the cast-in-place list.
                    SelectedCastInPlaceAnchor = _castInPlaceAnchors.Select(a => a).Where(a => a.AnchorFamilyID == (SelectedCastInPlaceAnchor != null ? SelectedCastInPlaceAnchor.AnchorFamilyID : 2)).FirstOrDefault();
                    SelectedIndexCastInPlace = _castInPlaceAnchors.IndexOf(SelectedAnchor);
                }

                RaisePropertyChanged("CastInPlaceAnchors");
            }
        }
        /// <summary>
        /// Set only during language reloads in this class; -1 means the active family is not
        /// mechanical.
        /// </summary>
        private int _selectedIndexMechanical;
        public int SelectedIndexMechanical
        {
            get
            {
                return _selectedIndexMechanical;
            }
            set
            {
                _selectedIndexMechanical = value;

                RaisePropertyChanged("SelectedIndexMechanical");
            }
        }

        private int _selectedIndexChemical;
        public int SelectedIndexChemical
        {
            get
            {
                return _selectedIndexChemical;
            }
            set
            {
                _selectedIndexChemical = value;

                RaisePropertyChanged("SelectedIndexChemical");
            }
        }

        private int _selectedIndexCastInPlace;

        public int SelectedIndexCastInPlace
        {
            get
            {
                return _selectedIndexCastInPlace;
            }
            set
            {
                _selectedIndexCastInPlace = value;

                RaisePropertyChanged("SelectedIndexCastInPlace");
            }
        }

        /// <summary>
        /// Backing field for the active family. It is left unchanged when null is assigned or when
        /// the embedded-plate prompt is declined.
        /// </summary>
        private AnchorFamily _selectedAnchor;
        public AnchorFamily SelectedAnchor
        {
            get { return _selectedAnchor; }

            set
            {
                // A null value skips everything down to the notification, so _selectedAnchor keeps
                // the earlier family. The Block branch and the tail below still run, so that kept
                // family is written back to the business object.
                if (value != null)
                {
                    // A phased-out family triggers a notice, but the selection still goes ahead.
                    if (value.AnchorStatus == (int)AnchorStatus.Phasedout)
                    {
                        _ = WPFMessageBox.Show(
                            DataAccess.Helper.LocalizedTexts.LocalizedText.ProductStatus);

                    }

                    // Remembers the current size before the family changes, so the AnchorSizes
                    // setter can offer the same size again. Tree picks skip this because their
                    // size comes from ActiveAnchor.
                    if (!_isSetActiveFromAnchorTree)
                    {
                        previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;
                    }

                    Globals.Default.SelectedAnchorStatus = value.AnchorStatus;

                    // Outside a language reload, the value is swapped for the instance held in
                    // Anchors with the same family id. The selections of the other two groups are
                    // then cleared. Clearing them re-enters their setters with null, which only
                    // closes the popup. When the family is not in Anchors, the value is kept as
                    // given and nothing is cleared. Example: a gallery item with family 12 is
                    // replaced by Anchors' family-12 entry; if it is mechanical, the adhesive and
                    // cast-in-place selections become null.
                    if (!isLangChange)
                    {
                        var selectedAnchorFamily = Anchors.FirstOrDefault(t => t.AnchorFamilyID == value.AnchorFamilyID);
                        if (selectedAnchorFamily != null)
                        {
                            value = selectedAnchorFamily;

                            switch (value.AnchorGroupId)
                            {
                                case (int)AnchorGroup.Mechanical:
                                    SelectedChemicalAnchor = null;
                                    SelectedCastInPlaceAnchor = null;
                                    break;
                                case (int)AnchorGroup.Adhesive:
                                    SelectedMechanicalAnchor = null;
                                    SelectedCastInPlaceAnchor = null;
                                    break;
                                case (int)AnchorGroup.CastInPlace:
                                    SelectedMechanicalAnchor = null;
                                    SelectedChemicalAnchor = null;
                                    break;
                            }
                        }
                    }

                    // HAC_RE_500_V4 can be selected only as an embedded anchor. If
                    // Globals.Default.IsEmbeddedAnchor is already true, it is accepted at once.
                    // Otherwise the current plate shape decides whether the user is asked to
                    // confirm.
                    if (value.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4)
                    {
                        if (!Globals.Default.IsEmbeddedAnchor)
                        {
                            // The prompt appears in two cases. The first is when the plate is
                            // neither round nor "RECTANGLE" and the plate and anchor were edited.
                            // The second is when the original shape is "NONE" and the current
                            // shape is not round. Any other shape accepts the family without
                            // asking.
                            if ((BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.Value != (int)AnchorPlateShape.Round
                                && BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.EngName.ToUpper() != "RECTANGLE"
                                && Globals.Default.IsEditedPlateAndAnchor)
                                ||
                                ((BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.OriginalPlateShape.ToUpper() == "NONE")
                                && BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.Value != (int)AnchorPlateShape.Round))
                            {
                                //specific condition of hAC-RE-500-V4 with round plate  only (Embedded plate details should be there for this product)                            
                                var result = WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo,
                                DataAccess.Helper.LocalizedTexts.LocalizedText.EmbeddedPlateWarning, WPFMessageBoxButtons.YesNo);
                                // Yes accepts the family and sets the embedded flag. No, Cancel
                                // and Close clear the flag and leave the setter. Any other result
                                // falls through without storing the value.
                                switch (result)
                                {
                                    case WPFMessageBoxResult.Yes:
                                        Globals.Default.IsEmbeddedAnchor = true;
                                        _selectedAnchor = value;
                                        break;
                                    case WPFMessageBoxResult.Close:
                                    case WPFMessageBoxResult.Cancel:
                                    case WPFMessageBoxResult.No:
                                        Globals.Default.IsEmbeddedAnchor = false;
                                        // Returning here skips the notification, the business
                                        // object update and the whole loading chain, so the
                                        // earlier family stays active everywhere.
                                        return;
                                    default:
                                        break;
                                }

                            }
                            else
                            {
                                Globals.Default.IsEmbeddedAnchor = true;
                                _selectedAnchor = value;
                            }
                        }
                        else
                        {
                            Globals.Default.IsEmbeddedAnchor = true;
                            _selectedAnchor = value;
                        }

                    }
                    else
                    {
                        // Any family other than HAC_RE_500_V4 clears the embedded flag.
                        Globals.Default.IsEmbeddedAnchor = false;
                        _selectedAnchor = value;
                    }
                    RaisePropertyChanged("SelectedAnchor");
                }
                // In the Block preset, the chosen family is pushed into the CMU wall business
                // object and CanCalculate is set to true, whatever the value was.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
                {

                    Globals.Default._isSwitchedHnomFromSavedFile = _isHnomFromSavedFile ? BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.IsHnomSavedAfterSwitch : false;
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor = _selectedAnchor;
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;

                    // Captures the material and Hnom before the loading chain replaces them, and
                    // shares the Hnom for the rectangular slab. Tree picks skip this so the user's
                    // remembered values stay intact.
                    if (!_isSetActiveFromAnchorTree)
                    {
                        previousSelectedAnchorMaterial = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorMaterial;
                        previousSelectedHnom = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom;
                        Messenger.Default.Send(previousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");
                    }

                    var anchorGroup = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject;
                    // Reads the connection style of the size the business object holds right now,
                    // which belongs to the previous family. It is 0 when no size is set.
                    var connectionStyle = (anchorGroup.SelectedAnchorSize != null ? anchorGroup.SelectedAnchorSize.ConnectionStyleID : 0);
                    // The size needs normalising for any adhesive anchor. It also does for a
                    // mechanical or cast-in-place anchor whose current size uses SleeveConnection,
                    // except for the five cast-in-place families named below. Example: a
                    // mechanical family with a previous size of style SleeveConnection gives true;
                    // with any other style it gives false.
                    bool isAnchorSizeNeedToNormalise =
                                      ((_selectedAnchor != null) &&
                                      (_selectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive
                                      || (_selectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical && connectionStyle == (int)AnchorConnectionStyle.SleeveConnection)
                                      || (_selectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace && connectionStyle == (int)AnchorConnectionStyle.SleeveConnection
                                                                                                        && _selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT
                                                                                                        && _selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL
                                                                                                        && _selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL
                                                                                                        && _selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT
                                                                                                        && _selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4))
                                       );
                    // When normalising applies and an insert family is set, the current insert
                    // choices are saved and broadcast. When normalising does not apply, all three
                    // are cleared and null is broadcast. When it applies but no insert family is
                    // set, nothing is sent and the older values remain. Tree picks do neither.
                    if (!_isSetActiveFromAnchorTree  && isAnchorSizeNeedToNormalise && anchorGroup.SelectedInsertFamilyType != null)
                    {
                        previousSelectedInsertFamilyType = anchorGroup.SelectedInsertFamilyType;
                        previousSelectedInsertSize = anchorGroup.SelectedInsertSize;
                        previousSelectedInsertMaterialType = anchorGroup.SelectedInsertMaterialType;
                        Messenger.Default.Send(previousSelectedInsertFamilyType, "PreviousSelectedInsertFamilyTypeForRectangularSlab");
                        Messenger.Default.Send(previousSelectedInsertSize, "PreviousSelectedInsertSizeForRectangularSlab");
                        Messenger.Default.Send(previousSelectedInsertMaterialType, "PreviousSelectedInsertMaterialTypeForRectangularSlab");
                    }
                    else if (!_isSetActiveFromAnchorTree  && !isAnchorSizeNeedToNormalise)
                    {
                        previousSelectedInsertFamilyType = null;
                        previousSelectedInsertSize = null;
                        previousSelectedInsertMaterialType = null;
                        Messenger.Default.Send<InsertFamilyType>(null, "PreviousSelectedInsertFamilyTypeForRectangularSlab");
                        Messenger.Default.Send<InsertSize>(null, "PreviousSelectedInsertSizeForRectangularSlab");
                        Messenger.Default.Send<InsertMaterialType>(null, "PreviousSelectedInsertMaterialTypeForRectangularSlab");
                    }
                }
                // The loading chain runs only outside a language reload and after _isInitialLoad
                // has been set. LoadAnchorMaterials assigns AnchorMaterials, whose setter picks a
                // material. That material's setter loads sizes, and the sizes setter picks a size.
                if (!isLangChange && _isInitialLoad)
                {
                    SetComboBoxVisibility();
                    // Marks the family object when the pick came from the anchor tree, so code
                    // downstream can tell the two kinds of pick apart.
                    if (SelectedAnchor != null && _isSetActiveFromAnchorTree == true)
                    {
                        SelectedAnchor.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                    }
                    LoadAnchorMaterials();
                    // The five cast-in-place families listed next have no material or size lists
                    // here. Instead the family is sent on "CastInPlaceBoltSelected". For tree
                    // picks, the tree flag and ActiveAnchor are attached to it first.
                    if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace)
                    {
                        if (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT
                            || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL
                            || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL
                            || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT
                            || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4)
                        {
                            if (_isSetActiveFromAnchorTree == true)
                            {
                                SelectedAnchor.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                                SelectedAnchor.ActiveAnchor = ActiveAnchor;
                            }

                            Messenger.Default.Send(SelectedAnchor, "CastInPlaceBoltSelected");
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Sets AnchorMaterials to null when there is no family or the family is one of the five
        /// special cast-in-place families. Otherwise it queries the repository with the current
        /// design type and design method. Null flows down the chain: the AnchorMaterials setter
        /// clears the material, and for these families the material setter then clears AnchorSizes.
        /// </summary>
        private void LoadAnchorMaterials()
        {
            if (SelectedAnchor != null)
            {
                if ((SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace) && (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL|| SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4))
                {
                    AnchorMaterials = null;
                }
                else
                {
                    AnchorMaterials = LoadAnchorMaterials(SelectedAnchor, Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value);
                }
            }
            else
            {
                AnchorMaterials = null;

            }
        }
        /// <summary>
        /// Loads sizes without a material for adhesive families and clears them for the five
        /// special cast-in-place families. Other groups keep their current AnchorSizes.
        /// </summary>
        private void LoadAnchorSizes()
        {
            if ((SelectedAnchor != null) && (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive))
            {
                AnchorSizes = LoadAnchorSizes(SelectedAnchor);
            }
            else if ((SelectedAnchor != null) && (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace) && ((SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT) || (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL) || (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL) || (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT) || (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4)))
            {
                AnchorSizes = null;
            }
        }


        /// <summary>
        /// Method to set the visibility of combo boxes
        /// </summary>
        private void SetComboBoxVisibility()
        {
            // Shows or hides the two combo boxes by family. The five special cast-in-place
            // families hide both. Adhesive families hide the size box but show the material box.
            // Every other family shows both. With no selection, both flags are left unchanged.
            if (SelectedAnchor != null)
            {
                if ((SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace) && (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4 || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT))
                {
                    IsComboBoxAnchorSizeVisible = false;
                    IsComboBoxAnchorAnchorMaterialVisible = false;
                }
                else if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                {
                    IsComboBoxAnchorSizeVisible = false;
                    IsComboBoxAnchorAnchorMaterialVisible = true;
                }
                else
                {
                    IsComboBoxAnchorSizeVisible = true;
                    IsComboBoxAnchorAnchorMaterialVisible = true;
                }
            }

        }
        private AnchorMaterial _selectedAnchorMaterial;
        public AnchorMaterial SelectedAnchorMaterial
        {
            get { return _selectedAnchorMaterial; }

            set
            {

                // Captures the current size only when the SelectedAnchor setter has not already
                // captured one and the change does not come from the anchor tree. Example: the
                // SelectedAnchor setter stored "3/8\"", so that value is kept here rather than
                // overwritten.
                if (previousSelectedAnchorSize == string.Empty && !_isSetActiveFromAnchorTree)
                {
                    previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;
                }

                // The field changes only on a new value, but the notification, the business object
                // write and the size reload run on every assignment. Reassigning the same material
                // therefore still reloads the sizes.
                if (value != _selectedAnchorMaterial)
                {
                    _selectedAnchorMaterial = value;
                }
                RaisePropertyChanged("SelectedAnchorMaterial");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
                {
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorMaterial = value;
                }
                // Outside a language reload, the sizes for the active family are reloaded.
                // Mechanical and ordinary cast-in-place families pass the material. Adhesive
                // families load without it. The five special cast-in-place families get null,
                // which clears the size.
                if (!isLangChange)
                {
                    if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                    {
                        AnchorSizes = LoadAnchorSizes(SelectedAnchor, SelectedAnchorMaterial);
                    }
                    else if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                    {
                        AnchorSizes = LoadAnchorSizes(SelectedAnchor);
                    }
                    else if (SelectedAnchor != null && (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace) && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4)
                    {
                        AnchorSizes = LoadAnchorSizes(SelectedAnchor, SelectedAnchorMaterial);
                    }
                    else if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace && (SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT || SelectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4))
                    {
                        AnchorSizes = null;
                    }
                }

            }

        }

        private bool _isComboBoxAnchorSizeVisible;
        /// <summary>
        /// The field changes only on a new value, but the change event is raised on every
        /// assignment.
        /// </summary>
        public bool IsComboBoxAnchorSizeVisible
        {
            get
            {
                return _isComboBoxAnchorSizeVisible;
            }
            set
            {
                if (value != _isComboBoxAnchorSizeVisible)
                {
                    _isComboBoxAnchorSizeVisible = value;
                }
                RaisePropertyChanged("IsComboBoxAnchorSizeVisible");
            }
        }

        private bool _isComboBoxAnchorAnchorMaterialVisible;
        public bool IsComboBoxAnchorAnchorMaterialVisible
        {
            get
            {
                return _isComboBoxAnchorAnchorMaterialVisible;
            }
            set
            {
                _isComboBoxAnchorAnchorMaterialVisible = value;
                RaisePropertyChanged("IsComboBoxAnchorAnchorMaterialVisible");
            }
        }
        private ObservableCollection<AnchorMaterial> _anchorMaterials;
        /// <summary>
        /// Stores the new list, then chooses a material from it. The notification comes last, after
        /// the selection chain has already run.
        /// </summary>
        public ObservableCollection<AnchorMaterial> AnchorMaterials
        {
            get
            {
                return _anchorMaterials;
            }
            set
            {
                if (value != _anchorMaterials)
                {
                    _anchorMaterials = value;
                }
                // During a language reload, picks the entry whose family id and English type name
                // match the current material. When no material is selected, it matches those of
                // the first entry. The English name stays the same across languages, while
                // AnchorTypeName is localized.
                if (isLangChange && _anchorMaterials != null && _anchorMaterials.Count > 0)
                {
                    SelectedAnchorMaterial = _anchorMaterials.Select(a => a).Where(a => a.AnchorFamilyID == (SelectedAnchorMaterial != null ? SelectedAnchorMaterial.AnchorFamilyID : _anchorMaterials[0].AnchorFamilyID) && a.AnchorTypeEnglishName == (SelectedAnchorMaterial != null ? SelectedAnchorMaterial.AnchorTypeEnglishName : _anchorMaterials[0].AnchorTypeEnglishName)).FirstOrDefault();//changed AnchorTytpeName to AnchorTypeEnglishName

                }

                if (!isLangChange)
                {
                    if (AnchorMaterials != null && AnchorMaterials.Count > 0)
                    {
                        // For a tree pick, the material is matched against ActiveAnchor on family
                        // and type id. Mechanical sleeve anchors also need MaterialID to match.
                        // Any group other than adhesive, cast-in-place or mechanical sleeve also
                        // needs MaterialID and MaterialGrade. This branch has no fallback, so a
                        // miss leaves the material null.
                        if (_isSetActiveFromAnchorTree == true)
                        {
                            if (ActiveAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                            {
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorTypeId == ActiveAnchor.AnchorTypeId);
                            }
                            else if (ActiveAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical && ActiveAnchor.ConnectionStyleId == (int)AnchorConnectionStyle.SleeveConnection)
                            {
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorTypeId == ActiveAnchor.AnchorTypeId && x.MaterialID == ActiveAnchor.MaterialID);
                            }
                            else if (ActiveAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace)
                            {
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorTypeId == ActiveAnchor.AnchorTypeId);
                            }
                            else
                            {
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorTypeId == ActiveAnchor.AnchorTypeId && x.MaterialID == ActiveAnchor.MaterialID && x.MaterialGrade == ActiveAnchor.MaterialGrade);
                            }
                        }
                        else if (SelectedAnchorMaterial != null && AnchorMaterials.ElementAtOrDefault(AnchorMaterials.IndexOf(SelectedAnchorMaterial)) != null)
                        {
                            SelectedAnchorMaterial = AnchorMaterials[AnchorMaterials.IndexOf(SelectedAnchorMaterial)];
                        }
                        else
                        {
                            // Falls back to the material from before the anchor change, matched by
                            // English type name. If that fails, its localized AnchorTypeName is
                            // compared with the English names. If both fail, the first entry is
                            // taken.
                            if (previousSelectedAnchorMaterial != null)
                            {
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorTypeEnglishName == previousSelectedAnchorMaterial.AnchorTypeEnglishName);
                                if (SelectedAnchorMaterial == null)
                                {
                                    SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorTypeEnglishName == previousSelectedAnchorMaterial.AnchorTypeName);
                                }
                            }
                            if (SelectedAnchorMaterial == null)
                            {
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault();
                            }
                        }
                    }

                    else
                    {
                        // A null or empty list clears the material, and the material setter then
                        // cascades to the sizes.
                        SelectedAnchorMaterial = null;
                    }


                }
                RaisePropertyChanged("AnchorMaterials");
            }
        }


        private ObservableCollection<AnchorSize> _anchorsizes;
        /// <summary>
        /// Stores the new list and raises its notification before choosing a size, unlike
        /// AnchorMaterials, which notifies after its selection.
        /// </summary>
        public ObservableCollection<AnchorSize> AnchorSizes
        {
            get
            {
                return _anchorsizes;
            }
            set
            {
                if (value != _anchorsizes)
                {
                    _anchorsizes = value;
                }
                if (isLangChange && _anchorsizes != null && _anchorsizes.Count > 0)
                {
                    // During a language reload, keeps the size with the same AnchorDiameter as the
                    // current one, or with the first entry's diameter when none is selected.
                    SelectedAnchorSize = _anchorsizes.FirstOrDefault(x => x.AnchorDiameter == (SelectedAnchorSize != null ? SelectedAnchorSize.AnchorDiameter : _anchorsizes[0].AnchorDiameter));
                }
                RaisePropertyChanged("AnchorSizes");
                if (!isLangChange)
                {
                    if (AnchorSizes != null && AnchorSizes.Count > 0)
                    {
                        // Tree picks for non-adhesive anchors match on family, group, type and
                        // connection style plus a size key. Adhesive tree picks go to the else
                        // branch and match by display size only.
                        if (_isSetActiveFromAnchorTree == true && ActiveAnchor.AnchorGroupId != (int)AnchorGroup.Adhesive)
                        {

                            // For mechanical anchors with SleeveConnection, the size key is the
                            // insert diameter. The remembered display size is tried first, then
                            // the insert diameter alone.
                            if (ActiveAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical && ActiveAnchor.ConnectionStyleId == (int)AnchorConnectionStyle.SleeveConnection)
                            {
                                //special case for HILTI HY-270IAV (SN) with type sleeve slefck anchor  with diameter 3/8 and embedement depth 50.80.
                                //In back-end the embedement depth of anchors are same. But due to different side setting, both of the these are displaying.

                                if (ActiveAnchor.AnchorFamilyId == (int)DALRONO.TORMEREX.Shared.Anchors.HY_270_Internal_Nuts && ActiveAnchor.AnchorDisplaySize == "3/8\""
                                    && (ActiveAnchor.Embedement == 2.00 || ActiveAnchor.Embedement == 50.80))
                                {
                                    // Besides the special case noted above, this branch also
                                    // requires AnchorDiameter to equal the tree entry's diameter.
                                    // The remembered display size then chooses between the entries
                                    // that share that diameter.
                                    if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorGroupId == ActiveAnchor.AnchorGroupId && x.AnchorTypeID == ActiveAnchor.AnchorTypeId && x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId && x.AnchorDiameterInsert == ActiveAnchor.Diameter && x.AnchorDiameter == ActiveAnchor.Diameter && x.AnchorDisplaySize == previousSelectedAnchorSize);
                                    }

                                    // Runs when there was no remembered size or it gave no match.
                                    // It repeats the lookup without the display size, so the first
                                    // entry with that diameter wins.
                                    if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null)
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorGroupId == ActiveAnchor.AnchorGroupId && x.AnchorTypeID == ActiveAnchor.AnchorTypeId && x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId && x.AnchorDiameterInsert == ActiveAnchor.Diameter && x.AnchorDiameter == ActiveAnchor.Diameter);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorGroupId == ActiveAnchor.AnchorGroupId && x.AnchorTypeID == ActiveAnchor.AnchorTypeId && x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId && x.AnchorDiameterInsert == ActiveAnchor.Diameter && x.AnchorDisplaySize == previousSelectedAnchorSize);
                                    }
                                    if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null)
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorGroupId == ActiveAnchor.AnchorGroupId && x.AnchorTypeID == ActiveAnchor.AnchorTypeId && x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId && x.AnchorDiameterInsert == ActiveAnchor.Diameter);
                                    }
                                }
                            }
                            else
                            {
                                // For other tree picks, the remembered display size is used only
                                // when it equals the tree entry's display size. Otherwise the tree
                                // entry's display size is used.
                                if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                                {
                                    if (ActiveAnchor.AnchorDisplaySize != previousSelectedAnchorSize)
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorGroupId == ActiveAnchor.AnchorGroupId && x.AnchorTypeID == ActiveAnchor.AnchorTypeId && x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId && x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize);
                                    }
                                    else
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorGroupId == ActiveAnchor.AnchorGroupId && x.AnchorTypeID == ActiveAnchor.AnchorTypeId && x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId && x.AnchorDisplaySize == previousSelectedAnchorSize);
                                    }
                                }
                                // Falls back to the tree entry's own display size. A miss here
                                // leaves the size null, because this branch has no first-entry
                                // fallback.
                                if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null)
                                {
                                    SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorGroupId == ActiveAnchor.AnchorGroupId && x.AnchorTypeID == ActiveAnchor.AnchorTypeId && x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId && x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize);
                                }
                            }
                        }
                        else
                        {
                            if (!_isSetActiveFromAnchorTree)
                            {
                                // A user pick reselects the remembered display size when there is
                                // one, and takes the first size otherwise. Example: remembered
                                // "3/8\"" with a list that lacks it gives null, and the check
                                // below then picks the first size.
                                SelectedAnchorSize = !string.IsNullOrEmpty(previousSelectedAnchorSize) ? (AnchorSizes.FirstOrDefault(x => x.AnchorDisplaySize == previousSelectedAnchorSize)) : AnchorSizes.FirstOrDefault();
                            }
                            else
                            {
                                SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize);
                            }

                            // Guarantees a size whenever the list has entries, for user picks and
                            // adhesive tree picks alike.
                            if (SelectedAnchorSize == null)
                            {
                                SelectedAnchorSize = AnchorSizes.FirstOrDefault();
                            }
                        }
                        // The remembered size is used once and then cleared, so the next family
                        // change starts from whatever size is selected at that time.
                        previousSelectedAnchorSize = string.Empty;
                    }
                    else
                    {
                        // An empty or null list clears the size. The size setter then sends no
                        // ConnectionStyle message and loads no extra properties.
                        SelectedAnchorSize = null;
                    }
                }
            }

        }

        private AnchorSize _selectedAnchorSize;
        public AnchorSize SelectedAnchorSize
        {
            get { return _selectedAnchorSize; }

            set
            {
                // The field changes only on a new value, but the notification and the business
                // object write happen on every assignment.
                if (value != _selectedAnchorSize)
                {
                    _selectedAnchorSize = value;
                }
                RaisePropertyChanged("SelectedAnchorSize");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
                {
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize = value;
                }
                if (!isLangChange)
                {
                    if (value != null)
                    {
                        // Broadcasts the group, connection style and size, together with the tree
                        // flag and ActiveAnchor, so listeners can set up the connection for the
                        // new size. Nothing is sent for null.
                        Messenger.Default.Send(new ConnectionStyle() { AnchorGroupID = SelectedAnchorSize.AnchorGroupId, ConnectionStyleId = SelectedAnchorSize.ConnectionStyleID, SelectedAnchorSize = SelectedAnchorSize, IsSetActiveAnchorFromAnchorTree = _isSetActiveFromAnchorTree, ActiveAnchorFromAnchorTree = ActiveAnchor });
                    }
                    // Mechanical anchors with both a material and a size load their extra-property
                    // rows. When ToCurrentDesignUnit differs from TempCurrentDesignUnit, the
                    // target unit is passed explicitly; otherwise the default unit argument of 0
                    // is used.
                    if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical && SelectedAnchorMaterial != null && SelectedAnchorSize != null)
                    {
                        try
                        {
                            ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> anchorSizeAdditionalPropertiesForMechanicalAnchors =
                                new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                            {
                                anchorSizeAdditionalPropertiesForMechanicalAnchors =
                                    LoadAdditionalPropertiesForMechanicalAnchors(SelectedAnchor, SelectedAnchorMaterial,
                                        SelectedAnchorSize, Globals.Default.ToCurrentDesignUnit);
                            }
                            else
                            {
                                anchorSizeAdditionalPropertiesForMechanicalAnchors =
                                    LoadAdditionalPropertiesForMechanicalAnchors(SelectedAnchor, SelectedAnchorMaterial,
                                        SelectedAnchorSize);
                            }

                            SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors =
                                anchorSizeAdditionalPropertiesForMechanicalAnchors;

                            // For tree picks, every row is tagged with ActiveAnchor and the tree
                            // flag, so receivers can preselect the row that belongs to the tree
                            // entry.
                            if (_isSetActiveFromAnchorTree && SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
                            {
                                SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.ToList().ForEach(x =>
                                 {
                                     x.ActiveAnchor = ActiveAnchor;
                                     x.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                                 });
                            }
                            // The rows are sent with no key; the Hnom handlers respond with the
                            // chosen row through the "SelectedHnom" messages.
                            Messenger.Default.Send(SelectedAnchorSize
                                .AnchorSizeAdditionalPropertiesForMechanicalAnchors);
                        }
                        catch (Exception ex)
                        {
                            // The loader logs and rethrows, so failures reach the user here as an
                            // error box showing the exception message.
                            _ = WPFMessageBox.Show(
                            DataAccess.Helper.LocalizedTexts.LocalizedText.Error, ex.Message, WPFMessageBoxButtons.OK);
                        }
                    }
                    else if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT && SelectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4 && SelectedAnchorMaterial != null && SelectedAnchorSize != null)
                    {
                        // Ordinary cast-in-place anchors, meaning not the five special families,
                        // take the same path with the cast-in-place loader. There is no try block
                        // here, so a loader exception propagates out of the setter.
                        ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> anchorSizeAdditionalPropertiesForCastInPlaceAnchors = new ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                        if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                        {
                            anchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                                LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(SelectedAnchor,
                                    SelectedAnchorMaterial, SelectedAnchorSize,
                                    Globals.Default.ToCurrentDesignUnit);

                        }
                        else
                        {
                            anchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                                LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(SelectedAnchor,
                                    SelectedAnchorMaterial, SelectedAnchorSize);
                        }
                        SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                            anchorSizeAdditionalPropertiesForCastInPlaceAnchors;
                        Messenger.Default.Send(SelectedAnchorSize
                            .AnchorSizeAdditionalPropertiesForCastInPlaceAnchors);
                    }
                }
            }
        }


        private AnchorFamily _selectedMechanicalAnchor;
        public AnchorFamily SelectedMechanicalAnchor
        {
            get { return _selectedMechanicalAnchor; }
            set
            {
                // Proceeds when the value changes, and also when the same value is set while
                // SelectedAnchor is a different family. This lets a mechanical family become
                // active again after another group was chosen.
                if (_selectedMechanicalAnchor != value || SelectedAnchor != SelectedMechanicalAnchor)
                {
                    _selectedMechanicalAnchor = value;
                    RaisePropertyChanged("SelectedMechanicalAnchor");
                    if (!isLangChange)
                    {
                        // Any pick from a group list closes the gallery popup.
                        IsPopUpOpen = false;
                        if (value != null)
                        {
                            // Makes the mechanical family the active anchor, which runs the full
                            // loading chain. The other two lists are then rebuilt from Anchors and
                            // their selections cleared, so only the mechanical list shows a
                            // selection.
                            SelectedAnchor = SelectedMechanicalAnchor;
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.GroutedCMU)
                            {
                                ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                            }
                            else
                            {
                                ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Adhesive).ToObservableCollection();
                            }
                            CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.CastInPlace).ToObservableCollection();                            
                            SelectedChemicalAnchor = null;
                            SelectedCastInPlaceAnchor = null;
                        }


                    }

                }
            }
        }

        private AnchorFamily _selectedChemicalAnchor;
        public AnchorFamily SelectedChemicalAnchor
        {
            get { return _selectedChemicalAnchor; }
            set
            {
                // Unlike the mechanical setter, this proceeds only on a real change of value.
                if (_selectedChemicalAnchor != value)
                {
                    _selectedChemicalAnchor = value;
                    RaisePropertyChanged("SelectedChemicalAnchor");
                    if (!isLangChange)
                    {
                        IsPopUpOpen = false;
                        if (value != null)
                        {

                            // Makes the adhesive family active, rebuilds the mechanical and
                            // cast-in-place lists from Anchors, and clears their selections.
                            SelectedAnchor = SelectedChemicalAnchor;
                            MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Mechanical).ToObservableCollection();
                            CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.CastInPlace).ToObservableCollection();                            
                            SelectedMechanicalAnchor = null;
                            SelectedCastInPlaceAnchor = null;
                        }

                    }
                }
            }
        }
        private AnchorFamily _selectedCastInPlaceAnchor;

        public AnchorFamily SelectedCastInPlaceAnchor
        {
            get { return _selectedCastInPlaceAnchor; }
            set
            {
                if (_selectedCastInPlaceAnchor != value)
                {
                    _selectedCastInPlaceAnchor = value;
                    RaisePropertyChanged("SelectedCastInPlaceAnchor");
                    if (!isLangChange)
                    {
                        IsPopUpOpen = false;
                        if (value != null)
                        {
                            // Makes the cast-in-place family active, rebuilds the mechanical and
                            // adhesive lists, and clears their selections.
                            SelectedAnchor = SelectedCastInPlaceAnchor;
                            MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Mechanical).ToObservableCollection();
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.GroutedCMU)
                            {
                                ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                            }
                            else
                            {
                                ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == (int)AnchorGroup.Adhesive).ToObservableCollection();
                            }
                            SelectedChemicalAnchor = null;                                                        
                            SelectedMechanicalAnchor = null;
                        }
                    }
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// load Additional PropertiesFor Mechanical Anchors
        /// </summary>
        /// <param name="selectedAnchor">AnchorFamily</param>
        /// <param name="selectedAnchorMaterial">AnchorMaterial</param>
        /// <param name="selectedAnchorSize">AnchorSize</param>
        /// <returns></returns>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>
            LoadAdditionalPropertiesForMechanicalAnchors(AnchorFamily selectedAnchor,
                AnchorMaterial selectedAnchorMaterial, AnchorSize selectedAnchorSize, int designUnit = 0)
        {
            // Resolves the shared repository again if it is null, before querying.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            try
            {
                ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>
                        anchorSizeAdditionalPropertiesForMechanicalAnchors =
                            new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();

                int baseMaterialId = 6; // Base materialId is always 6 for cmu, grouted cmu and hollow block (not based on globals).
                if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                {
                    // Queries by family, group, type, material id (0 with no material), size
                    // display string, base material and material grade (empty with no material). A
                    // non-mechanical family skips the query and gets an empty collection.
                    var result = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsMasonry<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, selectedAnchorSize.AnchorDisplaySize, baseMaterialId, selectedAnchorMaterial == null ? string.Empty : selectedAnchorMaterial.MaterialGrade);
                    // A null result gives an empty collection rather than null, so callers can
                    // always enumerate the rows.
                    if (result != null)
                    {
                        anchorSizeAdditionalPropertiesForMechanicalAnchors =
                        result.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                        // A metric design's forces in kN, as calculate all's rows (AnchorCalculateAllViewModel.MechanicalMasonryValues).
                        if (Globals.Default.ToCurrentDesignUnit == 2)
                        {
                            anchorSizeAdditionalPropertiesForMechanicalAnchors?.ToList().ForEach(row => row.ForcesInKilonewtons());
                        }
                    }
                    else
                        return anchorSizeAdditionalPropertiesForMechanicalAnchors;
                }
                return anchorSizeAdditionalPropertiesForMechanicalAnchors;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForMechanicalAnchors()", ex, null);
                // Logs and rethrows, leaving it to the SelectedAnchorSize setter to show the
                // error.
                throw;
            }
        }

        /// <summary>
        /// Additional properties for cast in place anchor load
        /// </summary>
        /// <param name="selectedAnchor">AnchorFamily</param>
        /// <param name="selectedAnchorMaterial">AnchorMaterial</param>
        /// <param name="selectedAnchorSize">AnchorSize</param>
        /// <param name="designUnit">int</param>
        /// <returns>ObservableCollection of AnchorSizeAdditionalPropertiesForCastInPlaceAnchors</returns>
        private ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(AnchorFamily selectedAnchor, AnchorMaterial selectedAnchorMaterial, AnchorSize selectedAnchorSize, int designUnit = 0)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            try
            {
                // Unlike the mechanical and size loaders, this uses the global base material id.
                int baseMaterialId = Globals.Default.BaseMaterialId;
                // 0 means "use the current design unit". Example: called with 0 while
                // ToCurrentDesignUnit is 2, so 2 is passed to the repository.
                designUnit = designUnit == 0 ? Globals.Default.ToCurrentDesignUnit : designUnit;
                ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> anchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                    new ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                // The four listed cast-in-place families, and every non-cast-in-place family, skip
                // the query and get an empty collection.
                if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace && selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT && selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL && selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL && selectedAnchor.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT)
                {
                    // US customary designs read a separate unit view type. Both branches pass the
                    // same arguments, including the resolved designUnit.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnit.US_Customary)
                    {
                        var result = _anchorRepository.LoadAdditionalPropertiesForCastInPlaceAnchors<LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView>(selectedAnchor.AnchorFamilyID,
                            selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, selectedAnchorSize.AnchorDisplaySize, baseMaterialId, designUnit);
                        if (result != null)
                        {
                            anchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                        result.ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView, BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                        }
                        else
                            return anchorSizeAdditionalPropertiesForCastInPlaceAnchors;
                    }
                    else
                    {
                        var result = _anchorRepository.LoadAdditionalPropertiesForCastInPlaceAnchors<LoadAdditionalPropertiesForCastInPlaceAnchorsView>(selectedAnchor.AnchorFamilyID,
                            selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, selectedAnchorSize.AnchorDisplaySize, baseMaterialId, designUnit);
                        if (result != null)
                        {
                            anchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                                result.ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceAnchorsView, BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                        }
                        else
                            return anchorSizeAdditionalPropertiesForCastInPlaceAnchors;
                    }
                }
                return anchorSizeAdditionalPropertiesForCastInPlaceAnchors;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors()", ex, null);
                // Logs and rethrows, so a failure escapes the SelectedAnchorSize setter.
                throw;
            }

        }
        /// <summary>
        /// Method for load materials based on Anchor
        /// </summary>
        /// <param name="selectedAnchor">AnchorFamily</param>
        /// <param name="designType">int</param>
        /// <param name="specificationId">int</param>
        private ObservableCollection<AnchorMaterial> LoadAnchorMaterials(AnchorFamily selectedAnchor, int designType, int specificationId)
        {
            // Maps the repository rows for the family's group onto AnchorMaterial objects, with
            // names localized to the current culture. Errors are logged and shown to the user, and
            // the method then returns whatever was collected, usually an empty collection.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorMaterial> anchorMaterials = new ObservableCollection<AnchorMaterial>();
            try
            {
                if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                {
                    // Mechanical rows carry material id, localized class, type and grade, and both
                    // the localized and English anchor type names. A null SpecificationID becomes
                    // 0.
                    var anchorResult = _anchorRepository.GetAnchorMaterialsForSelectedAnchorMasonry<GetAnchorMaterialsForSelectedAnchorMasonryMechanicalView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, designType, specificationId,
                        Globals.Default.CurrentCulture);
                    if (anchorResult != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(anchorResult.Select(item => new AnchorMaterial()
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            SpecificationID = item.SpecificationID ?? 0,                            
                            MaterialClassName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialClass"),
                            MaterialType = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialType"),
                            MaterialGrade = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                            AnchorTypeName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        }));
                    }
                    else
                        return anchorMaterials;
                }
                else if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                {
                    // Adhesive rows set no MaterialID or grade, only family, type and
                    // specification data with the anchor type names.
                    var anchorResult = _anchorRepository.GetAnchorMaterialsForSelectedAnchorMasonry<GetAnchorMaterialsForSelectedAnchorMasonryAdhesiveView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, designType, specificationId,
                        Globals.Default.CurrentCulture);
                    if (anchorResult != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(anchorResult.Select(item => new AnchorMaterial()
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeId = item.AnchorTypeID,
                            SpecificationID = item.SpecificationID ?? 0,                            
                            AnchorTypeName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        }));
                    }
                    else
                        return anchorMaterials;
                }
                else if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace && (selectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HTHC_TONS_IT || selectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BRTL_RBL || selectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.BR_TL_RBL || selectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HWK_TONS_IT))
                {
                    // This branch must come before the general cast-in-place branch, which would
                    // otherwise also match these four families. Their grade is copied as stored,
                    // not localized.
                    var anchorResult = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView>(selectedAnchor.AnchorFamilyID,
                    selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, designType, specificationId,
                        Globals.Default.CurrentCulture);
                    if (anchorResult != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(anchorResult.Select(item => new AnchorMaterial()
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            SpecificationID = item.SpecificationID ?? 0,                            
                            AnchorTypeName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            MaterialGrade = item.MaterialGrade
                        }));
                    }
                    else
                        return anchorMaterials;
                }
                else if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace && selectedAnchor.AnchorFamilyID == (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4)
                {
                    // HAC_RE_500_V4 rows come from a separate bolts view and carry no anchor type
                    // names, only ids, specification and grade.
                    var anchorResult = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView>(selectedAnchor.AnchorFamilyID,
                    selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, designType, specificationId,
                        Globals.Default.CurrentCulture);
                    if (anchorResult != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(anchorResult.Select(item => new AnchorMaterial()
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            SpecificationID = item.SpecificationID ?? 0,                            
                            MaterialGrade = item.MaterialGrade,
                        }));
                    }
                    else
                        return anchorMaterials;
                }
                else if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace)
                {
                    // Every other cast-in-place family gets the full mapping, with localized
                    // class, type and anchor type names.
                    var anchorResult = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView>(selectedAnchor.AnchorFamilyID,
                    selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, designType, specificationId,
                        Globals.Default.CurrentCulture);
                    if (anchorResult != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(anchorResult.Select(item => new AnchorMaterial()
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            SpecificationID = item.SpecificationID ?? 0,                            
                            MaterialGrade = item.MaterialGrade,
                            MaterialClassName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialClass"),
                            MaterialType = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialType"),
                            AnchorTypeName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                        }));
                    }
                    else
                        return anchorMaterials;
                }


            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while getting the data LoadAnchorMaterials()", ex, null);
                _ = WPFMessageBox.Show(
                    DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo,
                    DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            // Also reached after an error, returning the empty collection created at the start.
            return anchorMaterials;
        }

        /// <summary>
        /// Method for load Anchor Sizes
        /// </summary>
        /// <param name="selectedAnchor">AnchorFamily</param>
        /// <param name="selectedAnchorMaterial">AnchorMaterial</param>
        /// <returns>ObservableCollection of AnchorSize</returns>
        private ObservableCollection<AnchorSize> LoadAnchorSizes(AnchorFamily selectedAnchor, AnchorMaterial selectedAnchorMaterial = null)
        {
            // Same repository check as the other loaders.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorSize> anchorsizes = new ObservableCollection<AnchorSize>();
            try
            {
                int baseMaterialId = Globals.Default.BaseMaterialId;
                baseMaterialId = 6; // Base materialId is always 6 for cmu, grouted cmu and hollow block (not based on globals).
                // Mechanical sizes come from the masonry mechanical view and are filtered by
                // material id, which is 0 when no material is selected.
                if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                {
                    var anchorResult = _anchorRepository.GetAnchorsizesForSelectedAnchorMasonry<GetAnchorsizesForSelectedAnchorMasonryMechanicalView>(selectedAnchor.AnchorFamilyID,
                    selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                        Globals.Default.SelectedDesignMethod.Value, baseMaterialId);
                    if (anchorResult != null)
                        anchorsizes =
                            anchorResult.ToObservableCollectionFromList<
                                GetAnchorsizesForSelectedAnchorMasonryMechanicalView, AnchorSize>();
                    else
                        return anchorsizes;
                }
                else if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                {
                    // Adhesive sizes use the masonry view in the Block preset. Any other preset
                    // uses the CBP view, which also takes the design type.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Block)
                    {
                        var anchorResult = _anchorRepository.GetAnchorsizesForSelectedAnchorMasonry<GetAnchorsizesForSelectedAnchorMasonryAdhesiveView>(selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, Globals.Default.SelectedDesignMethod.Value, baseMaterialId);
                        if (anchorResult != null)
                            anchorsizes = anchorResult.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorMasonryAdhesiveView, AnchorSize>();
                        else
                            return anchorsizes;
                    }
                    else
                    {
                        var anchorResult = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<GetAnchorsizesForSelectedAnchorCBPAdhesiveView>(selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value, baseMaterialId);
                        if (anchorResult != null)
                            anchorsizes = anchorResult.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorCBPAdhesiveView, AnchorSize>();
                        else
                            return anchorsizes;
                    }
                }
                else if (selectedAnchor.AnchorGroupId == (int)AnchorGroup.CastInPlace)
                {
                    // Cast-in-place sizes always come from the CBP view, with design type, design
                    // method and base material.
                    var anchorResult = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<GetAnchorsizesForSelectedAnchorCBPCastInPlaceView>(selectedAnchor.AnchorFamilyID,
                    selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, Globals.Default.DesignType,
                        Globals.Default.SelectedDesignMethod.Value, baseMaterialId);
                    if (anchorResult != null)
                        anchorsizes =
                            anchorResult.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorCBPCastInPlaceView,
                                AnchorSize>();
                    else
                        return anchorsizes;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, and an empty collection is returned.
                Logger.ErrorAsync("Error while getting the data LoadAnchorSizes()", ex, null);
                _ = WPFMessageBox.Show(
                    DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo,
                    DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            return anchorsizes;
        }

        /// <summary>
        /// Load Products
        /// </summary>
        /// <param name="anchorType">AnchorTypes</param>
        /// <param name="selectedMethod">Method</param>
        /// <returns>ObservableCollection of AnchorFamily</returns>
        private ObservableCollection<AnchorFamily> LoadProducts(DALRONO.TORMEREX.Shared.AnchorTypes anchorType, Method selectedMethod)
        {
            // Builds the product list by querying mechanical and, when requested, adhesive
            // families, mapping each row to an AnchorFamily, attaching images and logging the
            // elapsed time. On any error the user is alerted and the method goes on with what it
            // has, which is an empty list when the failure occurs before the merge.
            ObservableCollection<AnchorFamily> resultAnchorFamily = new ObservableCollection<AnchorFamily>();
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                //Getting all anchors available in this designtype ( Allowable/Ultimate )
                int baseMaterialId = Globals.Default.BaseMaterialId;
                List<AnchorFamily> mechanicalAnchorFamily = new List<AnchorFamily>();
                List<AnchorFamily> adhesiveAnchorFamily = new List<AnchorFamily>();

                // A null method is sent as id 0.
                if (anchorType == AnchorTypes.Mechanical || anchorType == AnchorTypes.Both)
                {
                    mechanicalAnchorFamily = _anchorRepository.GetMechanicalAnchorsForMasonry(
                        selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value), Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture).Select(item => new AnchorFamily()
                        {
                            AnchorFamilyName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            IsDuctile = item.IsDuctile,
                            // Image logic in Anchor Gallery
                            ImageID = Globals.Default.SelectedDesignMethod.Value != (int)MethodTypes.StrengthDesign ? (item.ImageID ?? 0)
                                                                                                                    : (item.ImageforTS ?? 0), 
                            IsBendingAllowed = item.IsBendingAllowed,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            // Brand Logo's - Start
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorBrand"),
                            //To Handle null for DisplayOrder.
                            DisplayOrder = item.DisplayOrder ?? int.MaxValue,
                            //if PhasedOut or Discontined, it should be exist in dropdown but disable.
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                            // Brand Logo's - End
                        }).ToList();
                }
                // The adhesive query additionally takes the design type and base material. Its
                // DisplayOrder is copied as stored, without the int.MaxValue default used for
                // mechanical rows.
                if (anchorType == AnchorTypes.Adhesive || anchorType == AnchorTypes.Both)
                {
                    adhesiveAnchorFamily = _anchorRepository.GetAdhesiveAnchorsForMasonry<GetAdhesiveAnchorsForMasonryView>(AnchorTypes.Adhesive,
                        selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value), Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                        baseMaterialId, Globals.Default.CurrentCulture).Select(item => new AnchorFamily()
                        {
                            AnchorFamilyName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            IsDuctile = item.IsDuctile,
                            // Image logic in Anchor Gallery
                            ImageID = Globals.Default.SelectedDesignMethod.Value != (int)MethodTypes.StrengthDesign ? (item.ImageID ?? 0)
                                                                                                                    : (item.ImageforTS ?? 0),
                            IsBendingAllowed = item.IsBendingAllowed,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            // Brand Logo's - Start
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorBrand"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                            // Brand Logo's - End
                        }).ToList();
                }

                List<AnchorFamily> allAnchorFamily = new List<AnchorFamily>();
                // Mechanical families always come before adhesive ones in the merged list. The
                // default picks that use FirstOrDefault on Anchors depend on this order.
                if (anchorType == AnchorTypes.Both || anchorType == AnchorTypes.Mechanical) allAnchorFamily.AddRange(mechanicalAnchorFamily);
                if (anchorType == AnchorTypes.Both || anchorType == AnchorTypes.Adhesive) allAnchorFamily.AddRange(adhesiveAnchorFamily);

                resultAnchorFamily = new ObservableCollection<AnchorFamily>(allAnchorFamily);

                // Only families without an image are given one, from the database or from the
                // bundled fallback picture.
                foreach (AnchorFamily af in resultAnchorFamily)
                {
                    if (af.Image == null)
                        af.Image = LoadImage(af.ImageID);
                }

                sw.Stop();

                // Reports the load time in milliseconds through the logger.
                Logger.InfoAsync($"Perf - Masonry Anchors loaded in {sw.ElapsedMilliseconds} ms", null);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function getting the data", ex, null);

                _ = WPFMessageBox.Show(
                    DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo,
                    DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            //removed for basic version only.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.GroutedCMU || Globals.Default.SelectedDesignMethod.Value == (int)MethodTypes.ASDStressDesign || Globals.Default.SelectedDesignMethod.Value == (int)MethodTypes.StrengthDesign)
            {
                // HAC_RE_500_V4 is removed for the GroutedCMU preset and for the ASD stress and
                // strength design methods. This filter runs even after a load error.
                resultAnchorFamily = resultAnchorFamily.Where(a => a.AnchorFamilyID != (int)DALRONO.TORMEREX.Shared.Anchors.HAC_RE_500_V4).ToObservableCollection();
            }
            return resultAnchorFamily;
        }

        /// <summary>
        /// Method for Load Image
        /// </summary>
        /// <param name="imageID"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private byte[] LoadImage(int imageID, string tableName = "Image")
        {
            // Returns the stored image bytes for the id when the database has them. Otherwise it
            // reads the bundled "ChemicalAnchor.png" from the application's Images\AnchorGallery
            // folder and returns it re-encoded as JPEG. Every gallery entry therefore gets some
            // picture.
            byte[] result = null;
            var image = DALRONO.TORMEREX.DataAccess.Helper.CommonDBHelper.LoadImageOnImageId(imageID);
            if (image != null)
            {
                return image;
            }

            Image myimage = Image.FromFile(Utilities.GetApplicationFolder() + "\\\\Images\\\\AnchorGallery\\\\" + "ChemicalAnchor" + ".png");
            using (MemoryStream stream = new MemoryStream())
            {
                myimage.Save(stream, ImageFormat.Jpeg);
                result = stream.ToArray();
            }
            return result;
        }

        /// <summary>
        /// Property changed event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises property changed event
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        public void RaisePropertyChanged(string propertyName)
        {
            // Raises this class's own PropertyChanged event with the given name. With no
            // subscriber, the call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #endregion
    }
}
