/*
 * Backs the insert selector for the soffit-of-deck-member design preset. Messages carrying a
 * connection style or an anchor family start a chain of property setters: the insert family list
 * is loaded from IAnchorRepository, then its selected entry loads the sizes, the selected size
 * loads the material types, and the selected material loads additional properties that are
 * broadcast through Messenger. Each selection step also writes into SoffitOfDeckMember.Instance's
 * business object. A message handler sets the anchor-tree flag and active anchor only for the
 * length of that chain, so setters can pick the entries that match that anchor instead of the
 * first ones. Recalculation is started through CalculateSODM when additional properties arrive or
 * the base-material command runs.
 */
#pragma warning disable CS8602
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AnchorSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSize;
using DALRONO.TORMEREX.BusinessLogic.Messages.CBP;
using Messenger = DALRONO.TORMEREX.Shared.Utility.Messenger;
using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Core;
using BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
#pragma warning restore CS8602

using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.InsertSelector.ViewModel;

using SoffitOfDeckMember = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;

public class userControlInsertSelectorSODMViewModel : LoggingViewModelBase, INotifyPropertyChanged
{
    #region Members
    /// <summary>
    /// True only while OnLanguageReload rebuilds the family list; it makes the InsertFamilyTypes
    /// setter look up the current family again and stops SelectedInsertFamilyType from reloading
    /// sizes.
    /// </summary>
    private bool isLangChange = false;
    /// <summary>
    /// Static, so LoadInsertFamilyTypes is serialized across every instance of this view model, not
    /// just this one.
    /// </summary>
    private static readonly object lockObject = new object();
    /// <summary>
    /// Resolved in the constructor, and resolved again by each loader when still null, as it is
    /// after a design-mode construction.
    /// </summary>
    private IAnchorRepository _anchorRepository;
    private bool _isEnabled;
    private bool _isPopUpOpen;
    private PIRTypes _rebarType;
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
    /// Set by the connection-style handler only when the selector ends up enabled, and nulled when
    /// a cast-in-place bolt family arrives; the non-bolt load paths and the base-material command
    /// read it.
    /// </summary>
    public AnchorSize _selectedAnchorSize { get; set; }
    /// <summary>
    /// Holds a family only when its AnchorFamilyID is 20, 36, 37 or 38; any other family, or any
    /// connection-style message, sets it to null, which routes the setters away from the bolt path.
    /// </summary>
    public AnchorFamily _selectedAnchorFamily { get; set; }
    /// <summary>
    /// Set from the incoming message at the start of a handler and reset in its finally block, so
    /// it is true only during the synchronous setter chain that handler starts.
    /// </summary>
    public bool _isSetActiveAnchorFromAnchorTree { get; set; }
    public BusinessLogic.BusinessObjects.AnchorTree.AnchorSize _activeAnchorFromAnchorTree { get; set; }
    /// <summary>
    /// Captured from the business object's SelectedHnom whenever a material is chosen outside an
    /// anchor-tree restore, and sent on to other listeners.
    /// </summary>
    public BusinessLogic.BusinessObjects.CBP.Hnom previousSelectedHnom { get; set; }
    /// <summary>
    /// Filled from a message; when the material list is reloaded, the entry with the same
    /// ProductMaterial is chosen again, compared without regard to case.
    /// </summary>
    public InsertMaterialType previousSelectedInsertMaterialType { get; set; }
    #endregion

    #region Constructor

