/*
 * Builds and holds the anchor lists behind an anchor selector control: one list of all anchors, a
 * mechanical list and a cast-in-place list, plus two gallery views grouped by anchor type name.
 * Each list is read from the anchor repository for the current culture and mapped into AnchorModel
 * objects, with image bytes filled in. A pick in any list flows through SelectedAnchor, which
 * swaps it for the matching item of the all-anchors list and writes it to the business object of
 * the active design preset. That setter also broadcasts the choice through the Messenger. A
 * language-change message reloads every list while the isLangChange flag is set, so each setter
 * re-selects by family ID and skips the business-object writes and messages. A unit-switch message
 * pulls the preset's stored anchor back into SelectedAnchor.
 */
using DevExpress.Charts.Native;
using DevExpress.DataAccess.Native.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Messages;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Image = System.Drawing.Image;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor
{
    /// <summary>
    /// This ViewModel used by the AnchorSelection.UserControl to abstract the logic and representation
    /// </summary>
    public class userControlAnchorSelectorViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Set while the anchor lists are reloaded after a language change.
        /// </summary>
        private bool isLangChange = false;     
        /// <summary>
        /// The anchor family repository
        /// </summary>
        public static IAnchorRepository _anchorRepository;
        /// <summary>
        /// Backing field for IsPopUpOpen, flipped by both the open and the close command.
        /// </summary>
        private bool _isPopUpOpen;
        /// <summary>
        /// All-anchors list, and the only source SelectedAnchor resolves against. ChemicalAnchors
        /// refers to this same collection instance, so both change together.
        /// </summary>
        private ObservableCollection<AnchorModel> _anchors;
        /// <summary>
        /// The left anchor gallery
        /// </summary>
        private ObservableCollection<IGrouping<string, AnchorModel>> _leftAnchorGallery;
        /// <summary>
        /// The right anchor gallery
        /// </summary>
        private ObservableCollection<AnchorsGallery> _rightAnchorGallery;
        /// <summary>
        /// List of mechanical anchors
        /// </summary>
        private ObservableCollection<AnchorModel> _mechanicalAnchors;
        /// <summary>
        /// List of chemical anchors
        /// </summary>
        private ObservableCollection<AnchorModel> _chemicalAnchors;
        /// <summary>
        /// List of cast in place anchors
        /// </summary>
        private ObservableCollection<AnchorModel> _castInPlaceAnchors;
        /// <summary>
        /// selected index mechanical
        /// </summary>
        private int _selectedIndexMechanical;
        /// <summary>
        /// selected index chemical
        /// </summary>
        private int _selectedIndexChemical;
        /// <summary>
        /// selected index castinplace
        /// </summary>
        private int _selectedIndexCastInPlace;

        /// <summary>
        /// Always either null or an item of _anchors, because the SelectedAnchor setter replaces
        /// incoming values with the item of the same family ID. The three fields below hold the raw
        /// pick from each list.
        /// </summary>
        private AnchorModel _selectedAnchor;
        private AnchorModel _selectedMechanicalAnchor;
        private AnchorModel _selectedChemicalAnchor;
        private AnchorModel _selectedCastInPlaceAnchor;

        /// <summary>
        /// Set only inside the SelectedAnchor setter, from the starter-bar and lap-splice business
        /// objects, just before each value is sent through the Messenger.
        /// </summary>
        public InsertMaterial previousSelectedInsertMaterialTypePIR { get; set; }
        public InsertMaterial previousSelectedInsertMaterialTypeCIP { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="userControlAnchorSelectorViewModel" /> class.
        /// </summary>
        public userControlAnchorSelectorViewModel(IApplicationLogger logger) : base(logger)
        {
            // The repository field is static, so this resolution is shared by every instance.
            // LoadProducts resolves it again if it is still null.
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            
            //Loading anchors for the Anchor gallery
            _anchors = LoadProducts(AnchorTypes.All);                        
            // Must run after _anchors is loaded, because the gallery is grouped from that list.
            LoadsAnchorsGallery();

            //Loading anchors for selector control
            _mechanicalAnchors = LoadProducts(AnchorTypes.Mechanical);
            // Assigns the same instance rather than a copy, so an anchor added to or removed from
            // one list shows in the other.
            _chemicalAnchors = _anchors; //It has same anchors types with PIRAnchors. Chemical + Others.           
            _castInPlaceAnchors = LoadProducts(AnchorTypes.CastInPlace); //Cast In Place is the same as the Mechanical in PIR Requirements
            LoadCommands();

            //Code added to reload the anchor size gallery dynamically on language change ~ 22.08.2022
            Messenger.Default.Unregister("ChangeLanguageuserControlAnchorSelectorViewModel", "OnLanguageChange");
            // Each registration is preceded by an Unregister with the same name and token. The
            // language handler and the unit-switch handler are both bound to this instance.
            Messenger.Default.Register<bool>("ChangeLanguageuserControlAnchorSelectorViewModel", OnLanguageReload, "OnLanguageChange");

            Messenger.Default.Unregister("PIRAnchorSizeLoad", "AnchorSizeLoadBySwitch");
            Messenger.Default.Register<bool>("PIRAnchorSizeLoad", AnchorSizeLoadBySwitch, "AnchorSizeLoadBySwitch");
        }

        /// <summary>
        /// Builds the left gallery as groups of _anchors keyed by AnchorTypeName, in first-seen
        /// order. The right gallery gets one AnchorsGallery per group, holding that group's anchors
        /// as a list. For types [A, B, A], the left gallery holds A with two anchors and B with
        /// one, and the right gallery holds the same two entries as plain lists. Nothing is rebuilt
        /// when Anchors is null.
        /// </summary>
        private void LoadsAnchorsGallery()
        {
            if (Anchors != null)
            {
                //Converting anchors to a left anchor gallery for the anchor gallery.
                LeftAnchorGallery = _anchors.GroupBy(a => a.AnchorTypeName).ToObservableCollection();
                //Converting left anchor gallery to right collection for the anchor gallery.
                RightAnchorGallery = new ObservableCollection<AnchorsGallery>();
                foreach (var anchorFamily in LeftAnchorGallery)
                {
                    // Re-filters the full list by the group key, so each right entry has the same
                    // members as its left group.
                    var anchorFamilies = Anchors.Where(a => a.AnchorTypeName == anchorFamily.Key).ToList();
                    RightAnchorGallery.Add(new AnchorsGallery { Key = anchorFamily.Key, Anchor = anchorFamilies });
                }
            }
        }

        /// <summary>
        /// Reloads the anchor lists on language change.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            // The flag is set before any list is reassigned, so every collection setter below
            // re-selects by family ID instead of keeping stale objects. It also stops
            // SelectedAnchor from writing to business objects or sending messages. A false
            // argument does nothing.
            isLangChange = isLang;
            if (isLangChange)
            {
                //Loading anchors for the Anchor gallery
                Anchors = LoadProducts(AnchorTypes.All);

                //Loading anchors for selector control               
                MechanicalAnchors = LoadProducts(AnchorTypes.Mechanical);
                // Runs after Anchors is reloaded, so the chemical list points at the freshly
                // localized all-anchors collection.
                ChemicalAnchors = _anchors; //It has same anchors types with PIRAnchors. Chemical + Others.               
                CastInPlaceAnchors = LoadProducts(AnchorTypes.CastInPlace); //Cast In Place is the same as the Mechanical in PIR Requirements
                // The gallery is rebuilt last, from the new _anchors.
                LoadsAnchorsGallery();
                // Cleared only after every setter has run. A later selection then goes back to
                // pushing values to the business objects.
                isLangChange = false;
            }
        }
        /// <summary>
        /// Gets or sets the open popup command.
        /// </summary>
        /// <value>
        /// The open popup command.
        /// </value>
        public ICommand OpenPopUpCommand { get; set; }

        /// <summary>
        /// Gets or sets the close button command.
        /// </summary>
        /// <value>
        /// The close button command.
        /// </value>
        public ICommand CloseButtonCommand { get; set; }

        /// <summary>
        /// Gets or sets the on click change category.
        /// </summary>
        /// <value>
        /// The on click change category.
        /// </value>
        public ICommand ItemClickCommand { get; set; }

        /// <summary>
        /// Loads the commands.
        /// </summary>
        private void LoadCommands()
        {
            Logger.DebugAsync("Initializing commands for PIRAnchorSelector", new Dictionary<string, object>
            {
                ["ViewModelType"] = this.GetType().FullName
            });
            // Both popup commands run a toggle, so each one flips the popup state rather than
            // forcing it open or closed.
            OpenPopUpCommand = CreateCommand(
                execute: () =>
                {
                    SetIsOpenPopUp();
                },
                canExecute: () => true,
                commandName: "OpenPopUpCommand");

            CloseButtonCommand = CreateCommand(
                execute: () =>
                {
                    OnCloseButtonClick();
                },
                canExecute: () => true,
                commandName: "CloseButtonCommand");

            // The item-click command takes the clicked gallery item as its parameter and can
            // always execute.
            ItemClickCommand = new CustomCommand(
                new Action<object>((obj) =>
                {
                    OnItemClickCommand(obj);
                }),
                new Predicate<object>((obj) =>
                {
                    return true;
                }));

            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// Toggles rather than sets to false, so calling it while the popup is already closed
        /// reopens it.
        /// </summary>
        private void OnCloseButtonClick()
        {
            IsPopUpOpen = !IsPopUpOpen;
        }

        private void OnItemClickCommand(object obj)
        {
            OnCloseButtonClick();
            // A parameter that is not an AnchorModel becomes null, and null clears the selection
            // and is written to the preset's business object. The popup is toggled before the
            // selection is applied.
            AnchorModel tempAnchor = obj as AnchorModel;
            SelectedAnchor = tempAnchor;
        }

        private void SetIsOpenPopUp()
        {
            IsPopUpOpen = !IsPopUpOpen;
        }
        /// <summary>
        /// Reads the stored anchor back from the business object of the active preset; the
        /// parameter is not read. Assigning it through SelectedAnchor re-resolves it against
        /// Anchors and writes it back to the same business object. Presets other than the five
        /// listed leave the selection unchanged.
        /// </summary>
        public void AnchorSizeLoadBySwitch(bool isSwitchUnit)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
            {
                SelectedAnchor = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor;
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowels)
            {
                SelectedAnchor = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor;
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
            {
                SelectedAnchor = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor;
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
            {
                SelectedAnchor = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor;
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBar)
            {
                SelectedAnchor = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedAnchor;
            }
        }

        /// <summary>
        /// Raises a change notification on every assignment, even when the value is the same.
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
        /// Gets or sets the anchors. It's a popup list
        /// </summary>
        /// <value>
        /// The anchors.
        /// </value>
        /// 
        public ObservableCollection<AnchorModel> Anchors
        {
            get { return _anchors; }
            set
            {
                // The field is assigned before the lookup, so the SelectedAnchor setter resolves
                // against the new list.
                _anchors = value;
                if (isLangChange)
                {
                    // During a language reload, re-selects the item with the same family ID from
                    // the new list, so the view shows freshly localized names. With no current
                    // selection it falls back to family ID 16. If no item matches, the selection
                    // becomes null.
                    SelectedAnchor = _anchors.Where(a => a.AnchorFamilyID == (SelectedAnchor != null ? SelectedAnchor.AnchorFamilyID : 16)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("Anchors");
            }
        }

        /// <summary>
        /// Gets or sets the left anchor gallery.
        /// </summary>
        /// <value>
        /// The left anchor gallery.
        /// </value>
        public ObservableCollection<IGrouping<string, AnchorModel>> LeftAnchorGallery
        {
            get { return _leftAnchorGallery; }
            set
            {
                _leftAnchorGallery = value;
                RaisePropertyChanged("LeftAnchorGallery");
            }
        }
        /// <summary>
        /// Gets or sets the right anchor gallery.
        /// </summary>
        /// <value>
        /// The right anchor gallery.
        /// </value>
        public ObservableCollection<AnchorsGallery> RightAnchorGallery
        {
            get { return _rightAnchorGallery; }
            set
            {
                _rightAnchorGallery = value;
                RaisePropertyChanged("RightAnchorGallery");
            }
        }

        /// <summary>
        /// Gets or sets the mechanical Anchors.
        /// </summary>
        /// <value>
        /// The mechanical Anchors.
        /// </value>
        public ObservableCollection<AnchorModel> MechanicalAnchors
        {
            get { return _mechanicalAnchors; }
            set
            {
                _mechanicalAnchors = value;
                // Same re-selection rule as Anchors, but with family ID 1 as the fallback. Because
                // isLangChange is set, the SelectedMechanicalAnchor setter only stores the value
                // and notifies.
                if (isLangChange)
                {
                    SelectedMechanicalAnchor = _mechanicalAnchors.Where(a => a.AnchorFamilyID == (SelectedMechanicalAnchor != null ? SelectedMechanicalAnchor.AnchorFamilyID : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("MechanicalAnchors");
            }
        }

        /// <summary>
        /// Gets or sets the chemical Anchors.
        /// </summary>
        /// <value>
        /// The chemical Anchors.
        /// </value>
        public ObservableCollection<AnchorModel> ChemicalAnchors
        {
            get { return _chemicalAnchors; }
            set
            {
                _chemicalAnchors = value;
                // Also reached outside a language change, from the mechanical and cast-in-place
                // setters. There isLangChange is false, so the current chemical selection is left
                // as it is.
                if (isLangChange)
                {
                    SelectedChemicalAnchor = _chemicalAnchors.Where(a => a.AnchorFamilyID == (SelectedChemicalAnchor != null ? SelectedChemicalAnchor.AnchorFamilyID : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("ChemicalAnchors");
            }
        }

        /// <summary>
        /// Gets or sets the cast in place anchor.
        /// </summary>
        /// <value>
        /// The cast in place anchor.
        /// </value>
        public ObservableCollection<AnchorModel> CastInPlaceAnchors
        {
            get { return _castInPlaceAnchors; }
            set
            {
                _castInPlaceAnchors = value;
                if (isLangChange)
                {
                    // Same re-selection rule as the other lists, with family ID 1 as the fallback
                    // when nothing is selected.
                    SelectedCastInPlaceAnchor = _castInPlaceAnchors.Where(a => a.AnchorFamilyID == (SelectedCastInPlaceAnchor != null ? SelectedCastInPlaceAnchor.AnchorFamilyID : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("CastInPlaceAnchors");
            }
        }

        /// <summary>
        /// The SelectedMechanicalAnchor setter writes the cast-in-place and chemical backing fields
        /// directly, so those resets raise no notification here.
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

        public int SelectedIndexChemical
        {
            get { return _selectedIndexChemical; }
            set
            {
                _selectedIndexChemical = value;
                RaisePropertyChanged("SelectedIndexChemical");
            }
        }

        public int SelectedIndexCastInPlace
        {
            get { return _selectedIndexCastInPlace; }
            set
            {
                _selectedIndexCastInPlace = value;
                RaisePropertyChanged("SelectedIndexCastInPlace");
            }
        }

        /// <summary>
        /// Gets or sets the selected anchor.
        /// </summary>
        /// <value>
        /// The selected anchor.
        /// </value>
        public AnchorModel SelectedAnchor
        {
            get { return _selectedAnchor; }
            set
            {
                // Null skips both the status check and the lookup, and is stored as is.
                if (value is not null)
                {
                    // For status 4 the localized product-status message is shown, but the
                    // selection still goes ahead.
                    if (value.AnchorStatus == 4)
                    {
                        WPFMessageBox.Show(LocalizedText.ProductStatus);
                    }

                    // Swaps the incoming object for the item of the same family ID in Anchors. For
                    // example, a mechanical-list anchor with family ID 5 becomes the all-list
                    // anchor with family ID 5. If Anchors has no such family, the selection
                    // becomes null.
                    AnchorModel latestAnchor = Anchors.FirstOrDefault(t =>
                        t.AnchorFamilyID == value.AnchorFamilyID);
                    value = latestAnchor;
                }

                // There is no equality check, so every assignment notifies and, outside a language
                // change, re-sends everything below.
                _selectedAnchor = value;
                RaisePropertyChanged("SelectedAnchor");
                // Skipped during a language reload, so only the view is updated and business
                // objects keep their anchor.
                if (!isLangChange)
                {
                    //Code added to update the _ anchor size in global LapSplice variables  ~17.08.2022
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor = value;
                    }
                    else if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowels)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor = value;
                    }
                    else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor = value;
                    }
                    else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor = value;
                    }
                    else
                    {
                        // Any preset not matched above, including no preset, writes to the
                        // starter-bar business object.
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedAnchor = value;
                    }
                    // Runs for every preset, not only starter bar. It reads the starter-bar insert
                    // material and broadcasts it only once the isPIRLoaded flag is set.
                    if (StarterBar.Instance._starterBarBusinessObject.SelectedInsertMaterial != null && Globals.Default.isPIRLoaded)
                    {
                        previousSelectedInsertMaterialTypePIR = StarterBar.Instance._starterBarBusinessObject.SelectedInsertMaterial;
                        Messenger.Default.Send<InsertMaterial>(previousSelectedInsertMaterialTypePIR, "PreviousSelectedInsertMaterialTypeForPIR");
                    }
                    // Same pattern for the lap-splice cast-in-place insert material, under its own
                    // message token.
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertMaterial != null && Globals.Default.isPIRLoaded)
                    {
                        previousSelectedInsertMaterialTypeCIP = LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertMaterial;
                        Messenger.Default.Send<InsertMaterial>(previousSelectedInsertMaterialTypeCIP, "PreviousSelectedInsertMaterialTypeForCIP");
                    }
                    // Reads the field just stored, so a null or unmatched selection sends no
                    // anchor message.
                    if (this.SelectedAnchor is not null)
                    {
                        Messenger.Default.Send(this.SelectedAnchor);
                    }
                }                               
            }
        }

        /// <summary>
        /// Gets or sets the selected mechanical Anchor.
        /// </summary>
        /// <value>
        /// The selected mechanical Anchor.
        /// </value>
        public AnchorModel SelectedMechanicalAnchor
        {
            get { return _selectedMechanicalAnchor; }
            set
            {
                // Uses the != operator, so assigning the current value again does nothing at all.
                if (_selectedMechanicalAnchor != value)
                {
                    _selectedMechanicalAnchor = value;
                    RaisePropertyChanged("SelectedMechanicalAnchor");
                    // During a language reload only the stored value and its notification change.
                    if (!isLangChange)
                    {
                        // Any change from the list closes the popup, including a change to null.
                        IsPopUpOpen = false;
                        if (value != null)
                        {
                            //Coded added to refresh the other two lists accordingly on anchor selection and update the trade size gallery ~17.08.2022
                            SelectedAnchor = SelectedMechanicalAnchor;
                            // Reassigning the same _anchors instance raises ChemicalAnchors change
                            // notification without reloading. The cast-in-place list on the next
                            // line is read from the repository again as new objects.
                            ChemicalAnchors = _anchors;
                            //Cast In Place is the same as the Mechanical in PIR Requirements
                            CastInPlaceAnchors = LoadProducts(AnchorTypes.CastInPlace);
                        }
                        // A cleared mechanical selection resets the other two lists' index fields
                        // to -1 without notifying.
                        if (value == null)
                        {
                            _selectedIndexCastInPlace = -1;
                            _selectedIndexChemical = -1;
                        }
                        // Sent whether or not the value is null, both as a bare AnchorModel and
                        // wrapped in a CustomMessage.
                        Messenger.Default.Send(SelectedMechanicalAnchor);
                        Messenger.Default.Send(new CustomMessage() { SelectedAnchor = SelectedMechanicalAnchor });
                    }                   
                }               
            }
        }

        /// <summary>
        /// Gets or sets the selected chemical Anchor.
        /// </summary>
        /// <value>
        /// The selected chemical Anchor.
        /// </value>
        public AnchorModel SelectedChemicalAnchor
        {
            get { return _selectedChemicalAnchor; }
            set
            {
                // Mirrors the mechanical setter, but sends no messages and leaves the index fields
                // alone on null.
                if (_selectedChemicalAnchor != value)
                {
                    _selectedChemicalAnchor = value;
                    RaisePropertyChanged("SelectedChemicalAnchor");
                    if (!isLangChange)
                    {
                        IsPopUpOpen = false;
                        //Coded added to refresh the other two lists accordingly on anchor selection and update the trade size gallery ~17.08.2022
                        if (value != null)
                        {
                            // Resolved through SelectedAnchor first; the mechanical and
                            // cast-in-place lists are then reloaded as new objects.
                            SelectedAnchor = SelectedChemicalAnchor;
                            MechanicalAnchors = LoadProducts(AnchorTypes.Mechanical);
                            CastInPlaceAnchors = LoadProducts(AnchorTypes.CastInPlace);
                        }
                    }
                }
            }
        }

        public AnchorModel SelectedCastInPlaceAnchor
        {
            get { return _selectedCastInPlaceAnchor; }
            set
            {
                // Mirrors the chemical setter for the cast-in-place list.
                if (_selectedCastInPlaceAnchor != value)
                {
                    _selectedCastInPlaceAnchor = value;
                    RaisePropertyChanged("SelectedCastInPlaceAnchor");
                    if (!isLangChange)
                    {
                        IsPopUpOpen = false;
                        //Coded added to refresh the other two lists accordingly on anchor selection and update the trade size gallery ~17.08.2022
                        if (value != null)
                        {
                            SelectedAnchor = SelectedCastInPlaceAnchor;
                            MechanicalAnchors = LoadProducts(AnchorTypes.Mechanical);
                            // Reloads the mechanical list and reattaches the chemical list to
                            // _anchors, leaving the cast-in-place list in place.
                            ChemicalAnchors = _anchors;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the products.
        /// </summary>
        /// <returns>
        /// all anchors
        /// </returns>
        private ObservableCollection<AnchorModel> LoadProducts(AnchorTypes anchorType)
        {
            // Resolves the repository lazily, because the field is static and shared across
            // instances.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            // Starts as an empty collection and is only replaced by new collections, so the method
            // never returns null. The setters rely on this when they call Where on the result.
            ObservableCollection<AnchorModel> anchors = new ObservableCollection<AnchorModel>();

            try
            {
                // Times the query, the mapping and the image loading together. The time is logged
                // only when no exception occurred.
                var perfTimer = System.Diagnostics.Stopwatch.StartNew();
                if (anchorType == AnchorTypes.Mechanical)
                {
                    // Each branch queries the repository with its own view type for the current
                    // culture. Localized family and type names come from the helper, keyed by the
                    // given column name.
                    var Anchors = _anchorRepository.GetAnchorsForPIRAnchorSelector<GetAnchorsForPIRAnchorSelectorMechancialView>(anchorType, Globals.Default.CurrentCulture);
                    if (Anchors != null)
                    {
                        // Nullable image and approval IDs map to 0, and missing approval dates map
                        // to DateTime.MinValue. The collection constructor enumerates the Select
                        // at once, so mapping errors surface inside this try.
                        anchors = new ObservableCollection<AnchorModel>(Anchors.Select(item => new AnchorModel
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,                          
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ImageID = item.ImageID is not null ? (int)item.ImageID : 0,
                            ApprovalId = item.ApprovalID is not null ? (int)item.ApprovalID : 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName

                        }));
                    }
                }
                else if (anchorType == AnchorTypes.Chemical)
                {
                    // Chemical rows also carry brand fields and a revision date. The revision date
                    // is coalesced through object and cast back, so a null becomes
                    // DateTime.MinValue.
                    var Anchors = _anchorRepository.GetAnchorsForPIRAnchorSelector<GetAnchorForPIRAnchorSelectorChemicalView>(anchorType, Globals.Default.CurrentCulture);
                    if (Anchors != null)
                    {
                        anchors = new ObservableCollection<AnchorModel>(Anchors.Select(item => new AnchorModel
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,                         
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ImageID = item.ImageId is not null ? (int)item.ImageId : 0, //image id got flipped because imageid was being taken from approval table instead of anchorfamily table, fixed in GetAnchorForPIRAnchorSelectorChemicalView class and DataAccess.edmx file
                            ApprovalId = item.ApprovalID is not null ? (int)item.ApprovalID : 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = (DateTime)(item.ApprovalDateRevision ?? (object)DateTime.MinValue),
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = item.AnchorBrandName,
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));
                    }
                }
                else if (anchorType == AnchorTypes.CastInPlace)
                {
                    // Cast-in-place rows take AnchorTypeName straight from the row instead of
                    // through the localization helper, and set no English type name or brand.
                    var Anchors = _anchorRepository.GetAnchorsForPIRAnchorSelector<GetAnchorForPIRAnchorSelectorCastInPlaceView>(anchorType, Globals.Default.CurrentCulture);
                    if (Anchors is not null)
                    {
                        anchors = new ObservableCollection<AnchorModel>(Anchors.Select(item => new AnchorModel
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,                            
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = item.AnchorTypeName,
                            ImageID = item.ImageID is not null ? (int)item.ImageID : 0,
                            ApprovalId = item.ApprovalID is not null ? (int)item.ApprovalID : 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));
                    }
                }
                else if (anchorType == AnchorTypes.All)
                {
                    // The all-anchors branch maps the same fields as the chemical branch, from its
                    // own view type.
                    var Anchors = _anchorRepository.GetAnchorsForPIRAnchorSelector<GetAnchorForPIRAnchorSelectorAllView>(anchorType, Globals.Default.CurrentCulture);
                    if (Anchors is not null)
                    {
                        anchors = new ObservableCollection<AnchorModel>(Anchors.Select(item => new AnchorModel
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,                        
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ImageID = item.ImageId is not null ? (int)item.ImageId : 0, //image id got flipped because imageid was being taken from approval table instead of anchorfamily table, fixed in GetAnchorForPIRAnchorSelectorChemicalView class and DataAccess.edmx file
                            ApprovalId = item.ApprovalID is not null ? (int)item.ApprovalID : 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = (DateTime)(item.ApprovalDateRevision ?? (object)DateTime.MinValue),
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = item.AnchorBrandName,
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));
                    }
                }
                // Fills in any image not already set. An ImageID of 0 (from a null ID) is still
                // looked up, and falls back to the default file when the lookup finds nothing.
                if (anchors is not null)
                {
                    foreach (AnchorModel anchorModel in anchors)
                    {
                        if (anchorModel.Image is null)
                        {
                            anchorModel.Image = LoadImage(anchorModel.ImageID);
                        }
                    }
                }

                perfTimer.Stop();
                Logger.InfoAsync("Perf - PIR Anchors loaded in ", new Dictionary<string, object>
                {
                    ["ElapseMilliseconds"] = perfTimer.ElapsedMilliseconds
                });
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The caller gets an empty list if the query or
                // mapping failed, or a fully mapped list with only some images if image loading
                // failed partway.
                Logger.ErrorAsync("Error where getting the data. ", ex);
            }
            return anchors;
        }

        /// <summary>
        /// Loads the image.
        /// </summary>
        /// <param name="imageID">The image identifier.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        private byte[] LoadImage(int imageID, string tableName = "Image")
        {
            // Returns the stored image bytes when the database helper finds them for the ID.
            // Otherwise it loads a default gallery PNG from the application folder. The tableName
            // parameter is not read.
            byte[] result = null;
            var imageFromDB = CommonDBHelper.LoadImageOnImageId(imageID);
            if (imageFromDB != null)
            {
                return imageFromDB;
            }
            Image image;

            // Throws if the file cannot be read; the exception reaches the catch in LoadProducts.
            image = Image.FromFile(Utilities.GetApplicationFolder() + @"\\Images\\AnchorGallery\\ChemicalAnchor.png");

            using (MemoryStream ms = new MemoryStream())
            {
                // The fallback picture is re-encoded as JPEG, so these bytes differ in format from
                // the source PNG.
                image.Save(ms, ImageFormat.Jpeg);
                result = ms.ToArray();
            }
            return result;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this class's own PropertyChanged event. With no subscribers the null-conditional
        /// call does nothing.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
