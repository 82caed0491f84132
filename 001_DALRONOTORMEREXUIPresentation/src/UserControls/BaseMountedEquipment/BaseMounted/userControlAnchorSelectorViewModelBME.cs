/*
 * Drives the anchor picker for the base-mounted equipment design. It loads anchor families from
 * IAnchorRepository and exposes them three ways: as one full list, as a gallery grouped by type
 * name, and as three lists split by group id 1, 2 and 3. Every choice is pushed into the shared
 * BaseMounted business object. A selection cascades through property setters: setting
 * SelectedAnchor loads materials, the AnchorMaterials setter picks a material, that setter loads
 * sizes, the AnchorSizes setter picks a size, and the SelectedAnchorSize setter loads additional
 * properties and broadcasts them over Messenger. Two flags steer the cascade: isLangChange makes
 * setters find the current choices again by id, and _isSetActiveFromAnchorTree makes them match
 * the ActiveAnchor sent from the anchor tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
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
using TreeAnchorSize = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize;
using AnchorSizeAdditionalPropertiesForCastInPlaceAnchors = BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors;
using Messenger = DALRONO.TORMEREX.Shared.Utility.Messenger;

using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using HoleCondition = DALRONO.TORMEREX.BusinessLogic.Models.HoleCondition;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted;

using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;
using Utility = DALRONO.TORMEREX.DataAccess.Helper.Utility;

/// <summary>
/// Implements INotifyPropertyChanged through its own PropertyChanged event and
/// RaisePropertyChanged. Every bindable setter here raises its notification with the property name
/// as a string literal, so renaming a property also means changing that string.
/// </summary>
public class userControlAnchorSelectorViewModelBME : LoggingViewModelBase, INotifyPropertyChanged {
    /// <summary>
    /// Set to true when LoadedCommand executes.
    /// </summary>
    public bool _IsUserControlLoaded { get; set; }

    /// <summary>
    /// Gates the tail of the SelectedAnchor setter: the installation-condition message, combo-box
    /// visibility, material loading and the cast-in-place bolt message all run only while this is
    /// true. This class never assigns it. Until other code in the assembly sets it, a selection
    /// updates the business object but does not cascade into materials and sizes.
    /// </summary>
    internal bool _isInitialLoad;
    /// <summary>
    /// True only while OnLanguageReload runs. While it is set, the collection setters find the
    /// current selection again by id in the freshly localized lists, and the selection setters skip
    /// the material and size cascade. A language switch therefore keeps the user's choices instead
    /// of resetting them.
    /// </summary>
    private bool isLangChange;
    /// <summary>
    /// True while an anchor chosen in the anchor tree is being applied. The material and size
    /// setters then match ActiveAnchor's ids, and the previous-selection snapshots are not
    /// overwritten, so the tree's choice wins over what the user had chosen before.
    /// </summary>
    public bool _isSetActiveFromAnchorTree { get; set; }
    /// <summary>
    /// The anchor-tree entry being applied. It is non-null only inside
    /// OnSelectedAnchorSizeFromAnchorTree, which resets it in its finally block. Setters
    /// dereference it only when _isSetActiveFromAnchorTree is true.
    /// </summary>
    public TreeAnchorSize ActiveAnchor { get; set; }
    /// <summary>
    /// These snapshots of the business object's Hnom, anchor material and insert choices are taken
    /// in the SelectedAnchor and SelectedAnchorSize setters just before a new choice replaces them.
    /// They are broadcast on the PreviousSelected...ForBME channels. previousSelectedAnchorMaterial
    /// also lets the AnchorMaterials setter carry the material type over to a new family.
    /// </summary>
    public Hnom previousSelectedHnom { get; set; }
    public AnchorMaterial previousSelectedAnchorMaterial { get; set; }
    public InsertMaterialType previousSelectedInsertMaterialType { get; set; }
    public InsertSize previousSelectedInsertSize { get; set; }
    public InsertFamilyType previousSelectedInsertFamilyType { get; set; }
    /// <summary>
    /// Resolved from the ServiceLocator in the constructor. Each load method resolves it again with
    /// ??= if it is still null, so those methods do not depend on constructor order.
    /// </summary>
    private IAnchorRepository _anchorRepository;
    /// <summary>
    /// Display text of the size that was selected before the current change. The AnchorSizes setter
    /// uses it once to reselect the same size in a new list and then resets it to empty. It can
    /// also become null when no size was selected; the size logic treats null like empty through
    /// string.IsNullOrEmpty.
    /// </summary>
    public string previousSelectedAnchorSize = string.Empty;
    /// <summary>
    /// Order matters here. SelectedMethod must be read before LoadProducts uses it, and Anchors
    /// must be filled before SelectedAnchor is set, because the setter looks the value up in
    /// Anchors. Commands and Messenger handlers are wired only after the first selection.
    /// </summary>
    public userControlAnchorSelectorViewModelBME(IApplicationLogger logger) : base(logger) {
        // LoadProducts passes this method's Value to every repository query, so the first load
        // uses the method the business object already holds.
        SelectedMethod = BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod;
        _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
        Anchors = LoadProducts(AnchorTypes.Mechanical, SelectedMethod);
        // Takes the first family in LoadProducts' concatenation order; under the
        // BaseMountEquipment preset that is the first mechanical family. It is null when nothing
        // loaded, and this assignment runs the whole SelectedAnchor setter.
        SelectedAnchor = Anchors.FirstOrDefault();
        // The galleries and group lists are derived from Anchors and are rebuilt here and in each
        // handler that replaces Anchors.
        LoadsAnchorsGallery();
        LoadIndividualAnchorsBME(Anchors);
        LoadCommands();
        InitializeMessanger();
        InitializeCommands();
    }

    /// <summary>
    /// Builds both gallery views from Anchors. LeftAnchorGallery groups families by AnchorTypeName,
    /// and RightAnchorGallery holds one AnchorsGallery per group, with the same key and order,
    /// carrying that group's families as a list. GroupBy keeps keys in order of first appearance:
    /// families typed A, B, A give groups A(2) and B(1), and right entries A then B. When Anchors
    /// is null, both galleries keep their earlier values.
    /// </summary>
    private void LoadsAnchorsGallery() {
        if (Anchors != null) {
            LeftAnchorGallery = Anchors.GroupBy(a => a.AnchorTypeName).ToObservableCollection();
            RightAnchorGallery = new ObservableCollection<AnchorsGallery>();
            foreach (var anchorFamily in LeftAnchorGallery) {
                var mf = Anchors.Where(a => a.AnchorTypeName == anchorFamily.Key).ToList();
                RightAnchorGallery.Add(new AnchorsGallery {
                    Key = anchorFamily.Key,
                    Anchor = mf
                });
            }
        }
    }

    public ICommand LoadedCommand { get; set; }
    /// <summary>
    /// Creates LoadedCommand through the base class's CreateCommand; it is always executable.
    /// </summary>
    private void InitializeCommands() {
        Logger.DebugAsync("Initializing commands for AnchorSelectorViewModelBME",
            new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
        LoadedCommand = CreateCommand(OnUserControlLoaded, () => true, nameof(LoadedCommand));
        Logger.DebugAsync("Commands initialized successfully");
    }

    /// <summary>
    /// Only records that the view has loaded; no data is reloaded here.
    /// </summary>
    private void OnUserControlLoaded() {
        Logger.DebugAsync("Loading AnchorSelectorViewModelBME control");
        _IsUserControlLoaded = true;
        Logger.DebugAsync("AnchorSelectorViewModelBME control loaded successfully");
    }

    /// <summary>
    /// Each subscription is removed by the same names right before it is added, so constructing
    /// this view model again does not leave a second handler on the channel. After construction
    /// these handlers are how outside code drives the class. Method and hole-condition messages
    /// reload the list, additional-property messages update the size and recalculate, anchor-tree
    /// messages apply a tree choice, and the language message relocalizes everything.
    /// </summary>
    private void InitializeMessanger() {
        Messenger.Default.Unregister("userControlAnchorSelectorViewModelBME");
        Messenger.Default.Register<Method>("userControlAnchorSelectorViewModelBME",
            OnSelectedMethodReceived);

        Messenger.Default.Unregister(
            "userControlAnchorSelectorViewModelCBPOnSelectedHoleConditionReceived");
        Messenger.Default.Register<HoleCondition>(
            "userControlAnchorSelectorViewModelCBPOnSelectedHoleConditionReceived",
            OnSelectedHoleConditionReceived);

        // These channels take a second name; unregister and register pass the same pair so the
        // removal matches the registration.
        Messenger.Default.Unregister(
            "SelectedAdditionalPropertyForMechanicalAnchor", "SelectedHnom");
        Messenger.Default.Register<AnchorSizeAdditionalPropertiesForMechanicalAnchors>(
            "SelectedAdditionalPropertyForMechanicalAnchor", OnSelectedAdditionalPropertyForMechanicalAnchorReceived,
            "SelectedHnom");

        Messenger.Default.Unregister(
            "SelectedAdditionalPropertyForCastInPlaceAnchor", "SelectedHnom");
        Messenger.Default.Register<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>(
            "SelectedAdditionalPropertyForCastInPlaceAnchor", OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived,
            "SelectedHnom");

        Messenger.Default.Unregister("SelectedAnchorSizeFromAnchorTree",
            "SelectedAnchorSizeFromAnchorTree");
        Messenger.Default.Register<TreeAnchorSize>("SelectedAnchorSizeFromAnchorTree",
            OnSelectedAnchorSizeFromAnchorTree, "SelectedAnchorSizeFromAnchorTree");

        // Language changes arrive as a bool, and OnLanguageReload reloads only for true.
        Messenger.Default.Unregister("ChangeLanguageBMEAnchorsRegister", "OnLanguageChange");
        Messenger.Default.Register<bool>("ChangeLanguageBMEAnchorsRegister", OnLanguageReload,
            "OnLanguageChange");
    }

    /// <summary>
    /// Applies a choice made in the anchor tree, for the BaseMountEquipment preset only. The flag
    /// and ActiveAnchor are set before SelectedAnchor, so the whole setter cascade (materials,
    /// sizes, additional properties) runs inside this try in tree mode. It therefore picks the
    /// tree's material and size. The family must match on family, group and type id and be the only
    /// match; with zero or several matches nothing is selected.
    /// </summary>
    private void OnSelectedAnchorSizeFromAnchorTree(TreeAnchorSize obj) {
        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
            try {
                _isSetActiveFromAnchorTree = true;
                ActiveAnchor = obj;
                var anchors = Anchors.Where(a => a.AnchorFamilyID == obj.AnchorFamilyId
                                                 && a.AnchorGroupId == obj.AnchorGroupId
                                                 && a.AnchorTypeID == obj.AnchorTypeId
                ).ToList();
                if (anchors is { Count: 1 }) SelectedAnchor = anchors[0];

            } catch (Exception e) {
                Logger.ErrorAsync("Error when set Active Anchor Received. ", e);
            } finally {
                // Cleared in finally, so an exception in the cascade cannot leave later user
                // selections in tree mode.
                _isSetActiveFromAnchorTree = false;
                ActiveAnchor = null;
            }
        }
    }

    /// <summary>
    /// Stores the chosen cast-in-place additional properties on this view model's selected size and
    /// on the business object's selected size, then recalculates the base-mounted design. It runs
    /// only for the BaseMountEquipment preset. Errors are logged and not rethrown.
    /// </summary>
    private void OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived(
        AnchorSizeAdditionalPropertiesForCastInPlaceAnchors obj) {
        try {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
                SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;
                BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize
                    .SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;
                // Recalculation runs only after the business object holds the new properties.
                BaseMounted.Instance.CalculateBaseMounted();
            }
        } catch (Exception ex) {
            Logger.ErrorAsync("Error occurred while applying additional anchor properties for Cast-In-Place anchors.",
                ex);
        }
    }

    /// <summary>
    /// Same flow as the cast-in-place handler above, applied to the mechanical additional
    /// properties.
    /// </summary>
    private void OnSelectedAdditionalPropertyForMechanicalAnchorReceived(
        AnchorSizeAdditionalPropertiesForMechanicalAnchors obj) {
        try {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
                SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;

                BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize
                    .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;
                BaseMounted.Instance.CalculateBaseMounted();
            }
        } catch (Exception ex) {
            Logger.ErrorAsync("Error occurred while applying additional anchor properties for Mechanical anchors.",
                ex);
        }
    }

    /// <summary>
    /// Reloads the anchor list for a new calculation method. SelectedMethod is stored first because
    /// LoadProducts reads it. Here SelectedAnchor is set before the galleries and group lists are
    /// rebuilt, so its cascade runs while the per-group lists still hold the earlier families.
    /// </summary>
    private void OnSelectedMethodReceived(Method obj) {
        try {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
                SelectedMethod = obj;
                Anchors = LoadProducts(AnchorTypes.Mechanical, SelectedMethod);
                // Selecting the first family runs the full SelectedAnchor cascade against the new
                // list.
                SelectedAnchor = Anchors.FirstOrDefault();
                LoadsAnchorsGallery();
                LoadIndividualAnchorsBME(Anchors);
            }
        } catch (Exception ex) {
            Logger.ErrorAsync("Error occurred while processing selected method and loading anchors.", ex);
        }
    }

    /// <summary>
    /// Reloads anchors when the hole condition changes. LoadProducts takes its inputs from
    /// SelectedMethod and Globals. Unlike OnSelectedMethodReceived, the per-group lists are rebuilt
    /// before the selection is set.
    /// </summary>
    private void OnSelectedHoleConditionReceived(HoleCondition obj) {
        try {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
                Anchors = LoadProducts(AnchorTypes.Mechanical, SelectedMethod);
                LoadsAnchorsGallery();
                // The family with id 16 is preferred when the new list contains it; otherwise the
                // first family is used, or null for an empty list.
                var selectedAnchor = Anchors.FirstOrDefault(x => x.AnchorFamilyID == 16);
                selectedAnchor ??= Anchors.FirstOrDefault();
                LoadIndividualAnchorsBME(Anchors);
                SelectedAnchor = selectedAnchor;
            }
        } catch (Exception ex) {
            Logger.ErrorAsync("Error occurred while processing selected hole condition and loading anchors.", ex);
        }
    }

    #region OnLanguageChange

    /// <summary>
    /// Relocalizes the lists after a language switch without changing the user's choices.
    /// isLangChange is raised first. Materials are reloaded for the current SelectedAnchor before
    /// Anchors is replaced. The Anchors setter then reselects the same family id (2 when none was
    /// selected), and the group setters do the same per group. AnchorSizes is not reloaded here,
    /// and the flag is lowered at the end.
    /// </summary>
    public void OnLanguageReload(bool isLang) {
        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
            isLangChange = isLang;
            if (isLangChange) {
                LoadAnchorMaterials();
                Anchors = LoadProducts(AnchorTypes.Mechanical, SelectedMethod);
                LoadsAnchorsGallery();
                LoadIndividualAnchorsBME(Anchors);
                isLangChange = false;
            }
        }
    }

    #endregion

    #region Load CBP Anchors Separately

    /// <summary>
    /// Splits the given list by AnchorGroupId into MechanicalAnchors (1), ChemicalAnchors (2) and
    /// CastInPlaceAnchors (3); a family with any other group id lands in none of them. The
    /// parameter hides the Anchors property, so the caller decides which list is split. Each
    /// assignment goes through the property setter, which during a language reload reselects the
    /// matching family in that group.
    /// </summary>
    public void LoadIndividualAnchorsBME(ObservableCollection<AnchorFamily> Anchors) {
        try {
            MechanicalAnchors = Anchors.Where(a => a.AnchorGroupId == 1).ToObservableCollection();
            ChemicalAnchors = Anchors.Where(a => a.AnchorGroupId == 2).ToObservableCollection();
            CastInPlaceAnchors = Anchors.Where(a => a.AnchorGroupId == 3).ToObservableCollection();
        } catch (Exception ex) {
            Logger.ErrorAsync("Error occurred while loading individual BME anchor groups.", ex);
        }
    }

    #endregion

    #region Commands Section

    public ICommand OpenPopUpCommand { get; set; }
    public ICommand CloseButtonCommand { get; set; }
    public ICommand ItemClickCommand { get; set; }

    /// <summary>
    /// OpenPopUpCommand and CloseButtonCommand both toggle IsPopUpOpen instead of setting a fixed
    /// value.
    /// </summary>
    private void LoadCommands() {
        Logger.DebugAsync("Initializing commands for AnchorSelectorViewModelBME",
            new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
        OpenPopUpCommand = CreateCommand(SetIsOpenPopUp, () => true, nameof(OpenPopUpCommand));
        CloseButtonCommand = CreateCommand(OnCloseButtonClick, () => true, nameof(CloseButtonCommand));
        // ItemClickCommand is built with CustomCommand so the clicked item arrives as the command
        // parameter.
        ItemClickCommand = new CustomCommand(OnItemClickCommand, _ => true);
        Logger.DebugAsync("Commands initialized successfully");
    }

    private void OnCloseButtonClick() {
        IsPopUpOpen = !IsPopUpOpen;
    }

    /// <summary>
    /// Toggles the popup and then selects the clicked item. A parameter that is not an AnchorFamily
    /// becomes null through the as cast and clears SelectedAnchor.
    /// </summary>
    private void OnItemClickCommand(object obj) {
        OnCloseButtonClick();
        var anchor = obj as AnchorFamily;
        SelectedAnchor = anchor;
    }

    private void SetIsOpenPopUp() {
        IsPopUpOpen = !IsPopUpOpen;
    }

    #endregion

    #region Properties Changed

    #region PopUp IsOpen Property

    private bool _isPopUpOpen;

    /// <summary>
    /// Notification is raised on every assignment, even an unchanged one. The per-group selection
    /// setters force this to false.
    /// </summary>
    public bool IsPopUpOpen {
        get => _isPopUpOpen;
        set {
            _isPopUpOpen = value;
            RaisePropertyChanged("IsPopUpOpen");
        }
    }

    #endregion

    #region Property for Method

    /// <summary>
    /// Plain auto-property without change notification. It is set from the business object in the
    /// constructor and from method messages, and LoadProducts reads it.
    /// </summary>
    public Method SelectedMethod { get; set; }

    #endregion

    #region Property for Anchor

    private ObservableCollection<AnchorFamily> _anchors;

    /// <summary>
    /// During a language reload, reselects in the new list the family with the same AnchorFamilyID
    /// as the current SelectedAnchor, or family id 2 when nothing was selected. The result is null
    /// if no family matches. Outside a reload it only stores the list and notifies; callers set
    /// SelectedAnchor themselves.
    /// </summary>
    public ObservableCollection<AnchorFamily> Anchors {
        get => _anchors;
        set {
            _anchors = value;
            if (isLangChange && _anchors != null && _anchors.Count > 0) {
                SelectedAnchor = _anchors.Where(a =>
                    a.AnchorFamilyID == (SelectedAnchor != null ? SelectedAnchor.AnchorFamilyID : 2
                    )).Select(
                    a => a).FirstOrDefault();
            }

            RaisePropertyChanged("Anchors");
        }
    }


    /// <summary>
    /// Families grouped by AnchorTypeName, built by LoadsAnchorsGallery.
    /// </summary>
    private ObservableCollection<IGrouping<string, AnchorFamily>> _leftAnchorGallery;

    public ObservableCollection<IGrouping<string, AnchorFamily>> LeftAnchorGallery {
        get => _leftAnchorGallery;
        set {
            _leftAnchorGallery = value;
            RaisePropertyChanged("LeftAnchorGallery");
        }
    }

    /// <summary>
    /// One AnchorsGallery per type name, in the same order as LeftAnchorGallery.
    /// </summary>
    private ObservableCollection<AnchorsGallery> _rightAnchorGallery;

    public ObservableCollection<AnchorsGallery> RightAnchorGallery {
        get => _rightAnchorGallery;
        set {
            _rightAnchorGallery = value;
            RaisePropertyChanged("RightAnchorGallery");
        }
    }

    private ObservableCollection<AnchorFamily> _mechanicalAnchors;

    /// <summary>
    /// Uses the same language-reload reselection as Anchors, applied to SelectedMechanicalAnchor.
    /// With isLangChange set, that setter only stores the value and notifies. Outside a reload,
    /// replacing the list leaves SelectedMechanicalAnchor as it was.
    /// </summary>
    public ObservableCollection<AnchorFamily> MechanicalAnchors {
        get => _mechanicalAnchors;
        set {
            _mechanicalAnchors = value;
            if (isLangChange && _mechanicalAnchors != null && _mechanicalAnchors.Count > 0) {
                SelectedMechanicalAnchor = _mechanicalAnchors.Where(a =>
                    a.AnchorFamilyID == (SelectedMechanicalAnchor != null ? SelectedMechanicalAnchor.AnchorFamilyID : 2
                    )).Select(
                    a => a).FirstOrDefault();
            }

            RaisePropertyChanged("MechanicalAnchors");
        }
    }

    /// <summary>
    /// Same reselection for the chemical list; with isLangChange set, SelectedChemicalAnchor only
    /// stores and notifies.
    /// </summary>
    private ObservableCollection<AnchorFamily> _chemicalAnchors;

    public ObservableCollection<AnchorFamily> ChemicalAnchors {
        get => _chemicalAnchors;
        set {
            _chemicalAnchors = value;
            if (isLangChange && _chemicalAnchors != null && _chemicalAnchors.Count > 0) {
                SelectedChemicalAnchor = _chemicalAnchors.Where(a =>
                    a.AnchorFamilyID == (SelectedChemicalAnchor != null ? SelectedChemicalAnchor.AnchorFamilyID : 2)).Select(
                    a => a).FirstOrDefault();
            }

            RaisePropertyChanged("ChemicalAnchors");
        }
    }

    /// <summary>
    /// Same reselection for the cast-in-place list. SelectedCastInPlaceAnchor has no isLangChange
    /// check, so a match found here also reassigns SelectedAnchor and rebuilds the other two group
    /// lists.
    /// </summary>
    private ObservableCollection<AnchorFamily> _castInPlaceAnchors;

    public ObservableCollection<AnchorFamily> CastInPlaceAnchors {
        get => _castInPlaceAnchors;
        set {
            _castInPlaceAnchors = value;
            if (isLangChange && _castInPlaceAnchors != null && _castInPlaceAnchors.Count > 0) {
                SelectedCastInPlaceAnchor = _castInPlaceAnchors.Where(a =>
                    a.AnchorFamilyID == (SelectedCastInPlaceAnchor != null ? SelectedCastInPlaceAnchor.AnchorFamilyID : 2
                    )).Select(
                    a => a).FirstOrDefault();
            }

            RaisePropertyChanged("CastInPlaceAnchors");
        }
    }

    private int _selectedIndexMechanical;

    /// <summary>
    /// One of three bindable index properties, one per group list. This class never assigns them
    /// through their setters. It only writes the chemical and cast-in-place backing fields, setting
    /// them to -1 in SelectedMechanicalAnchor, which raises no notification.
    /// </summary>
    public int SelectedIndexMechanical {
        get => _selectedIndexMechanical;
        set {
            _selectedIndexMechanical = value;
            RaisePropertyChanged("SelectedIndexMechanical");
        }
    }

    private int _selectedIndexChemical;

    public int SelectedIndexChemical {
        get => _selectedIndexChemical;
        set {
            _selectedIndexChemical = value;
            RaisePropertyChanged("SelectedIndexChemical");
        }
    }

    private int _selectedIndexCastInPlace;

    public int SelectedIndexCastInPlace {
        get => _selectedIndexCastInPlace;
        set {
            _selectedIndexCastInPlace = value;
            RaisePropertyChanged("SelectedIndexCastInPlace");
        }
    }

    private AnchorFamily _selectedAnchor;

    /// <summary>
    /// Central point of the selection cascade: the popup click, the per-group lists, the messages
    /// and the constructor all end here. There is no equality check, so assigning the same family
    /// again repeats the whole cascade.
    /// </summary>
    public AnchorFamily SelectedAnchor {
        get => _selectedAnchor;
        set {
            if (value != null) {
                // A family with AnchorStatus 4 is still selected; the user is shown the
                // ProductStatus message box first.
                if (value.AnchorStatus == 4) WPFMessageBox.Show(LocalizedText.ProductStatus);
                // Remembers the outgoing size's display text before anything reloads, so the
                // AnchorSizes setter can reselect the same size for the new family. A tree
                // selection brings its own size and skips this.
                if (!_isSetActiveFromAnchorTree)
                    previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;
                if (!isLangChange) {
                    // Swaps the incoming object for the instance in Anchors with the same family
                    // id, so objects from the gallery or the per-group lists become the one held
                    // in Anchors.
                    var anchor = Anchors.FirstOrDefault(t => t.AnchorFamilyID == value.AnchorFamilyID);
                    value = anchor;
                    // Clears the selections of the other two groups so only the new family's group
                    // list shows a selection; for example, group 2 clears the mechanical and
                    // cast-in-place choices. Assigning null to those setters only notifies and
                    // closes the popup without coming back here, so there is no recursion. Group
                    // ids other than 1 to 3 clear nothing.
                    switch (value.AnchorGroupId) {
                        case 1:
                            SelectedChemicalAnchor = null;
                            SelectedCastInPlaceAnchor = null;
                            break;
                        case 2:
                            SelectedMechanicalAnchor = null;
                            SelectedCastInPlaceAnchor = null;
                            break;
                        case 3:
                            SelectedMechanicalAnchor = null;
                            SelectedChemicalAnchor = null;
                            break;
                    }
                }
            }

            // The stored value is the Anchors instance found above, not necessarily the object
            // passed in, and it is announced before any material work starts.
            _selectedAnchor = value;
            RaisePropertyChanged("SelectedAnchor");
            // Outside the BaseMountEquipment preset the business object is left untouched and no
            // snapshots are taken.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
                BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor = value;
                // Material and Hnom are read from the business object here, before the material
                // cascade below replaces them. The Hnom snapshot is then sent on
                // PreviousSelectedHnomForBME, even when it is null.
                if (!_isSetActiveFromAnchorTree) {
                    previousSelectedAnchorMaterial =
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorMaterial;
                    previousSelectedHnom = BaseMounted.Instance._baseMountedBusinessObject.SelectedHnom;
                    Messenger.Default.Send(previousSelectedHnom, "PreviousSelectedHnomForBME");
                }

                // Insert family, size and material snapshots are taken and sent only when an
                // insert family type is already set. A selection made while no insert family is
                // chosen sends nothing on these channels.
                if (!_isSetActiveFromAnchorTree && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType != null) {
                    previousSelectedInsertFamilyType = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType;
                    previousSelectedInsertSize = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize;
                    previousSelectedInsertMaterialType = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertMaterialType;

                    Messenger.Default.Send(previousSelectedInsertFamilyType, "PreviousSelectedInsertFamilyTypeForBME");
                    Messenger.Default.Send(previousSelectedInsertSize, "PreviousSelectedInsertSizeForBME");
                    Messenger.Default.Send(previousSelectedInsertMaterialType, "PreviousSelectedInsertMaterialTypeForBME"); 
                }
            }

            // Everything below runs only after _isInitialLoad is set and never during a language
            // reload.
            if (!isLangChange && _isInitialLoad) {
                if (value != null) {
                    Messenger.Default.Send(SelectedAnchor, "SelectedAnchorForCBPInstallationConditions");
                }

                // Visibility is set before materials load. LoadAnchorMaterials then drives the
                // material, size and additional-property choice through the setters.
                SetComboBoxVisibility();
                // Copies the tree flag onto the family object; this class only ever writes true to
                // that property.
                if (SelectedAnchor != null && _isSetActiveFromAnchorTree)
                    SelectedAnchor.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                LoadAnchorMaterials();
                // For group 3 families 20, 36, 37 and 38 no materials or sizes load, because
                // LoadAnchorMaterials sets the list to null for them. Instead the family is sent
                // on CastInPlaceBoltSelected, with ActiveAnchor attached when the choice came from
                // the tree.
                if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == 3)
                    if (SelectedAnchor.AnchorFamilyID is 20 or 36 or 37 or 38) {
                        if (_isSetActiveFromAnchorTree) {
                            SelectedAnchor.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                            SelectedAnchor.ActiveAnchor = ActiveAnchor;
                        }

                        Messenger.Default.Send(SelectedAnchor, "CastInPlaceBoltSelected");
                    }
            }
        }
    }

    /// <summary>
    /// Loads materials for every family except group 3 families 20, 36, 37 and 38, for which
    /// AnchorMaterials becomes null; a null SelectedAnchor also gives null. Assigning
    /// AnchorMaterials starts the material step of the cascade. SelectedDesignMethod.Value is
    /// passed as the specification id.
    /// </summary>
    private void LoadAnchorMaterials() {
        if (SelectedAnchor != null && (SelectedAnchor.AnchorGroupId != 3 ||
            (SelectedAnchor.AnchorFamilyID != 20 && SelectedAnchor.AnchorFamilyID != 36 &&
             SelectedAnchor.AnchorFamilyID != 37 &&
             SelectedAnchor.AnchorFamilyID != 38)))
            AnchorMaterials = LoadAnchorMaterials(SelectedAnchor, Globals.Default.DesignType,
                Globals.Default.SelectedDesignMethod.Value);
        else
            AnchorMaterials = null;
    }

    /// <summary>
    /// Loads sizes without a material for group 2 and clears them for group 3 families 20, 36, 37
    /// and 38. Every other case leaves AnchorSizes unchanged.
    /// </summary>
    private void LoadAnchorSizes() {
        if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == 2) {
            AnchorSizes = LoadAnchorSizes(SelectedAnchor);
        } else if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == 3) {
            if (SelectedAnchor.AnchorFamilyID is 20 or 36 or 37 or 38) AnchorSizes = null;
        }
    }

    /// <summary>
    /// Sets the two combo-box flags from the selected family. Group 3 families 20, 36, 37 and 38
    /// hide both combos, and other group 3 families show both. Group 2 hides the size combo but
    /// shows materials, and any other group shows both. A null SelectedAnchor changes neither flag.
    /// </summary>
    private void SetComboBoxVisibility() {
        if (SelectedAnchor != null)
            if (SelectedAnchor.AnchorGroupId == 3) {
                if (SelectedAnchor.AnchorFamilyID is 20 or 36 or 37 or 38) {
                    IsComboBoxAnchorSizeVisible = false;
                    IsComboBoxAnchorAnchorMaterialVisible = false;
                } else {
                    IsComboBoxAnchorSizeVisible = true;
                    IsComboBoxAnchorAnchorMaterialVisible = true;
                }
            } else if (SelectedAnchor.AnchorGroupId == 2) {
                IsComboBoxAnchorSizeVisible = false;
                IsComboBoxAnchorAnchorMaterialVisible = true;

            } else {
                IsComboBoxAnchorSizeVisible = true;
                IsComboBoxAnchorAnchorMaterialVisible = true;
            }
    }

    private AnchorMaterial _selectedAnchorMaterial;

    /// <summary>
    /// Second step of the cascade: storing a material reloads AnchorSizes for the current family,
    /// and the AnchorSizes setter then picks a size. Notification and the business-object update
    /// run on every assignment, even for the same material.
    /// </summary>
    public AnchorMaterial SelectedAnchorMaterial {
        get => _selectedAnchorMaterial;
        set {
            // Captures the outgoing size only when nothing is remembered yet. A size already saved
            // by the SelectedAnchor setter is kept, and a material change made directly by the
            // user is covered too.
            if (previousSelectedAnchorSize == string.Empty && !_isSetActiveFromAnchorTree)
                previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;

            if (value != _selectedAnchorMaterial) _selectedAnchorMaterial = value;
            RaisePropertyChanged("SelectedAnchorMaterial");
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment)
                BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorMaterial = value;
            // The size query depends on the group. Group 1 and most of group 3 filter by the
            // chosen material, and group 2 loads sizes without one. Group 3 families 20, 36, 37,
            // 38 and 72 get no sizes. A null material still loads group 1 sizes, with material id
            // 0 sent to the repository.
            if (!isLangChange && SelectedAnchor != null) {
                if (SelectedAnchor.AnchorGroupId == 1) {
                    AnchorSizes = LoadAnchorSizes(SelectedAnchor, SelectedAnchorMaterial);
                } else if (SelectedAnchor is { AnchorGroupId: 2 }) {
                    AnchorSizes = LoadAnchorSizes(SelectedAnchor);
                } else if (SelectedAnchor.AnchorGroupId == 3 && SelectedAnchor.AnchorFamilyID != 20 &&
                           SelectedAnchor.AnchorFamilyID != 36 &&
                           SelectedAnchor.AnchorFamilyID != 37 && SelectedAnchor.AnchorFamilyID != 38
                           && SelectedAnchor.AnchorFamilyID != 72) {
                    AnchorSizes = LoadAnchorSizes(SelectedAnchor, SelectedAnchorMaterial);
                } else if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == 3) {
                    if (SelectedAnchor.AnchorFamilyID is 20 or 36 or 37 or 38 or 72) AnchorSizes = null;
                }
            }
        }
    }

    private bool _isComboBoxAnchorSizeVisible;

    /// <summary>
    /// Notification is raised even when the value does not change; the same holds for the
    /// material-visibility flag below.
    /// </summary>
    public bool IsComboBoxAnchorSizeVisible {
        get => _isComboBoxAnchorSizeVisible;
        set {
            if (value != _isComboBoxAnchorSizeVisible) _isComboBoxAnchorSizeVisible = value;
            RaisePropertyChanged("IsComboBoxAnchorSizeVisible");
        }
    }

    private bool _isComboBoxAnchorAnchorMaterialVisible;

    public bool IsComboBoxAnchorAnchorMaterialVisible {
        get => _isComboBoxAnchorAnchorMaterialVisible;
        set {
            _isComboBoxAnchorAnchorMaterialVisible = value;
            RaisePropertyChanged("IsComboBoxAnchorAnchorMaterialVisible");
        }
    }

    private ObservableCollection<AnchorMaterial> _anchorMaterials;

    /// <summary>
    /// Setting the list picks a material, which in turn loads sizes. During a language reload the
    /// current material is found again by family id and English type name. In tree mode
    /// ActiveAnchor's ids decide. Otherwise the previous material's type is carried over, falling
    /// back to the first entry. A null or empty list clears SelectedAnchorMaterial.
    /// </summary>
    public ObservableCollection<AnchorMaterial> AnchorMaterials {
        get => _anchorMaterials;
        set {
            if (value != _anchorMaterials) _anchorMaterials = value;
            // Matches on the English type name because the localized AnchorTypeName changes with
            // the language. With nothing selected, the first entry's own values are used, which
            // picks that first entry. Example: current material with family id 5 and English name
            // T selects the new entry with family id 5 and English name T. The material setter
            // skips the size reload while the flag is up.
            if (isLangChange && _anchorMaterials != null) {
                SelectedAnchorMaterial = _anchorMaterials.Where(a =>
                    a.AnchorFamilyID == (SelectedAnchorMaterial != null
                        ? SelectedAnchorMaterial.AnchorFamilyID
                        : _anchorMaterials[0].AnchorFamilyID) &&
                    a.AnchorTypeEnglishName == (SelectedAnchorMaterial != null
                        ? SelectedAnchorMaterial.AnchorTypeEnglishName
                        : _anchorMaterials[0].AnchorTypeEnglishName)
                ).Select(
                    a => a).FirstOrDefault();
            }

            // Notification for the new list goes out before a material is chosen, so the view
            // already has the items when SelectedAnchorMaterial changes.
            RaisePropertyChanged("AnchorMaterials");
            if (!isLangChange) {
                if (AnchorMaterials != null && AnchorMaterials.Count > 0) {
                    
                    if(_isSetActiveFromAnchorTree) {
                        // Group 2 materials come from the adhesive mapping, which fills neither
                        // MaterialID nor grade, so they match on family and type id only. Group 1
                        // with connection style 2 and group 3 match the same way. Any other tree
                        // entry must also match MaterialID and MaterialGrade. In tree mode there
                        // is no fallback to the first entry, so the selection can end up null and
                        // sizes then load without a material.
                        if(ActiveAnchor.AnchorGroupId == 2) {
                            SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x=> x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorTypeId == ActiveAnchor.AnchorTypeId);
                        } else if(ActiveAnchor.AnchorGroupId == 1 && ActiveAnchor.ConnectionStyleId == 2) {
                            SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x=> x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId && x.AnchorTypeId == ActiveAnchor.AnchorTypeId);
                        } else if (ActiveAnchor.AnchorGroupId == 3) {
                            SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x =>
                                x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                x.AnchorTypeId == ActiveAnchor.AnchorTypeId
                            );
                        } else {
                            SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x =>
                                x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                x.AnchorTypeId == ActiveAnchor.AnchorTypeId &&
                                x.MaterialID == ActiveAnchor.MaterialID &&
                                x.MaterialGrade == ActiveAnchor.MaterialGrade
                            );
                        }
                        
                    } else {
                        // Carries the previous material over to the new family by type name,
                        // matching an entry whose English name equals either the previous English
                        // name or the previous localized name. Example: a previous material typed
                        // T selects the new list's entry whose English name is T.
                        if (previousSelectedAnchorMaterial != null) {
                            SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault(x =>
                                x.AnchorTypeEnglishName == previousSelectedAnchorMaterial.AnchorTypeEnglishName ||
                                x.AnchorTypeEnglishName == previousSelectedAnchorMaterial.AnchorTypeName);

                            SelectedAnchorMaterial ??= AnchorMaterials.FirstOrDefault(x =>
                                x.AnchorTypeEnglishName == previousSelectedAnchorMaterial.AnchorTypeName);
                        }

                        // Falls back to the first material, so outside tree mode a non-empty list
                        // always ends with a selection.
                        if (SelectedAnchorMaterial == null)
                            SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault();
                    }
                    
                } else
                    SelectedAnchorMaterial = null;
            }
        }
    }

    private ObservableCollection<AnchorSize> _anchorsizes;

    /// <summary>
    /// Third step of the cascade: the list is stored and a size is chosen, which then loads
    /// additional properties. During a language reload the current size is only found again.
    /// Otherwise a tree selection matches ActiveAnchor, and a user selection keeps the previously
    /// shown display size when the new list has it. A null or empty list clears SelectedAnchorSize.
    /// </summary>
    public ObservableCollection<AnchorSize> AnchorSizes {
        get => _anchorsizes;
        set {
            if (value != _anchorsizes) _anchorsizes = value;
            // Matches by AnchorDiameter, keeping the selection only when that diameter exists in
            // the new list; otherwise the selection becomes null.
            if (isLangChange && _anchorsizes != null && _anchorsizes.Count > 0 && SelectedAnchorSize != null) {
                SelectedAnchorSize =
                    _anchorsizes.FirstOrDefault(x => x.AnchorDiameter == SelectedAnchorSize.AnchorDiameter);
            }

            RaisePropertyChanged("AnchorSizes");
            if (!isLangChange) {
                if (AnchorSizes != null && AnchorSizes.Count > 0) {
                    
                    // Tree mode here covers every group except 2. A tree choice for a group 2
                    // family falls through to the normal previous-size logic in the else branch.
                    if(_isSetActiveFromAnchorTree && ActiveAnchor.AnchorGroupId != 2) {
                        
                        // Group 1 with connection style 2 matches sizes on family, group, type,
                        // connection style and AnchorDiameterInsert equal to the tree's Diameter.
                        if(ActiveAnchor.AnchorGroupId == 1 && ActiveAnchor.ConnectionStyleId == 2) {
                            // unvix anchor has 3 same size so we need to check if the size is the same as the active anchor
                            // (Odd case: Embedement and AnchorDisplaySize are the same for all 3 anchor sizes)
                            if(ActiveAnchor.AnchorFamilyId == 21 && ActiveAnchor.Embedement == 2 && ActiveAnchor.AnchorDisplaySize == "3/8\"") {
                                // When a previous display size is known, it is added as a
                                // tie-breaker. Without one, or with no match, the first size
                                // matching the tree's ids and diameter is taken.
                                if(!string.IsNullOrEmpty(previousSelectedAnchorSize)) {
                                    SelectedAnchorSize = AnchorSizes.FirstOrDefault(
                                        x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                             x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                             x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                             x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                             x.AnchorDiameterInsert == ActiveAnchor.Diameter &&
                                             x.AnchorDiameter == ActiveAnchor.Diameter &&
                                             x.AnchorDisplaySize == previousSelectedAnchorSize
                                    );
                                }
                                
                                if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null) SelectedAnchorSize = AnchorSizes.FirstOrDefault(
                                    x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                         x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                         x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                         x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                         x.AnchorDiameterInsert == ActiveAnchor.Diameter &&
                                         x.AnchorDiameter == ActiveAnchor.Diameter
                                );
                                
                            } else {
                                // Same two-step match as above, without the AnchorDiameter
                                // condition.
                                if(!string.IsNullOrEmpty(previousSelectedAnchorSize)) {
                                    SelectedAnchorSize = AnchorSizes.FirstOrDefault(
                                        x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                             x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                             x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                             x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                             x.AnchorDiameterInsert == ActiveAnchor.Diameter &&
                                             x.AnchorDisplaySize == previousSelectedAnchorSize
                                    );
                                }
                                
                                if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null) SelectedAnchorSize = AnchorSizes.FirstOrDefault(
                                    x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                         x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                         x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                         x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                         x.AnchorDiameterInsert == ActiveAnchor.Diameter
                                );
                            }
                            
                        } else {
                            
                            // Remaining tree groups (group 1 with other connection styles, and
                            // group 3) match on family, group, type, connection style and a
                            // display size. When the remembered size differs from the tree's size,
                            // the tree's size is searched: previous 1/2 and tree 5/8 searches 5/8.
                            // When they are equal, the same text is searched either way.
                            if (!string.IsNullOrEmpty(previousSelectedAnchorSize)) {
                                if (ActiveAnchor.AnchorDisplaySize != previousSelectedAnchorSize) {
                                    SelectedAnchorSize = AnchorSizes.FirstOrDefault(
                                        x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                             x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                             x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                             x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                             x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize
                                    );
                                    
                                } else {
                                    SelectedAnchorSize = AnchorSizes.FirstOrDefault(
                                        x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                             x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                             x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                             x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                             x.AnchorDisplaySize == previousSelectedAnchorSize
                                    );
                                }
                                
                            }
                            
                            // Without a remembered size, or with no match above, the tree's own
                            // display size decides. There is no further fallback, so
                            // SelectedAnchorSize can stay null.
                            if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null) SelectedAnchorSize = AnchorSizes.FirstOrDefault(
                                x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                     x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                     x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                     x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                     x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize
                            );
                        }
                        
                    } else {
                        // Outside tree mode, reselects the entry with the remembered display size,
                        // or else takes the first. Example: remembered 1/2 and a new list of 3/8,
                        // 1/2, 5/8 keeps 1/2. If 1/2 is missing, 3/8 is chosen.
                        SelectedAnchorSize = !string.IsNullOrEmpty(previousSelectedAnchorSize)
                            ? AnchorSizes.FirstOrDefault(x => x.AnchorDisplaySize == previousSelectedAnchorSize)
                            : AnchorSizes.FirstOrDefault();

                        SelectedAnchorSize ??= AnchorSizes.FirstOrDefault();
                    }
                    
                    // The remembered size is used once and cleared here, so the next family change
                    // captures a fresh one. An empty list does not clear it.
                    previousSelectedAnchorSize = string.Empty;
                    
                } else
                    SelectedAnchorSize = null;
            }
        }
    }

    private AnchorSize _selectedAnchorSize;

    /// <summary>
    /// Last step of the cascade. The size goes to the business object, and a ConnectionStyle
    /// message announces its group and connection style with the tree context. For group 1 and most
    /// group 3 families, additional properties are loaded, attached to the size and broadcast.
    /// Everything after the business-object update is skipped during a language reload.
    /// </summary>
    public AnchorSize SelectedAnchorSize {
        get => _selectedAnchorSize;
        set {
            // Only identical assignments skip the store; notification and everything below run
            // every time.
            if (value != _selectedAnchorSize) _selectedAnchorSize = value;
            RaisePropertyChanged("SelectedAnchorSize");
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment)
            {
                BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize = value;
                // The insert material snapshot is taken as the size changes and is broadcast
                // unless the change comes from the tree.
                if (!_isSetActiveFromAnchorTree) {
                    previousSelectedInsertMaterialType = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertMaterialType;

                    Messenger.Default.Send(previousSelectedInsertMaterialType, "PreviousSelectedInsertMaterialTypeForBME");
                }
            }
            if (!isLangChange) {
                // The ConnectionStyle message goes out for every non-null size, before additional
                // properties load.
                if (value != null)
                    Messenger.Default.Send(new ConnectionStyle {
                        AnchorGroupID = SelectedAnchorSize.AnchorGroupId,
                        ConnectionStyleId = SelectedAnchorSize.ConnectionStyleID,
                        SelectedAnchorSize = SelectedAnchorSize,
                        IsSetActiveAnchorFromAnchorTree = _isSetActiveFromAnchorTree,
                        ActiveAnchorFromAnchorTree = ActiveAnchor
                    });

                // Group 1 needs both a material and a size. The loader logs and rethrows its
                // errors, and this catch shows them in a message box. A failed load leaves the
                // size without new additional properties but does not abort the setter.
                if (SelectedAnchor.AnchorGroupId == 1 && SelectedAnchorMaterial != null && SelectedAnchorSize != null)
                    try {
                        var anchorAdditionalProps = LoadAdditionalPropertiesForMechanicalAnchors(SelectedAnchor,
                            SelectedAnchorMaterial,
                            SelectedAnchorSize);
                        // The rows are stored on the size object itself. Under the
                        // BaseMountEquipment preset the business object was given this same object
                        // above.
                        SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors =
                            anchorAdditionalProps;

                        // In tree mode each additional-property row is tagged with ActiveAnchor
                        // and the tree flag, so the rows carry the tree context when broadcast.
                        if (_isSetActiveFromAnchorTree &&
                            SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
                            SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors
                                .ToList().ForEach(x => {
                                    x.ActiveAnchor = ActiveAnchor;
                                    x.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                                });

                        Messenger.Default.Send(
                            SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors);
                    } catch (Exception ex) {
                        WPFMessageBox.Show(LocalizedText.Error, ex.Message, WPFMessageBoxButtons.OK);
                    }
                else if (SelectedAnchor is { AnchorGroupId: 3 } and not { AnchorFamilyID: 20 } and not
                         {
                             AnchorFamilyID: 36
                         }
                         and not { AnchorFamilyID: 37 } and not { AnchorFamilyID: 38 }
                         && SelectedAnchorMaterial != null && SelectedAnchorSize != null) {
                    // Cast-in-place branch: group 3 except families 20, 36, 37 and 38, again only
                    // with both a material and a size. This branch has no catch, so an error
                    // rethrown by the loader leaves the setter.
                    var anchorAdditionalProps = LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(SelectedAnchor,
                        SelectedAnchorMaterial,
                        SelectedAnchorSize);
                    SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                        anchorAdditionalProps;

                    Messenger.Default.Send(
                        SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors);
                }
            }
        }
    }

    private AnchorFamily _selectedMechanicalAnchor;

    /// <summary>
    /// Selection from the mechanical list, guarded by reference inequality. Outside a language
    /// reload a change closes the popup. A non-null choice becomes SelectedAnchor, and the chemical
    /// and cast-in-place lists are rebuilt from Anchors as new collections with their selections
    /// cleared.
    /// </summary>
    public AnchorFamily SelectedMechanicalAnchor {
        get => _selectedMechanicalAnchor;
        set {
            if (_selectedMechanicalAnchor != value) {
                _selectedMechanicalAnchor = value;
                RaisePropertyChanged("SelectedMechanicalAnchor");
                if (!isLangChange) {
                    IsPopUpOpen = false;
                    if (value != null) {
                        // Goes through SelectedAnchor, which already clears the other two
                        // selections; the nulling below repeats it and changes nothing when they
                        // are already null.
                        SelectedAnchor = SelectedMechanicalAnchor;
                        ChemicalAnchors = Anchors.Where(a => a.AnchorGroupId == 2)
                            .ToObservableCollection();
                        CastInPlaceAnchors =
                            Anchors.Where(a => a.AnchorGroupId == 3).ToObservableCollection();
                        SelectedChemicalAnchor = null;
                        SelectedCastInPlaceAnchor = null;
                    }

                    // A null choice writes -1 into the other two lists' index backing fields
                    // directly, so no notification is raised for those indexes.
                    if (value == null) {
                        _selectedIndexCastInPlace = -1;
                        _selectedIndexChemical = -1;
                    }
                }
            }
        }
    }

    private AnchorFamily _selectedChemicalAnchor;

    /// <summary>
    /// Same flow as SelectedMechanicalAnchor for the chemical list, rebuilding the mechanical and
    /// cast-in-place lists. A null choice resets no index fields.
    /// </summary>
    public AnchorFamily SelectedChemicalAnchor {
        get => _selectedChemicalAnchor;
        set {
            if (_selectedChemicalAnchor != value) {
                _selectedChemicalAnchor = value;
                RaisePropertyChanged("SelectedChemicalAnchor");
                if (!isLangChange) {
                    IsPopUpOpen = false;
                    if (value != null) {
                        SelectedAnchor = SelectedChemicalAnchor;
                        MechanicalAnchors = Anchors.Where(a => a.AnchorGroupId == 1)
                            .ToObservableCollection();
                        CastInPlaceAnchors =
                            Anchors.Where(a => a.AnchorGroupId == 3).ToObservableCollection();

                        SelectedMechanicalAnchor = null;
                        SelectedCastInPlaceAnchor = null;
                    }
                }
            }
        }
    }

    private AnchorFamily _selectedCastInPlaceAnchor;

    /// <summary>
    /// Same flow for the cast-in-place list, but without an isLangChange check. Every change closes
    /// the popup, and every non-null one selects the family and rebuilds the other two lists.
    /// </summary>
    public AnchorFamily SelectedCastInPlaceAnchor {
        get => _selectedCastInPlaceAnchor;
        set {
            if (_selectedCastInPlaceAnchor != value) {
                _selectedCastInPlaceAnchor = value;
                RaisePropertyChanged("SelectedCastInPlaceAnchor");
                IsPopUpOpen = false;
                if (value != null) {
                    SelectedAnchor = SelectedCastInPlaceAnchor;
                    ChemicalAnchors = Anchors.Where(a => a.AnchorGroupId == 2)
                        .ToObservableCollection();
                    MechanicalAnchors = Anchors.Where(a => a.AnchorGroupId == 1)
                        .ToObservableCollection();

                    SelectedChemicalAnchor = null;
                    SelectedMechanicalAnchor = null;
                }
            }
        }
    }

    #endregion

    #region Load methods

    #region Load Additional Properties

    /// <summary>
    /// Queries the additional properties of one mechanical size. ToCurrentDesignUnit == 2 picks the
    /// UnitView row type; any other value uses the plain view. Both calls send the family, group
    /// and type ids, the material id (0 without a material), the size's display text,
    /// CurrentDesignUnit, a fixed 1, DesignType, the base material, the grade (empty without a
    /// material) and the culture. Families outside group 1, or a null result, give an empty
    /// collection.
    /// </summary>
    ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>
        LoadAdditionalPropertiesForMechanicalAnchors(AnchorFamily selectedAnchor,
            AnchorMaterial selectedAnchorMaterial,
            AnchorSize selectedAnchorSize) {
        _anchorRepository ??= ServiceLocator.GetRequiredService<IAnchorRepository>();
        try {
            var anchorsList =
                new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
            // The base material comes from Globals, not from the selected anchor.
            var globalBaseMaterialId = Globals.Default.BaseMaterialId;
            if (selectedAnchor.AnchorGroupId == 1) {
                if (Globals.Default.ToCurrentDesignUnit == 2) {
                    var mechanicalAnchors = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchors<
                        LoadAdditionalPropertiesForMechanicalAnchorsUnitView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID,
                        selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                        selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentDesignUnit, 1,
                        Globals.Default.DesignType, globalBaseMaterialId,
                        selectedAnchorMaterial == null ? string.Empty : selectedAnchorMaterial.MaterialGrade,
                        Globals.Default.CurrentCulture);
                    if (mechanicalAnchors != null)
                        anchorsList = mechanicalAnchors
                            .ToObservableCollectionFromList<
                                LoadAdditionalPropertiesForMechanicalAnchorsUnitView,
                                AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                    else
                        return anchorsList;
                } else {
                    var mechanicalAnchors = _anchorRepository
                        .LoadAdditionalPropertiesForMechanicalAnchors<LoadAdditionalPropertiesForMechanicalAnchorsView
                        >(
                            selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId,
                            selectedAnchor.AnchorTypeID,
                            selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                            selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentDesignUnit, 1,
                            Globals.Default.DesignType, globalBaseMaterialId,
                            selectedAnchorMaterial == null ? string.Empty : selectedAnchorMaterial.MaterialGrade,
                            Globals.Default.CurrentCulture);
                    if (mechanicalAnchors != null)
                        anchorsList = mechanicalAnchors
                            .ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsView,
                                AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                    else
                        return anchorsList;
                }
            }

            return anchorsList;
        } catch (Exception e) {
            Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForMechanicalAnchors()", e);
            // Rethrown after logging; the SelectedAnchorSize setter's catch shows the message to
            // the user.
            throw;
        }
    }

    /// <summary>
    /// Cast-in-place counterpart of the mechanical loader. The row type is chosen by
    /// CurrentDesignUnit == 2. Only group 3 families other than 20, 36, 37 and 38 are queried;
    /// others, and a null result, give an empty collection. Errors are logged and rethrown, and the
    /// caller has no catch.
    /// </summary>
    ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>
        LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors(AnchorFamily selectedAnchor,
            AnchorMaterial
                selectedAnchorMaterial,
            AnchorSize selectedAnchorSize) {
        _anchorRepository ??= ServiceLocator.GetRequiredService<IAnchorRepository>();
        try {
            // Function type sent to the repository: 1, or 3 under the CastInPlace preset. Under
            // BaseMountEquipment it stays 1.
            var functionType = 1;
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CastInPlace)
                functionType = 3;
            var anchorsList = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
            if (selectedAnchor.AnchorGroupId == 3 && selectedAnchor.AnchorFamilyID != 20 &&
                selectedAnchor.AnchorFamilyID != 36 &&
                selectedAnchor.AnchorFamilyID != 37 && selectedAnchor.AnchorFamilyID != 38)
                if (Globals.Default.CurrentDesignUnit == 2) {
                    var mechanicalAnchors = _anchorRepository
                        .LoadAdditionalPropertiesForCastInPlaceAnchors<
                            LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView>(
                            selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId,
                            selectedAnchor.AnchorTypeID,
                            selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                            selectedAnchorSize.AnchorDisplaySize, functionType, Globals.Default.CurrentDesignUnit);
                    if (mechanicalAnchors != null)
                        anchorsList = mechanicalAnchors
                            .ToObservableCollectionFromList<
                                LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView,
                                AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                    else
                        return anchorsList;
                } else {
                    var mechanicalAnchors = _anchorRepository
                        .LoadAdditionalPropertiesForCastInPlaceAnchors<
                            LoadAdditionalPropertiesForCastInPlaceAnchorsView>(
                            selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId,
                            selectedAnchor.AnchorTypeID,
                            selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                            selectedAnchorSize.AnchorDisplaySize, functionType, Globals.Default.CurrentDesignUnit);
                    if (mechanicalAnchors != null)
                        anchorsList = mechanicalAnchors
                            .ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceAnchorsView,
                                AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                    else
                        return anchorsList;
                }

            return anchorsList;
        } catch (Exception e) {
            Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForCastInPlaceAnchorsAnchors()",
                e);
            throw;
        }
    }

    #endregion   
    
    #endregion

    #region Load Anchor Material

    /// <summary>
    /// Maps repository rows to AnchorMaterial; the query and the filled fields depend on group and
    /// family. Group 1 uses the MechanicalFView query for family 55 and the MechanicalView query
    /// otherwise. Group 2 uses the adhesive view and sets no MaterialID, grade, class or type.
    /// Group 3 uses a bolt view for families 20, 36, 37 and 38, a separate view without type names
    /// for family 72, and the general cast-in-place view for the rest. Other groups give an empty
    /// list.
    /// </summary>
    private ObservableCollection<AnchorMaterial> LoadAnchorMaterials(AnchorFamily selectedAnchor, int designType,
        int specificationId) {
        _anchorRepository ??= ServiceLocator.GetRequiredService<IAnchorRepository>();
        // The local variable hides the AnchorMaterials property, so assignments in this method
        // never run the property setter; the caller assigns the result.
        var AnchorMaterials = new ObservableCollection<AnchorMaterial>();
        try {
            if (selectedAnchor.AnchorGroupId == 1) {
                if (selectedAnchor.AnchorFamilyID == 55) {
                    var mechanicalAnchors = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<
                        GetAnchorMaterialsForSelectedAnchorCBPMechanicalFView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, designType,
                        specificationId, Globals.Default.CurrentCulture);
                    // Localized names come from GetLocalizedNameOnLang with a column prefix and
                    // the current culture. Family 55 keeps MaterialGrade as stored. The English
                    // type name is copied unlocalized because the AnchorMaterials setter matches
                    // on it.
                    if (mechanicalAnchors != null)
                        AnchorMaterials = new ObservableCollection<AnchorMaterial>(mechanicalAnchors.Select(item =>
                            new AnchorMaterial {
                                AnchorFamilyName = item.AnchorFamily
                                , AnchorFamilyID = item.AnchorFamilyID
                                , AnchorTypeId = item.AnchorTypeID
                                , MaterialID = item.MaterialID
                                , SpecificationID = item.SpecificationID ?? 0
                                , MaterialClassName = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "MaterialClass")  
                                , MaterialType = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "MaterialType")
                                , MaterialGrade = item.MaterialGrade
                                , AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture,
                                    "AnchorType")
                                , AnchorTypeEnglishName = item.AnchorTypeEnglishName
                            }
                        ));
                    else
                        return AnchorMaterials;
                } else {
                    // Other group 1 families get a localized MaterialGrade as well.
                    var mechanicalAnchors = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<
                        GetAnchorMaterialsForSelectedAnchorCBPMechanicalView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, designType,
                        specificationId, Globals.Default.CurrentCulture);
                    if (mechanicalAnchors != null)
                        AnchorMaterials = new ObservableCollection<AnchorMaterial>(mechanicalAnchors.Select(item =>
                            new AnchorMaterial {
                                AnchorFamilyName = item.AnchorFamily
                                , AnchorFamilyID = item.AnchorFamilyID
                                , AnchorTypeId = item.AnchorTypeID
                                , MaterialID = item.MaterialID
                                , SpecificationID = item.SpecificationID ?? 0
                                , MaterialClassName = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "MaterialClass")
                                , MaterialType = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "MaterialType")
                                , MaterialGrade = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "MaterialGrade")
                                , AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "AnchorType")
                                , AnchorTypeEnglishName = item.AnchorTypeEnglishName
                            }
                        ));
                    else
                        return AnchorMaterials;
                }
            } else if (selectedAnchor.AnchorGroupId == 2) {
                // Adhesive materials carry only family, type and specification ids and the type
                // names.
                var mechanicalAnchors = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<
                    GetAnchorMaterialsForSelectedAnchorCBPAdhesiveView>(
                    selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID,
                    designType, specificationId, Globals.Default.CurrentCulture);
                if (mechanicalAnchors != null)
                    AnchorMaterials = new ObservableCollection<AnchorMaterial>(mechanicalAnchors
                        .Select(item => new AnchorMaterial {
                            AnchorFamilyName = item.AnchorFamily
                            , AnchorFamilyID = item.AnchorFamilyID
                            , AnchorTypeId = item.AnchorTypeID
                            , SpecificationID = item.SpecificationID ?? 0
                            , AnchorTypeName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture,
                                "AnchorType")
                            , AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        })
                    );
                else
                    return AnchorMaterials;
            } else if (selectedAnchor is { AnchorGroupId: 3 }) {
                if (selectedAnchor.AnchorFamilyID == 20 || selectedAnchor.AnchorFamilyID == 36 ||
                    selectedAnchor.AnchorFamilyID == 37 ||
                    selectedAnchor.AnchorFamilyID == 38) {
                    var mechanicalAnchors = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<
                        GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId,
                        selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);
                    if (mechanicalAnchors != null)
                        AnchorMaterials = new ObservableCollection<AnchorMaterial>(mechanicalAnchors
                            .Select(item => new AnchorMaterial {
                                AnchorFamilyName = item.AnchorFamily
                                , AnchorFamilyID = item.AnchorFamilyID
                                , AnchorTypeId = item.AnchorTypeID
                                , MaterialID = item.MaterialID
                                , SpecificationID = item.SpecificationID ?? 0
                                , AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "AnchorType")
                                , AnchorTypeEnglishName = item.AnchorTypeEnglishName
                                , MaterialGrade = item.MaterialGrade
                            })
                        );
                    else
                        return AnchorMaterials;
                }
                else if (selectedAnchor.AnchorGroupId == 3 && selectedAnchor.AnchorFamilyID == 72) {
                    var mechanicalAnchors = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<
                        GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView>(
                        selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID,
                        designType, specificationId, Globals.Default.CurrentCulture);
                    if (mechanicalAnchors != null)
                        AnchorMaterials = new ObservableCollection<AnchorMaterial>(mechanicalAnchors
                            .Select(item => new AnchorMaterial {
                                AnchorFamilyName = item.AnchorFamily
                                , AnchorFamilyID = item.AnchorFamilyID
                                , AnchorTypeId = item.AnchorTypeID
                                , MaterialID = item.MaterialID
                                , SpecificationID = item.SpecificationID ?? 0
                                , MaterialGrade = item.MaterialGrade
                            })
                        );
                    else
                        return AnchorMaterials;
                }
                else {
                    var mechanicalAnchors = _anchorRepository.GetAnchorMaterialsForSelectedAnchorCBP<
                        GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView>(selectedAnchor.AnchorFamilyID,
                        selectedAnchor.AnchorGroupId,
                        selectedAnchor.AnchorTypeID, designType, specificationId, Globals.Default.CurrentCulture);
                    if (mechanicalAnchors != null)
                        AnchorMaterials = new ObservableCollection<AnchorMaterial>(mechanicalAnchors
                            .Select(item => new AnchorMaterial {
                                AnchorFamilyName = item.AnchorFamily
                                , AnchorFamilyID = item.AnchorFamilyID
                                , AnchorTypeId = item.AnchorTypeID
                                , MaterialID = item.MaterialID
                                , SpecificationID = item.SpecificationID ?? 0
                                , MaterialGrade = item.MaterialGrade
                                , MaterialClassName = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "MaterialClass")
                                , MaterialType = Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "MaterialType")
                                , AnchorTypeName= Utility.GetLocalizedNameOnLang(item,
                                    Globals.Default.CurrentCulture, "AnchorType")
                                , AnchorTypeEnglishName = item.AnchorTypeEnglishName
                            })
                        );
                    else
                        return AnchorMaterials;
                }
            }
        }
        catch (Exception e) {
            Logger.ErrorAsync("Error while getting the data LoadAnchorMaterials()", e);
            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError,
                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }

        // After an error this is the empty list created at the start, because each branch assigns
        // only after its mapping completes; the user has already seen the loading-error box.
        return AnchorMaterials;
    }

    #endregion

    #region Load Anchor size

    /// <summary>
    /// Loads the sizes of one family, choosing the mechanical, adhesive or cast-in-place view for
    /// group 1, 2 or 3. Each call sends the material id (0 when none), DesignType, the selected
    /// design method and a fixed 1. Other groups, or a null result, return an empty list. Errors
    /// are logged and shown in a message box, and the empty list is returned.
    /// </summary>
    private ObservableCollection<AnchorSize> LoadAnchorSizes(AnchorFamily selectedAnchor,
        AnchorMaterial selectedAnchorMaterial = null) {
        // The local name AnchorsSize is distinct from the AnchorSizes property, so filling it does
        // not run the setter.
        var AnchorsSize = new ObservableCollection<AnchorSize>();
        try {
            _anchorRepository ??= ServiceLocator.GetRequiredService<IAnchorRepository>();
            if (selectedAnchor.AnchorGroupId == 1) {
                var mechanicalAnchors = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<
                    GetAnchorsizesForSelectedAnchorCBPMechanicalView>(selectedAnchor.AnchorFamilyID,
                    selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID,
                    selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                    Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value, 1);
                if (mechanicalAnchors != null)
                    AnchorsSize = mechanicalAnchors.ToObservableCollectionFromList<
                        GetAnchorsizesForSelectedAnchorCBPMechanicalView, AnchorSize>();
                else
                    return AnchorsSize;
            } else if (selectedAnchor.AnchorGroupId == 2) {
                var mechanicalAnchors = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<
                    GetAnchorsizesForSelectedAnchorCBPAdhesiveView>(
                    selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID,
                    selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                    Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value, 1);
                if (mechanicalAnchors != null)
                    AnchorsSize =
                        mechanicalAnchors
                            .ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorCBPAdhesiveView,
                                AnchorSize>();
                else
                    return AnchorsSize;
            } else if (selectedAnchor.AnchorGroupId == 3) {
                var mechanicalAnchors = _anchorRepository.GetAnchorsizesForSelectedAnchorCBP<
                    GetAnchorsizesForSelectedAnchorCBPCastInPlaceView>(
                    selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID,
                    selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID,
                    Globals.Default.DesignType, Globals.Default.SelectedDesignMethod.Value, 1);
                if (mechanicalAnchors != null)
                    AnchorsSize =
                        mechanicalAnchors
                            .ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorCBPCastInPlaceView,
                                AnchorSize>();
                else
                    return AnchorsSize;
            }
        } catch (Exception e) {
            Logger.ErrorAsync("Error while getting the data LoadAnchorSizes()", e);
            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError,
                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }

        // After an error this is the empty list from the start, because each branch assigns only
        // after mapping completes.
        return AnchorsSize;
    }

    #endregion

    #region Load Anchors
    
    /// <summary>
    /// Builds the full family list for the current design preset. Each repository row is mapped to
    /// AnchorFamily, with names localized through GetLocalizedNameOnLang. Each family without an
    /// image gets one from LoadImage, and the elapsed time is logged. On error the user sees a
    /// loading-error box and gets the list built so far, which is empty unless the failure came
    /// while images were loading.
    /// </summary>
    private ObservableCollection<AnchorFamily> LoadProducts(AnchorTypes anchorType,
        Method selectedMethod) {
        _anchorRepository ??= ServiceLocator.GetRequiredService<IAnchorRepository>();
        var mechanicalAnchorsData = new ObservableCollection<AnchorFamily>();
        var chemicalAnchorsData = new ObservableCollection<AnchorFamily>();
        var castInPlaceAnchorsData = new ObservableCollection<AnchorFamily>();
        var cipBoltAnchorsData = new ObservableCollection<AnchorFamily>();
        var anchorsList = new ObservableCollection<AnchorFamily>();

        try {
            // Times the whole load for the Perf log entry; when an error occurs, no timing is
            // logged.
            var sw = new Stopwatch();
            sw.Start();
            var globalBaseMaterialId = Globals.Default.BaseMaterialId;
            // Nullable database columns are mapped with ?? defaults (0, false, DateTime.MinValue).
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CastInPlace) {
                // Under the CastInPlace preset only mechanical families and CIP bolts are loaded,
                // and they are not filtered. The method's Value is converted to int, with 0 when
                // no method is set.
                var mechanicalAnchors = _anchorRepository.GetMechanicalAnchorsForCBPTODM(AnchorTypes.TenerX,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                    globalBaseMaterialId, Globals.Default.CurrentCulture);
                mechanicalAnchorsData = new ObservableCollection<AnchorFamily>(mechanicalAnchors.Select(
                    v => new AnchorFamily {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(v, Globals.Default.CurrentCulture,
                            "AnchorFamily"),
                        AnchorFamilyNameEnglish = v.AnchorFamilyEnglishName,
                        AnchorFamilyNameFrench = v.AnchorFamilyFrenchName,
                        AnchorFamilyNameSpanish = v.AnchorFamilyFrenchName,
                        AnchorFamilyNameGerman = v.AnchorFamilyGermanName,
                        AnchorGroupId = v.AnchorGroupID, AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = Utility.GetLocalizedNameOnLang(v, Globals.Default.CurrentCulture,
                            "AnchorType"),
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
                        AnchorBrandName = Utility.GetLocalizedNameOnLang(v,
                            Globals.Default.CurrentCulture, "AnchorBrand"),
                        AnchorBrandNameEnglish = v.AnchorBrandNameEnglish,
                        AnchorBrandFrench = v.AnchorBrandNameFrench,
                        AnchorBrandSpanish = v.AnchorBrandNameSpanish,
                        AnchorBrandGerman = v.AnchorBrandNameGerman,
                        DisplayOrder = v.DisplayOrder,
                        SpecificationID = v.SpecificationID
                    }));

                var cipBoltsForCbp = _anchorRepository.GETCIPBoltsForCBPTODM(AnchorTypes.CIPBolts,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType, globalBaseMaterialId,
                    Globals.Default.CurrentCulture);
                cipBoltAnchorsData = new ObservableCollection<AnchorFamily>(cipBoltsForCbp.Select(
                    v => new AnchorFamily {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(v, Globals.Default.CurrentCulture,
                            "AnchorFamily"),
                        AnchorFamilyNameEnglish = v.AnchorFamilyNameEnglish,
                        AnchorFamilyNameFrench = v.AnchorFamilyNameFrench,
                        AnchorFamilyNameSpanish = v.AnchorFamilyNameSpanish,
                        AnchorFamilyNameGerman = v.AnchorFamilyNameGerman,
                        AnchorGroupId = v.AnchorGroupID, AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = Utility.GetLocalizedNameOnLang(v, Globals.Default.CurrentCulture,
                            "AnchorType"),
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
                        AnchorBrandName = Utility.GetLocalizedNameOnLang(v,
                            Globals.Default.CurrentCulture, "AnchorBrand"),
                        AnchorBrandNameEnglish = v.AnchorBrandNameEnglish,
                        AnchorBrandFrench = v.AnchorBrandFrench,
                        AnchorBrandSpanish = v.AnchorBrandSpanish,
                        AnchorBrandGerman = v.AnchorBrandGerman,
                        DisplayOrder = v.DisplayOrder,
                        SpecificationID = v.SpecificationID
                    }));

                // Mechanical families come first, so FirstOrDefault on the result picks one of
                // them when any exist.
                foreach (var a in mechanicalAnchorsData) anchorsList.Add(a);
                foreach (var b in cipBoltAnchorsData) anchorsList.Add(b);
            } else if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountEquipment) {
                // BaseMountEquipment preset: mechanical, cast-in-place, CIP-bolt and adhesive
                // families are loaded from four separate queries and merged below.
                var mechanicalAnchors = _anchorRepository.GetMechanicalAnchorsForBME(AnchorTypes.TenerX,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                    globalBaseMaterialId, Globals.Default.CurrentCulture);

                // A null mechanical result leaves mechanicalAnchorsData empty. The merge below is
                // then skipped, so the whole result is empty.
                if (mechanicalAnchors != null)
                    mechanicalAnchorsData = new ObservableCollection<AnchorFamily>(mechanicalAnchors.Select(
                        item => new AnchorFamily {
                            AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                                Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                Globals.Default.CurrentCulture,
                                "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ApprovalId = item.ApprovalID,
                            ImageID = item.ImageID,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate,
                            ApprovalEndDate = item.ApprovalEndDate,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                                Globals.Default.CurrentCulture, "AnchorBrand"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                var castInPlaceAnchors = _anchorRepository.GetCastInPlaceAnchorsForCBP(AnchorTypes.CastIn,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                    globalBaseMaterialId, Globals.Default.CurrentCulture);

                // ImageID takes the ImageforTS column when SelectedDesignMethod is 38 and the
                // ImageID column otherwise, with 0 for null.
                castInPlaceAnchorsData = new ObservableCollection<AnchorFamily>(castInPlaceAnchors.Select(
                    item => new AnchorFamily {
                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorFamily"),
                        AnchorFamilyID = item.AnchorFamilyID ?? 0,
                        AnchorGroupId = item.AnchorGroupID ?? 0,
                        AnchorGroupName = item.AnchorGroupName,
                        AnchorTypeID = item.AnchorTypeID ?? 0,
                        AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorType"),
                        AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                        ApprovalId = item.ApprovalID,
                        ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                            ? item.ImageID ?? 0
                            : item.ImageforTS ?? 0,
                        ApprovalReportNumber = item.ApprovalReportNumber,
                        ApprovalReportTitle = item.ApprovalReportTitle,
                        ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                        ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                        OrganizationAbbreviation = item.OrganizationAbbreviation,
                        AnchorBrandId = item.AnchorBrandId,
                        AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorBrand"),
                        DisplayOrder = item.DisplayOrder ?? 0,
                        AnchorStatus = item.AnchorStatus ?? 0,
                        AnchorStatusName = item.AnchorStatusName
                    }));

                var cipBoltForCbps = _anchorRepository.GetCIPBoltsForCBP(AnchorTypes.CIPBolts,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                    globalBaseMaterialId, Globals.Default.CurrentCulture);

                cipBoltAnchorsData = new ObservableCollection<AnchorFamily>(cipBoltForCbps.Select(
                    item => new AnchorFamily {
                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorFamily"),
                        AnchorFamilyID = item.AnchorFamilyID ?? 0,
                        AnchorGroupId = item.AnchorGroupID ?? 0,
                        AnchorGroupName = item.AnchorGroupName,
                        AnchorTypeID = item.AnchorTypeID ?? 0,
                        AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorType"),
                        AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                        ApprovalId = item.ApprovalID ?? 0,
                        IsDuctile = item.IsDuctile ?? false,
                        ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                            ? item.ImageID ?? 0
                            : item.ImageForTS ?? 0,
                        ApprovalReportNumber = item.ApprovalReportNumber,
                        ApprovalReportTitle = item.ApprovalReportTitle,
                        ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                        ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                        OrganizationAbbreviation = item.OrganizationAbbreviation,
                        AnchorBrandId = item.AnchorBrandId ?? 0,
                        AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorBrand"),
                        DisplayOrder = item.DisplayOrder ?? 0,
                        AnchorStatus = item.AnchorStatus ?? 0,
                        AnchorStatusName = item.AnchorStatusName
                    }));

                // With DesignType 3 the design-type-specific adhesive query runs first, and the
                // query without design type is used only if it returns no rows. Any other
                // DesignType uses the latter directly.
                if (Globals.Default.DesignType == 3) {
                    var adhesiveAnchors = _anchorRepository.GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPView>(
                        AnchorTypes.Adhesive,
                        selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                        Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType, globalBaseMaterialId,
                        Globals.Default.CurrentCulture);

                    chemicalAnchorsData = new ObservableCollection<AnchorFamily>(adhesiveAnchors.Select(
                        item => new AnchorFamily {
                            AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                                Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                Globals.Default.CurrentCulture, "AnchorType"),
                            IsDuctile = item.IsDuctile,
                            ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                                ? item.ImageID ?? 0
                                : item.ImageforTS ?? 0,
                            IsBendingAllowed = item.IsBendingAllowed,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                                Globals.Default.CurrentCulture, "AnchorBrand"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                    if (adhesiveAnchors.Count == 0) {
                        chemicalAnchorsData =
                            new ObservableCollection<AnchorFamily>(_anchorRepository
                                .GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPNotDesignTypeView>(
                                    AnchorTypes.Adhesive,
                                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                                    Globals.Default.SelectedDesignMethod.Value,
                                    Globals.Default.DesignType, globalBaseMaterialId,
                                    Globals.Default.CurrentCulture).Select(
                                    item => new AnchorFamily {
                                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                                            Globals.Default.CurrentCulture, "AnchorFamily"),
                                        AnchorFamilyID = item.AnchorFamilyID,
                                        AnchorGroupId = item.AnchorGroupID,
                                        AnchorGroupName = item.AnchorGroupName,
                                        AnchorTypeID = item.AnchorTypeID,
                                        AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                            Globals.Default.CurrentCulture, "AnchorType"),
                                        IsDuctile = item.IsDuctile,
                                        ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                                            ? item.ImageID ?? 0
                                            : item.ImageforTS ?? 0,
                                        IsBendingAllowed = item.IsBendingAllowed,
                                        ApprovalId = item.ApprovalID ?? 0,
                                        ApprovalReportNumber = item.ApprovalReportNumber,
                                        ApprovalReportTitle = item.ApprovalReportTitle,
                                        ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                                        ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                        OrganizationAbbreviation = item.OrganizationAbbreviation,
                                        AnchorBrandId = item.AnchorBrandId ?? 0,
                                        AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                                            Globals.Default.CurrentCulture, "AnchorBrand"),
                                        DisplayOrder = item.DisplayOrder,
                                        AnchorStatus = item.AnchorStatus,
                                        AnchorStatusName = item.AnchorStatusName
                                    }));
                    }
                } else {
                    chemicalAnchorsData =
                        new ObservableCollection<AnchorFamily>(_anchorRepository
                            .GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPNotDesignTypeView>(AnchorTypes.Adhesive,
                                selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                                Globals.Default.SelectedDesignMethod.Value,
                                Globals.Default.DesignType, globalBaseMaterialId,
                                Globals.Default.CurrentCulture).Select(item => new AnchorFamily {
                                    AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorFamily"),
                                    AnchorFamilyID = item.AnchorFamilyID,
                                    AnchorGroupId = item.AnchorGroupID,
                                    AnchorGroupName = item.AnchorGroupName,
                                    AnchorTypeID = item.AnchorTypeID,
                                    AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture,
                                        "AnchorType"),
                                    IsDuctile = item.IsDuctile,
                                    ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                                        ? item.ImageID ?? 0
                                        : item.ImageforTS ?? 0,
                                    IsBendingAllowed = item.IsBendingAllowed,
                                    ApprovalId = item.ApprovalID ?? 0,
                                    ApprovalReportNumber = item.ApprovalReportNumber,
                                    ApprovalReportTitle = item.ApprovalReportTitle,
                                    ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                                    ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                                    ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                    OrganizationAbbreviation = item.OrganizationAbbreviation,
                                    AnchorBrandId = item.AnchorBrandId ?? 0,
                                    AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorBrand"),
                                    DisplayOrder = item.DisplayOrder,
                                    AnchorStatus = item.AnchorStatus,
                                    AnchorStatusName = item.AnchorStatusName
                                }));
                }

                // The four lists are merged only when every repository result is non-null, in the
                // order mechanical, adhesive, cast-in-place, CIP bolts.
                if (mechanicalAnchors != null && chemicalAnchorsData != null && castInPlaceAnchors != null &&
                    cipBoltForCbps != null) {
                    foreach (var a in mechanicalAnchorsData) anchorsList.Add(a);
                    foreach (var a in chemicalAnchorsData) anchorsList.Add(a);
                    foreach (var a in castInPlaceAnchorsData) anchorsList.Add(a);
                    foreach (var a in cipBoltAnchorsData) anchorsList.Add(a);
                    // Because && binds tighter than ||, a family stays when its brand id is not 3,
                    // its family id is not 72 and its status is not 4. It also stays when its
                    // family id equals the family currently selected in the business object. So a
                    // status-4 family is dropped unless it is already selected. The right side is
                    // evaluated only for families that fail the left side.
                    anchorsList = new ObservableCollection<AnchorFamily>(anchorsList.Where(e =>
                        e.AnchorBrandId != 3 && e.AnchorFamilyID != 72 &&
                        e.AnchorStatus != 4 ||
                        e.AnchorFamilyID == BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor
                            .AnchorFamilyID));
                }
            } else {
                // Any other preset loads the same four sources with the CBP mechanical query.
                // DesignType 3 uses the design-type adhesive query without the empty-result
                // fallback, and the merge and filter match the BaseMountEquipment branch.
                var mechanicalAnchors = _anchorRepository.GetMechanicalAnchorsForCBP(AnchorTypes.TenerX,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                    globalBaseMaterialId, Globals.Default.CurrentCulture);

                mechanicalAnchorsData = new ObservableCollection<AnchorFamily>(mechanicalAnchors.Select(
                    item => new AnchorFamily {
                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorFamily"),
                        AnchorFamilyID = item.AnchorFamilyID,
                        AnchorGroupId = item.AnchorGroupID,
                        AnchorGroupName = item.AnchorGroupName,
                        AnchorTypeID = item.AnchorTypeID,
                        AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorType"),
                        IsDuctile = item.IsDuctile,
                        ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                            ? item.ImageID ?? 0
                            : item.ImageforTS ?? 0,
                        IsBendingAllowed = item.IsBendingAllowed,
                        ApprovalId = item.ApprovalID ?? 0,
                        ApprovalReportNumber = item.ApprovalReportNumber,
                        ApprovalReportTitle = item.ApprovalReportTitle,
                        ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                        ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                        OrganizationAbbreviation = item.OrganizationAbbreviation,
                        AnchorBrandId = item.AnchorBrandId ?? 0,
                        AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorBrand"),
                        DisplayOrder = item.DisplayOrder,
                        AnchorStatus = item.AnchorStatus,
                        AnchorStatusName = item.AnchorStatusName
                    }));

                if (Globals.Default.DesignType == 3) {
                    chemicalAnchorsData =
                        new ObservableCollection<AnchorFamily>(_anchorRepository
                            .GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPView>(AnchorTypes.Adhesive,
                                selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                                Globals.Default.SelectedDesignMethod.Value,
                                Globals.Default.DesignType, globalBaseMaterialId,
                                Globals.Default.CurrentCulture).Select(item => new AnchorFamily {
                                    AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorFamily"),
                                    AnchorFamilyID = item.AnchorFamilyID,
                                    AnchorGroupId = item.AnchorGroupID,
                                    AnchorGroupName = item.AnchorGroupName,
                                    AnchorTypeID = item.AnchorTypeID,
                                    AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorType"),
                                    IsDuctile = item.IsDuctile,
                                    ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                                        ? item.ImageID ?? 0
                                        : item.ImageforTS ?? 0,
                                    IsBendingAllowed = item.IsBendingAllowed,
                                    ApprovalId = item.ApprovalID ?? 0,
                                    ApprovalReportNumber = item.ApprovalReportNumber,
                                    ApprovalReportTitle = item.ApprovalReportTitle,
                                    ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                                    ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                                    ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                    OrganizationAbbreviation = item.OrganizationAbbreviation,
                                    AnchorBrandId = item.AnchorBrandId ?? 0,
                                    AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorBrand"),
                                    DisplayOrder = item.DisplayOrder,
                                    AnchorStatus = item.AnchorStatus,
                                    AnchorStatusName = item.AnchorStatusName
                                }));
                } else {
                    chemicalAnchorsData =
                        new ObservableCollection<AnchorFamily>(_anchorRepository
                            .GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPNotDesignTypeView>(AnchorTypes.Adhesive,
                                selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                                Globals.Default.SelectedDesignMethod.Value,
                                Globals.Default.DesignType, globalBaseMaterialId,
                                Globals.Default.CurrentCulture).Select(item => new AnchorFamily {
                                    AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorFamily"),
                                    AnchorFamilyID = item.AnchorFamilyID,
                                    AnchorGroupId = item.AnchorGroupID,
                                    AnchorGroupName = item.AnchorGroupName,
                                    AnchorTypeID = item.AnchorTypeID,
                                    AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorType"),
                                    IsDuctile = item.IsDuctile,
                                    ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                                        ? item.ImageID ?? 0
                                        : item.ImageforTS ?? 0,
                                    IsBendingAllowed = item.IsBendingAllowed,
                                    ApprovalId = item.ApprovalID ?? 0,
                                    ApprovalReportNumber = item.ApprovalReportNumber,
                                    ApprovalReportTitle = item.ApprovalReportTitle,
                                    ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                                    ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                                    ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                    OrganizationAbbreviation = item.OrganizationAbbreviation,
                                    AnchorBrandId = item.AnchorBrandId ?? 0,
                                    AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                                        Globals.Default.CurrentCulture, "AnchorBrand"),
                                    DisplayOrder = item.DisplayOrder,
                                    AnchorStatus = item.AnchorStatus,
                                    AnchorStatusName = item.AnchorStatusName
                                }));
                }

                var castInPlaceAnchors = _anchorRepository.GetCastInPlaceAnchorsForCBP(AnchorTypes.CastIn,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                    globalBaseMaterialId, Globals.Default.CurrentCulture);

                castInPlaceAnchorsData = new ObservableCollection<AnchorFamily>(castInPlaceAnchors.Select(
                    item => new AnchorFamily {
                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorFamily"),
                        AnchorFamilyID = item.AnchorFamilyID ?? 0,
                        AnchorGroupId = item.AnchorGroupID ?? 0,
                        AnchorGroupName = item.AnchorGroupName,
                        AnchorTypeID = item.AnchorTypeID ?? 0,
                        AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorType"),
                        AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                        ApprovalId = item.ApprovalID,
                        ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                            ? item.ImageID ?? 0
                            : item.ImageforTS ?? 0,
                        ApprovalReportNumber = item.ApprovalReportNumber,
                        ApprovalReportTitle = item.ApprovalReportTitle,
                        ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                        ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                        OrganizationAbbreviation = item.OrganizationAbbreviation,
                        AnchorBrandId = item.AnchorBrandId,
                        AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorBrand"),
                        DisplayOrder = item.DisplayOrder ?? 0,
                        AnchorStatus = item.AnchorStatus ?? 0,
                        AnchorStatusName = item.AnchorStatusName
                    }));

                var cipBoltForCbps = _anchorRepository.GetCIPBoltsForCBP(AnchorTypes.CIPBolts,
                    selectedMethod == null ? 0 : Convert.ToInt32(selectedMethod.Value),
                    Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType,
                    globalBaseMaterialId, Globals.Default.CurrentCulture);

                cipBoltAnchorsData = new ObservableCollection<AnchorFamily>(cipBoltForCbps.Select(
                    item => new AnchorFamily {
                        AnchorFamilyName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorFamily"),
                        AnchorFamilyID = item.AnchorFamilyID ?? 0,
                        AnchorGroupId = item.AnchorGroupID ?? 0,
                        AnchorGroupName = item.AnchorGroupName,
                        AnchorTypeID = item.AnchorTypeID ?? 0,
                        AnchorTypeName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorType"),
                        AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                        ApprovalId = item.ApprovalID ?? 0,
                        ImageID = Globals.Default.SelectedDesignMethod.Value != 38
                            ? item.ImageID ?? 0
                            : item.ImageForTS ?? 0,
                        ApprovalReportNumber = item.ApprovalReportNumber,
                        ApprovalReportTitle = item.ApprovalReportTitle,
                        ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                        ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                        OrganizationAbbreviation = item.OrganizationAbbreviation,
                        AnchorBrandId = item.AnchorBrandId ?? 0,
                        AnchorBrandName = Utility.GetLocalizedNameOnLang(item,
                            Globals.Default.CurrentCulture, "AnchorBrand"),
                        DisplayOrder = item.DisplayOrder ?? 0,
                        AnchorStatus = item.AnchorStatus ?? 0,
                        AnchorStatusName = item.AnchorStatusName
                    }));

                // Same merge order and filter as the BaseMountEquipment branch.
                if (mechanicalAnchors != null && chemicalAnchorsData != null && castInPlaceAnchors != null &&
                    cipBoltForCbps != null) {
                    foreach (var a in mechanicalAnchorsData) anchorsList.Add(a);
                    foreach (var a in chemicalAnchorsData) anchorsList.Add(a);
                    foreach (var a in castInPlaceAnchorsData) anchorsList.Add(a);
                    foreach (var a in cipBoltAnchorsData) anchorsList.Add(a);
                    anchorsList = new ObservableCollection<AnchorFamily>(anchorsList.Where(e =>
                        e.AnchorBrandId != 3 && e.AnchorFamilyID != 72 &&
                        e.AnchorStatus != 4 ||
                        e.AnchorFamilyID == BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor
                            .AnchorFamilyID));
                }
            }

            // anchorsList is never null here; images are loaded only for families whose Image is
            // still null.
            if (anchorsList != null)
                foreach (var anchor in anchorsList)
                    if (anchor.Image == null)
                        anchor.Image = LoadImage(anchor.ImageID);
            sw.Stop();
            Logger.InfoAsync("Perf - BME Anchors loaded in",
                new Dictionary<string, object> { ["ElapsedTimeInMs"] = sw.ElapsedMilliseconds });
        } catch (Exception e) {
            Logger.ErrorAsync("Error in function loading anchors", e);
            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError,
                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }

        // Never null: at worst this is the empty list created at the start.
        return anchorsList;
    }
    #endregion

    /// <summary>
    /// Returns the stored image bytes for the id. When the database helper returns null, a fixed
    /// gallery image file from the application folder is loaded and written out as JPEG bytes, so
    /// every family gets some image.
    /// </summary>
    private byte[] LoadImage(int imageID, string tableName = "Image") {
        byte[] image = null;
        var imageValue = CommonDBHelper.LoadImageOnImageId(imageID);
        if (imageValue != null) return imageValue;
        var anchorTypeImage = System.Drawing.Image.FromFile(Utilities.GetApplicationFolder() +
                                             "\\\\Images\\\\AnchorGallery\\\\" + "ChemicalAnchor" + ".png");
        using (var ms = new MemoryStream()) {
            anchorTypeImage.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            image = ms.ToArray();
        }

        return image;
    }

    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged for the given name; nothing happens when no handler is attached.
    /// </summary>
    public void RaisePropertyChanged(string propertyName) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
}
