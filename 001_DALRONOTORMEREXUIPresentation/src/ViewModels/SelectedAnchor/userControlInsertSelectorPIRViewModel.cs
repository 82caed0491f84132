/*
 * Drives a pop-up for choosing the insert material and insert size of a PIR design. When an anchor
 * arrives through the messenger, it loads that anchor's materials and picks one: the earlier
 * material if one was stored and matches, otherwise a fixed default grade, otherwise the first in
 * the list. Setting SelectedInsertMaterial pushes the material into five PIR business-object
 * singletons and closes the pop-up. It then reloads the sizes and reselects the size that a
 * preset-chosen business object held before. Setting SelectedInsertSize pushes the size into the
 * same singletons, so each selection change reaches every PIR design.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor
{
    public class userControlInsertSelectorPIRViewModel : INotifyPropertyChanged
    {
        public userControlInsertSelectorPIRViewModel()
        {
            // In the designer the constructor stops here, so no commands exist and no messenger
            // handlers are registered.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            LoadValues();
            LoadCommands();

            // Each registration is preceded by an Unregister for the same key, and for the same
            // token on the material pair. The anchor key routes AnchorModel messages to
            // OnSelectedAnchorReceived; the second key routes InsertMaterial messages that store
            // the earlier material.
            Messenger.Default.Unregister("userControlInsertSelectorPIRViewModel");
            Messenger.Default.Register<AnchorModel>("userControlInsertSelectorPIRViewModel", OnSelectedAnchorReceived);

            Messenger.Default.Unregister("PreviousSelectedInsertMaterialTypeForPIRFlagReceived", "PreviousSelectedInsertMaterialTypeForPIR");
            Messenger.Default.Register<InsertMaterial>("PreviousSelectedInsertMaterialTypeForPIRFlagReceived", OnpreviousSelectedInsertMaterialTypeForPIR, "PreviousSelectedInsertMaterialTypeForPIR");
        }

        /// <summary>
        /// Holds the last material received by message; OnSelectedAnchorReceived prefers it over
        /// the default grade whenever a loaded material matches it.
        /// </summary>
        public InsertMaterial previousSelectedInsertMaterialType { get; set; }

        private void OnpreviousSelectedInsertMaterialTypeForPIR(InsertMaterial obj)
        {
            previousSelectedInsertMaterialType = obj;
        }

        /// <summary>
        /// Scratch slot for the size matched against the earlier size; the material setter resets
        /// it to null on each change before searching again.
        /// </summary>
        public InsertSize dummyIS { get; set; }

        private void OnSelectedAnchorReceived(AnchorModel selectedAnchor)
        {
            // A null anchor is ignored entirely, leaving the material list and selections
            // untouched.
            if (selectedAnchor != null)
            {
                InsertMaterials = InsertMaterial.LoadAllInsertMaterialForPIR(selectedAnchor);

                var SelectedInsertMaterial = InsertMaterials.FirstOrDefault(t => t.ProductMaterial == "ASTM A615, A767 Grade GR 60");

                // When an earlier material is stored, its case-insensitive match replaces the
                // default-grade pick, even when that match is null.
                if (previousSelectedInsertMaterialType != null)
                {
                    SelectedInsertMaterial = InsertMaterials.FirstOrDefault(x => x.ProductMaterial.ToLower() == previousSelectedInsertMaterialType.ProductMaterial.ToLower());
                }

                // Fallback chain, traced: if the earlier material is absent from the new list, the
                // default grade is searched again; if that grade is also absent, the first
                // material is taken. With an empty list the result stays null.
                if (SelectedInsertMaterial == null)
                {
                    SelectedInsertMaterial = InsertMaterials.FirstOrDefault(t => t.ProductMaterial == "ASTM A615, A767 Grade GR 60");
                }

                if (SelectedInsertMaterial == null)
                {
                    SelectedInsertMaterial = InsertMaterials.FirstOrDefault();
                }
                // Assigning the property runs its setter cascade; a null result is ignored by the
                // setter, so the previous selection is kept.
                this.SelectedInsertMaterial = SelectedInsertMaterial;
            }


        }
        #region Commands
        public ICommand OpenPopUpCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        private void LoadCommands()
        {
            // Both commands are always executable, and both flip IsPopUpOpen rather than setting a
            // fixed value.
            this.OpenPopUpCommand = new CustomCommand(this.SetIsPopUpOpen, this.CanOpenPopUp);
            this.CloseButtonCommand = new CustomCommand(this.OnCloseButtonClick, this.CanClose);
        }

        private bool CanOpenPopUp(object obj)
        {
            return true;
        }

        private void SetIsPopUpOpen(object obj)
        {
            this.IsPopUpOpen = !this.IsPopUpOpen;
        }

        private bool CanClose(object obj)
        {
            return true;
        }

        private void OnCloseButtonClick(object obj)
        {
            this.IsPopUpOpen = !this.IsPopUpOpen;

        }
        #endregion
        private void LoadValues()
        {

        }
        #region Properties
        private bool _isPopUpOpen;
        /// <summary>
        /// Raises PropertyChanged on every set, and the material setter closes the pop-up by
        /// assigning false here.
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

        private PIRTypes _rebarType;
        public PIRTypes RebarType
        {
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

        private ObservableCollection<InsertMaterial> _insertMaterial;
        /// <summary>
        /// Notifies only when a different collection instance is assigned, so in-place changes to
        /// the same collection raise nothing here.
        /// </summary>
        public ObservableCollection<InsertMaterial> InsertMaterials
        {
            get { return _insertMaterial; }
            set
            {
                if (_insertMaterial != value)
                {
                    _insertMaterial = value;
                    RaisePropertyChanged("InsertMaterials");
                }
            }
        }
        private InsertMaterial _selectedInsertMaterial;
        public InsertMaterial SelectedInsertMaterial
        {
            get { return _selectedInsertMaterial; }
            set
            {
                // Null and the already selected instance are both ignored, so the selection can
                // never be cleared through this setter and reassigning the same material does not
                // reload sizes.
                if (_selectedInsertMaterial != value && value != null)
                {
                    _selectedInsertMaterial = value;
                    RaisePropertyChanged("SelectedInsertMaterial");
                    // The material goes into all five PIR business objects at once, whatever
                    // design preset is selected.
                    LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertMaterial = value;
                    ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertMaterial = value;
                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertMaterial = value;
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertMaterial = value;
                    StarterBar.Instance._starterBarBusinessObject.SelectedInsertMaterial = value;
                    IsPopUpOpen = false;
                    if (value != null)
                    {
                        string previousSelectedInsertSize = string.Empty;
                        // The earlier size's display diameter is read from a business object
                        // chosen by the selected design preset; a preset outside these five leaves
                        // the string empty, so no size match is attempted.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBarPIR)
                        {
                            previousSelectedInsertSize = StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSpliceBarPIR)
                        {
                            previousSelectedInsertSize = LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowels)
                        {
                            previousSelectedInsertSize = ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFramePIR)
                        {
                            previousSelectedInsertSize = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWallPIR)
                        {
                            previousSelectedInsertSize = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                        }

                        // Sizes are reloaded for the newly selected material before any size is
                        // chosen, so the matched size always comes from this material's list.
                        InsertSizes = InsertSize.LoadAllInsertSize(_selectedInsertMaterial);
                        dummyIS = null;

                        if (!string.IsNullOrEmpty(previousSelectedInsertSize))
                        {
                            // Compared case-insensitively on the display diameter; with no earlier
                            // size, dummyIS stays null.
                            dummyIS = InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter.ToLower() == previousSelectedInsertSize.ToLower());
                        }
                        // Example: if the earlier diameter text exists in the new size list, that
                        // size stays selected; otherwise the first size is taken. An empty list
                        // gives null, which the size setter ignores.
                        if (dummyIS == null)
                        {
                            SelectedInsertSize = InsertSizes.FirstOrDefault();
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

        private int _selectedInsertIndex;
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

        private ObservableCollection<InsertSize> _insertSize;
        public ObservableCollection<InsertSize> InsertSizes
        {
            get { return _insertSize; }
            set
            {
                if (_insertSize != value)
                {
                    _insertSize = value;
                    RaisePropertyChanged("InsertSizes");
                }
            }
        }

        private InsertSize _selectedInsertSize;
        public InsertSize SelectedInsertSize
        {
            get { return _selectedInsertSize; }
            set
            {
                // Like the material setter, it ignores null and the current instance, so repeated
                // assignments of the same size push nothing.
                if (_selectedInsertSize != value && value != null)
                {
                    _selectedInsertSize = value;
                    RaisePropertyChanged("SelectedInsertSize");
                    if (value != null)
                    {
                        // The size reaches all five PIR business objects, and StarterBar also
                        // receives the size's NominalDiameter as PI_Diameter.
                        LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize = value;
                        ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize = value;
                        StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize = value;
                        StarterBar.Instance._starterBarBusinessObject.PI_Diameter = value == null ? 1 : value.NominalDiameter;
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize = value;
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize = value;
                    }
                }
            }
        }

        private int _selectedIndexInsertMaterial;
        /// <summary>
        /// Raises PropertyChanged on every set, whether or not the index changed.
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
        #endregion

        #region Property Chnage Region
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The only notification path for this class; every property setter above raises through it
        /// by name.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