    public userControlInsertSelectorSODMViewModel(IApplicationLogger logger) : base(logger)
    {
        // In the designer the constructor stops here, so no repository is resolved, no commands
        // are created and no messages are subscribed.
        if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
        {
            return;
        }
        _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();

        LoadCommands();
        LoadValues();

        // Each handler is first unregistered under the token and key it is then registered with.
        // Every handler checks that the selected design preset is AnchorageIntoSoffitOfDeckMembers
        // and ignores the message otherwise.
        Messenger.Default.Unregister("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModelSODM");
        Messenger.Default.Register<ConnectionStyle>("OnConnectionStyleReceiveduserControlInsertSelectorCBPViewModelSODM", OnConnectionStyleReceivedSODM);

        Messenger.Default.Unregister("SelectedAnchorForCastInPlaceBoltSODM", "CastInPlaceBoltSelected");
        Messenger.Default.Register<AnchorFamily>("SelectedAnchorForCastInPlaceBoltSODM", OnSelectedAnchorReceivedSODM, "CastInPlaceBoltSelected");

        Messenger.Default.Unregister("SelectedAdditionalPropertyForCastInPlaceBoltSODM", "SelectedHnom");
        Messenger.Default.Register<InsertSizeAdditionalPropertiesForCastInPlaceBolt>("SelectedAdditionalPropertyForCastInPlaceBoltSODM", OnSelectedAdditionalPropertyForCastInPlaceBoltSODM, "SelectedHnom");

        Messenger.Default.Unregister("ChangeLanguageSODMInsertsRegister", "OnLanguageChange");
        Messenger.Default.Register<bool>("ChangeLanguageSODMInsertsRegister", OnLanguageReload, "OnLanguageChange");

        Messenger.Default.Unregister("PreviousSelectedInsertMaterialTypeForSODMFlagReceived", "PreviousSelectedInsertMaterialTypeForSODM");
        Messenger.Default.Register<InsertMaterialType>("PreviousSelectedInsertMaterialTypeForSODMFlagReceived", OnpreviousSelectedInsertMaterialTypeForSODM, "PreviousSelectedInsertMaterialTypeForSODM");

    }
    private void OnpreviousSelectedInsertMaterialTypeForSODM(InsertMaterialType obj)
    {
        if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
        {
            previousSelectedInsertMaterialType = obj;
        }
    }
    /// <summary>
    /// Handles an anchor family chosen as a cast-in-place bolt. Only families 20, 36, 37 and 38
    /// load inserts. _selectedAnchorSize is cleared, so IsCastInPlaceBolt routes the size and
    /// material setters to the bolt loaders. Any other family just clears _selectedAnchorFamily and
    /// leaves the lists as they are.
    /// </summary>
    private void OnSelectedAnchorReceivedSODM(AnchorFamily obj)
    {
        if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
        {
            if (obj.AnchorFamilyID == 20 || obj.AnchorFamilyID == 36 || obj.AnchorFamilyID == 37 || obj.AnchorFamilyID == 38)
            {
                try
                {
                    // These two must be set before the load, because the setters run synchronously
                    // inside it and read them to pick the anchor's family, size and material.
                    _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveFromAnchorTree;
                    _activeAnchorFromAnchorTree = obj.ActiveAnchor;

                    IsEnabled = true;
                    _selectedAnchorFamily = obj;
                    _selectedAnchorSize = null;
                    LoadInsertFamilyTypesForCastInPlaceBoltSODM(obj);
                }
                finally
                {
                    // Cleared even when the load throws, so a later manual selection never matches
                    // against a stale anchor-tree entry.
                    _isSetActiveAnchorFromAnchorTree = false;
                    _activeAnchorFromAnchorTree = null;
                }
            }
            else
            {               
                _selectedAnchorFamily = null;
            }
        }
    }

    /// <summary>
    /// Ignored while no insert size is selected. Otherwise the chosen bolt properties are stored on
    /// the size, and the calculation is run again with null arguments.
    /// </summary>
    private void OnSelectedAdditionalPropertyForCastInPlaceBoltSODM(InsertSizeAdditionalPropertiesForCastInPlaceBolt obj)
    {
        if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
        {
            if (SelectedInsertSize is not null)
            {
                SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = obj;
                SoffitOfDeckMember.Instance.CalculateSODM(null, null);
            }
        }

    }

