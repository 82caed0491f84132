/*
 * Backs the anchor selection control for the rectangular slab. It loads anchor families,
 * materials, sizes and per-size additional properties from IAnchorRepository, and it writes each
 * choice into RectangularSlab.Instance's business object. A choice cascades through property
 * setters: SelectedAnchor fills AnchorMaterials, whose setter picks SelectedAnchorMaterial; that
 * loads AnchorSizes, whose setter picks SelectedAnchorSize, which loads and broadcasts additional
 * properties. Messenger messages for method, hole condition, language, unit switch and anchor-tree
 * picks re-enter this chain. Flags steer it: isLangChange makes setters re-match by ID,
 * _isSetActiveFromAnchorTree makes them match ActiveAnchor, and _isInitialLoad gates loading.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Messages.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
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
using DALRONO.TORMEREX.UIPresentation.Utility;
using Method = DALRONO.TORMEREX.BusinessLogic.Models.Method;
using AnchorSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSize;
using TreeAnchorSize = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize;
using AnchorSizeAdditionalPropertiesForCastInPlaceAnchors = BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors;

using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using HoleCondition = DALRONO.TORMEREX.BusinessLogic.Models.HoleCondition;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor
{
    using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
    using Image = System.Drawing.Image;
    /// <summary>
    /// Selected values are mirrored into RectangularSlab.Instance's _rectangularSlabBusinessObject,
    /// and most decisions read Globals.Default. Both must therefore be populated before this view
    /// model is constructed and while its handlers run.
    /// </summary>
    public class userControlAnchorSelectorViewModelCBP : LoggingViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Public gate read by the SelectedAnchor setter. While it is false (its initial value),
        /// choosing an anchor still updates the business object, but no materials, sizes or
        /// additional properties are loaded.
        /// </summary>
        public bool _isInitialLoad=false;
        /// <summary>
        /// When true, the SelectedAnchor setter copies the business object's IsHnomSavedAfterSwitch
        /// into Globals.Default._isSwitchedHnomFromSavedFile. When false, it writes false there on
        /// every assignment.
        /// </summary>
        public bool _isHnomFromSavedFile=false;
        /// <summary>
        /// True only inside OnLanguageReload's reload block. While it is set, the collection
        /// setters re-match the current selection by ID in the new lists, and the selection setters
        /// skip their cascades.
        /// </summary>
        private bool isLangChange = false;

        /// <summary>
        /// Static, so every instance shares one repository. The constructor assigns it, and each
        /// loader resolves it again when it is null.
        /// </summary>
        public static IAnchorRepository _anchorRepository;
        /// <summary>
        /// Written by CloneAnchors after method and hole-condition changes.
        /// </summary>
        private ObservableCollection<AnchorFamily> _mechanicalAnchorsClone;
        private ObservableCollection<AnchorFamily> _chemicalAnchorsClone;
        private ObservableCollection<AnchorFamily> _castInPlaceAnchorsClone;
        private bool _isPopUpOpen;

        /// <summary>
        /// Values the SelectedAnchor setter captures from the business object just before a new
        /// anchor takes effect and broadcasts on the PreviousSelected… tokens. Tree picks leave
        /// them untouched.
        /// </summary>
        public BusinessLogic.BusinessObjects.CBP.Hnom previousSelectedHnom { get; set; }
        public InsertSize previousSelectedInsertSize { get; set; }
        public AnchorMaterial previousSelectedAnchorMaterial { get; set; }
        public InsertMaterialType previousSelectedInsertMaterialType { get; set; }
        public InsertFamilyType previousSelectedInsertFamilyType { get; set; }

        /// <summary>
        /// Set to true by LoadedCommand; this class never sets it back to false.
        /// </summary>
        public bool _IsUserControlLoaded { get; set; }
        /// <summary>
        /// True only while OnSelectedAnchorSizeFromAnchorTree assigns SelectedAnchor. During that
        /// time the material and size setters match ActiveAnchor instead of the previous choice,
        /// and the status warning is suppressed.
        /// </summary>
        public bool _isSetActiveFromAnchorTree {  get; set; }
        /// <summary>
        /// The anchor-tree item being applied, and null outside that handler. The tree branches of
        /// the material and size setters dereference it, so they depend on the flag above being set
        /// together with it.
        /// </summary>
        public TreeAnchorSize ActiveAnchor { get; set; }
        /// <summary>
        /// Display text of the size selected before an anchor or material change; the AnchorSizes
        /// setter consumes it and resets it to string.Empty. It starts as string.Empty because the
        /// SelectedAnchorMaterial setter refills it only when it equals exactly that value.
        /// </summary>
        public string previousSelectedAnchorSize = string.Empty;
        /// <summary>
        /// The setters used here run with isLangChange false, so the list setters only store and
        /// notify. SelectedAnchor is not assigned, so nothing cascades during construction.
        /// </summary>
        public userControlAnchorSelectorViewModelCBP(IApplicationLogger logger)
            : base(logger)
        {

            // SelectedMethod must be known before LoadProducts, which sends its value (or 0 when
            // null) to every product query.
            SelectedMethod = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod;
            // LoadProducts calls the repository without a null check of its own, so the repository
            // has to be resolved before the first load.
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            Anchors = LoadProducts(AnchorTypes.ALL, this.SelectedMethod);
            // In advanced mode, group 2 is removed from Anchors itself, so the gallery and every
            // later Where over Anchors see no group 2 families. In other presets, Anchors keeps
            // them and ChemicalAnchors holds them.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                ObservableCollection<AnchorFamily> observableCollection = new ObservableCollection<AnchorFamily>();
                observableCollection = Anchors.Where(x => x.AnchorGroupId != 2).ToObservableCollection();
                Anchors = observableCollection;
            }
            else
            {
                ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == 2).ToObservableCollection();
            }
            // Each group list is a new collection holding the same AnchorFamily instances as
            // Anchors, which lets IndexOf and selection lookups find an Anchors item inside a
            // group list.
            MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
            if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                ChemicalAnchors = new ObservableCollection<AnchorFamily>();
            }
            else
            {
                ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == 2).ToObservableCollection();
            }

            // For design methods 3 and 38 the cast-in-place list is empty, while the group 3
            // families other than 72 stay in Anchors and therefore in the gallery.
            if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
            {
                CastInPlaceAnchors = new ObservableCollection<AnchorFamily>();
            }
            else
            {
                CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();
            }
            // The gallery reads the final Anchors, so it must come after the advanced-mode
            // filtering above. The message handlers are subscribed only once all lists exist.
            LoadsAnchorsGallery();
            LoadCommands();
            InitializeMessanger();
            InitializeCommands();
        }

        /// <summary>
        /// Builds the two gallery panes from Anchors. LeftAnchorGallery has one group per
        /// AnchorTypeName in order of first appearance. RightAnchorGallery has, for each key, an
        /// AnchorsGallery whose Anchor is a new list of the families with that type name. If
        /// Anchors is null, both panes keep their previous contents.
        /// </summary>
        private void LoadsAnchorsGallery()
        {
            if (Anchors != null)
            {
                LeftAnchorGallery = Anchors.GroupBy(a => a.AnchorTypeName).ToObservableCollection();
                RightAnchorGallery = new ObservableCollection<AnchorsGallery>();

                foreach (var anchorFamily in LeftAnchorGallery)
                {
                    var anchors = Anchors.Where(a => a.AnchorTypeName == anchorFamily.Key).ToList();
                    RightAnchorGallery.Add(new AnchorsGallery { Key = anchorFamily.Key, Anchor = anchors });
                    // RGGbolt holds the Display-status families that share the family ID of the
                    // anchor selected in _rectangularSlabBusinessObjectCopy. LoadProducts drops
                    // Display-status families unless a saved design is loading, so in all other
                    // cases this list is empty. The copy's SelectedAnchor is read on every pass,
                    // so it must be set whenever Anchors is non-null.
                    var RGGbolt = Anchors.Where(s => s.AnchorStatus == (int)AnchorProductStatues.Display && s.AnchorFamilyID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorFamilyID).ToList();

                    // RGGbolt is appended to the end of a group's list only when the group's key
                    // equals that anchor's AnchorTypeName and the anchor itself has Display
                    // status.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorTypeName == anchorFamily.Key && RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorStatus == (int)AnchorProductStatues.Display)
                    {
                        foreach (var bolt in RGGbolt)
                        {
                            RightAnchorGallery.FirstOrDefault(t => t.Key == anchorFamily.Key).Anchor.Add(bolt);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores what ObjectCopier.Clone returns for each of the three group lists. It runs at the
        /// end of the method and hole-condition handlers, after those lists have been rebuilt.
        /// </summary>
        private void CloneAnchors()
        {
            _mechanicalAnchorsClone = ObjectCopier.Clone(this.MechanicalAnchors);
            _chemicalAnchorsClone = ObjectCopier.Clone(this.ChemicalAnchors);
            _castInPlaceAnchorsClone = ObjectCopier.Clone(this.CastInPlaceAnchors);
        }

        public ICommand LoadedCommand { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for userControlAnchorSelectorCBP", new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
            // Always executable; its only effect is setting _IsUserControlLoaded. The constructor
            // creates it last.
            LoadedCommand = CreateCommand(() => OnUserControlLoaded(), () => true, "LoadedCommand");
            Logger.DebugAsync("Commands initialized successfully");
        }
        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading RectangularSlabInstallation control");
            _IsUserControlLoaded = true;
            Logger.DebugAsync("RectangularSlabInstallation control loaded successfully");
        }
        /// <summary>
        /// Subscribes seven handlers on Messenger.Default. Each token is unregistered, with the
        /// same key pair where the registration has a second key, immediately before it is
        /// registered.
        /// </summary>
        private void InitializeMessanger()
        {
            Messenger.Default.Unregister("userControlAnchorSelectorViewModelCBP");
            Messenger.Default.Register<Method>("userControlAnchorSelectorViewModelCBP", OnSelectedMethodReceived);

            Messenger.Default.Unregister("userControlAnchorSelectorViewModelCBPOnSelectedHoleConditionReceived");
            Messenger.Default.Register<HoleCondition>("userControlAnchorSelectorViewModelCBPOnSelectedHoleConditionReceived", OnSelectedHoleConditionReceived);

            // The two additional-property registrations share the second key SelectedHnom. They
            // differ by first token and payload type: one carries the mechanical property set, the
            // other the cast-in-place one.
            Messenger.Default.Unregister("SelectedAdditionalPropertyForMechanicalAnchor","SelectedHnom");
            Messenger.Default.Register<AnchorSizeAdditionalPropertiesForMechanicalAnchors>("SelectedAdditionalPropertyForMechanicalAnchor", OnSelectedAdditionalPropertyForMechanicalAnchorReceived,"SelectedHnom");

            Messenger.Default.Unregister("SelectedAdditionalPropertyForCastInPlaceAnchor", "SelectedHnom");
            Messenger.Default.Register<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>("SelectedAdditionalPropertyForCastInPlaceAnchor", OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived, "SelectedHnom");

            Messenger.Default.Unregister("SelectedAnchorSizeFromAnchorTree",
                "SelectedAnchorSizeFromAnchorTree");
            Messenger.Default.Register<TreeAnchorSize>("SelectedAnchorSizeFromAnchorTree", OnSelectedAnchorSizeFromAnchorTree,
                "SelectedAnchorSizeFromAnchorTree");

            // The language and unit-switch messages carry a bool. The language handler acts only
            // on true, while the unit-switch handler does not read the value.
            Messenger.Default.Unregister("ChangeLanguageCBPAnchorRegister", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageCBPAnchorRegister", OnLanguageReload, "OnLanguageChange");
            Messenger.Default.Unregister("AnchorSizeLoad", "AnchorSizeLoadBySwitch");
            Messenger.Default.Register<bool>("AnchorSizeLoad", AnchorSizeLoadBySwitch, "AnchorSizeLoadBySwitch");


        }
        /// <summary>
        /// Reloads materials and products in the current culture while isLangChange is true. This
        /// puts each collection setter into re-match mode: instead of cascading, it finds the item
        /// with the same ID as the current selection in the freshly loaded list. Only the basic and
        /// advanced presets react, and only to a true payload.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE||Globals.Default.SelectedDesignPreset==DesignPresets.ADVANCED_USER_MODE)
            {
                isLangChange = isLang;
                if (isLangChange)
                {
                    // Materials load first, based on the SelectedAnchor from before the reload.
                    // The AnchorMaterials setter then keeps the material with the same family ID
                    // and English type name.
                    LoadAnchorMaterials();
                    // Assigning Anchors swaps SelectedAnchor for the new instance with the same
                    // family ID, which the group lists assigned next look up with IndexOf.
                    // Example: a group 1 family at position 3 of the new mechanical list gives
                    // SelectedIndexMechanical 3, and the chemical and cast-in-place index
                    // properties get -1.
                    this.Anchors = LoadProducts(AnchorTypes.ALL, this.SelectedMethod);
                    MechanicalAnchors =
                        this.Anchors.Where(a => a.AnchorGroupId == 1).ToObservableCollection();
                    // The mechanical list is taken before the advanced filter, which removes only
                    // group 2, so the order leaves the mechanical list the same.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                    {
                        this.Anchors = this.Anchors.Where(x => x.AnchorGroupId != 2).ToObservableCollection();
                        ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                    }
                    else
                    {
                        ChemicalAnchors =
                            this.Anchors.Where(a => a.AnchorGroupId == 2).ToObservableCollection();
                    }
                    CastInPlaceAnchors = this.Anchors.Where(a => a.AnchorGroupId == 3)
                        .ToObservableCollection();
                    // The gallery is rebuilt from the localized Anchors, so its group keys use the
                    // new AnchorTypeName text.
                    LoadsAnchorsGallery();

                    // Cleared only after every list has been re-matched, so later user choices
                    // cascade normally again.
                    isLangChange = false;
                }
            }
        }
        /// <summary>
        /// Re-applies the business object's SelectedAnchor through the full SelectedAnchor setter.
        /// When _isInitialLoad is set, this reloads materials, sizes and additional properties
        /// after a unit switch.
        /// </summary>
        public void AnchorSizeLoadBySwitch(bool isSwitchUnit)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                // Set before the re-assignment and cleared again only by OnItemClickCommand.
                Globals.Default.UnitSwitchForAnchorGallery = true;
                // The anchor is taken from the business object, not from this view model, so the
                // re-selection follows whatever the slab currently holds.
                this.SelectedAnchor = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor;
                LoadAnchorSizes(SelectedAnchor);
            }
        }
        /// <summary>
        /// Selects the family matching an anchor-tree item. For the duration of the assignment, the
        /// flag and ActiveAnchor make the material and size setters match the tree's IDs, material,
        /// diameter and display size instead of the previous choice. The Display-status warning and
        /// the capture of previous values are also skipped.
        /// </summary>
        private void OnSelectedAnchorSizeFromAnchorTree(TreeAnchorSize obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                try
                {
                    _isSetActiveFromAnchorTree = true;
                    ActiveAnchor = obj;
                    var temAnchorFamilyList = this.Anchors
                        .Where(a => a.AnchorFamilyID == obj.AnchorFamilyId && a.AnchorGroupId == obj.AnchorGroupId &&
                                    a.AnchorTypeID == obj.AnchorTypeId).ToList();
                    // The selection changes only when exactly one family in Anchors matches the
                    // family, group and type IDs. No match, or several matches, leaves the current
                    // anchor as it is.
                    if (temAnchorFamilyList is not null && temAnchorFamilyList.Count == 1)
                    {
                        this.SelectedAnchor = temAnchorFamilyList[0];
                    }


                }
                catch (Exception exception)
                {
                    Logger.ErrorAsync("Error when set Active Anchor Received. ", exception);
                }
                finally
                {
                    // Reset in finally so that an exception in the setter chain, which is logged
                    // above, cannot leave later user selections in tree mode.
                    _isSetActiveFromAnchorTree = false;
                    ActiveAnchor = null;
                }

            }

        }

        /// <summary>
        /// Stores the chosen cast-in-place property set on both this SelectedAnchorSize and the
        /// business object's, then recalculates the slab. The first assignment is outside the try
        /// and has no null check, so a size must be selected when this message arrives. Failures in
        /// the business-object update or the calculation are only logged.
        /// </summary>
        private void OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived(AnchorSizeAdditionalPropertiesForCastInPlaceAnchors obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;


                try
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;
                    RectangularSlab.Instance.CalculateRectangularSlab();
                }
                catch (Exception exception)
                {
                    Logger.ErrorAsync("OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived():", exception: exception);
                }
            }
        }

        /// <summary>
        /// Same flow for the mechanical property set, except that nothing happens while no size is
        /// selected.
        /// </summary>
        private void OnSelectedAdditionalPropertyForMechanicalAnchorReceived(AnchorSizeAdditionalPropertiesForMechanicalAnchors obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                if (this.SelectedAnchorSize is not null)
                {
                    this.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;
                    try
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize
                            .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;
                        RectangularSlab.Instance.CalculateRectangularSlab();
                    }
                    catch (Exception exception)
                    {
                        Logger.ErrorAsync("OnSelectedAdditionalPropertyForMechanicalAnchorReceived():",
                            exception: exception);
                    }

                }
            }
        }

        /// <summary>
        /// Reloads all families for the new method and selects the first one through the full
        /// SelectedAnchor setter before the group lists are rebuilt. LoadProducts lists mechanical
        /// families first, so a mechanical family is chosen whenever one exists. An empty list
        /// passes null, and the setter then keeps the previous anchor.
        /// </summary>
        private void OnSelectedMethodReceived(Method obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                this.SelectedMethod = obj;
                this.Anchors = LoadProducts(AnchorTypes.ALL, this.SelectedMethod);
                this.SelectedAnchor = this.Anchors.FirstOrDefault();
                // The gallery is built from the reloaded list before the advanced-mode removal of
                // group 2 below.
                LoadsAnchorsGallery();
                MechanicalAnchors = MechanicalAnchors = this.Anchors.Where(a => a.AnchorGroupId == 1)
                    .ToObservableCollection();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                {
                    ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                    ObservableCollection<AnchorFamily> observableCollection = new ObservableCollection<AnchorFamily>();
                    observableCollection = this.Anchors.Where(x => x.AnchorGroupId != 2).ToObservableCollection();
                    this.Anchors = observableCollection;
                }
                else
                {
                    ChemicalAnchors = this.Anchors.Where(a => a.AnchorGroupId == 2).ToObservableCollection();
                }
                CastInPlaceAnchors = this.Anchors.Where(a => a.AnchorGroupId == 3)
                    .ToObservableCollection();
                // Snapshots the rebuilt lists into the clone fields.
                CloneAnchors();
            }
        }

        /// <summary>
        /// Reloads families with the current SelectedMethod after a hole-condition change, then
        /// chooses which family to select. Outside advanced mode it looks for family ID 16; in
        /// advanced mode it looks for the family the business object already holds. In both cases
        /// it falls back to the first family.
        /// </summary>
        private void OnSelectedHoleConditionReceived(HoleCondition obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
            {
                this.Anchors = LoadProducts(AnchorTypes.ALL, this.SelectedMethod);
                LoadsAnchorsGallery();
                AnchorFamily anchorFamily;
                if (Globals.Default.SelectedDesignPreset != DesignPresets.ADVANCED_USER_MODE)
                {
                    anchorFamily = this.Anchors.FirstOrDefault(x => x.AnchorFamilyID == 16);
                }
                else
                {
                    // The business object's SelectedAnchor is read without a null check, so
                    // advanced mode expects an anchor to be stored there already.
                    anchorFamily = this.Anchors.FirstOrDefault(x => x.AnchorFamilyID == RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID);
                }
                if(anchorFamily is null)
                {
                    anchorFamily =this.Anchors.FirstOrDefault();
                }
                this.SelectedAnchor = anchorFamily;
                MechanicalAnchors = this.Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                {
                    ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                    ObservableCollection<AnchorFamily> observableCollection = new ObservableCollection<AnchorFamily>();
                    observableCollection = this.Anchors.Where(x => x.AnchorGroupId != 2).ToObservableCollection();
                    this.Anchors = observableCollection;
                }
                else
                {
                    ChemicalAnchors = this.Anchors.Where(x => x.AnchorGroupId == 2).ToObservableCollection();
                }
                CastInPlaceAnchors = this.Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();
                CloneAnchors();
            }
        }

        #region ICOMMAND
        public ICommand OpenPopUpCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }
        /// <summary>
        /// Creates the popup and gallery commands, all always executable. ItemClickCommand uses
        /// CustomCommand because it receives the clicked item as its parameter.
        /// </summary>
        private void LoadCommands()
        {
            Logger.DebugAsync("Initializing commands for userControlAnchorSelector", new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
            OpenPopUpCommand = CreateCommand(() => SetIsOpenPopUp(), () => (true), "OpenPopUpCommand");
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, "CloseButtonCommand");
            ItemClickCommand = new CustomCommand((obj) => OnItemClickCommand(obj), (obj) => true);
            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// Toggles rather than closes, like SetIsOpenPopUp, so calling it while the popup is closed
        /// opens it.
        /// </summary>
        private void OnCloseButtonClick()
        {
            this.IsPopUpOpen = !IsPopUpOpen;
        }
        /// <summary>
        /// Handles a click on a gallery item. It toggles the popup (closing it when
        /// OpenPopUpCommand opened it), clears UnitSwitchForAnchorGallery and assigns the item to
        /// SelectedAnchor. A parameter that is not an AnchorFamily becomes null, which the setter
        /// accepts without changing the anchor. Exceptions anywhere in the setter chain are logged
        /// and not rethrown.
        /// </summary>
        private void OnItemClickCommand(object obj)
        {
            try
            {
                OnCloseButtonClick();
                var anchorFamily = obj as AnchorFamily;
                Globals.Default.UnitSwitchForAnchorGallery = false;

                this.SelectedAnchor = anchorFamily;
            }
            catch (Exception exception)
            {
                Logger.ErrorAsync("Error while OnItemClickCommand", exception);
            }
        }
        private void SetIsOpenPopUp()
        {
            this.IsPopUpOpen = !IsPopUpOpen;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Raises a change notification on every assignment, even when the value is the same.
        /// </summary>
        public bool IsPopUpOpen
        {
            get
            {
                return _isPopUpOpen;
            }
            set
            {
                _isPopUpOpen = value;
                RaisePropertyChanged("IsPopUpOpen");
            }
        }
        /// <summary>
        /// Plain auto-property with no change notification. It supplies the method value for every
        /// LoadProducts query and is assigned only at construction and by method messages.
        /// </summary>
        public Method SelectedMethod { get; set; }

        private ObservableCollection<AnchorFamily> _anchors;
        /// <summary>
        /// Replacing the list notifies bindings. During a language reload it also re-selects
        /// SelectedAnchor as the family with the same AnchorFamilyID in the new list.
        /// </summary>
        public ObservableCollection<AnchorFamily> Anchors
        {
            get { return _anchors; }
            set
            {
                _anchors = value;
                if (isLangChange && this._anchors != null && this._anchors.Count > 0)
                {
                    // Example: with SelectedAnchor of family 7, the new list's family 7 instance
                    // is chosen. With no SelectedAnchor, the lookup uses family ID 2. If nothing
                    // matches, null is passed and the setter keeps the anchor unchanged.
                    this.SelectedAnchor = _anchors
                       .Where(a => a.AnchorFamilyID == (this.SelectedAnchor != null ? this.SelectedAnchor.AnchorFamilyID : 2)).Select(a => { return a; }).FirstOrDefault();
                }
                RaisePropertyChanged("Anchors");
            }
        }

        private ObservableCollection<IGrouping<string, AnchorFamily>> _leftAnchorGallery;
        public ObservableCollection<IGrouping<string, AnchorFamily>> LeftAnchorGallery
        {
            get { return _leftAnchorGallery; }
            set
            {
                _leftAnchorGallery = value;
                RaisePropertyChanged("LeftAnchorGallery");
            }
        }

        private ObservableCollection<AnchorsGallery> _rightAnchorGallery;
        public ObservableCollection<AnchorsGallery> RightAnchorGallery
        {
            get { return _rightAnchorGallery; }
            set
            {
                _rightAnchorGallery = value;
                RaisePropertyChanged("RightAnchorGallery");
            }
        }

        private ObservableCollection<AnchorFamily> _mechanicalAnchors;
        /// <summary>
        /// During a language reload, SelectedMechanicalAnchor is re-matched by family ID (2 when
        /// nothing was selected). SelectedIndexMechanical becomes the position of SelectedAnchor in
        /// the new list, or -1 when SelectedAnchor belongs to another group. This only works after
        /// Anchors has already swapped in the new SelectedAnchor instance.
        /// </summary>
        public ObservableCollection<AnchorFamily> MechanicalAnchors
        {
            get { return _mechanicalAnchors; }
            set
            {
                _mechanicalAnchors = value;
                if (isLangChange && this._mechanicalAnchors != null && this._mechanicalAnchors.Count > 0)
                {
                    this.SelectedMechanicalAnchor = _mechanicalAnchors
                            .Where(a => a.AnchorFamilyID == (SelectedMechanicalAnchor != null ? SelectedMechanicalAnchor.AnchorFamilyID : 2)).Select(a => { return a; }).FirstOrDefault();
                    this.SelectedIndexMechanical = this._mechanicalAnchors.IndexOf(this.SelectedAnchor);
                }
                RaisePropertyChanged("MechanicalAnchors");
            }
        }

        private ObservableCollection<AnchorFamily> _chemicalAnchors;
        /// <summary>
        /// Same re-match as the mechanical list, for the group 2 list and SelectedIndexChemical.
        /// </summary>
        public ObservableCollection<AnchorFamily> ChemicalAnchors
        {
            get { return _chemicalAnchors; }
            set
            {
                _chemicalAnchors = value;
                if (isLangChange && this._chemicalAnchors != null && this._chemicalAnchors.Count > 0)
                {
                    this.SelectedChemicalAnchor = _chemicalAnchors
                            .Where(a => a.AnchorFamilyID == (SelectedChemicalAnchor != null ? SelectedChemicalAnchor.AnchorFamilyID : 2)).Select(a => { return a; }).FirstOrDefault();
                    this.SelectedIndexChemical = this._chemicalAnchors.IndexOf(this.SelectedAnchor);
                }
                RaisePropertyChanged("ChemicalAnchors");
            }
        }

        private ObservableCollection<AnchorFamily> _castInPlaceAnchors;
        /// <summary>
        /// Same re-match as the mechanical list, for the group 3 list and SelectedIndexCastInPlace.
        /// </summary>
        public ObservableCollection<AnchorFamily> CastInPlaceAnchors
        {
            get { return _castInPlaceAnchors; }
            set
            {
                _castInPlaceAnchors = value;
                if (isLangChange && this._castInPlaceAnchors != null && this._castInPlaceAnchors.Count > 0)
                {
                    this.SelectedCastInPlaceAnchor = _castInPlaceAnchors
                            .Where(a => a.AnchorFamilyID == (SelectedCastInPlaceAnchor != null ? SelectedCastInPlaceAnchor.AnchorFamilyID : 2)).Select(a => { return a; }).FirstOrDefault();
                    this.SelectedIndexCastInPlace = this._castInPlaceAnchors.IndexOf(this.SelectedAnchor);
                }
                RaisePropertyChanged("CastInPlaceAnchors");
            }
        }

        /// <summary>
        /// The three index properties are written only by the list setters during a language
        /// reload.
        /// </summary>
        private int _selectedIndexMechanical;
        public int SelectedIndexMechanical
        {
            get { return _selectedIndexMechanical; }
            set
            {
                _selectedIndexMechanical = value; RaisePropertyChanged("SelectedIndexMechanical");
            }
        }


        private int _selectedIndexChemical;
        public int SelectedIndexChemical
        {
            get { return _selectedIndexChemical; }
            set { _selectedIndexChemical = value; RaisePropertyChanged("SelectedIndexChemical"); }
        }

        private int _selectedIndexCastInPlace;
        public int SelectedIndexCastInPlace
        {
            get { return _selectedIndexCastInPlace; }
            set { _selectedIndexCastInPlace = value; RaisePropertyChanged("SelectedIndexCastInPlace"); }
        }


        private AnchorFamily _selectedAnchor;
        /// <summary>
        /// Every path goes through this setter: gallery clicks, the group lists, messages and the
        /// tree. A non-null value is resolved to its instance in Anchors, may be refused by the
        /// family 72 prompt, and is then written to the business object. When _isInitialLoad is
        /// true and no language reload is running, it starts the material, size and
        /// additional-property cascade and finally announces the family ID. A null value skips the
        /// first block but still rewrites the business object with the unchanged anchor.
        /// </summary>
        public AnchorFamily SelectedAnchor
        {
            get { return _selectedAnchor; }
            set
            {
                if (value != null)
                {
                    // Warns about a Display-status product chosen by hand; picks from the anchor
                    // tree show no message.
                    if (value.AnchorStatus == (int)AnchorProductStatues.Display && !_isSetActiveFromAnchorTree)
                    {
                        WPFMessageBox.Show(LocalizedText.ProductStatus);
                    }

                    // Remembers the current size's display text before anything changes, so the
                    // size cascade can try to keep it; it is null when no size is selected. This
                    // happens before the family 72 prompt, so a refused selection still updates
                    // it.
                    if (!_isSetActiveFromAnchorTree)
                    {
                        previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;
                    }
                    // The global status follows the requested family even when the family 72
                    // prompt later refuses it.
                    Globals.Default.SelectedAnchorStatus = value.AnchorStatus;
                    if (!isLangChange)
                    {
                        AnchorFamily anchorFamily;
                        // Swaps in the instance from Anchors with the same family ID, so the
                        // stored selection is the object the group lists contain. The family must
                        // be present in Anchors, because the switch below reads the resolved
                        // value.
                        anchorFamily = Anchors.FirstOrDefault(t => t.AnchorFamilyID == value.AnchorFamilyID);
                        value = anchorFamily;
                        // Clears the selections of the other two groups. For a null value, their
                        // setters only notify and close the popup.
                        switch (value.AnchorGroupId)
                        {

                            case 1:
                                this.SelectedChemicalAnchor = null;
                                this.SelectedCastInPlaceAnchor = null;
                                break;
                            case 2:
                                this.SelectedMechanicalAnchor = null;
                                this.SelectedCastInPlaceAnchor = null;
                                break;
                            case 3:
                                this.SelectedMechanicalAnchor = null;
                                this.SelectedChemicalAnchor = null;
                                break;
                            default:
                                break;
                        }
                    }
                    // Family 72 sets Globals.Default.IsEmbeddedAnchor when accepted. If that flag
                    // is not yet set, the user is asked only in two cases: the plate is edited and
                    // its shape is neither value 4 nor named RECTANGLE, or the original shape is
                    // NONE and the value is not 4. Otherwise the flag is set without a prompt.
                    if (value.AnchorFamilyID == 72)
                    {
                        if (!Globals.Default.IsEmbeddedAnchor)
                        {
                            if ((RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.Value != 4 &&
                                 RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName
                                     .ToUpper() != "RECTANGLE" &&
                                 Globals.Default.IsEditedPlateAndAnchor) ||
                                (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape
                                     .OriginalPlateShape.ToUpper() == "NONE" &&
                                 RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape
                                     .Value != 4))
                            {
                                switch (WPFMessageBox.Show(
                                            LocalizedText.ZalleVo,
                                            LocalizedText.EmbeddedPlateWarning,
                                            WPFMessageBoxButtons.YesNo))
                                {
                                    case WPFMessageBoxResult.Yes:
                                        Globals.Default.IsEmbeddedAnchor = true;
                                        _selectedAnchor = value;
                                        break;
                                    // A refusal resets IsEmbeddedAnchor and returns at once.
                                    // _selectedAnchor stays the previous anchor, no notification
                                    // is raised, the business object is not updated and no
                                    // OnAnchorTypeChange message is sent.
                                    case WPFMessageBoxResult.Close:
                                    case WPFMessageBoxResult.No:
                                    case WPFMessageBoxResult.Cancel:
                                        Globals.Default.IsEmbeddedAnchor = false;
                                        return;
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
                        // Any family other than 72 clears IsEmbeddedAnchor, so switching away from
                        // family 72 turns embedded mode off.
                        Globals.Default.IsEmbeddedAnchor = false;
                        _selectedAnchor = value;
                    }
                    RaisePropertyChanged("SelectedAnchor");

                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)//this needs to read saved hnom, insert type, size and material
                {
                    // The global is true only when this instance was told the Hnom came from a
                    // saved file and the business object reports IsHnomSavedAfterSwitch. Otherwise
                    // each assignment resets it to false.
                    Globals.Default._isSwitchedHnomFromSavedFile = _isHnomFromSavedFile ? RectangularSlab.Instance._rectangularSlabBusinessObject.IsHnomSavedAfterSwitch : false;
                    // CanCalculate is set on every assignment, including a null one, right after
                    // the business object receives _selectedAnchor.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor = _selectedAnchor;
                    RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;

                    // The business object's material and Hnom are captured, and the Hnom is
                    // broadcast, before the material cascade below starts, so both still hold the
                    // values from before this change.
                    if (!_isSetActiveFromAnchorTree)
                    {
                        previousSelectedAnchorMaterial = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial;
                        previousSelectedHnom = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom;
                        Messenger.Default.Send<BusinessLogic.BusinessObjects.CBP.Hnom>(previousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");
                    }

                    // Insert family type, size and material type are captured and broadcast as a
                    // set. This happens only when an insert family type is present, and never on a
                    // tree pick.
                    if (!_isSetActiveFromAnchorTree && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType is not null)
                    {
                        this.previousSelectedInsertFamilyType = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType;
                        this.previousSelectedInsertSize = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize;
                        this.previousSelectedInsertMaterialType = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertMaterialType;

                        Messenger.Default.Send<InsertFamilyType>(this.previousSelectedInsertFamilyType, "PreviousSelectedInsertFamilyTypeForRectangularSlab");
                        Messenger.Default.Send<InsertSize>(this.previousSelectedInsertSize, "PreviousSelectedInsertSizeForRectangularSlab");
                        Messenger.Default.Send<InsertMaterialType>(this.previousSelectedInsertMaterialType, "PreviousSelectedInsertMaterialTypeForRectangularSlab");
                    }
                }
                if (!isLangChange)
                {
                    // Nothing below runs while _isInitialLoad is false, so selections made before
                    // it is set load no materials or sizes.
                    if (_isInitialLoad == true)
                    {

                        SetComboBoxVisibility();
                        if(this.SelectedAnchor is not null && _isSetActiveFromAnchorTree)
                        {
                            this.SelectedAnchor.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                        }
                        // Starts the cascade: the AnchorMaterials setter picks a material, whose
                        // setter loads AnchorSizes, whose setter picks a size, whose setter loads
                        // additional properties. For the five group 3 families listed below,
                        // materials and sizes become null instead.
                        LoadAnchorMaterials();

                        // These five group 3 families get no material or size lists in this view
                        // model. Their selection is announced on CastInPlaceBoltSelected, with the
                        // tree item attached on tree picks.
                        if (SelectedAnchor != null && this.SelectedAnchor.AnchorGroupId == 3 && (this.SelectedAnchor.AnchorFamilyID == 20 || this.SelectedAnchor.AnchorFamilyID == 36 || this.SelectedAnchor.AnchorFamilyID == 37 || this.SelectedAnchor.AnchorFamilyID == 38 || this.SelectedAnchor.AnchorFamilyID == 72))
                        {
                            if (_isSetActiveFromAnchorTree)
                            {
                                this.SelectedAnchor.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                                this.SelectedAnchor.ActiveAnchor = this.ActiveAnchor;
                            }
                            Messenger.Default.Send<AnchorFamily>(this.SelectedAnchor, "CastInPlaceBoltSelected");
                        }

                    }
                }

                // Sends the resolved family's ID as a double on OnAnchorTypeChange, after the
                // cascade above has been called.
                if (value != null)
                {
                    Messenger.Default.Send<double>(value.AnchorFamilyID, "OnAnchorTypeChange");
                }
            }
        }

        /// <summary>
        /// Sets AnchorMaterials for the current anchor. A null anchor, or one of the five listed
        /// group 3 families, gets null, which the AnchorMaterials setter turns into a null material
        /// and, for those families, null sizes. Other families are queried with the global
        /// DesignType, passing the design method value as the specification ID.
        /// </summary>
        private void LoadAnchorMaterials()
        {
            if (this.SelectedAnchor == null || (this.SelectedAnchor.AnchorGroupId == 3 && (this.SelectedAnchor.AnchorFamilyID == 20 || this.SelectedAnchor.AnchorFamilyID == 36 || this.SelectedAnchor.AnchorFamilyID == 37 || this.SelectedAnchor.AnchorFamilyID == 38 || this.SelectedAnchor.AnchorFamilyID == 72)))
            {
                this.AnchorMaterials = null;
            }

            else
            {
                AnchorMaterials = LoadAnchorMaterials(this.SelectedAnchor, Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value);
            }
        }

        /// <summary>
        /// Group 2 loads sizes without a material, and the five listed group 3 families clear the
        /// sizes. Any other anchor, or no anchor, leaves AnchorSizes as it is.
        /// </summary>
        private void LoadAnchorSizes()
        {
            if (this.SelectedAnchor != null && this.SelectedAnchor.AnchorGroupId == 2)
            {
                AnchorSizes = LoadAnchorSizes(this.SelectedAnchor);
                return;
            }
            if (this.SelectedAnchor != null && this.SelectedAnchor.AnchorGroupId == 3)
            {
                if (this.SelectedAnchor.AnchorFamilyID == 20 || this.SelectedAnchor.AnchorFamilyID == 36 || this.SelectedAnchor.AnchorFamilyID == 37 || this.SelectedAnchor.AnchorFamilyID == 38 || this.SelectedAnchor.AnchorFamilyID == 72)
                {
                    this.AnchorSizes = null;
                }
            }
        }

        /// <summary>
        /// Hides both combo boxes for the five listed group 3 families, hides only the size box for
        /// group 2, and shows both for all other families. With no anchor, the flags stay as they
        /// are.
        /// </summary>
        private void SetComboBoxVisibility()
        {
            if (this.SelectedAnchor != null)
            {
                if (this.SelectedAnchor.AnchorGroupId == 3 && (this.SelectedAnchor.AnchorFamilyID == 20 || this.SelectedAnchor.AnchorFamilyID == 36 || this.SelectedAnchor.AnchorFamilyID == 72 || this.SelectedAnchor.AnchorFamilyID == 37 || this.SelectedAnchor.AnchorFamilyID == 38 || this.SelectedAnchor.AnchorFamilyID == 72))
                {
                    this.IsComboBoxAnchorSizeVisible = false;
                    this.IsComboBoxAnchorAnchorMaterialVisible = false;
                }
                else if (this.SelectedAnchor.AnchorGroupId == 2)
                {
                    this.IsComboBoxAnchorSizeVisible = false;
                    this.IsComboBoxAnchorAnchorMaterialVisible = true;
                }
                else
                {
                    this.IsComboBoxAnchorSizeVisible = true;
                    this.IsComboBoxAnchorAnchorMaterialVisible = true;
                }
            }
        }

        private AnchorMaterial _selectedAnchorMaterial;
        /// <summary>
        /// Stores the material and writes it to the business object in the basic and advanced
        /// presets. Outside a language reload it then reloads the size list for the current anchor,
        /// which cascades into the size selection.
        /// </summary>
        public AnchorMaterial SelectedAnchorMaterial
        {
            get
            {
                return _selectedAnchorMaterial;
            }
            set
            {
                // Refills the remembered display size only when it is exactly string.Empty, its
                // reset value; a null left by the anchor setter is not replaced. Example: size
                // 1/2" is selected and the material changes. The value becomes 1/2", the new size
                // list is searched for it, and the AnchorSizes setter then resets it to empty.
                if (previousSelectedAnchorSize == string.Empty && !_isSetActiveFromAnchorTree)
                {
                    previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;
                }
                if (value != _selectedAnchorMaterial)
                {
                    _selectedAnchorMaterial = value;
                }
                // Notification is raised even when the value is unchanged, and every assignment
                // reloads sizes, so re-assigning the same material refreshes the size list.
                RaisePropertyChanged("SelectedAnchorMaterial");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial = value;
                }
                if (!isLangChange)
                {
                    // Group 1 and the group 3 families outside the five listed filter sizes by the
                    // chosen material. Group 2 queries without a material, so its sizes do not
                    // depend on it. The five listed families get null, and with no anchor the list
                    // is left untouched.
                    if (this.SelectedAnchor != null && this.SelectedAnchor.AnchorGroupId == 1)
                    {
                        AnchorSizes = LoadAnchorSizes(this.SelectedAnchor, SelectedAnchorMaterial);

                    }
                    else if (this.SelectedAnchor != null && this.SelectedAnchor.AnchorGroupId == 2)
                    {
                        AnchorSizes = LoadAnchorSizes(this.SelectedAnchor);
                    }
                    else if (this.SelectedAnchor != null && this.SelectedAnchor.AnchorGroupId == 3 &&
                             this.SelectedAnchor.AnchorFamilyID != 20 && this.SelectedAnchor.AnchorFamilyID != 36 &&
                             this.SelectedAnchor.AnchorFamilyID != 37 && this.SelectedAnchor.AnchorFamilyID != 38 &&
                             this.SelectedAnchor.AnchorFamilyID != 72)
                    {
                        AnchorSizes = LoadAnchorSizes(this.SelectedAnchor, SelectedAnchorMaterial);
                    }
                    else if (this.SelectedAnchor != null && this.SelectedAnchor.AnchorGroupId == 3)
                    {
                        if (this.SelectedAnchor.AnchorFamilyID == 20 || this.SelectedAnchor.AnchorFamilyID == 36 ||
                            this.SelectedAnchor.AnchorFamilyID == 37 || this.SelectedAnchor.AnchorFamilyID == 38 ||
                            this.SelectedAnchor.AnchorFamilyID == 72)
                        {
                            this.AnchorSizes = null;
                        }
                    }
                }
            }
        }

        private bool _isComboBoxAnchorSizeVisible;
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
        /// Replacing the material list also chooses SelectedAnchorMaterial. The notification for
        /// the list itself is raised only after that choice and its whole size cascade have run.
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
                // During a language reload, keeps the material with the same family ID and English
                // type name as the current one, or as the first item when none is selected. If
                // nothing matches, the material becomes null.
                if (isLangChange && this._anchorMaterials != null && this._anchorMaterials.Count > 0)
                {
                    this.SelectedAnchorMaterial = _anchorMaterials
                          .Where(a => a.AnchorFamilyID == (this.SelectedAnchorMaterial != null ? this.SelectedAnchorMaterial.AnchorFamilyID : this._anchorMaterials[0].AnchorFamilyID) && a.AnchorTypeEnglishName == (this.SelectedAnchorMaterial != null ? this.SelectedAnchorMaterial.AnchorTypeEnglishName : this._anchorMaterials[0].AnchorTypeEnglishName))
                          .Select(a => { return a; })
                          .FirstOrDefault();
                }
                if (!isLangChange)
                {
                    if (AnchorMaterials != null && AnchorMaterials.Count > 0)
                    {
                        // Tree picks must match the tree item exactly and have no fallback, so a
                        // tree item missing from the list leaves the material null. Groups 2 and 3
                        // match on family and type IDs. Group 1 with connection style 2 adds
                        // MaterialID, and all remaining cases also require MaterialGrade.
                        if (_isSetActiveFromAnchorTree)
                        {
                            if (this.ActiveAnchor.AnchorGroupId == 2)
                            {
                                this.SelectedAnchorMaterial = this.AnchorMaterials.FirstOrDefault(x =>
                                    x.AnchorFamilyID == this.ActiveAnchor.AnchorFamilyId &&
                                    x.AnchorTypeId == this.ActiveAnchor.AnchorTypeId);
                            }
                            else if (this.ActiveAnchor.AnchorGroupId == 1 &&
                                     this.ActiveAnchor.ConnectionStyleId == 2)
                            {
                                this.SelectedAnchorMaterial = this.AnchorMaterials.FirstOrDefault(x =>
                                    x.AnchorFamilyID == this.ActiveAnchor.AnchorFamilyId &&
                                    x.AnchorTypeId == this.ActiveAnchor.AnchorTypeId &&
                                    x.MaterialID == this.ActiveAnchor.MaterialID);
                            }

                            else if (this.ActiveAnchor.AnchorGroupId == 3)
                            {
                                this.SelectedAnchorMaterial = this.AnchorMaterials.FirstOrDefault(x =>
                                    x.AnchorFamilyID == this.ActiveAnchor.AnchorFamilyId &&
                                    x.AnchorTypeId == this.ActiveAnchor.AnchorTypeId);
                            }
                            else
                            {
                                this.SelectedAnchorMaterial = this.AnchorMaterials.FirstOrDefault(x =>
                                    x.AnchorFamilyID == this.ActiveAnchor.AnchorFamilyId &&
                                    x.AnchorTypeId == this.ActiveAnchor.AnchorTypeId &&
                                    x.MaterialID == this.ActiveAnchor.MaterialID &&
                                    x.MaterialGrade == this.ActiveAnchor.MaterialGrade);
                            }
                        }
                        else if (SelectedAnchorMaterial != null && AnchorMaterials.ElementAtOrDefault(AnchorMaterials.IndexOf(SelectedAnchorMaterial)) != null)
                        {
                            SelectedAnchorMaterial = AnchorMaterials[AnchorMaterials.IndexOf(SelectedAnchorMaterial)];
                        }
                        else
                        {
                            // Otherwise the material remembered by the anchor setter is matched by
                            // English type name; failing that, its localized AnchorTypeName is
                            // compared with the English names, and the first material is the last
                            // resort. Each of these assignments, even a null one, runs the setter
                            // and reloads sizes.
                            if (previousSelectedAnchorMaterial != null)
                            {
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorTypeEnglishName == previousSelectedAnchorMaterial.AnchorTypeEnglishName);
                                if (SelectedAnchorMaterial == null)
                                {
                                    SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x => x.AnchorTypeEnglishName == previousSelectedAnchorMaterial.AnchorTypeName);
                                }
                            }
                            if (SelectedAnchorMaterial == null)
                                SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault();
                        }
                    }
                    else
                    {
                        // An empty or null list clears the material. For group 1 and the general
                        // group 3 families, that reloads sizes with material ID 0.
                        SelectedAnchorMaterial = null;
                    }
                }
                RaisePropertyChanged("AnchorMaterials");
            }
        }

        private ObservableCollection<AnchorSize> _anchorsizes;
        /// <summary>
        /// Unlike AnchorMaterials, this list's notification is raised before the size is chosen.
        /// Outside a language reload, a non-empty list picks SelectedAnchorSize and then clears
        /// previousSelectedAnchorSize. An empty or null list clears the size but keeps the
        /// remembered text for a later list.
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
                if (isLangChange && this._anchorsizes != null && this._anchorsizes.Count > 0)
                {
                    // During a language reload, keeps the size with the same AnchorDiameter as the
                    // current one, or the first item's diameter when none is selected.
                    this.SelectedAnchorSize = _anchorsizes
                          .Where(x => x.AnchorDiameter == (this.SelectedAnchorSize != null ? this.SelectedAnchorSize.AnchorDiameter : this._anchorsizes[0].AnchorDiameter))
                          .FirstOrDefault();
                }
                RaisePropertyChanged("AnchorSizes");
                if (!isLangChange)
                {
                    if (AnchorSizes != null && AnchorSizes.Count > 0)
                    {
                        if (_isSetActiveFromAnchorTree &&
                            ActiveAnchor.AnchorGroupId != 2) ///chemical skipped now for setting anchor
                        {
                            // Group 1 tree items with connection style 2 match on family, group,
                            // type and connection style plus AnchorDiameterInsert equal to the
                            // tree diameter. Each case tries the remembered display size first and
                            // drops that condition when nothing matches.
                            if (ActiveAnchor.AnchorGroupId == 1 && ActiveAnchor.ConnectionStyleId == 2)
                            {
                                // For family 21 at display size 3/8" with Embedement 2 or 50.8,
                                // AnchorDiameter must also equal the tree diameter, not only
                                // AnchorDiameterInsert.
                                if (ActiveAnchor.AnchorFamilyId == 21 && ActiveAnchor.AnchorDisplaySize == "3/8\"" &&
                                    (ActiveAnchor.Embedement == 2 || ActiveAnchor.Embedement == 50.8))
                                {
                                    if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x =>
                                        {
                                            if (x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                                x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                                x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                                x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId)
                                            {
                                                if (x.AnchorDiameterInsert == ActiveAnchor.Diameter &&
                                                    x.AnchorDiameter == ActiveAnchor.Diameter)
                                                {
                                                    if (x.AnchorDisplaySize == previousSelectedAnchorSize)
                                                        return true;
                                                }
                                            }

                                            return false;
                                        });
                                    }

                                    // Runs when no size was remembered or the remembered one did
                                    // not match. There is no first-item fallback on this path, so
                                    // the size can stay null.
                                    if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize is null)
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x =>
                                        {
                                            if (x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                                x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                                x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                                x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId)
                                            {
                                                if (x.AnchorDiameterInsert == ActiveAnchor.Diameter &&
                                                    x.AnchorDiameter == ActiveAnchor.Diameter)
                                                    return true;
                                            }

                                            return false;
                                        });
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x =>
                                        {
                                            if (x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                                x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                                x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                                x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId)
                                            {
                                                if (x.AnchorDiameterInsert == ActiveAnchor.Diameter)
                                                {
                                                    if (x.AnchorDisplaySize == previousSelectedAnchorSize)
                                                        return true;
                                                }
                                            }

                                            return false;
                                        });
                                    }

                                    if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize is null)
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x =>
                                        {
                                            if (x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                                x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                                x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                                x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId)
                                            {
                                                if (x.AnchorDiameterInsert == ActiveAnchor.Diameter)
                                                    return true;
                                            }

                                            return false;
                                        });
                                    }
                                }
                            }
                            else
                            {
                                // Other tree items match on the IDs and a display size. Both
                                // branches end up with the tree's display size: when the
                                // remembered size differs, the tree's is used, and when they are
                                // equal, either gives the same match.
                                if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                                {
                                    if (ActiveAnchor.AnchorDisplaySize != previousSelectedAnchorSize)
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x =>
                                            x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                            x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                            x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                            x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                            x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize);
                                    }
                                    else
                                    {
                                        SelectedAnchorSize = AnchorSizes.FirstOrDefault(x =>
                                            x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                            x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                            x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                            x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                            x.AnchorDisplaySize == previousSelectedAnchorSize);
                                    }
                                }

                                // Falls back to the tree's display size when nothing was
                                // remembered or nothing matched. If that also fails, the size
                                // stays null.
                                if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize is null)
                                {
                                    SelectedAnchorSize = AnchorSizes.FirstOrDefault(x =>
                                        x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                        x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                        x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                        x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                        x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize);
                                }
                            }
                        }
                        else
                        {
                            // On the ordinary path the remembered display size is tried, then the
                            // first size in the list. From the tree with an adhesive anchor, the
                            // tree's display size is tried, then the first size in the list.
                            if(!_isSetActiveFromAnchorTree)
                            {
                                SelectedAnchorSize = !string.IsNullOrEmpty(previousSelectedAnchorSize) ?
                                  AnchorSizes.FirstOrDefault(x => x.AnchorDisplaySize == previousSelectedAnchorSize) : 
                                  AnchorSizes.FirstOrDefault();
                            }
                            else
                            {
                                SelectedAnchorSize = AnchorSizes.FirstOrDefault(x => x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize);
                            }
                            if (SelectedAnchorSize is null)
                                SelectedAnchorSize = AnchorSizes.FirstOrDefault();
                        }
                        // Consumed here, so the next anchor or material change starts from an
                        // empty remembered size.
                        previousSelectedAnchorSize = string.Empty;
                    }
                    else
                    {
                        // Clearing the size still runs this setter, so outside a reload
                        // SelectedAnchor must be non-null here too.
                        SelectedAnchorSize = null;
                    }
                }
            }
        }

        private AnchorSize _selectedAnchorSize;
        /// <summary>
        /// Writes the size to the business object. Outside a language reload, it then announces the
        /// connection style and loads the additional property sets for group 1 and the general
        /// group 3 families, attaching them to the size and broadcasting them. SelectedAnchor is
        /// read without a null check, so in that case an anchor must be selected whenever a size,
        /// including null, is assigned.
        /// </summary>
        public AnchorSize SelectedAnchorSize
        {
            get
            {
                return _selectedAnchorSize;
            }
            set
            {

                if (value != _selectedAnchorSize)
                {
                    _selectedAnchorSize = value;

                }
                RaisePropertyChanged("SelectedAnchorSize");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BASIC_USER_MODE || Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize = value;
                }
                if (!isLangChange)
                {
                    // The ConnectionStyle message carries the tree flag and ActiveAnchor along
                    // with the size. A null size sends no message.
                    if (value != null)
                        Messenger.Default.Send<ConnectionStyle>(new()
                        {
                            AnchorGroupID = SelectedAnchorSize.AnchorGroupId,
                            ConnectionStyleId = SelectedAnchorSize.ConnectionStyleID,
                            SelectedAnchorSize = SelectedAnchorSize,
                            IsSetActiveAnchorFromAnchorTree = _isSetActiveFromAnchorTree,
                            ActiveAnchorFromAnchorTree = this.ActiveAnchor,
                        });
                    // Group 2 sizes and the five listed group 3 families load no additional
                    // properties.
                    if (this.SelectedAnchor.AnchorGroupId == 1 && SelectedAnchorMaterial != null && SelectedAnchorSize != null)
                    {
                        try
                        {
                            ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> temp = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                            // Both branches query in ToCurrentDesignUnit, because the loader
                            // replaces the default 0 with that same value. Example:
                            // ToCurrentDesignUnit 2 with TempCurrentDesignUnit 1 passes 2
                            // explicitly, while both set to 2 passes 0, which becomes 2.
                            if (Globals.Default.ToCurrentDesignUnit!=Globals.Default.TempCurrentDesignUnit)
                            {
                                temp = LoadAdditionalPropertiesForMechanicalAnchors(this.SelectedAnchor, this.SelectedAnchorMaterial, SelectedAnchorSize, Globals.Default.ToCurrentDesignUnit);


                            }
                            else
                            {
                                temp = LoadAdditionalPropertiesForMechanicalAnchors(this.SelectedAnchor, this.SelectedAnchorMaterial, SelectedAnchorSize);


                            }
                            SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors = temp;
                            // On a tree pick, every property set is stamped with ActiveAnchor and
                            // the tree flag before the collection is sent.
                            if (_isSetActiveFromAnchorTree &&
                                SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors is not null)
                            {
                                SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.ToList()
                                    .ForEach(x =>
                                    {
                                        x.ActiveAnchor = this.ActiveAnchor;
                                        x.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                                    });
                            }
                            // Sent with no token argument; receivers are matched by the payload
                            // type.
                            Messenger.Default.Send<ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>>(SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors);
                        }
                        catch (Exception ex)
                        {
                            // Loader failures, which the loader logs and rethrows, end here in an
                            // error box showing the exception message; the size stays selected.
                            WPFMessageBox.Show(LocalizedText.Error, ex.Message, WPFMessageBoxButtons.OK);
                        }
                    }


                    else if (this.SelectedAnchor.AnchorGroupId == 3 && this.SelectedAnchor.AnchorFamilyID != 20 && this.SelectedAnchor.AnchorFamilyID != 36 && this.SelectedAnchor.AnchorFamilyID != 37 && this.SelectedAnchor.AnchorFamilyID != 38 && this.SelectedAnchor.AnchorFamilyID != 72 && SelectedAnchorMaterial != null && SelectedAnchorSize != null)
                    {
                        // This branch has no try/catch, so an exception rethrown by the
                        // cast-in-place loader leaves this setter and reaches whatever assigned
                        // the size.
                        ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> temp = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                        if (Globals.Default.ToCurrentDesignUnit!=Globals.Default.TempCurrentDesignUnit)
                        {
                           temp = LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(this.SelectedAnchor, SelectedAnchorMaterial, SelectedAnchorSize, Globals.Default.ToCurrentDesignUnit);

                        }
                        else
                        {
                            temp = LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(this.SelectedAnchor, SelectedAnchorMaterial, SelectedAnchorSize);
                           

                        }
                        SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors = temp;
                        Messenger.Default.Send<ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>>(SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors);
                    }

                }
            }
        }

        private AnchorFamily _selectedMechanicalAnchor;
        /// <summary>
        /// The second condition lets re-choosing the same mechanical family take effect again when
        /// SelectedAnchor currently belongs to another group. Outside a language reload, every
        /// change closes the popup. A non-null choice becomes SelectedAnchor, the other two lists
        /// are rebuilt as new collections, and their selections are cleared.
        /// </summary>
        public AnchorFamily SelectedMechanicalAnchor
        {
            get
            {

                return _selectedMechanicalAnchor;
            }
            set
            {

                if (_selectedMechanicalAnchor != value || this.SelectedAnchor != this.SelectedMechanicalAnchor)
                {
                    _selectedMechanicalAnchor = value;
                    RaisePropertyChanged("SelectedMechanicalAnchor");
                    if (!isLangChange)
                    {
                        this.IsPopUpOpen = false;
                        if (value != null)
                        {
                            this.SelectedAnchor = SelectedMechanicalAnchor;
                            // In advanced mode the chemical list stays empty, as in the
                            // constructor.
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                            {
                                ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                            }
                            else
                            {
                                ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == 2).ToObservableCollection();
                            }
                            CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();
                            SelectedChemicalAnchor = null;
                            SelectedCastInPlaceAnchor = null;
                        }
                    }
                }
            }
        }

        private AnchorFamily _selectedChemicalAnchor;
        /// <summary>
        /// Runs only on an actual change. A non-null choice becomes SelectedAnchor and rebuilds the
        /// mechanical and cast-in-place lists from Anchors before clearing their selections.
        /// </summary>
        public AnchorFamily SelectedChemicalAnchor
        {
            get
            {
                return _selectedChemicalAnchor;
            }
            set
            {
                if (_selectedChemicalAnchor != value)
                {
                    _selectedChemicalAnchor = value;

                    RaisePropertyChanged("SelectedChemicalAnchor");
                    if (!isLangChange)
                    {
                        this.IsPopUpOpen = false;
                        if (value != null)
                        {
                            this.SelectedAnchor = SelectedChemicalAnchor;
                            MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
                            CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();
                            SelectedMechanicalAnchor = null;
                            SelectedCastInPlaceAnchor = null;
                        }
                    }
                }
            }
        }


        private AnchorFamily _selectedCastInPlaceAnchor;

        /// <summary>
        /// Same pattern for group 3: a non-null choice rebuilds the mechanical list and, outside
        /// advanced mode, the chemical list.
        /// </summary>
        public AnchorFamily SelectedCastInPlaceAnchor
        {
            get
            {
                return _selectedCastInPlaceAnchor;
            }
            set
            {
                if (_selectedCastInPlaceAnchor != value)
                {
                    _selectedCastInPlaceAnchor = value;
                    RaisePropertyChanged("SelectedCastInPlaceAnchor");
                    if (!isLangChange)
                    {
                        this.IsPopUpOpen = false;
                        if (value != null)
                        {
                            this.SelectedAnchor = SelectedCastInPlaceAnchor;
                            MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                            {
                                ChemicalAnchors = new ObservableCollection<AnchorFamily>();
                            }
                            else
                            {
                                ChemicalAnchors = Anchors.Where(x => x.AnchorGroupId == 2).ToObservableCollection();
                            }
                            SelectedChemicalAnchor = null;
                            SelectedMechanicalAnchor = null;
                        }
                    }
                }
            }
        }
        #endregion

        #region AdditionalAnchorDetails
        /// <summary>
        /// Queries additional property sets for a group 1 anchor, material and size; other groups
        /// get an empty collection. designUnit 0 means ToCurrentDesignUnit. Unit 2 reads the unit
        /// view type and every other unit the plain view, and both map to the same target type. A
        /// null material is sent as ID 0 with an empty grade, selectedAnchorSize must be non-null,
        /// a null result gives an empty collection, and errors are logged and rethrown.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> LoadAdditionalPropertiesForMechanicalAnchors(AnchorFamily selectedAnchor, AnchorMaterial selectedAnchorMaterial, AnchorSize selectedAnchorSize, int designUnit = 0)
        {
            // Resolved lazily whenever the shared static field is null.
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            try
            {
                ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> dt = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                int baseMaterialId = Globals.Default.BaseMaterialId;
                designUnit = designUnit == 0 ? Globals.Default.ToCurrentDesignUnit : designUnit;
                if (selectedAnchor.AnchorGroupId == 1)
                {
                    if (designUnit == 2)
                    {
                        List<LoadAdditionalPropertiesForMechanicalAnchorsUnitView> result =
                            _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchors<LoadAdditionalPropertiesForMechanicalAnchorsUnitView>(
                                selectedAnchor.AnchorFamilyID,
                                selectedAnchor.AnchorGroupId,
                                selectedAnchor.AnchorTypeID,
                                selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                                selectedAnchorSize.AnchorDisplaySize,
                                designUnit, 1,
                                Globals.Default.DesignType,
                                baseMaterialId, selectedAnchorMaterial == null ? string.Empty : selectedAnchorMaterial.MaterialGrade, Globals.Default.CurrentCulture);

                        if (result is not null)
                            dt = result.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsUnitView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                        else
                            return dt;

                    }
                    else
                    {
                        var result =
                      _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchors<LoadAdditionalPropertiesForMechanicalAnchorsView>(
                          selectedAnchor.AnchorFamilyID,
                          selectedAnchor.AnchorGroupId,
                          selectedAnchor.AnchorTypeID,
                          selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                          selectedAnchorSize.AnchorDisplaySize,
                          designUnit, 1,
                          Globals.Default.DesignType,
                          baseMaterialId, selectedAnchorMaterial == null ? string.Empty : selectedAnchorMaterial.MaterialGrade, Globals.Default.CurrentCulture);

                        if (result is not null)
                            dt = result.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                        else
                            return dt;
                    }
                }
                return dt;
            }
            catch (Exception exception)
            {
                Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForMechanicalAnchors()",
                    exception);
                throw;
            }
        }

        /// <summary>
        /// Same shape for group 3 families other than 20, 36, 37 and 38; family 72 is not excluded
        /// here, but the caller excludes it. The view type is chosen from
        /// Globals.Default.ToCurrentDesignUnit, while designUnit is what reaches the repository.
        /// With both calls in SelectedAnchorSize, these are the same value.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(AnchorFamily selectedAnchor, AnchorMaterial selectedAnchorMaterial, AnchorSize selectedAnchorSize, int designUnit = 0)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            try
            {
                int baseMaterialId = Globals.Default.BaseMaterialId;
                designUnit = designUnit == 0 ? Globals.Default.ToCurrentDesignUnit : designUnit;
                ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> dt = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();

                if ((selectedAnchor.AnchorGroupId == 3) && selectedAnchor.AnchorFamilyID != 20 && selectedAnchor.AnchorFamilyID != 36 && selectedAnchor.AnchorFamilyID != 37 && selectedAnchor.AnchorFamilyID != 38)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        List<LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView> result = _anchorRepository
                          .LoadAdditionalPropertiesForCastInPlaceAnchors<
                              LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView>(
                              selectedAnchor.AnchorFamilyID,
                              selectedAnchor.AnchorGroupId,
                              selectedAnchor.AnchorTypeID,
                              selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                              selectedAnchorSize.AnchorDisplaySize,
                              baseMaterialId, designUnit);

                        if (result is not null)
                            dt = result.ToObservableCollectionFromList<
                                LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView,
                                AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                        else
                            return dt;

                    }
                    else
                    {
                        List<LoadAdditionalPropertiesForCastInPlaceAnchorsView> result = _anchorRepository
                           .LoadAdditionalPropertiesForCastInPlaceAnchors<
                               LoadAdditionalPropertiesForCastInPlaceAnchorsView>(
                               selectedAnchor.AnchorFamilyID,
                               selectedAnchor.AnchorGroupId,
                               selectedAnchor.AnchorTypeID,
                               selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                               selectedAnchorSize.AnchorDisplaySize,
                               baseMaterialId, designUnit);
                        if (result is not null)
                            dt = result.ToObservableCollectionFromList<
                                LoadAdditionalPropertiesForCastInPlaceAnchorsView,
                                AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                        else
                            return dt;
                    }
                }
                return dt;
            }
            catch (Exception exception)
            {
                Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors()",
                    exception);
                throw;
            }
        }

        #endregion

        #region Load AnchorMaterials
        /// <summary>
        /// Maps repository rows for the anchor's group into AnchorMaterial items in the current
        /// culture. Group 1 reads the mechanical view, group 2 the adhesive view, and group 3 one
        /// of three views depending on the family. Any other group returns an empty collection.
        /// Failures are logged, shown in a LoadingError box, and return the collection as it stood.
        /// </summary>
        private ObservableCollection<AnchorMaterial> LoadAnchorMaterials(AnchorFamily selectedAnchor, int designType, int specificationId)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorMaterial> materials = new ObservableCollection<AnchorMaterial>();
            ObservableCollection<AnchorMaterial> temp1 = new ObservableCollection<AnchorMaterial>();
            ObservableCollection<AnchorMaterial> temp2 = new ObservableCollection<AnchorMaterial>();
            try
            {
                if (selectedAnchor.AnchorGroupId == 1)
                {
                    var templist = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPMechanicalView>(
                        selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId,
                        selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);
                    // Class, type and grade are localized through GetLocalizedNameOnLang.
                    // AnchorTypeEnglishName keeps the culture-independent name that the
                    // AnchorMaterials setter matches on during a language reload.
                    if (templist is not null)
                        temp1 = new ObservableCollection<AnchorMaterial>(templist.Select(item => new AnchorMaterial
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            SpecificationID = item.SpecificationID ?? 0,
                            MaterialClassName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialClass"),
                            MaterialType = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialType"),
                            MaterialGrade = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialGrade"),
                            AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        }));

                    // Family 55 also reads a second view, whose grade is taken as stored rather
                    // than localized, and its items are appended after the first list. If that
                    // second query returns null, the method returns the empty temp2, so family 55
                    // then gets no materials.
                    if (selectedAnchor.AnchorFamilyID == 55)
                    {
                        var templist1 = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPMechanicalFView>(
                          selectedAnchor.AnchorFamilyID,
                          selectedAnchor.AnchorGroupId,
                          selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);
                        if (templist1 is not null)
                            temp2 = new ObservableCollection<AnchorMaterial>(templist1.Select(item =>
                                new AnchorMaterial
                                {
                                    AnchorFamilyName = item.AnchorFamily,
                                    AnchorFamilyID = item.AnchorFamilyID,
                                    AnchorTypeId = item.AnchorTypeID,
                                    MaterialID = item.MaterialID,
                                    SpecificationID = item.SpecificationID ?? 0,
                                    MaterialClassName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialClass"),
                                    MaterialType = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialType"),
                                    MaterialGrade = item.MaterialGrade,
                                    AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                                    AnchorTypeEnglishName = item.AnchorTypeEnglishName
                                }));
                        else
                            return temp2;
                    }

                    if (temp1 is not null && temp2 is not null)
                    {
                        foreach (var item in temp1)
                        {
                            materials.Add(item);
                        }
                        foreach (var item in temp2)
                        {
                            materials.Add(item);
                        }
                    }
                    materials = materials.ToObservableCollection();
                }
                else if (selectedAnchor.AnchorGroupId == 2)
                {
                    var templist = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPAdhesiveView>(
                        selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId,
                        selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);

                    // Group 2 items get no MaterialID or MaterialGrade. The AnchorMaterials
                    // setter's tree match for group 2 compares only family and type IDs.
                    if (templist is not null)
                        materials = new ObservableCollection<AnchorMaterial>(templist.Select(item => new AnchorMaterial
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeId = item.AnchorTypeID,
                            SpecificationID = item.SpecificationID ?? 0,
                            AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        }));
                    else
                        return materials;
                }

                else if (selectedAnchor.AnchorGroupId == 3)
                {
                    if (selectedAnchor.AnchorFamilyID == 20 || selectedAnchor.AnchorFamilyID == 36 || selectedAnchor.AnchorFamilyID == 37 || selectedAnchor.AnchorFamilyID == 38)//CIP Bolts/Studs only
                    {
                        var templist = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView>(
                            selectedAnchor.AnchorFamilyID,
                            selectedAnchor.AnchorGroupId,
                            selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);

                        if (templist is not null)
                            materials = new ObservableCollection<AnchorMaterial>(templist.Select(item => new AnchorMaterial
                            {
                                AnchorFamilyName = item.AnchorFamily,
                                AnchorFamilyID = item.AnchorFamilyID,
                                AnchorTypeId = item.AnchorTypeID,
                                MaterialID = item.MaterialID,
                                SpecificationID = item.SpecificationID ?? 0,
                                AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                                AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                                MaterialGrade = item.MaterialGrade
                            }));
                        else
                            return materials;
                    }

                    else if (selectedAnchor.AnchorGroupId == 3 && selectedAnchor.AnchorFamilyID == 72)
                    {
                        // Family 72 reads its own view and fills neither type names nor class and
                        // material type.
                        var templist = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView>(
                            selectedAnchor.AnchorFamilyID,
                            selectedAnchor.AnchorGroupId,
                            selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);

                        if (templist is not null)
                            materials = new ObservableCollection<AnchorMaterial>(
                                templist.Select(item => new AnchorMaterial
                                {
                                    AnchorFamilyName = item.AnchorFamily,
                                    AnchorFamilyID = item.AnchorFamilyID,
                                    AnchorTypeId = item.AnchorTypeID,
                                    MaterialID = item.MaterialID,
                                    SpecificationID = item.SpecificationID ?? 0,
                                    MaterialGrade = item.MaterialGrade
                                }));
                        else
                            return materials;
                    }

                    else if (selectedAnchor.AnchorGroupId == 3)
                    {
                        // All other group 3 families read the general cast-in-place view, with
                        // localized class, material type and anchor type names.
                        var templist = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView>(
                           selectedAnchor.AnchorFamilyID,
                           selectedAnchor.AnchorGroupId,
                           selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);

                        if (templist is not null)
                            materials = new ObservableCollection<AnchorMaterial>(templist.Select(item => new AnchorMaterial
                            {
                                AnchorFamilyName = item.AnchorFamily,
                                AnchorFamilyID = item.AnchorFamilyID,
                                AnchorTypeId = item.AnchorTypeID,
                                MaterialID = item.MaterialID,
                                SpecificationID = item.SpecificationID ?? 0,
                                MaterialGrade = item.MaterialGrade,
                                MaterialClassName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialClass"),
                                MaterialType = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialType"),
                                AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                                AnchorTypeEnglishName = item.AnchorTypeEnglishName
                            }));
                        else
                            return materials;
                    }
                }

                return materials;
            }
            catch (Exception exception)
            {
                Logger.ErrorAsync("Error while getting the data LoadAnchorMaterials()", exception);
                WPFMessageBox.Show(
                    LocalizedText.ZalleVo,
                    LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return materials;
            }
        }
        #endregion

        #region Load Anchorsize
        /// <summary>
        /// Queries sizes for the anchor's group using the global design type, design method value
        /// and base material. A null material is sent as ID 0, which is how group 2 callers load
        /// sizes without a material. A null result or an unknown group returns an empty collection.
        /// Failures are logged, shown as LoadingError, and answered with a new empty collection.
        /// </summary>
        private ObservableCollection<AnchorSize> LoadAnchorSizes(AnchorFamily selectedAnchor, AnchorMaterial selectedAnchorMaterial = null)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            try
            {
                ObservableCollection<AnchorSize> anchorSizes = new ObservableCollection<AnchorSize>();
                int baseMaterialId = Globals.Default.BaseMaterialId;
                if (selectedAnchor.AnchorGroupId == 1)
                {
                    var templist = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<GetAnchorsizesForSelectedAnchorCBPMechanicalView>(
                        selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId,
                        selectedAnchor.AnchorTypeID,
                        selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                        Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value, baseMaterialId);
                    if (templist is not null)
                        anchorSizes = templist.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorCBPMechanicalView, AnchorSize>();
                    else
                        return anchorSizes;
                }
                else if (selectedAnchor.AnchorGroupId == 2)
                {
                    var templist = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<GetAnchorsizesForSelectedAnchorCBPAdhesiveView>(
                        selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId,
                        selectedAnchor.AnchorTypeID,
                        selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                        Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value, baseMaterialId);
                    if (templist is not null)
                        anchorSizes = templist.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorCBPAdhesiveView, AnchorSize>();
                    else
                        return anchorSizes;
                }
                else if (selectedAnchor.AnchorGroupId == 3)
                {
                    var templist = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<GetAnchorsizesForSelectedAnchorCBPCastInPlaceView>(
                       selectedAnchor.AnchorFamilyID,
                       selectedAnchor.AnchorGroupId,
                       selectedAnchor.AnchorTypeID,
                       selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                       Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value, baseMaterialId);
                    if (templist is not null)
                        anchorSizes = templist.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorCBPCastInPlaceView, AnchorSize>();
                    else
                        return anchorSizes;
                }
                return anchorSizes;
            }
            catch (Exception exception)
            {
                Logger.ErrorAsync("Error while getting the data LoadAnchorSizes()", exception);
                WPFMessageBox.Show(
                    LocalizedText.ZalleVo,
                    LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return new ObservableCollection<AnchorSize>();
            }
        }
        #endregion

        #region Load Anchors
        /// <summary>
        /// Builds the family list that every other list here derives from. Advanced mode combines
        /// the mechanical and CIP bolt queries with multilingual names; other presets combine the
        /// mechanical, adhesive, cast-in-place and CIP bolt queries. Images are then filled in,
        /// family 72 is dropped for advanced mode or design methods 3 and 38, and Display-status
        /// families are dropped unless a saved design is loading.
        /// </summary>
        private ObservableCollection<AnchorFamily> LoadProducts(AnchorTypes anchorType, Method selectedMethod)
        {
            ObservableCollection<AnchorFamily> observableCollection = new ObservableCollection<AnchorFamily>(); ObservableCollection<AnchorFamily> temp2 = new ObservableCollection<AnchorFamily>();
            ObservableCollection<AnchorFamily> temp3 = new ObservableCollection<AnchorFamily>();
            ObservableCollection<AnchorFamily> temp4 = new ObservableCollection<AnchorFamily>();
            ObservableCollection<AnchorFamily> temp5 = new ObservableCollection<AnchorFamily>();
            try
            {
                // _anchorRepository is used here without a null check, so the constructor assigns
                // it before the first call.
                Stopwatch stopwatch = new Stopwatch(); stopwatch.Start(); int baseMaterialId = Globals.Default.BaseMaterialId;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE)
                {
                    ObservableCollection<AnchorFamily> MechanicalAnchorList = new ObservableCollection<AnchorFamily>();
                    // A null selectedMethod is sent as method 0. The design method, design type,
                    // base material and culture come from Globals.Default.
                    MechanicalAnchorList = new ObservableCollection<AnchorFamily>(_anchorRepository
                        .GetMechanicalAnchorsForCBPTODM(AnchorTypes.MECHANICAL, selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value), Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType, baseMaterialId, Globals.Default.CurrentCulture)
                        .Select(v => new AnchorFamily
                        {
                            AnchorFamilyID = v.AnchorFamilyID,
                            AnchorFamilyName = v.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyNameEnglish = v.AnchorFamilyEnglishName,
                            AnchorFamilyNameFrench = v.AnchorFamilyFrenchName,
                            AnchorFamilyNameSpanish = v.AnchorFamilyFrenchName,
                            AnchorFamilyNameGerman = v.AnchorFamilyGermanName,
                            AnchorGroupId = v.AnchorGroupID,
                            AnchorGroupName = v.AnchorGroupName,
                            AnchorTypeID = v.AnchorTypeID,
                            AnchorTypeName = v.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = v.AnchorTypeNameEnglish,
                            AnchorTypeFrenchName = v.AnchorTypeNameFrench,
                            AnchorTypeSpanishName = v.AnchorTypeNameSpanish,
                            AnchorTypeGermanName = v.AnchorTypeNameGerman,
                            IsDuctile = v.IsDuctile,
                            ImageID = v.ImageId,
                            ImageForTS = v.ImageforTS,
                            IsBendingAllowed = v.IsBendingAllowed,
                            ApprovalId = v.ApprovalID,
                            ApprovalReportNumber = v.ApprovalReportNumber,
                            ApprovalReportTitle = v.ApprovalReportTitle,
                            ApprovalStartDate = v.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = v.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = v.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = v.OrganizationAbbreviation,
                            AnchorBrandId = v.AnchorBrandId,
                            AnchorBrandName = v.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                            AnchorBrandNameEnglish = v.AnchorBrandNameEnglish,
                            AnchorBrandFrench = v.AnchorBrandNameFrench,
                            AnchorBrandSpanish = v.AnchorBrandNameSpanish,
                            AnchorBrandGerman = v.AnchorBrandNameGerman,
                            DisplayOrder = v.DisplayOrder,
                            SpecificationID = v.SpecificationID,
                            AnchorStatus = v.AnchorStatus,
                            AnchorStatusName = v.AnchorStatusName
                        }));
                    // The bolt mapping does not assign AnchorStatus, so these items keep the
                    // AnchorFamily default for it when the Display filter runs at the end.
                    ObservableCollection<AnchorFamily> bolts = new ObservableCollection<AnchorFamily>();
                    bolts = new ObservableCollection<AnchorFamily>(_anchorRepository
                       .GETCIPBoltsForCBPTODM(AnchorTypes.CIP, selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value), Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType, baseMaterialId, Globals.Default.CurrentCulture)
                       .Select(v => new AnchorFamily
                       {
                           AnchorFamilyID = v.AnchorFamilyID,
                           AnchorFamilyName = v.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                           AnchorFamilyNameEnglish = v.AnchorFamilyNameEnglish,
                           AnchorFamilyNameFrench = v.AnchorFamilyNameFrench,
                           AnchorFamilyNameSpanish = v.AnchorFamilyNameSpanish,
                           AnchorFamilyNameGerman = v.AnchorFamilyNameGerman,
                           AnchorGroupId = v.AnchorGroupID,
                           AnchorGroupName = v.AnchorGroupName,
                           AnchorTypeID = v.AnchorTypeID,
                           AnchorTypeName = v.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                           AnchorTypeEnglishName = v.AnchorTypeEnglishName,
                           AnchorTypeFrenchName = v.AnchorTypeFrenchName,
                           AnchorTypeSpanishName = v.AnchorTypeSpanishName,
                           AnchorTypeGermanName = v.AnchorTypeGermanName,
                           IsDuctile = v.IsDuctile,
                           ImageID = v.ImageID,
                           ImageForTS = v.ImageforTS,
                           IsBendingAllowed = v.IsBendingAllowed,
                           ApprovalId = v.ApprovalID,
                           ApprovalReportNumber = v.ApprovalReportNumber,
                           ApprovalReportTitle = v.ApprovalReportTitle,
                           ApprovalStartDate = v.ApprovalStartDate ?? DateTime.MinValue,
                           ApprovalEndDate = v.ApprovalEndDate ?? DateTime.MinValue,
                           ApprovalDateRevision = v.ApprovalDateRevision ?? DateTime.MinValue,
                           OrganizationAbbreviation = v.OrganizationAbbreviation,
                           AnchorBrandId = v.AnchorBrandId,
                           AnchorBrandName = v.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                           AnchorBrandNameEnglish = v.AnchorBrandNameEnglish,
                           AnchorBrandFrench = v.AnchorBrandFrench,
                           AnchorBrandSpanish = v.AnchorBrandSpanish,
                           AnchorBrandGerman = v.AnchorBrandGerman,
                           DisplayOrder = v.DisplayOrder,
                           SpecificationID = v.SpecificationID
                       }));
                    // Mechanical families come before bolts, so FirstOrDefault over the result
                    // returns a mechanical family whenever one exists.
                    foreach (var item in MechanicalAnchorList)
                    {
                        observableCollection.Add(item);
                    }
                    foreach (var item in bolts)
                    {
                        observableCollection.Add(item);
                    }
                    observableCollection = observableCollection.ToObservableCollection();
                }
                else
                {
                    // Outside advanced mode, ImageID comes from ImageforTS when the design method
                    // is 38 and from ImageID otherwise, with null read as 0. All four queries use
                    // the same rule.
                    temp5 = new ObservableCollection<AnchorFamily>(
                        _anchorRepository.GetMechanicalAnchorsForCBP(AnchorTypes.MECHANICAL, selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value), Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType, baseMaterialId, Globals.Default.CurrentCulture)
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                            IsDuctile = item.IsDuctile,
                            ImageID = Globals.Default.SelectedDesignMethod.Value != 38 ? (item.ImageID ?? 0) : (item.ImageforTS ?? 0),
                            IsBendingAllowed = item.IsBendingAllowed,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                    // The adhesive query reads one of two view types, chosen by whether the design
                    // type is CONCRETE_OVER_CONCRETE; both are mapped to the same fields.
                    if (Globals.Default.DesignType == DesignTypes.CONCRETE_OVER_CONCRETE)
                    {
                        temp2 = new ObservableCollection<AnchorFamily>(_anchorRepository
                         .GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPView>(
                             AnchorTypes.CHEMICAL,
                             selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                             Globals.Default.SelectedDesignMethod.Value,
                             Globals.Default.DesignType, baseMaterialId, Globals.Default.CurrentCulture)
                         .Select(item => new AnchorFamily
                         {
                             AnchorFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                             AnchorFamilyID = item.AnchorFamilyID,
                             AnchorGroupId = item.AnchorGroupID,
                             AnchorGroupName = item.AnchorGroupName,
                             AnchorTypeID = item.AnchorTypeID,
                             AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                             IsDuctile = item.IsDuctile,
                             ImageID = Globals.Default.SelectedDesignMethod.Value != 38 ? (item.ImageID ?? 0) : (item.ImageforTS ?? 0),
                             IsBendingAllowed = item.IsBendingAllowed,
                             ApprovalId = item.ApprovalID ?? 0,
                             ApprovalReportNumber = item.ApprovalReportNumber,
                             ApprovalReportTitle = item.ApprovalReportTitle,
                             ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                             ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                             ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                             OrganizationAbbreviation = item.OrganizationAbbreviation,
                             AnchorBrandId = item.AnchorBrandId ?? 0,
                             AnchorBrandName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                             DisplayOrder = item.DisplayOrder,
                             AnchorStatus = item.AnchorStatus,
                             AnchorStatusName = item.AnchorStatusName
                         }));
                    }
                    else
                    {
                        temp2 = new ObservableCollection<AnchorFamily>(_anchorRepository
                         .GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPNotDesignTypeView>(
                             AnchorTypes.CHEMICAL,
                             selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                             Globals.Default.SelectedDesignMethod.Value,
                             Globals.Default.DesignType, baseMaterialId, Globals.Default.CurrentCulture)
                         .Select(item => new AnchorFamily
                         {
                             AnchorFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                             AnchorFamilyID = item.AnchorFamilyID,
                             AnchorGroupId = item.AnchorGroupID,
                             AnchorGroupName = item.AnchorGroupName,
                             AnchorTypeID = item.AnchorTypeID,
                             AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                             IsDuctile = item.IsDuctile,
                             ImageID = Globals.Default.SelectedDesignMethod.Value != 38 ? (item.ImageID ?? 0) : (item.ImageforTS ?? 0),
                             IsBendingAllowed = item.IsBendingAllowed,
                             ApprovalId = item.ApprovalID ?? 0,
                             ApprovalReportNumber = item.ApprovalReportNumber,
                             ApprovalReportTitle = item.ApprovalReportTitle,
                             ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                             ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                             ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                             OrganizationAbbreviation = item.OrganizationAbbreviation,
                             AnchorBrandId = item.AnchorBrandId ?? 0,
                             AnchorBrandName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                             DisplayOrder = item.DisplayOrder,
                             AnchorStatus = item.AnchorStatus,
                             AnchorStatusName = item.AnchorStatusName
                         }));
                    }
                    var templist = _anchorRepository.GetCastInPlaceAnchorsForCBP(
                        AnchorTypes.CASTINPLACE,
                        selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                        Globals.Default.SelectedDesignMethod.Value,
                        Globals.Default.DesignType, baseMaterialId, Globals.Default.CurrentCulture);

                    temp3 = new ObservableCollection<AnchorFamily>(templist
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID ?? 0,
                            AnchorGroupId = item.AnchorGroupID ?? 0,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID ?? 0,
                            AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            IsDuctile = item.IsDuctile,
                            IsBendingAllowed = item.IsBendingAllowed,
                            ImageID = Globals.Default.SelectedDesignMethod.Value != 38 ? (item.ImageID ?? 0) : (item.ImageforTS ?? 0),
                            ApprovalId = item.ApprovalID,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                            DisplayOrder = item.DisplayOrder ?? 0,
                            AnchorStatus = item.AnchorStatus ?? 0,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                    var templist2 = _anchorRepository.GetCIPBoltsForCBP(
                       AnchorTypes.CIP,
                       selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                       Globals.Default.SelectedDesignMethod.Value,
                       Globals.Default.DesignType, baseMaterialId, Globals.Default.CurrentCulture);

                    temp4 = new ObservableCollection<AnchorFamily>(templist2
                         .Select(item => new AnchorFamily
                         {
                             AnchorFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                             AnchorFamilyID = item.AnchorFamilyID ?? 0,
                             AnchorGroupId = item.AnchorGroupID ?? 0,
                             AnchorGroupName = item.AnchorGroupName,
                             AnchorTypeID = item.AnchorTypeID ?? 0,
                             AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                             AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                             ApprovalId = item.ApprovalID ?? 0,
                             ImageID = Globals.Default.SelectedDesignMethod.Value != 38 ? (item.ImageID ?? 0) : (item.ImageForTS ?? 0),
                             ApprovalReportNumber = item.ApprovalReportNumber,
                             ApprovalReportTitle = item.ApprovalReportTitle,
                             ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                             ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                             ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                             OrganizationAbbreviation = item.OrganizationAbbreviation,
                             AnchorBrandId = item.AnchorBrandId ?? 0,
                             AnchorBrandName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                             DisplayOrder = item.DisplayOrder ?? 0,
                             AnchorStatus = item.AnchorStatus ?? 0,
                             AnchorStatusName = item.AnchorStatusName
                         }));

                    // The lists are appended in the order mechanical, adhesive, cast-in-place,
                    // bolts. That order decides the gallery's group order and which family
                    // FirstOrDefault returns.
                    if (temp5 is not null && temp2 is not null && templist is not null && templist2 is not null)
                    {
                        foreach (var item in temp5)
                        {
                            observableCollection.Add(item);
                        }
                        foreach (var item in temp2)
                        {
                            observableCollection.Add(item);
                        }
                        foreach (var item in temp3)
                        {
                            observableCollection.Add(item);
                        }
                        foreach (var item in temp4)
                        {
                            observableCollection.Add(item);
                        }
                        observableCollection = new ObservableCollection<AnchorFamily>(observableCollection);
                    }
                }
                // Images are loaded only for items that have none yet, with one LoadImage call per
                // item.
                if (observableCollection is not null)
                {
                    foreach (var item in observableCollection)
                    {
                        if (item.Image is null)
                            item.Image = LoadImage(item.ImageID);
                    }

                }
                // Logs the elapsed time of the queries and image loading together.
                stopwatch.Stop(); Logger.InfoAsync("Perf - CBP Anchors loaded in " + stopwatch.ElapsedMilliseconds + " ms");
            }
            catch (Exception exception)
            {
                // After a failure the message box is shown and execution continues to the filters
                // below, which run over whatever had been collected.
                Logger.ErrorAsync("Error in function getting the data", exception);
                WPFMessageBox.Show(
                    LocalizedText.ZalleVo,
                    LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            if (Globals.Default.SelectedDesignPreset == DesignPresets.ADVANCED_USER_MODE || Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
            {
                observableCollection = observableCollection.Where(a => a.AnchorFamilyID != 72).ToObservableCollection();
            }
            // Display-status products appear only while a saved design is loading; the
            // SelectedAnchor setter warns when one is chosen by hand.
            if (!Globals.Default.IsSavedDesignLoad)
            {
                observableCollection = observableCollection.Where(p => p.AnchorStatus != (int)AnchorProductStatues.Display).ToObservableCollection();
            }
            return observableCollection;
        }
        #endregion

        #region LoadImage
        /// <summary>
        /// Returns the stored image bytes for the ID. When CommonDBHelper returns null, it instead
        /// returns the ChemicalAnchor.png file from the application folder's AnchorGallery images,
        /// re-encoded as JPEG. If that file cannot be read, Image.FromFile throws and LoadProducts'
        /// catch receives the exception.
        /// </summary>
        private byte[] LoadImage(int imageID, string tableName = "Image")
        {
            byte[] imageData = null;
            var data = CommonDBHelper.LoadImageOnImageId(imageID);

            if (data is not null)
            {
                return data;
            }

            Image img;
            img = Image.FromFile(Utilities.GetApplicationFolder() + "\\\\Images\\\\AnchorGallery\\\\ChemicalAnchor.png");
            using (MemoryStream m = new MemoryStream())
            {
                // The fallback PNG is saved as JPEG into memory, so both paths hand back a byte
                // array.
                img.Save(m, ImageFormat.Jpeg);
                imageData = m.ToArray();
            }
            return imageData;
        }
        #endregion

        #region Property Changed
        /// <summary>
        /// Bindings listen to this event. Each setter names its property with a string literal, so
        /// renaming a property also means changing that literal.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged is not null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
