/*
 * Drives anchor selection for the SODM design preset. It loads anchor families from the anchor
 * repository and splits them into gallery and per-group lists. A chosen anchor then cascades
 * through setters: SelectedAnchor loads materials, AnchorMaterials picks a material,
 * SelectedAnchorMaterial loads sizes, AnchorSizes picks a size, and SelectedAnchorSize loads
 * additional properties and broadcasts them. Most steps also write the choice into the business
 * object held by SoffitOfDeckMember.Instance. Messenger handlers react to anchor-tree picks, unit
 * switches, language reloads and additional-property choices. The shared flags isLangChange and
 * _isSetActiveFromAnchorTree, plus the remembered previousSelectedAnchorSize, change how each
 * setter in the cascade chooses its next value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Messages.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using BusinessObjects.BusinessObjects;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.AnchorSelector.ViewModel
{
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
    using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
    using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Messages.CBP.ConnectionStyle;
    using Helper = global::DALRONO.TORMEREX.DataAccess.Helper;

    /// <summary>
    /// Raises its own PropertyChanged event through RaisePropertyChanged. Nearly every setter here
    /// raises its notification even when the assigned value equals the stored one, so reassigning a
    /// property to itself is a deliberate way to rerun its side effects.
    /// </summary>
    public class userControlAnchorSelectorSODMViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Becomes true when the view executes LoadedCommand, through OnUserControlLoaded; nothing
        /// resets it to false in this class.
        /// </summary>
        public bool _IsUserControlLoaded { get; set; }
        /// <summary>
        /// True only inside the reload block of OnLanguageReload. While it is set, the Anchors and
        /// AnchorMaterials setters try to reselect the current items in the reloaded lists.
        /// SelectedAnchorMaterial then skips loading sizes, and SelectedAnchorSize skips pushing to
        /// the business object and loading additional properties.
        /// </summary>
        private bool isLangChange;
        /// <summary>
        /// True only while OnSelectedAnchorSizeFromAnchorTree runs, and cleared in its finally
        /// block. While set, the material and size setters match against ActiveAnchor instead of
        /// taking the first entry, and the previous-selection capture and its messages are skipped.
        /// </summary>
        public bool _isSetActiveFromAnchorTree { get; set; }
        /// <summary>
        /// The anchor-tree node being applied; it is non-null only while _isSetActiveFromAnchorTree
        /// is true. The AnchorMaterials and AnchorSizes setters dereference it under that flag
        /// without a null check.
        /// </summary>
        public BusinessLogic.BusinessObjects.AnchorTree.AnchorSize ActiveAnchor { get; set; }
        /// <summary>
        /// Read from the business object each time SelectedAnchor is set outside the anchor-tree
        /// path, and broadcast under the "PreviousSelectedHnomForSODM" message.
        /// </summary>
        public BusinessLogic.BusinessObjects.CBP.Hnom previousSelectedHnom { get; set; }
        /// <summary>
        /// Read from the business object each time SelectedAnchorSize is set with the SODM preset
        /// active outside the tree path, and broadcast under
        /// "PreviousSelectedInsertMaterialTypeForSODM".
        /// </summary>
        public InsertMaterialType previousSelectedInsertMaterialType { get; set; }
        /// <summary>
        /// Remembers the display size chosen before an anchor or material change so AnchorSizes can
        /// reselect the same size, and AnchorSizes resets it to empty after a non-empty list.
        /// Example: "3/8" is selected and the user picks another anchor, so this holds "3/8". If
        /// the new size list contains "3/8" it is selected, otherwise the first size is.
        /// SelectedAnchor may store null here, and because null is not string.Empty the material
        /// setter then does not overwrite it.
        /// </summary>
        public string previousSelectedAnchorSize = string.Empty;

        /// <summary>
        /// Resolved in the constructor; the mechanical-properties, size and product loaders resolve
        /// it again if it is still null.
        /// </summary>
        private IAnchorRepository _anchorRepository;
        /// <summary>
        /// The order of the steps matters. The repository is resolved first, because
        /// LoadProductsSODM needs it. _isHnomFromSavedFile is set before SelectedAnchor, so the
        /// first run of the anchor setter reads the business object's saved-Hnom flag. Assigning
        /// SelectedAnchor runs the whole material and size cascade before the galleries and lists
        /// exist. Any exception is logged and stops the remaining steps, so the commands and
        /// messenger registrations may then be missing.
        /// </summary>
        public userControlAnchorSelectorSODMViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
                // LoadProductsSODM reads the design method from
                // Globals.Default.SelectedDesignMethod rather than from this property, so this
                // value only sets the initial state of SelectedMethod.
                SelectedMethod = new BusinessLogic.Models.Method() { Value = 1, Name = "Hammer Drilled" };
                Anchors = LoadProductsSODM(Shared.AnchorTypes.Anchor);
                // Must come before the SelectedAnchor assignment, whose setter decides from this
                // flag whether _isSwitchedHnomFromSavedFile copies IsHnomSavedAfterSwitch or
                // becomes false.
                _isHnomFromSavedFile = true;
                // With an empty product list this is null. The cascade then clears AnchorMaterials
                // and SelectedAnchorMaterial, and no sizes are loaded.
                SelectedAnchor = Anchors.FirstOrDefault();
                LoadsAnchorsGallery();
                // Group 1 feeds the mechanical list and group 3 the cast-in-place list.
                // ChemicalAnchors starts as an empty collection and is not filled from Anchors
                // here.
                MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
                CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();
                ChemicalAnchors = new ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily>();


                LoadCommands();
                InitializeMessanger();
                InitializeCommands();
            }
            catch (Exception ex)
            {
                // ErrorAsync is called without awaiting, so the constructor returns without
                // waiting for the log write.
                Logger.ErrorAsync("Error while running in constructor method", ex);
            }
        }
        /// <summary>
        /// Builds both gallery views from Anchors, and leaves both untouched when Anchors is null.
        /// GroupBy keeps the order in which each AnchorTypeName first appears. Example: types [X,
        /// Y, X] give the left groups X (2 items) and Y (1 item), and the right side gets one
        /// AnchorsGallery for X with two anchors and one for Y with one.
        /// </summary>
        private void LoadsAnchorsGallery()
        {
            if (Anchors is not null)
            {
                LeftAnchorGallery = Anchors.GroupBy(a => a.AnchorTypeName).ToObservableCollection();

                RightAnchorGallery = new ObservableCollection<AnchorsGallery>();
                foreach (var anchorFamily in LeftAnchorGallery)
                {
                    // Filters Anchors again by the group key, giving the same members as the
                    // grouping but as a plain list for AnchorsGallery.Anchor.
                    var itemslist = Anchors.Where(a => a.AnchorTypeName == anchorFamily.Key).ToList();
                    RightAnchorGallery.Add(new AnchorsGallery()
                    {
                        Key = anchorFamily.Key,
                        Anchor = itemslist
                    });
                }
            }
        }

        public ICommand LoadedCommand { get; set; }
        /// <summary>
        /// CreateCommand comes from the base view model and also receives the command name. The
        /// command's can-execute always returns true.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for AnchorSelectorSODM", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            LoadedCommand = CreateCommand(() => { OnUserControlLoaded(); }, () => { return true; }, nameof(LoadedCommand));

            Logger.DebugAsync("Commands initialized successfully");
        }

        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading AnchorSelectorSODM control");

            _IsUserControlLoaded = true;

            Logger.DebugAsync("AnchorSelectorSODM control loaded successfully");
        }

        /// <summary>
        /// Each registration is preceded by an Unregister with the same message name and key. The
        /// mechanical and cast-in-place additional-property messages use different names but share
        /// the key "SelectedHnom". Every handler checks that the SODM preset is active, so messages
        /// that arrive while another preset is selected are ignored.
        /// </summary>
        private void InitializeMessanger()
        {
            Messenger.Default.Unregister("SelectedAdditionalPropertyForMechanicalAnchorSODM", "SelectedHnom");
            Messenger.Default.Register<AnchorSizeAdditionalPropertiesForMechanicalAnchors>("SelectedAdditionalPropertyForMechanicalAnchorSODM", OnSelectedAdditionalPropertyForMechanicalAnchorReceivedSODM, "SelectedHnom");

            Messenger.Default.Unregister("SelectedAdditionalPropertyForCastInPlaceAnchor", "SelectedHnom");
            Messenger.Default.Register<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>("SelectedAdditionalPropertyForCastInPlaceAnchor", OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived, "SelectedHnom");

            Messenger.Default.Unregister("SelectedAnchorSizeFromAnchorTree", "SelectedAnchorSizeFromAnchorTree");
            Messenger.Default.Register<BusinessLogic.BusinessObjects.AnchorTree.AnchorSize>("SelectedAnchorSizeFromAnchorTree", OnSelectedAnchorSizeFromAnchorTree, "SelectedAnchorSizeFromAnchorTree");

            Messenger.Default.Unregister("TriggerDummySelectedHNomForSelectingAdditionalProperties", "TriggerDummySelectedHNom");
            Messenger.Default.Register<bool>("TriggerDummySelectedHNomForSelectingAdditionalProperties", OnDummySelectedHNomReceived, "TriggerDummySelectedHNom");

            Messenger.Default.Unregister("ChangeLanguageSODMAnchorRegister", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageSODMAnchorRegister", OnLanguageReload, "OnLanguageChange");

            Messenger.Default.Unregister("SODMAnchorSizeLoad", "AnchorSizeLoadBySwitch");
            Messenger.Default.Register<bool>("SODMAnchorSizeLoad", AnchorSizeLoadBySwitch, "AnchorSizeLoadBySwitch");

        }

        /// <summary>
        /// This forces the additional properties to reload without changing the selection. It
        /// throws if the anchor is null, and does nothing if no size is selected.
        /// </summary>
        private void OnDummySelectedHNomReceived(bool obj)
        {
            // The bool payload is not read; receiving the message is itself the trigger.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
            {
                LoadAdditionalProperties();
            }
        }

        /// <summary>
        /// This is called after a unit switch. The anchor is reassigned from the business object,
        /// the size is assigned to itself and the previous material is reselected, so their
        /// setters run again and push values in the new unit.
        /// </summary>
        public void AnchorSizeLoadBySwitch(bool isSwitchUnit)
        {
            // UnitSwitchForAnchorGallery is set true here and set back to false in
            // OnItemClickCommand, so it tells whether the latest anchor change came from a unit
            // switch or from a gallery click.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
            {
                Globals.Default.UnitSwitchForAnchorGallery = true;
                // The material is captured before SelectedAnchor is reassigned, because that
                // cascade reloads AnchorMaterials and replaces SelectedAnchorMaterial with the
                // first material of the reloaded list.
                var previousMaterial = SelectedAnchorMaterial;
                SelectedAnchor = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor;
                SelectedAnchorSize = SelectedAnchorSize;
                // Matches on both MaterialID and AnchorTypeId. Because the predicate also requires
                // previousMaterial to be non-null, a null previous material or a missing match
                // makes ?? keep whatever the cascade selected, which still reruns the material
                // setter and reloads sizes.
                SelectedAnchorMaterial = AnchorMaterials?.FirstOrDefault(m => previousMaterial != null && m.MaterialID == previousMaterial.MaterialID && m.AnchorTypeId == previousMaterial.AnchorTypeId) ?? SelectedAnchorMaterial;
                LoadAdditionalProperties();
            }
        }

        /// <summary>
        /// Selects the family that matches the tree node's family, group and type. The flag and
        /// ActiveAnchor are set before the assignment so the cascade matches material and size to
        /// the node instead of taking first entries. The anchor changes only when exactly one
        /// family matches; with zero or several matches nothing changes. Even when the match is the
        /// current anchor, the setter reruns the cascade because it does not short-circuit.
        /// </summary>
        private void OnSelectedAnchorSizeFromAnchorTree(BusinessLogic.BusinessObjects.AnchorTree.AnchorSize obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
            {
                try
                {
                    _isSetActiveFromAnchorTree = true;
                    ActiveAnchor = obj;

                    var selectedAnchors = Anchors.Where(a => a.AnchorFamilyID == obj.AnchorFamilyId)
                                                    .Where(a => a.AnchorGroupId == obj.AnchorGroupId)
                                                    .Where(a => a.AnchorTypeID == obj.AnchorTypeId)
                                                    .ToList();
                    // ToList never returns null, so the count check is what decides: exactly one
                    // family must match.
                    if (selectedAnchors != null && selectedAnchors.Count == 1)
                    {
                        SelectedAnchor = selectedAnchors[0];
                    }

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error when set Active Anchor Received. ", ex);
                }
                finally
                {
                    // The finally block clears the flag and ActiveAnchor whether or not an anchor
                    // matched or the cascade threw, so later user selections use the normal
                    // first-entry rules.
                    _isSetActiveFromAnchorTree = false;
                    ActiveAnchor = null;
                }
            }
        }

        /// <summary>
        /// Stores the chosen cast-in-place properties on both the view model's selected size and
        /// the business object's selected size, then recalculates. It skips everything when no size
        /// is selected, and skips the recalculation when the business object has no size.
        /// </summary>
        private void OnSelectedAdditionalPropertyForCastInPlaceAnchorReceived(AnchorSizeAdditionalPropertiesForCastInPlaceAnchors obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM && SelectedAnchorSize is not null)
            {
                //Selected anchor size and selected additional properties to calculate on Notification
                SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;

                if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null)
                {
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = obj;
                    SoffitOfDeckMember.Instance.CalculateSODM(null, null);
                }
            }
        }

        /// <summary>
        /// Mechanical counterpart of the cast-in-place handler. It checks that the view model's
        /// size is non-null before writing the chosen properties to both sizes and calling
        /// CalculateSODM with null arguments.
        /// </summary>
        private void OnSelectedAdditionalPropertyForMechanicalAnchorReceivedSODM(AnchorSizeAdditionalPropertiesForMechanicalAnchors obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM && SelectedAnchorSize is not null)
            {
                //Selected anchor size and selected additional properties to calculate on Notification
                SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;

                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = obj;
                SoffitOfDeckMember.Instance.CalculateSODM(null, null);
            }
        }

        /// <summary>
        /// Stores the received method, reloads all products and resets the selection to the first
        /// anchor, which reruns the whole cascade. It then rebuilds the galleries and the
        /// mechanical and cast-in-place lists, and leaves ChemicalAnchors as it was.
        /// </summary>
        private void OnSelectedMethodReceived(BusinessLogic.Models.Method obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
            {
                SelectedMethod = obj;

                Anchors = LoadProductsSODM(Shared.AnchorTypes.Anchor);
                SelectedAnchor = Anchors.FirstOrDefault();

                LoadsAnchorsGallery();

                MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
                CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();

            }
        }

        /// <summary>
        /// Reloads localized data while isLangChange is true, so the setters keep the current
        /// selections instead of resetting them. Materials are reloaded first for the current
        /// anchor. The Anchors assignment then reselects the anchor by family ID, which reloads
        /// materials once more under the same flag. Sizes are not reloaded, so SelectedAnchorSize
        /// keeps its existing object. A false payload does nothing.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
            {
                isLangChange = isLang;

                if (isLangChange == true)
                {
                    LoadAnchorMaterials();
                    Anchors = LoadProductsSODM(Shared.AnchorTypes.Anchor);
                    LoadsAnchorsGallery();

                    MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
                    CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();

                    // Cleared only after every reload step, because the Anchors, AnchorMaterials
                    // and SelectedAnchorMaterial setters all read the flag during the calls above.
                    isLangChange = false;
                }
            }
        }

        #region Events

        //PopUp
        public ICommand OpenPopUpCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        private void LoadCommands()
        {
            // The open command and the close command both toggle IsPopUpOpen rather than setting
            // it, so the close button closes the popup only when it is open. Every can-execute
            // here returns true.
            OpenPopUpCommand = new CustomCommand(SetIsOpenPopUp, CanOpenPoup);

            //Command of the close button, close the popup
            CloseButtonCommand = new CustomCommand(OnCloseButtonClick, CanClose);

            //Select an anchor without Picture
            ItemClickCommand = new CustomCommand(OnItemClickCommand, CanClose);
        }

        private bool CanClose(object obj)
        {
            return true;
        }

        private void OnCloseButtonClick(object obj)
        {
            IsPopUpOpen = !IsPopUpOpen;
        }
        /// <summary>
        /// Closes the popup by toggling it, marks the change as not coming from a unit switch, then
        /// selects the clicked family. A parameter that is not an AnchorFamily becomes null through
        /// the "as" cast, and that null selection clears the materials and leaves sizes untouched.
        /// </summary>
        private void OnItemClickCommand(object obj)
        {
            OnCloseButtonClick(null);

            var item = obj as AnchorFamily;
            Globals.Default.UnitSwitchForAnchorGallery = false;
            SelectedAnchor = item;
        }

        private bool CanOpenPoup(object obj)
        {
            return true;
        }

        private void SetIsOpenPopUp(object obj)
        {
            IsPopUpOpen = !IsPopUpOpen;
        }

        private bool _isPopUpOpen;
        /// <summary>
        /// Raises its notification on every assignment, including when the value is unchanged.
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
        #endregion

        #region Method Type
        /// <summary>
        /// A plain auto-property with no change notification, so bindings do not see later
        /// assignments from OnSelectedMethodReceived.
        /// </summary>
        public BusinessLogic.Models.Method SelectedMethod { get; set; }
        #endregion

        #region Anchors

        private ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> _anchors;
        /// <summary>
        /// During a language reload, the new list is searched for the current anchor's family ID,
        /// and family 2 is used when no anchor is selected. Example: with family 7 selected, the
        /// first reloaded family with AnchorFamilyID 7 becomes SelectedAnchor and reruns the
        /// cascade. If none matches, SelectedAnchor becomes null. Outside a reload this setter only
        /// stores the list and notifies.
        /// </summary>
        public ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> Anchors
        {
            get { return _anchors; }
            set
            {
                _anchors = value;
                if (isLangChange == true && _anchors != null)
                {
                    // The predicate reads SelectedAnchor while it still holds the old anchor,
                    // because the assignment happens only after FirstOrDefault finishes.
                    SelectedAnchor = _anchors.Where(a => a.AnchorFamilyID == (SelectedAnchor != null ? SelectedAnchor.AnchorFamilyID : 2)).Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged("Anchors");
            }
        }


        #region Anchor Gallery

        private ObservableCollection<IGrouping<string, BusinessLogic.Models.CBP.AnchorFamily>> _leftAnchorGallery;
        /// <summary>
        /// Each entry is an IGrouping keyed by the localized AnchorTypeName, rebuilt by
        /// LoadsAnchorsGallery from Anchors.
        /// </summary>
        public ObservableCollection<IGrouping<string, BusinessLogic.Models.CBP.AnchorFamily>> LeftAnchorGallery
        {
            get { return _leftAnchorGallery; }
            set
            {
                _leftAnchorGallery = value;
                RaisePropertyChanged("LeftAnchorGallery");
            }
        }

        private ObservableCollection<AnchorsGallery> _rightAnchorGallery;
        /// <summary>
        /// Holds one AnchorsGallery per AnchorTypeName key, each with a list of the families of
        /// that type, in the same order as LeftAnchorGallery.
        /// </summary>
        public ObservableCollection<AnchorsGallery> RightAnchorGallery
        {
            get { return _rightAnchorGallery; }
            set
            {
                _rightAnchorGallery = value;
                RaisePropertyChanged("RightAnchorGallery");
            }
        }
        private ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> _mechanicalAnchors;
        /// <summary>
        /// Holds the group 1 families of Anchors. The cast-in-place selection setter replaces it
        /// with a new collection, which drops the mechanical selection in the view.
        /// </summary>
        public ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> MechanicalAnchors
        {
            get { return _mechanicalAnchors; }
            set
            {
                _mechanicalAnchors = value;
                RaisePropertyChanged("MechanicalAnchors");
            }
        }

        private ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> _chemicalAnchors;
        /// <summary>
        /// Starts as an empty collection in the constructor and is not rebuilt by any reload in
        /// this class.
        /// </summary>
        public ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> ChemicalAnchors
        {
            get { return _chemicalAnchors; }
            set
            {
                _chemicalAnchors = value;
                RaisePropertyChanged("ChemicalAnchors");
            }
        }
        private ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> _castInPlaceAnchors;
        /// <summary>
        /// Holds the group 3 families of Anchors, and is replaced with a new collection whenever a
        /// mechanical or chemical family is selected.
        /// </summary>
        public ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> CastInPlaceAnchors
        {
            get { return _castInPlaceAnchors; }
            set
            {
                _castInPlaceAnchors = value;
                RaisePropertyChanged("CastInPlaceAnchors");
            }
        }

        private int _selectedIndexMechanical;
        /// <summary>
        /// The anchor-selection setters write -1 into this backing field directly, so those resets
        /// raise no PropertyChanged for the index.
        /// </summary>
        public int SelectedIndexMechanical
        {
            get { return _selectedIndexMechanical; }
            set
            {
                _selectedIndexMechanical = value;
                RaisePropertyChanged("SelectedIndexMechanical");
            }
        }
        private int _selectedIndexChemical;
        public int SelectedIndexChemical
        {
            get { return _selectedIndexChemical; }
            set
            {
                _selectedIndexChemical = value;
                RaisePropertyChanged("SelectedIndexChemical");
            }
        }
        private int _selectedIndexCastInPlace;
        public int SelectedIndexCastInPlace
        {
            get { return _selectedIndexCastInPlace; }
            set
            {
                _selectedIndexCastInPlace = value;
                RaisePropertyChanged("SelectedIndexCastInPlace");
            }
        }

        #endregion

        private BusinessLogic.Models.CBP.AnchorFamily _selectedAnchor;
        /// <summary>
        /// Runs its steps in order on every assignment, even for the same anchor. It first captures
        /// the current size's display name for later reselection (unless the tree is applying),
        /// then stores the anchor and notifies. With the SODM preset it pushes the anchor to the
        /// business object and broadcasts the prior Hnom. Finally it updates combo visibility and
        /// reloads materials, which continues the cascade down to sizes and additional properties.
        /// An exception is logged and ends the remaining steps.
        /// </summary>
        public BusinessLogic.Models.CBP.AnchorFamily SelectedAnchor
        {
            get { return _selectedAnchor; }
            set
            {
                try
                {
                    if (!_isSetActiveFromAnchorTree)
                    {
                        // Skipped on the tree path so that previousSelectedAnchorSize, which the
                        // tree path does not reset itself, is not replaced by the size of the
                        // anchor being left.
                        this.previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;
                    }

                    if (value != _selectedAnchor)
                    {
                        _selectedAnchor = value;
                    }
                    RaisePropertyChanged("SelectedAnchor");

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
                    {
                        // Sets printing param on switching the unit
                        Globals.Default._isSwitchedHnomFromSavedFile = _isHnomFromSavedFile ? SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.IsHnomSavedAfterSwitch : false;

                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor = _selectedAnchor;

                        if (!_isSetActiveFromAnchorTree)
                        {
                            this.previousSelectedHnom = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom;
                            Messenger.Default.Send<BusinessLogic.BusinessObjects.CBP.Hnom>(previousSelectedHnom, "PreviousSelectedHnomForSODM");
                        }
                    }

                    //Change of visibility of ComboBox AnchorSize and ComboBox Material
                    SetComboBoxVisibility();

                    //Set available Anchor Materials to ComboBox
                    LoadAnchorMaterials();

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("userControlAnchorSelectorSODMViewModel - Selected Anchor", ex);
                }
            }

        }

        #endregion

        #region Anchor Material

        /// <summary>
        /// Sets AnchorMaterials to null for group 3 families 20, 36, 37 and 38, and to null when no
        /// anchor is selected. Every other anchor gets materials from LoadAnchorMaterialsSODM,
        /// which returns an empty collection for groups other than 1 and 3. Either result then
        /// drives the AnchorMaterials setter, which chooses or clears the selected material.
        /// </summary>
        private void LoadAnchorMaterials()
        {
            //Anchor is jack bold anchrmaterials null
            if (SelectedAnchor != null && (!(SelectedAnchor.AnchorGroupId == 3 && (SelectedAnchor.AnchorFamilyID == 20 || SelectedAnchor.AnchorFamilyID == 36 || SelectedAnchor.AnchorFamilyID == 37 || SelectedAnchor.AnchorFamilyID == 38))))
            {
                AnchorMaterials = LoadAnchorMaterialsSODM(SelectedAnchor);
            }
            else
            {
                AnchorMaterials = null;
            }
        }


        /// <summary>
        /// Clears AnchorSizes only for group 3 families 20, 36, 37, 38 and 72, and leaves it
        /// unchanged for any other anchor. It reads SelectedAnchor without a null check.
        /// </summary>
        private void LoadAnchorSizes()
        {
            //Anchor is jackbolt is cast anchorsizes null
            if (SelectedAnchor.AnchorGroupId == 3)
            {
                if (SelectedAnchor.AnchorFamilyID == 20 || SelectedAnchor.AnchorFamilyID == 36 || SelectedAnchor.AnchorFamilyID == 37 || SelectedAnchor.AnchorFamilyID == 38 || SelectedAnchor.AnchorFamilyID == 72)
                {
                    AnchorSizes = null;
                }
            }
        }
        /// <summary>
        /// Group 3 families 20, 36, 37 and 38 hide both the size and material combos. Group 2 shows
        /// only the material combo, and every other anchor shows both. A null anchor leaves both
        /// flags as they were.
        /// </summary>
        private void SetComboBoxVisibility()
        {
            if (SelectedAnchor != null)
            {
                if ((SelectedAnchor.AnchorGroupId == 3) && (SelectedAnchor.AnchorFamilyID == 20 || SelectedAnchor.AnchorFamilyID == 36 || SelectedAnchor.AnchorFamilyID == 37 || SelectedAnchor.AnchorFamilyID == 38))
                {
                    IsComboBoxAnchorSizeVisible = false;
                    IsComboBoxAnchorAnchorMaterialVisible = false;
                }
                else if (SelectedAnchor.AnchorGroupId == 2)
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

        #endregion

        #region Anchor Measurements

        private AnchorMaterial _selectedAnchorMaterial;
        /// <summary>
        /// Runs on every assignment. It captures the previous size only when
        /// previousSelectedAnchorSize is exactly empty, so a value left by SelectedAnchor is kept.
        /// It pushes the material to the business object under SODM even during a language reload.
        /// Outside a reload, group 1 anchors and group 3 anchors other than families 20, 36, 37 and
        /// 38 reload sizes for the new material. Those four group 3 families get a null size list,
        /// and group 2 or a null anchor leaves the sizes as they were.
        /// </summary>
        public AnchorMaterial SelectedAnchorMaterial
        {
            get { return _selectedAnchorMaterial; }
            set
            {
                if (this.previousSelectedAnchorSize == string.Empty && !_isSetActiveFromAnchorTree)
                {
                    this.previousSelectedAnchorSize = SelectedAnchorSize?.AnchorDisplaySize;
                }

                if (value != _selectedAnchorMaterial)
                {
                    _selectedAnchorMaterial = value;
                }
                RaisePropertyChanged("SelectedAnchorMaterial");

                if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
                {
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorMaterial = value;
                }

                if (isLangChange == false)
                {
                    if (SelectedAnchor != null && SelectedAnchor.AnchorGroupId == 1)
                    {
                        // Reads the stored material field rather than value, which is the same
                        // object, since the stored field was just set unless it already held
                        // value.
                        AnchorSizes = LoadAnchorSizesSODM(SelectedAnchor, SelectedAnchorMaterial);
                    }
                    else if (SelectedAnchor != null && (SelectedAnchor.AnchorGroupId == 3 && (SelectedAnchor.AnchorFamilyID != 20 && SelectedAnchor.AnchorFamilyID != 36 && SelectedAnchor.AnchorFamilyID != 37 && SelectedAnchor.AnchorFamilyID != 38)))
                    {
                        AnchorSizes = LoadAnchorSizesSODM(SelectedAnchor, SelectedAnchorMaterial);
                    }
                    // Clears Anchor sizes for specific anchors
                    else if (SelectedAnchor != null && (SelectedAnchor.AnchorGroupId == 3))
                    {
                        if (SelectedAnchor.AnchorFamilyID == 20 || SelectedAnchor.AnchorFamilyID == 36 || SelectedAnchor.AnchorFamilyID == 37 || SelectedAnchor.AnchorFamilyID == 38 || SelectedAnchor.AnchorFamilyID == 72)
                        {
                            AnchorSizes = null;
                        }
                    }
                }
            }
        }

        private bool _isComboBoxAnchorSizeVisible;
        /// <summary>
        /// Raises its notification even when the value is unchanged; the guard above only avoids
        /// rewriting the same value.
        /// </summary>
        public bool IsComboBoxAnchorSizeVisible
        {
            get { return _isComboBoxAnchorSizeVisible; }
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
            get { return _isComboBoxAnchorAnchorMaterialVisible; }
            set
            {
                _isComboBoxAnchorAnchorMaterialVisible = value;
                RaisePropertyChanged("IsComboBoxAnchorAnchorMaterialVisible");
            }
        }
        private ObservableCollection<AnchorMaterial> _anchorMaterials;
        /// <summary>
        /// Chooses the material in one of three ways. During a language reload with a non-empty
        /// list, the current material is looked up with IndexOf, so a match depends on how
        /// AnchorMaterial compares for equality; without a match, the first material is used. On
        /// the tree path, it matches ActiveAnchor. Otherwise it takes the first material, and a
        /// null or empty list sets SelectedAnchorMaterial to null. Each choice reruns the material
        /// setter and so reloads sizes.
        /// </summary>
        public ObservableCollection<AnchorMaterial> AnchorMaterials
        {
            get { return _anchorMaterials; }
            set
            {
                if (value != _anchorMaterials)
                {
                    _anchorMaterials = value;
                }

                if (isLangChange == true && _anchorMaterials != null && _anchorMaterials.Count > 0)
                {
                    // IndexOf gives -1 when the material is missing, and ElementAtOrDefault(-1)
                    // gives null, which sends the code to the first-material branch.
                    if (SelectedAnchorMaterial != null && AnchorMaterials.ElementAtOrDefault(AnchorMaterials.IndexOf(SelectedAnchorMaterial)) != null)
                    {
                        SelectedAnchorMaterial = _anchorMaterials[AnchorMaterials.IndexOf(SelectedAnchorMaterial)];
                    }
                    else
                    {
                        SelectedAnchorMaterial = _anchorMaterials.FirstOrDefault();
                    }
                }

                if (isLangChange == false)
                {
                    if (AnchorMaterials != null && AnchorMaterials.Count > 0)
                    {
                        if (_isSetActiveFromAnchorTree == true)
                        {
                            // Group 2 nodes match on family and type only. Every other group also
                            // requires the node's MaterialID, and the two remaining branches use
                            // the same predicate. No match sets SelectedAnchorMaterial to null,
                            // and the material setter then loads sizes for material ID 0.
                            if (ActiveAnchor.AnchorGroupId == 2)
                            {
                                this.SelectedAnchorMaterial = AnchorMaterials.Where(x =>
                                x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                x.AnchorTypeId == ActiveAnchor.AnchorTypeId).FirstOrDefault();
                            }
                            else if (ActiveAnchor.AnchorGroupId == 1 && ActiveAnchor.ConnectionStyleId == 2)
                            {
                                this.SelectedAnchorMaterial = AnchorMaterials.Where(x =>
                                x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                x.AnchorTypeId == ActiveAnchor.AnchorTypeId &&
                                x.MaterialID == ActiveAnchor.MaterialID).FirstOrDefault();
                            }
                            else
                            {
                                this.SelectedAnchorMaterial = AnchorMaterials.Where(x =>
                                    x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                    x.AnchorTypeId == ActiveAnchor.AnchorTypeId &&
                                    x.MaterialID == ActiveAnchor.MaterialID).FirstOrDefault();
                            }
                        }
                        else
                        {
                            SelectedAnchorMaterial = AnchorMaterials.FirstOrDefault();
                        }
                    }
                    else
                    {
                        SelectedAnchorMaterial = null;
                    }
                }

                RaisePropertyChanged("AnchorMaterials");
            }
        }
        #endregion


        private ObservableCollection<AnchorSize> _anchorsizes;
        /// <summary>
        /// Picks a size from the new list. On the tree path (node group not 2) it first matches the
        /// remembered display size together with the node's family, group, type and connection
        /// style, then falls back to the node's own display size; both branches below apply the
        /// same two steps. Otherwise it matches the remembered display size alone and falls back to
        /// the first size. previousSelectedAnchorSize is reset to empty only after a non-empty
        /// list. A null or empty list sets SelectedAnchorSize to null.
        /// </summary>
        public ObservableCollection<AnchorSize> AnchorSizes
        {
            get { return _anchorsizes; }
            set
            {
                if (value != _anchorsizes)
                {
                    _anchorsizes = value;
                }
                RaisePropertyChanged("AnchorSizes");
                if (AnchorSizes != null && AnchorSizes.Count > 0)
                {
                    if (_isSetActiveFromAnchorTree == true && ActiveAnchor.AnchorGroupId != 2)
                    {
                        if (ActiveAnchor.AnchorGroupId == 1 && ActiveAnchor.ConnectionStyleId == 2)
                        {
                            if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                            {
                                // Each assignment runs the full SelectedAnchorSize setter. When
                                // the first match fails, null is pushed to the business object
                                // first and then replaced by the fallback match.
                                SelectedAnchorSize = AnchorSizes
                                    .Where(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                        x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                        x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                        x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                        x.AnchorDisplaySize == previousSelectedAnchorSize).FirstOrDefault();
                            }

                            if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null)
                            {
                                SelectedAnchorSize = AnchorSizes
                                    .Where(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                        x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                        x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                        x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                        x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize).FirstOrDefault();
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(previousSelectedAnchorSize))
                            {
                                SelectedAnchorSize = AnchorSizes
                                    .Where(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                        x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                        x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                        x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                        x.AnchorDisplaySize == previousSelectedAnchorSize).FirstOrDefault();
                            }

                            if (string.IsNullOrEmpty(previousSelectedAnchorSize) || SelectedAnchorSize == null)
                            {
                                SelectedAnchorSize = AnchorSizes
                                .Where(x => x.AnchorFamilyID == ActiveAnchor.AnchorFamilyId &&
                                    x.AnchorGroupId == ActiveAnchor.AnchorGroupId &&
                                    x.AnchorTypeID == ActiveAnchor.AnchorTypeId &&
                                    x.ConnectionStyleID == ActiveAnchor.ConnectionStyleId &&
                                    x.AnchorDisplaySize == ActiveAnchor.AnchorDisplaySize).FirstOrDefault();
                            }
                        }

                    }
                    else
                    {
                        // Example: remembered "1/2" with sizes "3/8", "1/2", "5/8" selects "1/2".
                        // A remembered "7/8" matches nothing, so null is assigned and the check
                        // below picks "3/8". An empty remembered size picks "3/8" directly.
                        SelectedAnchorSize = !string.IsNullOrEmpty(previousSelectedAnchorSize) == true ?
                                            AnchorSizes.Where(x => x.AnchorDisplaySize == previousSelectedAnchorSize).FirstOrDefault() : AnchorSizes.FirstOrDefault();
                        if (SelectedAnchorSize == null)
                        {
                            SelectedAnchorSize = AnchorSizes.FirstOrDefault();
                        }
                    }
                    previousSelectedAnchorSize = string.Empty;
                }
                else
                {
                    SelectedAnchorSize = null;
                }
            }
        }

        private AnchorSize _selectedAnchorSize;
        /// <summary>
        /// Stores the size and notifies, then does nothing more during a language reload.
        /// Otherwise, with the SODM preset, it pushes the size to the business object and, outside
        /// the tree path, broadcasts the prior insert material type. A non-null size also
        /// broadcasts its connection style. It then loads additional properties for group 1
        /// anchors, or for group 3 anchors other than families 20, 36, 37 and 38, when a material
        /// and a size are set. A null SelectedAnchor ends the setter in the outer catch, which logs
        /// the error.
        /// </summary>
        public AnchorSize SelectedAnchorSize
        {
            get { return _selectedAnchorSize; }
            set
            {
                try
                {
                    if (value != _selectedAnchorSize)
                    {
                        _selectedAnchorSize = value;
                    }
                    RaisePropertyChanged("SelectedAnchorSize");


                    if (isLangChange == false)
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
                        {
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize = value;

                            if (!_isSetActiveFromAnchorTree)
                            {
                                this.previousSelectedInsertMaterialType = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertMaterialType;
                                Messenger.Default.Send<InsertMaterialType>(previousSelectedInsertMaterialType, "PreviousSelectedInsertMaterialTypeForSODM");
                            }
                        }

                        // Adds Connection Style to anchorsize
                        if (value != null)
                        {
                            // Sent without a token. The message carries the tree flag and
                            // ActiveAnchor so receivers can tell a tree-driven size from a user
                            // choice.
                            Messenger.Default.Send(new ConnectionStyle()
                            {
                                AnchorGroupID = SelectedAnchorSize.AnchorGroupId,
                                ConnectionStyleId = SelectedAnchorSize.ConnectionStyleID,
                                SelectedAnchorSize = SelectedAnchorSize,
                                IsSetActiveAnchorFromAnchorTree = _isSetActiveFromAnchorTree,
                                ActiveAnchorFromAnchorTree = ActiveAnchor,
                            });
                        }
                        if (SelectedAnchor.AnchorGroupId == 1 && SelectedAnchorMaterial != null && SelectedAnchorSize != null)
                        {
                            try
                            {
                                // The loader logs and rethrows its errors, and the catch below
                                // shows the message to the user instead of letting the exception
                                // reach the outer catch.
                                ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> mechanicalAnchors = LoadAdditionalPropertiesForMechanicalAnchorsSODM(SelectedAnchor, SelectedAnchorMaterial, SelectedAnchorSize);
                                if (SelectedAnchorSize != null)
                                {
                                    SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors = mechanicalAnchors;
                                    if (_isSetActiveFromAnchorTree && SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors is not null)
                                    {
                                        // ToList copies only the references, so ForEach stamps
                                        // ActiveAnchor and the tree flag onto the same items held
                                        // by the size's collection before it is broadcast.
                                        SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.ToList().ForEach(x =>
                                        {
                                            x.ActiveAnchor = ActiveAnchor;
                                            x.IsSetActiveFromAnchorTree = _isSetActiveFromAnchorTree;
                                        });
                                    }
                                    // Sent without a token, while the cast-in-place properties are
                                    // sent with the
                                    // "AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsSODM"
                                    // token.
                                    Messenger.Default.Send(SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors);
                                }
                            }
                            catch (Exception ex)
                            {
                                WPFMessageBox.Show(LocalizedText.Error, ex.Message, WPFMessageBoxButtons.OK);
                            }
                        }
                        else if (SelectedAnchor.AnchorGroupId == 3 && (SelectedAnchor.AnchorFamilyID != 20 && SelectedAnchor.AnchorFamilyID != 36 && SelectedAnchor.AnchorFamilyID != 37 && SelectedAnchor.AnchorFamilyID != 38))
                        {
                            if (SelectedAnchorMaterial != null && SelectedAnchorSize != null)
                            {
                                // Needs the business object's SelectedLocation to be non-null,
                                // since that method dereferences it.
                                LoadAdditionalPropertiesForCastInPlaceSODM();
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("userControlAnchorSelectorSODMViewModel - SelectedAnchorSize", ex);
                }
            }
        }

        /// <summary>
        /// This assumes an anchor and material source are selected, and does nothing if the
        /// size is null. Any group other than 1 is treated as cast-in-place. The location is read,
        /// but it is not passed on.
        /// </summary>
        private void LoadAdditionalProperties()
        {
            if (SelectedAnchorSize == null)
            {
                return;
            }
            BusinessLogic.Models.Location location = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation;
            int locationId = location.Value;

            if (SelectedAnchor.AnchorGroupId == 1)
            {
                ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> anchors = LoadAdditionalPropertiesForMechanicalAnchorsSODM(SelectedAnchor, SelectedAnchorMaterial, SelectedAnchorSize);
                SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors = anchors;
                Messenger.Default.Send(SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors);
            }
            else
            {
                ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> anchors = LoadAdditionalPropertiesForCastInPlaceAnchorsAnchorsSODM(SelectedAnchor, SelectedAnchorMaterial, SelectedAnchorSize);
                SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors = anchors;
                Messenger.Default.Send(SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors, "AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsSODM");
            }
        }

        /// <summary>
        /// Loads the cast-in-place properties for the current anchor, material and size, attaches
        /// them to the size and broadcasts them with their token. The selected location must be
        /// non-null, and the called loader reads it again itself.
        /// </summary>
        private void LoadAdditionalPropertiesForCastInPlaceSODM()
        {
            BusinessLogic.Models.Location location = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation;
            int locationId = location.Value;

            ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> anchors = LoadAdditionalPropertiesForCastInPlaceAnchorsAnchorsSODM(SelectedAnchor, SelectedAnchorMaterial, SelectedAnchorSize);
            SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors = anchors;

            Messenger.Default.Send(SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors, "AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsSODM");
        }

        private BusinessLogic.Models.CBP.AnchorFamily _selectedMechanicalAnchor;
        /// <summary>
        /// Runs on every assignment, closes the popup and notifies. A non-null family becomes
        /// SelectedAnchor, running the full cascade. The cast-in-place list is then rebuilt as a
        /// new collection and its selection is cleared. Clearing SelectedCastInPlaceAnchor with
        /// null resets only index fields and does not set this property again, so the two setters
        /// do not loop. A null value only writes -1 to the cast-in-place and chemical index fields,
        /// without notification.
        /// </summary>
        public BusinessLogic.Models.CBP.AnchorFamily SelectedMechanicalAnchor
        {
            get { return _selectedMechanicalAnchor; }
            set
            {
                try
                {
                    if (_selectedMechanicalAnchor != value)
                    {
                        _selectedMechanicalAnchor = value;
                    }
                    RaisePropertyChanged("SelectedMechanicalAnchor");

                    IsPopUpOpen = false;
                    if (value != null)
                    {
                        SelectedAnchor = SelectedMechanicalAnchor;
                        CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();
                        SelectedCastInPlaceAnchor = null;
                    }

                    if (value == null)
                    {
                        _selectedIndexCastInPlace = -1;
                        _selectedIndexChemical = -1;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("userControlAnchorSelectorSODMViewModel - SelectedMechanicalAnchor", ex);
                }
            }
        }

        private BusinessLogic.Models.CBP.AnchorFamily _selectedChemicalAnchor;
        /// <summary>
        /// Acts only when the value changes. Choosing a family selects it as SelectedAnchor,
        /// rebuilds the cast-in-place list, and clears both the mechanical and cast-in-place
        /// selections. Assigning null only stores it and closes the popup.
        /// </summary>
        public BusinessLogic.Models.CBP.AnchorFamily SelectedChemicalAnchor
        {
            get { return _selectedChemicalAnchor; }
            set
            {
                if (_selectedChemicalAnchor != value)
                {
                    _selectedChemicalAnchor = value;
                    RaisePropertyChanged("SelectedChemicalAnchor");

                    IsPopUpOpen = false;
                    if (value != null)
                    {
                        SelectedAnchor = SelectedChemicalAnchor;
                        CastInPlaceAnchors = Anchors.Where(x => x.AnchorGroupId == 3).ToObservableCollection();
                        SelectedMechanicalAnchor = null;
                        SelectedCastInPlaceAnchor = null;
                    }
                }
            }
        }

        /// <summary>
        /// Set true by the constructor before the first SelectedAnchor assignment, and read by the
        /// SelectedAnchor setter to decide what _isSwitchedHnomFromSavedFile receives.
        /// </summary>
        public bool _isHnomFromSavedFile { get; set; } = false;

        private BusinessLogic.Models.CBP.AnchorFamily _selectedCastInPlaceAnchor;
        /// <summary>
        /// Acts only when the value changes. A family becomes SelectedAnchor, then the mechanical
        /// list is rebuilt and its selection cleared. A null value writes -1 to the mechanical and
        /// chemical index fields without notification.
        /// </summary>
        public BusinessLogic.Models.CBP.AnchorFamily SelectedCastInPlaceAnchor
        {
            get { return _selectedCastInPlaceAnchor; }
            set
            {
                try
                {

                    if (_selectedCastInPlaceAnchor != value)
                    {
                        _selectedCastInPlaceAnchor = value;
                        RaisePropertyChanged("SelectedCastInPlaceAnchor");

                        IsPopUpOpen = false;
                        if (value != null)
                        {
                            SelectedAnchor = SelectedCastInPlaceAnchor;
                            MechanicalAnchors = Anchors.Where(x => x.AnchorGroupId == 1).ToObservableCollection();
                            SelectedMechanicalAnchor = null;
                        }

                        if (value == null)
                        {
                            _selectedIndexMechanical = -1;
                            _selectedIndexChemical = -1;
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("userControlAnchorSelectorSODMViewModel - SelectedCastInPlaceAnchor", ex);
                }

            }
        }

        #region Additional Properties



        /// <summary>
        /// Re-resolves the repository if needed and queries mechanical additional properties for
        /// the anchor's family, group and type, the material ID (0 when none is selected) and the
        /// size's display size. The fixed last argument is 1. The design unit 2 selects the unit
        /// view type; any other unit selects the plain view. A null result returns an empty
        /// collection. Exceptions are logged and rethrown to the caller. selectedAnchorSize must be
        /// non-null.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> LoadAdditionalPropertiesForMechanicalAnchorsSODM(BusinessLogic.Models.CBP.AnchorFamily selectedAnchor, BusinessLogic.Models.CBP.AnchorMaterial selectedAnchorMaterial, AnchorSize selectedAnchorSize)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            try
            {
                ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> observableCollection = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();

                #region ToCurrentDesignUnit

                // The current design unit is passed to the query in both branches; it also chooses
                // which view type the rows are mapped from.
                if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    List<LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView> listAdditionalProperties = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsSODM<LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView>(selectedAnchor.AnchorFamilyID
                                                                                                                   , selectedAnchor.AnchorGroupId
                                                                                                                   , selectedAnchor.AnchorTypeID
                                                                                                                   , selectedAnchorMaterial == null
                                                                                                                   ? 0 : selectedAnchorMaterial.MaterialID
                                                                                                                   , selectedAnchorSize.AnchorDisplaySize
                                                                                                                   , Globals.Default.ToCurrentDesignUnit
                                                                                                                   , 1);
                    if (listAdditionalProperties != null)
                    {
                        observableCollection = listAdditionalProperties.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                    }
                    else
                    {
                        return observableCollection;
                    }
                }

                #endregion
                else
                {
                    List<LoadAdditionalPropertiesForMechanicalAnchorsSODMView> listAdditionalProperties = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsSODM<LoadAdditionalPropertiesForMechanicalAnchorsSODMView>(selectedAnchor.AnchorFamilyID
                                                                                                                , selectedAnchor.AnchorGroupId
                                                                                                                , selectedAnchor.AnchorTypeID
                                                                                                                , selectedAnchorMaterial == null
                                                                                                                ? 0 : selectedAnchorMaterial.MaterialID
                                                                                                                , selectedAnchorSize.AnchorDisplaySize
                                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                                , 1);
                    if (listAdditionalProperties != null)
                    {
                        observableCollection = listAdditionalProperties.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsSODMView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                    }
                    else
                    {
                        return observableCollection;
                    }
                }

                return observableCollection;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForMechanicalAnchorsSODM()", ex);
                throw;
            }
        }

        /// <summary>
        /// Same query shape as the mechanical loader, but it passes the business object's selected
        /// location ID in place of a fixed value, so SelectedLocation must be non-null. It uses
        /// _anchorRepository as set by the constructor, without resolving it again. Exceptions are
        /// logged and rethrown.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> LoadAdditionalPropertiesForCastInPlaceAnchorsAnchorsSODM(BusinessLogic
            .Models.CBP.AnchorFamily selectedAnchor, BusinessLogic.Models.CBP.AnchorMaterial selectedAnchorMaterial, AnchorSize selectedAnchorSize)
        {
            try
            {
                var locationId = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value;
                ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> observableCollection = new();

                #region ToCurrentDesignUnit

                if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    observableCollection = _anchorRepository
                        .LoadAdditionalPropertiesForCastInPlaceAnchorsSODM<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView>(selectedAnchor.AnchorFamilyID
                                                                                                                   , selectedAnchor.AnchorGroupId
                                                                                                                   , selectedAnchor.AnchorTypeID
                                                                                                                   , selectedAnchorMaterial == null
                                                                                                                   ? 0 : selectedAnchorMaterial.MaterialID
                                                                                                                   , selectedAnchorSize.AnchorDisplaySize
                                                                                                                   , Globals.Default.ToCurrentDesignUnit
                                                                                                                   , locationId)
                                                                                                                   .ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView,
                                                                                                                   AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                }

                #endregion
                else
                {
                    observableCollection = _anchorRepository
                            .LoadAdditionalPropertiesForCastInPlaceAnchorsSODM<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMView>(selectedAnchor.AnchorFamilyID
                                                                                                                   , selectedAnchor.AnchorGroupId
                                                                                                                   , selectedAnchor.AnchorTypeID
                                                                                                                   , selectedAnchorMaterial == null
                                                                                                                   ? 0 : selectedAnchorMaterial.MaterialID
                                                                                                                   , selectedAnchorSize.AnchorDisplaySize
                                                                                                                   , Globals.Default.ToCurrentDesignUnit
                                                                                                                   , locationId)
                                                                                                                   .ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMView,
                                                                                                                   AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                }

                return observableCollection;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForCastInPlaceAnchorsSODM()", ex);
                throw;
            }
        }
        #endregion

        #region Load Datas
        /// <summary>
        /// Queries materials for the anchor's family, group and type in the current culture, using
        /// one of three view types: group 1, group 3 families 20, 36, 37 and 38, or any other group
        /// 3 family. Each row becomes an AnchorMaterial with localized type, class and material
        /// names. Other groups and null results give an empty collection. On an error the user sees
        /// a loading message and the empty collection is returned, because the assignment happens
        /// only after every row maps.
        /// </summary>
        private ObservableCollection<AnchorMaterial> LoadAnchorMaterialsSODM(BusinessLogic.Models.CBP.AnchorFamily selectedAnchor)
        {
            ObservableCollection<AnchorMaterial> anchorMaterials = new ObservableCollection<AnchorMaterial>();

            try
            {
                if (selectedAnchor.AnchorGroupId == 1)
                {
                    List<GetAnchorMaterialsForSelectedAnchorSODMMechanicalView> data = _anchorRepository.GetAnchorMaterialsForSelectedAnchorSODM<GetAnchorMaterialsForSelectedAnchorSODMMechanicalView>(selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, Shared.Globals.Default.CurrentCulture);

                    if (data != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(data.Select(item => new AnchorMaterial
                        {
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            AnchorTypeName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorType"),
                            MaterialClassName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialClass"),
                            MaterialType = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        }));
                    }
                    else
                    {
                        return anchorMaterials;
                    }
                }
                else if (selectedAnchor.AnchorGroupId == 3 && (selectedAnchor.AnchorFamilyID == 20 || selectedAnchor.AnchorFamilyID == 36 || selectedAnchor.AnchorFamilyID == 37 || selectedAnchor.AnchorFamilyID == 38))
                {
                    List<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceBoltView> data = _anchorRepository.GetAnchorMaterialsForSelectedAnchorSODM<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceBoltView>(selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, Shared.Globals.Default.CurrentCulture);

                    if (data != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(data.Select(item => new AnchorMaterial
                        {
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            AnchorTypeName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorType"),
                            MaterialClassName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialClass"),
                            MaterialType = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        }));
                    }
                    else
                    {
                        return anchorMaterials;
                    }
                }
                else if (selectedAnchor.AnchorGroupId == 3)
                {
                    List<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView> data = _anchorRepository.GetAnchorMaterialsForSelectedAnchorSODM<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView>(selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, Shared.Globals.Default.CurrentCulture);

                    if (data != null)
                    {
                        anchorMaterials = new ObservableCollection<AnchorMaterial>(data.Select(item => new AnchorMaterial
                        {
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorTypeId = item.AnchorTypeID,
                            MaterialID = item.MaterialID,
                            AnchorTypeName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorType"),
                            MaterialClassName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialClass"),
                            MaterialType = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName
                        }));
                    }
                    else
                    {
                        return anchorMaterials;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while getting the data LoadAnchorMaterialsSODM()", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }

            return anchorMaterials;
        }

        /// <summary>
        /// Queries sizes for group 1 or group 3 anchors with the material ID (0 when there is none)
        /// and the selected location ID. When the location is null, 5 is used. Other groups and
        /// null results give an empty collection. Errors are logged, a loading message is shown,
        /// and the collection is returned as it stands.
        /// </summary>
        private ObservableCollection<AnchorSize> LoadAnchorSizesSODM(BusinessLogic.Models.CBP.AnchorFamily selectedAnchor, BusinessLogic.Models.CBP.AnchorMaterial selectedAnchorMaterial = null)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorSize> anchorSizes = new ObservableCollection<AnchorSize>();

            try
            {
                int locationId = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation != null ? SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value : 5; //default conc

                #region Mechanical
                if (selectedAnchor.AnchorGroupId == 1)
                {
                    List<GetAnchorsizesForSelectedAnchorSODM_MechanicalViews> data;

                    #region ToCurrentDesignUnit

                    data = _anchorRepository.GetAnchorsizesForSelectedAnchorSODM<GetAnchorsizesForSelectedAnchorSODM_MechanicalViews>(selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, locationId);

                    #endregion

                    if (data != null)
                    {
                        anchorSizes = data.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorSODM_MechanicalViews, AnchorSize>();
                    }
                    else
                    {
                        return anchorSizes;
                    }
                }
                #endregion

                #region Castinplace
                if (selectedAnchor.AnchorGroupId == 3)
                {
                    List<GetAnchorsizesForSelectedAnchorSODM_CastInPlaceView> data;

                    #region ToCurrentDesignUnit
                    data = _anchorRepository.GetAnchorsizesForSelectedAnchorSODM<GetAnchorsizesForSelectedAnchorSODM_CastInPlaceView>(selectedAnchor.AnchorFamilyID, selectedAnchor.AnchorGroupId, selectedAnchor.AnchorTypeID, selectedAnchorMaterial == null ? 0 : selectedAnchorMaterial.MaterialID, locationId);
                    #endregion

                    if (data != null)
                    {
                        anchorSizes = data.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorSODM_CastInPlaceView, AnchorSize>();
                    }
                    else
                    {
                        return anchorSizes;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while getting the data LoadAnchorSizesSODM()", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }

            return anchorSizes;
        }

        /// <summary>
        /// Combines mechanical families, queried with the base material, the design method and the
        /// culture, and cast-in-place families, queried with the base material and the culture.
        /// Mechanical families come first and cast-in-place families after them. Each family
        /// without an image gets one from LoadImage. The load time is logged. On an error the user
        /// sees a loading message and the combined list built so far is returned, which is empty
        /// when a query or mapping failed.
        /// </summary>
        private ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> LoadProductsSODM(Shared.AnchorTypes anchorType)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> anchors = new ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily>();
            ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> mechanicals = new ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily>();
            ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily> cips = new ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily>();

            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                List<GetMechanicalAnchorsForSODMView> mechanicalAnchors = _anchorRepository.GetMechanicalAnchorsForSODM(Shared.AnchorTypes.Mechanical,
                                                                     Shared.Globals.Default.BaseMaterialId, Shared.Globals.Default.SelectedDesignMethod.Value, Shared.Globals.Default.CurrentCulture);
                if (mechanicalAnchors != null)
                {
                    // A null ImageId or ApprovalID becomes 0, and a null revision date becomes
                    // DateTime.MinValue, so callers see defaults rather than nulls for those
                    // fields.
                    anchors = new ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily>(mechanicalAnchors
                       .Select(item => new BusinessLogic.Models.CBP.AnchorFamily()
                       {
                           AnchorFamilyName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorFamily"),
                           AnchorFamilyID = item.AnchorFamilyID,
                           AnchorGroupId = item.AnchorGroupID,
                           AnchorGroupName = item.AnchorGroupName,
                           AnchorTypeID = item.AnchorTypeID,
                           ImageID = item.ImageId == null ? 0 : (int)item.ImageId,
                           IsDuctile = item.IsDuctile,
                           ApprovalId = item.ApprovalID == null ? 0 : Convert.ToInt32(item.ApprovalID),
                           ApprovalReportNumber = item.ApprovalReportNumber,
                           ApprovalReportTitle = item.ApprovalReportTitle,
                           ApprovalStartDate = item.ApprovalStartDate,
                           ApprovalEndDate = item.ApprovalEndDate,
                           ApprovalDateRevision = item.ApprovalDateRevision != null ? (System.DateTime)item.ApprovalDateRevision : DateTime.MinValue,
                           IsBendingAllowed = item.IsBendingAllowed,
                           OrganizationAbbreviation = item.OrganizationAbbreviation,
                           AnchorBrandId = item.AnchorBrandId,
                           AnchorBrandName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorBrand"),
                           AnchorTypeName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorType"),
                           AnchorTypeEnglishName = item.AnchorTypeName_English,
                           DisplayOrder = item.DisplayOrder,
                           AnchorStatus = item.AnchorStatus,
                           AnchorStatusName = item.AnchorStatusName
                       }));
                }

                List<GetCastInPlaceAnchorsForSODMView> castInPlaceAnchors = _anchorRepository.GetCastInPlaceAnchorsForSODM(Shared.AnchorTypes.Mechanical, Shared.Globals.Default.BaseMaterialId, Shared.Globals.Default.CurrentCulture);
                if (castInPlaceAnchors != null)
                {
                    cips = new ObservableCollection<BusinessLogic.Models.CBP.AnchorFamily>(castInPlaceAnchors
                        .Select(item => new BusinessLogic.Models.CBP.AnchorFamily
                        {
                            AnchorFamilyName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ImageID = item.ImageId == null ? 0 : (int)item.ImageId,
                            IsDuctile = item.IsDuctile,
                            ApprovalId = item.ApprovalID == null ? 0 : Convert.ToInt32(item.ApprovalID),
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = (System.DateTime)item.ApprovalStartDate,
                            ApprovalEndDate = (System.DateTime)item.ApprovalEndDate,
                            ApprovalDateRevision = item.ApprovalDateRevision != null ? (System.DateTime)item.ApprovalDateRevision : DateTime.MinValue,
                            IsBendingAllowed = item.IsBendingAllowed,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorBrand")
                        }));
                }

                if (anchors != null && cips != null)
                {
                    foreach (var item in anchors)
                    {
                        mechanicals.Add(item);
                    }
                    foreach (var item in cips)
                    {
                        mechanicals.Add(item);
                    }
                }

                if (mechanicals != null)
                {
                    foreach (var item in mechanicals)
                    {
                        // Only families with no image are loaded, and each one causes a separate
                        // LoadImage call.
                        if (item.Image == null)
                        {
                            item.Image = LoadImage(item.ImageID);
                        }
                    }
                }
                stopwatch.Stop();
                Logger.InfoAsync("Perf - SODM Anchors loaded in " + stopwatch.ElapsedMilliseconds + " ms");

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function getting the data", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }

            return mechanicals;
        }

        /// <summary>
        /// Returns the database image for the ID when CommonDBHelper finds one. Otherwise it reads
        /// the bundled ChemicalAnchor.png from the application's Images\AnchorGallery folder and
        /// returns it re-encoded as JPEG bytes, reading the file again on every call that misses.
        /// The tableName parameter does not affect the lookup.
        /// </summary>
        private byte[] LoadImage(int imageID, string tableName = "Image")
        {
            byte[] image = null;

            byte[] commonImage = DataAccess.Helper.CommonDBHelper.LoadImageOnImageId(imageID);

            if (commonImage != null)
            {
                return commonImage;
            }

            var file = System.Drawing.Image.FromFile(Shared.Utilities.GetApplicationFolder() + "\\" + "\\Images\\AnchorGallery\\ChemicalAnchor.png");

            using (var ms = new MemoryStream())
            {
                file.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

                image = ms.ToArray();
            }

            return image;
        }



        #endregion

        /// <summary>
        /// Every property here notifies through this event with a literal name, so a renamed
        /// property also needs its string updated, or bindings stop refreshing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