    /// <summary>
    /// Clears every list and the bolt family, then decides IsEnabled from AnchorGroupID. Group 1
    /// needs ConnectionStyleId 2. Group 2 is always enabled. Group 3 needs ConnectionStyleId 2 and
    /// a family other than 20, 36, 37 or 38; those arrive through the anchor-family message
    /// instead. For any other group IsEnabled keeps its earlier value. Example: group 3, style 2,
    /// family 36 gives false, so no insert families are loaded.
    /// </summary>
    private void OnConnectionStyleReceivedSODM(ConnectionStyle obj)
    {       
        if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
        {
            try
            {
                _isSetActiveAnchorFromAnchorTree = obj.IsSetActiveAnchorFromAnchorTree;
                _activeAnchorFromAnchorTree = obj.ActiveAnchorFromAnchorTree;
                // Setting the family list to null runs its setter, which nulls the selected
                // family, sizes and materials down the chain. At that moment the previous bolt
                // family is still set, because it is cleared only on the next lines.
                InsertFamilyTypes = null;
                InsertMaterialTypes = null;
                InsertSizes = null;
                _selectedAnchorFamily = null;
                if (obj.AnchorGroupID == 1)
                {
                    IsEnabled=obj.ConnectionStyleId == 2;
                }
                else if (obj.AnchorGroupID == 2)
                {
                    IsEnabled = true;
                }
                else if (obj.AnchorGroupID == 3)
                {
                    IsEnabled = obj.ConnectionStyleId == 2 && obj.SelectedAnchorSize.AnchorFamilyID != 20 && obj.SelectedAnchorSize.AnchorFamilyID != 36 && obj.SelectedAnchorSize.AnchorFamilyID != 37 && obj.SelectedAnchorSize.AnchorFamilyID != 38;
                }
                if (IsEnabled)
                {
                    _selectedAnchorSize = obj.SelectedAnchorSize;
                    LoadInsertFamilyTypes(_selectedAnchorSize);
                }
                else
                    InsertFamilyTypes = null;
            }
            catch (Exception exe)
            {
                // Exceptions from the setter chain are logged here rather than shown. The finally
                // block still resets the anchor-tree state.
                Logger.ErrorAsync($"Error in OnConnectionStyleReceived. ", exe);
            }
            finally
            {
                _isSetActiveAnchorFromAnchorTree = false;
                _activeAnchorFromAnchorTree = null;
            }
        }
    }
    /// <summary>
    /// Reset the labels and values when OnLanguageReload is triggered
    /// </summary>
    /// <param name="isLang"></param>
    public void OnLanguageReload(bool isLang)
    {
        if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
        {
            // Does nothing while the selector is disabled or when isLang is false. Otherwise it
            // reloads the family list by the same path that first filled it, so names come back in
            // the new culture, while isLangChange keeps the chosen sizes and material in place.
            if (IsEnabled)
            {
                isLangChange = isLang;
                if (isLangChange)
                {
                    if (IsCastInPlaceBolt(_selectedAnchorFamily))
                    {
                        LoadInsertFamilyTypesForCastInPlaceBoltSODM(_selectedAnchorFamily);
                    }
                    else
                    {
                        LoadInsertFamilyTypes(_selectedAnchorSize);
                    }
                    isLangChange = false;
                }
            }
        }
    }

    public ICommand OnBaseMaterialChangedCommand { get; set; }
    public ICommand OpenPopUpCommand { get; set; }
    public ICommand CloseButtonCommand { get; set; }
    #endregion

    #region Commands
    private void LoadCommands()
    {
        // The three commands are created with predicates that always return true, so they are
        // always executable.
        OpenPopUpCommand = new CustomCommand(SetIsPopUpOpen, CanOpenPopUp);
        CloseButtonCommand = new CustomCommand(OnCloseButtonClick, CanClose);
        OnBaseMaterialChangedCommand = new CustomCommand(OnBaseMaterialChanged, CanBaseMaterialChangedExecute);

    }

