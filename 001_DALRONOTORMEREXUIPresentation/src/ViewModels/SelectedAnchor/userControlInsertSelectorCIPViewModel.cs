/*
 * Drives a popup picker for insert material and insert size, and pushes each choice into preset
 * business objects. An AnchorModel message reloads the material list and picks one, falling back
 * from the previously chosen material to a fixed default grade and then to the first entry.
 * Setting a material reloads the sizes and restores the size that the current preset's business
 * object last held, matched by display diameter, or else the first size. Setting a size writes it
 * to the LapSplice and StarterBar objects. The previous material counts only if its own message
 * arrives before the anchor message.
 */
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
    using DALRONO.TORMEREX.BusinessLogic.Messages;
    using DALRONO.TORMEREX.BusinessLogic.Models;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Utility;
    using DALRONO.TORMEREX.UIPresentation.Utility;

    /// <summary>
    /// ViewModel for multiple value picker
    /// </summary>
    public class userControlInsertSelectorCIPViewModel : INotifyPropertyChanged
    {
        #region Private Variables

        /// <summary>
        /// Holds the popup open / close flag value
        /// </summary>
        private bool _isPopUpOpen;

        private PIRTypes _rebarType;
        private ObservableCollection<InsertMaterial> _insertMaterial;
        private InsertMaterial _selectedInsertMaterial;
        private int _selectedInsertIndex;
        private ObservableCollection<InsertSize> _insertSize;
        private InsertSize _selectedInsertSize;
        /// <summary>
        /// Set only by the handler below. It stays null until that message arrives, in which case
        /// material selection goes straight to the default grade.
        /// </summary>
        public InsertMaterial previousSelectedInsertMaterialType {
            get; set;
        }
        private int _selectedIndexInsertMaterial;
        /// <summary>
        /// Holds the size match found while restoring; it is cleared before each search, so an
        /// earlier match is never reused.
        /// </summary>
        public InsertSize dummyIS { get; set; }
        #endregion

        #region Public Variables

        /// <summary>
        /// Holds the command to open up the pop.
        /// </summary>
        public ICommand OpenPopUpCommand { get; set; }

        /// <summary>
        /// Holds the command to close the popup.
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Constructor

        /// <summary>
        /// Ctor
        /// </summary>
        public userControlInsertSelectorCIPViewModel()
        {
            // In the designer the constructor returns here, so the commands stay null and no
            // messages are subscribed.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            this.LoadCommands();
            // Here the instance itself is the first argument, whereas the next two calls use
            // string keys.
            Messenger.Default.Register<AnchorModel>(this, OnSelectedAnchorReceived);

            Messenger.Default.Unregister("PreviousSelectedInsertMaterialTypeForCIPFlagReceived", "PreviousSelectedInsertMaterialTypeForCIP");
            Messenger.Default.Register<InsertMaterial>("PreviousSelectedInsertMaterialTypeForCIPFlagReceived", OnpreviousSelectedInsertMaterialTypeForCIP, "PreviousSelectedInsertMaterialTypeForCIP");
        }

        /// <summary>
        /// Only stores the material; no reselection happens until the next anchor message.
        /// </summary>
        private void OnpreviousSelectedInsertMaterialTypeForCIP(InsertMaterial obj)
        {
            previousSelectedInsertMaterialType = obj;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Every lookup below can return null. For an empty list all of them do, and the
        /// SelectedInsertMaterial setter ignores null, so the old selection stays.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorModel selectedAnchor)
        {
            this.InsertMaterials = InsertMaterial.LoadAllInsertMaterialForPIR(selectedAnchor);

            // This default pick is overwritten whenever a previous material exists, even when that
            // lookup finds nothing, which is why the same default search is repeated below.
            InsertMaterial selectedItem = this.InsertMaterials.FirstOrDefault(t => t.ProductMaterial == "ASTM A615, A767 Grade GR 60");

            if (previousSelectedInsertMaterialType != null)
            {
                // Compares case-insensitively by lowering both sides. A previous material that is
                // absent from the new list yields null here.
                selectedItem = this.InsertMaterials.FirstOrDefault(x => x.ProductMaterial.ToLower() == previousSelectedInsertMaterialType.ProductMaterial.ToLower());
            }
            if (selectedItem == null)
            {
                selectedItem = this.InsertMaterials.FirstOrDefault(t => t.ProductMaterial == "ASTM A615, A767 Grade GR 60");
            }
            if (selectedItem == null)
            {
                selectedItem = this.InsertMaterials.FirstOrDefault();
            }
            // Assigning runs the SelectedInsertMaterial setter, which reloads the sizes. Assigning
            // the instance that is already selected does nothing.
            this.SelectedInsertMaterial = selectedItem;
        }
        private void LoadCommands()
        {
            // Both commands always report that they can execute.
            this.OpenPopUpCommand = new CustomCommand(this.SetIsPopUpOpen, this.CanOpenPopUp);
            this.CloseButtonCommand = new CustomCommand(this.OnCloseButtonClick, this.CanClose);
        }

        private bool CanOpenPopUp(object obj)
        {
            return true;
        }

        private void SetIsPopUpOpen(object obj)
        {
            // Toggles rather than opens, so invoking the command while the popup is open closes
            // it.
            IsPopUpOpen = !IsPopUpOpen;
        }

        private bool CanClose(object obj)
        {
            return true;
        }

        /// <summary>
        /// Close button click
        /// </summary>
        /// <param name="obj"></param>
        private void OnCloseButtonClick(object obj)
        {
            // Also a toggle: it flips the current state, so it closes the popup only when the
            // popup is open.
            IsPopUpOpen = !IsPopUpOpen;
        }

        public void AnchorSizeLoadBySwitch(bool isSwitchUnit)
        {
        }

        private void LoadValues()
        {
           
        }
       

        #endregion

        #region Properties

        /// <summary>
        /// Property changed call
        /// </summary>
        /// <param name="propertyName">Name of the property which raised change event.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the call is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Is Popup Open
        /// </summary>
        public bool IsPopUpOpen
        {
            get
            {
                return _isPopUpOpen;
            }

            set
            {
                // Stored and announced on every assignment, without an equality check.
                this._isPopUpOpen = value;
                this.RaisePropertyChanged("IsPopUpOpen");
            }
        }
        public PIRTypes RebarType
        {
            get
            {
                return _rebarType;
            }

            set
            {
                // Stores only a new value, but announces every assignment.
                if(value != this._rebarType)
                {
                    this._rebarType = value;
                }
                this.RaisePropertyChanged("RebarType");
            }
        }
        public ObservableCollection<InsertMaterial> InsertMaterials
        {
            get
            {
                return this._insertMaterial;
            }
            set
            {
                // Only a different collection reference is stored and announced; assigning the
                // same list does nothing.
                if (this._insertMaterial != value)
                {
                    this._insertMaterial = value;
                    this.RaisePropertyChanged("InsertMaterials");
                }
            }
        }
        public InsertMaterial SelectedInsertMaterial
        {
            get
            {
                return this._selectedInsertMaterial;
            } 
            set
            {
                // Null and the current material are both ignored, so nothing below runs for them.
                if (this._selectedInsertMaterial != value && value != null)
                {
                    this._selectedInsertMaterial = value;
                    this.RaisePropertyChanged("SelectedInsertMaterial");
                    // The material goes to the LapSplice object whatever the current preset is.
                    LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertMaterial = value;
                    this.IsPopUpOpen = false;
                    if (value != null)
                    {
                        // The previous size is read from the current preset's business object
                        // before the sizes change. Setting SelectedInsertSize below writes the new
                        // size into the LapSplice and StarterBar objects, which would replace the
                        // value being looked up.
                        string previousSelectedInsertSize = string.Empty;
                        // A preset not listed here leaves the previous size as the empty string,
                        // so the first size is chosen.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBar)
                        {
                            // The ?. operator yields null when that object has no size yet, and
                            // the IsNullOrEmpty check below treats that as no previous size.
                            previousSelectedInsertSize = StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
                        {
                            previousSelectedInsertSize = LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowels)
                        {
                            previousSelectedInsertSize = ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
                        {
                            previousSelectedInsertSize = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
                        {
                            previousSelectedInsertSize = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }
                        // Sizes are loaded from the material just stored, so they always belong to
                        // the new selection.
                        InsertSizes = InsertSize.LoadAllInsertSize(_selectedInsertMaterial);
                        dummyIS = null;
                        if (!string.IsNullOrEmpty(previousSelectedInsertSize))
                        {
                            // Matches on display diameter, ignoring case; with no previous size,
                            // dummyIS stays null.
                            dummyIS = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter.ToLower() == previousSelectedInsertSize.ToLower());
                        }
                        // A previous size that is not in the new list falls back to the first
                        // size, or to null when the list is empty.
                        if (dummyIS == null)
                        {
                            SelectedInsertSize = this.InsertSizes.FirstOrDefault();
                        }
                        else
                        {
                            SelectedInsertSize = dummyIS;
                        }
                        previousSelectedInsertSize = null;
                    }
                }
            }
        }
        public int SelectedInsertIndex
        {
            get
            {
                return this._selectedInsertIndex;
            }
            set
            {
                // Stores only a new index, but announces every assignment.
                if(value != this._selectedInsertIndex)
                {
                    this._selectedInsertIndex = value;
                }
                this.RaisePropertyChanged("SelectedInsertIndex");
            }
        }
        public ObservableCollection<InsertSize> InsertSizes
        {
            get
            {
                return this._insertSize;
            }
            set
            {
                if (this._insertSize != value)
                {
                    this._insertSize = value;
                    this.RaisePropertyChanged("InsertSizes");
                }
            }
        }
        public InsertSize SelectedInsertSize
        {
            get
            {
                return this._selectedInsertSize;
            }
            set
            {
                // Only a change of reference is stored. A null is stored and announced but not
                // passed on to the business objects.
                if (this._selectedInsertSize != value)
                {
                    this._selectedInsertSize = value;
                    this.RaisePropertyChanged("SelectedInsertSize");
                    if (value != null)
                    {
                        // Only the LapSplice and StarterBar objects receive the size here,
                        // whichever preset is selected.
                        LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertSize = value;
                        // PI_Diameter takes the chosen size's nominal diameter.
                        StarterBar.Instance._starterBarBusinessObject.PI_Diameter = (value != null) ? value.NominalDiameter : 1;
                        StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize = value;
                    }
                }
            }
        }
        public int SelectedIndexInsertMaterial
        {
            get
            {
                return this._selectedIndexInsertMaterial;
            }
            set
            {
                // Assigned and announced every time, without comparing.
                this._selectedIndexInsertMaterial = value;
                this.RaisePropertyChanged("SelectedIndexInsertMaterial");
            }
        }
        #endregion
    }
}