    /// <summary>
    /// Recalculates only when an anchor size is set, a material is selected, ConnectionStyleID is 2
    /// and the group's additional properties are chosen. Group 3 checks the cast-in-place anchor
    /// properties and group 1 the mechanical ones. Group 2, and the bolt path where
    /// _selectedAnchorSize is null, never recalculate here.
    /// </summary>
    private void OnBaseMaterialChanged(object obj)
    {        
        if (_selectedAnchorSize != null)
        {
            if (_selectedAnchorSize.AnchorGroupId == 3 && SelectedInsertMaterialType != null)
            {
                if (_selectedAnchorSize.ConnectionStyleID == 2)
                {
                    if (_selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
                    {
                        SoffitOfDeckMember.Instance.CalculateSODM(null, null);
                    }
                }
            }
            else if (_selectedAnchorSize.AnchorGroupId == 1 && SelectedInsertMaterialType != null)
            {
                if (_selectedAnchorSize.ConnectionStyleID == 2)
                {
                    if (_selectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
                    {
                        SoffitOfDeckMember.Instance.CalculateSODM(null, null);
                    }
                }
            }
        }
    }

    private bool CanBaseMaterialChangedExecute(object obj)
    {
        return true;
    }

    private bool CanOpenPopUp(object obj)
    {
        return true;
    }
    /// <summary>
    /// Both the open command and the close button toggle the same flag; choosing a material also
    /// forces it closed.
    /// </summary>
    private void SetIsPopUpOpen(object obj)
    {
        IsPopUpOpen = !IsPopUpOpen;
    }
    private bool CanClose(object obj)
    {
        return true;
    }
    private void OnCloseButtonClick(object obj)
    {
        IsPopUpOpen = !IsPopUpOpen;
    }
    #endregion

    #region Methods
    /// <summary>
    /// The assignment runs the whole setter chain inside this try. The loader swallows its own
    /// repository errors, so an exception reaching this catch comes from loading sizes or
    /// materials, and it is logged and reported to the user.
    /// </summary>
    private void LoadInsertFamilyTypes(AnchorSize selectedAnchorSize)
    {
        lock (lockObject)
        {
            try
            {
                InsertFamilyTypes = LoadInsertFamilyTypesForSODM(selectedAnchorSize);
            }
            catch (Exception exe)
            {
                Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypes()", exe);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
    }
    /// <summary>
    /// AnchorageIntoDeckMembers/SoffitOfDeckMemberDesigner - Load Insert types
    /// </summary>
    /// <param name="selectedAnchorSize"></param>
    /// <returns></returns>
    private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForSODM(AnchorSize selectedAnchorSize)
    {
        if (_anchorRepository == null)
        {
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
        }
        ObservableCollection<InsertFamilyType> insertFamilyTypes = new();
        try
        {
            if (selectedAnchorSize.AnchorGroupId == 1)
            {
                List<LoadInsertFamilyTypesForSODMMechanicalView> loadInsertFamilyTypesForSODM = _anchorRepository.LoadInsertFamilyTypesForSODM<LoadInsertFamilyTypesForSODMMechanicalView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);
                if (loadInsertFamilyTypesForSODM != null)
                {
                    insertFamilyTypes = new ObservableCollection<InsertFamilyType>(loadInsertFamilyTypesForSODM.Select(item =>
                    {
                        return new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "InsertFamilyName")
                        };
                    }));
                }
                else
                    return insertFamilyTypes;
            }
            else if (selectedAnchorSize.AnchorGroupId == 3)
            {
                List<LoadInsertFamilyTypesForSODMCastInPlaceView> loadInsertFamilyTypesForSODM =
                    _anchorRepository.LoadInsertFamilyTypesForSODM<LoadInsertFamilyTypesForSODMCastInPlaceView>(selectedAnchorSize.AnchorFamilyID, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, Globals.Default.CurrentCulture);
                if (loadInsertFamilyTypesForSODM != null)
                {
                    // The collection is built from the full projection before assignment, so a
                    // failure while mapping leaves the empty collection in place.
                    insertFamilyTypes = new ObservableCollection<InsertFamilyType>(loadInsertFamilyTypesForSODM.Select(item =>
                    {
                        return new InsertFamilyType
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "InsertFamilyName")
                        };
                    }));
                }
                else
                    return insertFamilyTypes;
            }
        }
        catch (Exception exe)
        {
            Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForSODM()", exe);
        }


        return insertFamilyTypes;

    }

    /// <summary>
    /// AnchorageIntoDeckMembers/CastInPlaceBoltInsertSelector - Load Insert types for Cast In Place Bolts
    /// </summary>
    /// <param name="anchorFamily"></param>
    private void LoadInsertFamilyTypesForCastInPlaceBoltSODM(BusinessLogic.Models.CBP.AnchorFamily anchorFamily)
    {
        try
        {
            InsertFamilyTypes = LoadInsertFamilyTypesForCIPBSODM(anchorFamily);
        }
        catch (Exception exe)
        {
            Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCIPBSODM()", exe);
            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }
    }
    /// <summary>
    /// AnchorageIntoDeckMembers/CastInPlaceBolt - Load Insert Types for CIPB
    /// </summary>
    /// <param name="anchorFamily"></param>
    /// <returns></returns>
    private ObservableCollection<InsertFamilyType> LoadInsertFamilyTypesForCIPBSODM(BusinessLogic.Models.CBP.AnchorFamily anchorFamily)
    {
        if (_anchorRepository == null)
        {
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
        }
        ObservableCollection<InsertFamilyType> insertFamilyTypes = new();
        try
        {
            if (anchorFamily.AnchorGroupId == 3)
            {
                if (anchorFamily.AnchorFamilyID == 20 || anchorFamily.AnchorFamilyID == 36 || anchorFamily.AnchorFamilyID == 37 || anchorFamily.AnchorFamilyID == 38)
                {
                    List<LoadInsertFamilyTypesForCIPBSODMView> loadInsertFamilyTypesForCIPBSODM =
                        _anchorRepository.LoadInsertFamilyTypesForCIPBSODM<LoadInsertFamilyTypesForCIPBSODMView>(anchorFamily.AnchorFamilyID, anchorFamily.AnchorGroupId, anchorFamily.AnchorTypeID, Globals.Default.CurrentCulture);
                    if (loadInsertFamilyTypesForCIPBSODM != null)
                    {
                        insertFamilyTypes = new ObservableCollection<InsertFamilyType>(loadInsertFamilyTypesForCIPBSODM.Select(item =>
                        {
                            return new InsertFamilyType
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "InsertFamilyName")
                            };
                        }));
                    }
                    else
                        return insertFamilyTypes;
                }
            }
        }
        catch (Exception exe)
        {
            Logger.ErrorAsync("Error While loading - LoadInsertFamilyTypesForCIPBSODM()", exe);
        }


        return insertFamilyTypes;

    }

    /// <summary>
    /// Has no body, so the constructor's call to it does nothing.
    /// </summary>
    private void LoadValues()
    {

    }
    #endregion

    #region Properties
    /// <summary>
    /// Raises PropertyChanged on every assignment, even when the value is unchanged.
    /// </summary>
    public bool IsEnabled
    {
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
    public PIRTypes RebarType
    {
        get { return _rebarType; }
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
    /// The selection below is redone on every assignment, including when the same collection is
    /// assigned again.
    /// </summary>
    public ObservableCollection<InsertFamilyType> InsertFamilyTypes
    {
        get { return _insertFamilyTypes; }
        set
        {
            if (value != _insertFamilyTypes)
            {
                _insertFamilyTypes = value;
            }
            // During a language reload the current family is looked up by id in the new list; when
            // nothing was selected, id 1 is used.
            if (isLangChange)
            {
                if (_insertFamilyTypes is not null)
                {
                    SelectedInsertFamilyType = _insertFamilyTypes.Where(a => a.InsertFamilyId == (SelectedInsertFamilyType != null ? SelectedInsertFamilyType.InsertFamilyId : 1)).Select(a => a).FirstOrDefault();
                }
            }
            RaisePropertyChanged("InsertFamilyTypes");

            // Chooses the family after each load. During an anchor-tree restore it takes the entry
            // whose InsertFamilyId matches the active anchor, or null when none matches; otherwise
            // it takes the first entry. A null or empty list clears the selection.
            if (InsertFamilyTypes is not null && InsertFamilyTypes.Count() > 0)
            {
                if (_isSetActiveAnchorFromAnchorTree)
                {
                    SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault(x => x.InsertFamilyId == _activeAnchorFromAnchorTree.InsertFamilyId);
                }
                else
                {
                    SelectedInsertFamilyType = InsertFamilyTypes.FirstOrDefault();
                }
            }
            else
                SelectedInsertFamilyType = null;
        }
    }

    public InsertFamilyType SelectedInsertFamilyType
    {
        get { return _selectedInsertFamilyType; }
        set
        {

            if (value != _selectedInsertFamilyType)
            {
                _selectedInsertFamilyType = value;
            }
            RaisePropertyChanged("SelectedInsertFamilyType");
            // The raw value is pushed to the business object even when it equals the current
            // selection.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
            {
                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertFamilyType = value;
            }

            // Skipped during a language reload, so the sizes and material chosen before the reload
            // stay as they were.
            if (isLangChange == false)
            {

                if (value != null)
                {
                    if ((IsCastInPlaceBolt(_selectedAnchorFamily)))
                    {
                        // Sizes are ordered by NominalDiameter, so without an anchor-tree match
                        // the smallest diameter is selected.
                        InsertSizes = InsertSize.LoadAllInsertInsertSizesForCIPB(value.InsertFamilyId, _selectedAnchorFamily.AnchorFamilyID, _selectedAnchorFamily.AnchorGroupId).OrderBy(T => T.NominalDiameter).ToObservableCollection();                        
                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            // Bolt sizes are matched directly on the active anchor's display size,
                            // with no coupler handling.
                            SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == _activeAnchorFromAnchorTree.AnchorDisplaySize);
                        }
                        else
                        {
                            SelectedInsertSize = InsertSizes.FirstOrDefault();
                        }
                    }
                    else
                    {
                        InsertSizes = InsertSize.LoadAllInsertInsertSizesForSODM(value.InsertFamilyId, _selectedAnchorSize.AnchorFamilyID, _selectedAnchorSize).OrderBy(T => T.NominalDiameter).ToObservableCollection();
                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            // Only group 2, or group 1 with ConnectionStyleId 2, is matched
                            // against the anchor tree; other groups get the first (smallest) size.
                            if (_activeAnchorFromAnchorTree.AnchorGroupId == 2  || (_activeAnchorFromAnchorTree.AnchorGroupId == 1 && _activeAnchorFromAnchorTree.ConnectionStyleId == 2))
                            {
                                // Strips a coupler suffix before matching. The case-sensitive test
                                // looks for "coupler", then keeps the text before the first '(',
                                // removes "coupler" and trims. Example: "16 coupler (long)" gives
                                // "16". Display sizes without "coupler" are compared unchanged.
                                string strDisplayNominalDiameter = _activeAnchorFromAnchorTree.AnchorDisplaySize.IndexOf("coupler") != -1 ? _activeAnchorFromAnchorTree.AnchorDisplaySize.Split('(')[0].Replace("coupler", string.Empty).Trim() : _activeAnchorFromAnchorTree.AnchorDisplaySize;

                                SelectedInsertSize = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter.ToString() == strDisplayNominalDiameter);
                            }
                            else
                            {
                                SelectedInsertSize = InsertSizes.FirstOrDefault();
                            }
                        }
                        else
                        {
                            SelectedInsertSize = InsertSizes.FirstOrDefault();
                        }
                    }
                }
                else
                {
                    // A null family clears the sizes, and clearing the size clears the material
                    // list and its selection through the size setter.
                    InsertSizes = null;
                    SelectedInsertSize = null;
                }
            }

        }
    }

    /// <summary>
    /// Callers pass _selectedAnchorFamily, so the null check and the tests on the field concern the
    /// same object. Returns true only for group 3 with family 20, 36, 37 or 38.
    /// </summary>
    private bool IsCastInPlaceBolt(AnchorFamily selectedAnchorFamily)
    {
        if (selectedAnchorFamily is null)
         return false;
        if (_selectedAnchorFamily.AnchorGroupId == 3)
        {
            if (_selectedAnchorFamily.AnchorFamilyID == 20 || _selectedAnchorFamily.AnchorFamilyID == 36 || _selectedAnchorFamily.AnchorFamilyID == 37 || _selectedAnchorFamily.AnchorFamilyID == 38)
            {
                return true;
            }
        }
        return false;
    }

    public ObservableCollection<InsertMaterialType> InsertMaterialTypes
    {
        get { return _insertMaterialtypes; }
        set
        {
            if (value != _insertMaterialtypes)
            {
                _insertMaterialtypes = value;
            }
            RaisePropertyChanged("InsertMaterialTypes");
        }
    }


    /// <summary>
    /// Every assignment closes the pop-up and writes the value to the business object when this
    /// preset is active, even when the value is unchanged.
    /// </summary>
    public InsertMaterialType SelectedInsertMaterialType
    {
        get { return _selectedInsertMaterialType; }
        set
        {
            if (value != _selectedInsertMaterialType)
            {
                _selectedInsertMaterialType = value;
            }
            RaisePropertyChanged("SelectedInsertMaterialType");
            IsPopUpOpen = false;

            if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
            {
                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertMaterialType = value;

                // When the business object already has an Hnom and this is not an anchor-tree
                // restore, it is remembered and broadcast. During a restore the remembered Hnom is
                // dropped instead.
                if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom != null && !_isSetActiveAnchorFromAnchorTree)
                {
                    previousSelectedHnom = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom;
                    Messenger.Default.Send(previousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");
                }
                else if (_isSetActiveAnchorFromAnchorTree)
                {
                    previousSelectedHnom = null;
                }
            }

            // The adhesive branch depends on _selectedAnchorSize, which is null on the bolt path,
            // so at most one branch runs. A non-null material requires SelectedInsertSize, plus
            // hole condition and method values on the business object.
            if (_selectedAnchorSize is not null && _selectedAnchorSize.AnchorGroupId == 2)
            {

                if (value != null)
                {
                    // Properties are loaded from the anchor size, insert size, material, family,
                    // hole condition and method, with 0 as the last argument. The result is stored
                    // on the size and then broadcast.
                    SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors = InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(_selectedAnchorSize, SelectedInsertSize, SelectedInsertMaterialType,
                    SelectedInsertFamilyType, Convert.ToInt32(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHoleCondition.Value), SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedMethod.Value, 0);
                    Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>(SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors);
                }
                else
                    Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>(null);

            }
            else if (_selectedAnchorFamily is not null)
            {
                if (_selectedAnchorFamily.AnchorGroupId == 3)
                {
                    if (_selectedAnchorFamily.AnchorFamilyID == 20 || _selectedAnchorFamily.AnchorFamilyID == 36 || _selectedAnchorFamily.AnchorFamilyID == 37 || _selectedAnchorFamily.AnchorFamilyID == 38)
                    {
                        if (value != null)
                        {
                            // For bolt families the properties come from the family, size,
                            // material and insert family. They are stored on the size and
                            // broadcast; a null material broadcasts null.
                            SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts = InsertSize.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(_selectedAnchorFamily, SelectedInsertSize, SelectedInsertMaterialType, SelectedInsertFamilyType);
                            Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>>(SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts);
                        }
                        else
                            Messenger.Default.Send<ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>>(null);
                    }
                }
            }
        }
    }

    public int SelectedInsertIndex
    {
        get { return _selectedInsertIndex; }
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
    /// Unlike most properties here, this one notifies only when the reference changes.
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
                RaisePropertyChanged("InsertSizes");
            }
        }
    }
    /// <summary>
    /// The cascade runs only when a different size is assigned, so assigning the same size again
    /// does not reload the materials.
    /// </summary>
    public InsertSize SelectedInsertSize
    {
        get
        {
            return _selectedInsertSize;
        }
        set
        {
            if (_selectedInsertSize != value)
            {
                _selectedInsertSize = value;
                RaisePropertyChanged("SelectedInsertSize");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorageIntoSoffitOfDeckMembers)
                {
                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertSize = value;
                }
                if (value is not null)
                {
                    if ((IsCastInPlaceBolt(_selectedAnchorFamily)))
                    {
                        // Material types are looked up by the size's InsertFamilyId and
                        // OriginalDiameter, together with the bolt family's group and id or, on
                        // the other path, the selected anchor size.
                        InsertMaterialTypes = InsertMaterialType.LoadAllInsertMaterialTypeForCIPB(value.InsertFamilyId, value.OriginalDiameter, _selectedAnchorFamily.AnchorGroupId, _selectedAnchorFamily.AnchorFamilyID);
                    }
                    else
                    {
                        InsertMaterialTypes = InsertMaterialType.LoadAllInsertMaterialTypeForSODM(value.InsertFamilyId, value.OriginalDiameter, _selectedAnchorSize);
                    }

                    if (InsertMaterialTypes is not null && InsertMaterialTypes.Count() > 0)
                    {
                        if (_isSetActiveAnchorFromAnchorTree)
                        {
                            // For tree-restorable anchors the material is matched first by
                            // MaterialSteelID, then by MaterialGrade. The return skips the
                            // previous-material and grade fallbacks below, so the selection may
                            // stay null.
                            if (_activeAnchorFromAnchorTree.AnchorGroupId == 2 || (_activeAnchorFromAnchorTree.AnchorGroupId == 1 && _activeAnchorFromAnchorTree.ConnectionStyleId == 2) || (_activeAnchorFromAnchorTree.AnchorGroupId == 3 && (_activeAnchorFromAnchorTree.AnchorFamilyId == 20 || _activeAnchorFromAnchorTree.AnchorFamilyId == 36 || _activeAnchorFromAnchorTree.AnchorFamilyId == 37 || _activeAnchorFromAnchorTree.AnchorFamilyId == 38)))
                            {
                                SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialSteelID == _activeAnchorFromAnchorTree.MaterialID);
                                if (SelectedInsertMaterialType == null)
                                {
                                    SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialGrade == _activeAnchorFromAnchorTree.MaterialGrade);
                                }
                                return;
                            }
                        }
                        // Keeps the user's earlier material when the new list has the same
                        // ProductMaterial, for example "ABC" matching "abc".
                        if (previousSelectedInsertMaterialType is not null)
                        {
                            SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.ProductMaterial.ToLower() == previousSelectedInsertMaterialType.ProductMaterial.ToLower());
                        }
                        else
                        {
                            // Writes the backing field directly, so no notification or
                            // business-object update happens and the check below falls through to
                            // the first entry.
                            _selectedInsertMaterialType = null;
                        }
                        // Also reached when the previous material has no match in the new list.
                        if (SelectedInsertMaterialType == null)
                        {
                            SelectedInsertMaterialType = InsertMaterialTypes.FirstOrDefault();
                        }
                        // Whenever an anchor-tree size is still present, its MaterialGrade
                        // replaces the choice above when an entry has that grade.
                        if (_activeAnchorFromAnchorTree != null)
                        {
                            var treeMaterialType = InsertMaterialTypes.FirstOrDefault(x => x.MaterialGrade == _activeAnchorFromAnchorTree.MaterialGrade);
                            if (treeMaterialType != null)
                            {
                                SelectedInsertMaterialType = treeMaterialType;
                            }
                        }

                    }
                }
                else
                {
                    // A null size clears the materials; through the material setter this also
                    // closes the pop-up and sends a null property collection for the active
                    // branch.
                    InsertMaterialTypes = null;
                    SelectedInsertMaterialType = null;
                }
            }
        }
    }

    /// <summary>
    /// Raises PropertyChanged on every assignment, with no change check.
    /// </summary>
    public int SelectedIndexInsertMaterial
    {
        get { return _selectedIndexInsertMaterial; }
        set
        {
            _selectedIndexInsertMaterial = value;
            RaisePropertyChanged("SelectedIndexInsertMaterial");
        }
    }
    public int SelectedIndexInsertFamilyType
    {
        get { return _selectedIndexInsertFamilyType; }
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

    #region NotifyPropertyChanged
    public event PropertyChangedEventHandler? PropertyChanged;
    /// <summary>
    /// Raises this class's own PropertyChanged event; the setters call it with the property name as
    /// a string literal.
    /// </summary>
    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
}
