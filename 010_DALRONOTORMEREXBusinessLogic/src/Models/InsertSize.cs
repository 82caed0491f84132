/*
 * Loads the size options that belong to a selected insert material and exposes each as a bindable
 * InsertSize. LoadAllInsertSize asks the anchor repository for sizes by family id and product
 * material, keeps only rows whose ProductMaterial matches exactly, and maps them into new objects.
 * It then reads the selected size of whichever design preset is active in Globals.Default and
 * assigns that object's DisplayNominalDiameter back to itself, touching the shared business
 * objects of the preset singletons. Errors are logged, and the method returns whatever collection
 * it had built so far.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Utilities = DALRONO.TORMEREX.Shared.Utilities;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class InsertSize : INotifyPropertyChanged
    {
        private int _familyId;
        private int _specificationID;
        private double _nominalDiameter;
        private string _displayNominalDiameter;
        private string _productMaterial;
        private double _ccMin;
        private double _drillHoleSize;
        private int _lengthMax;
        private int _materialYield;
        private string _drillBitName;
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Static and shared by all callers; LoadAllInsertSize resolves it anew on every call, so
        /// no instance has to be constructed before loading.
        /// </summary>
        private static IAnchorRepository anchorRepository;

        #region Properties
        public int FamilyId
        {
            get { return _familyId; }
            set
            {
                // Setters write only on a changed value but raise PropertyChanged on every
                // assignment, so reassigning the same value still notifies bound listeners; that
                // notification is the only visible effect of the write-back in LoadAllInsertSize
                // when the selected size is an InsertSize.
                if (value != _familyId)
                {
                    _familyId = value;
                }
                RaisePropertyChanged("FamilyId");
            }
        }

        public int SpecificationId
        {
            get { return _specificationID; }
            set
            {
                if (value != _specificationID)
                {
                    _specificationID = value;
                }
                RaisePropertyChanged("SpecificationId");
            }
        }

        /// <summary>
        /// The Quantity attributes label these numbers by physical quantity; the stored values are
        /// plain numbers with no conversion in the setters.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double NominalDiameter
        {
            get { return _nominalDiameter; }
            set
            {
                if (value != _nominalDiameter)
                {
                    _nominalDiameter = value;
                }
                RaisePropertyChanged("NominalDiameter");
            }
        }

        public string DisplayNominalDiameter
        {
            get { return _displayNominalDiameter; }
            set
            {
                if (value != _displayNominalDiameter)
                {
                    _displayNominalDiameter = value;
                }
                RaisePropertyChanged("DisplayNominalDiameter");
            }
        }

        public string ProductMaterial
        {
            get { return _productMaterial; }
            set
            {
                if (value != _productMaterial)
                {
                    _productMaterial = value;
                }
                RaisePropertyChanged("ProductMaterial");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double CCMin
        {
            get { return _ccMin; }
            set
            {
                if (value != _ccMin)
                {
                    _ccMin = value;
                }
                RaisePropertyChanged("CCMin");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DrillHoleSize
        {
            get { return _drillHoleSize; }
            set
            {
                if (value != _drillHoleSize)
                {
                    _drillHoleSize = value;
                }
                RaisePropertyChanged("DrillHoleSize");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int LengthMax
        {
            get { return _lengthMax; }
            set
            {
                if (value != _lengthMax)
                {
                    _lengthMax = value;
                }
                RaisePropertyChanged("LengthMax");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public int MaterialYield
        {
            get { return _materialYield; }
            set
            {
                if (value != _materialYield)
                {
                    _materialYield = value;
                }
                RaisePropertyChanged("MaterialYield");
            }
        }

        public string DrillBitName
        {
            get { return _drillBitName; }
            set
            {
                if (value != _drillBitName)
                {
                    _drillBitName = value;
                }
                RaisePropertyChanged("DrillBitName");
            }
        }

        #endregion

        #region Methods

        public static ObservableCollection<InsertSize> LoadAllInsertSize(InsertMaterial selectedInsertMaterial)
        {
            // Resolved on every call and stored in the static field, replacing any earlier
            // reference; there is no null check as in the other loaders.
            anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            // Starts empty so that a failure in the repository call or the mapping leaves an empty
            // collection for the final return.
            ObservableCollection<InsertSize> insertSize = new ObservableCollection<InsertSize>();
            try
            {
                // The repository is queried by FamilyID and ProductMaterial, then the rows are
                // filtered again with ordinal, case-sensitive string equality on ProductMaterial,
                // so a row differing only in case is dropped. If the source values are
                // floating-point, the int casts truncate toward zero, e.g. 12.7 becomes 12.
                // SpecificationId is not set and stays 0. A null selectedInsertMaterial throws
                // here and is caught below.
                insertSize = new ObservableCollection<InsertSize>(anchorRepository.LoadAllInsertSizesOnFamilyIdSpecificationID(selectedInsertMaterial.FamilyID, selectedInsertMaterial.ProductMaterial)
                    .Where(v => v.ProductMaterial == selectedInsertMaterial.ProductMaterial)
                    .Select(v => new InsertSize
                    {
                        FamilyId = v.FamilyId,
                        NominalDiameter = v.NominalDiameter,
                        DisplayNominalDiameter = v.DisplayNominalDiameter,
                        ProductMaterial = v.ProductMaterial,
                        CCMin = v.CCMin,
                        DrillHoleSize = v.DrillHoleSize,
                        LengthMax = (int)v.LengthMax,
                        MaterialYield = (int)v.MaterialYield,
                        DrillBitName = v.DrillBitName
                    }))
                    .ToList().ToObservableCollectionFromList<InsertSize, InsertSize>();
                // Stays empty when the active preset matches none of the six checks below, and
                // becomes null when the matching preset has no selected size.
                string strDisplayNominalDiameter = string.Empty;
                // Only one of these branches matches a given preset value; each reads the selected
                // size from the singleton business object of its own design type.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRSpacingOrEdge)
                {
                    strDisplayNominalDiameter = StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRLapSplice)
                {
                    strDisplayNominalDiameter = LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize?.DisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRShearDowel)
                {
                    strDisplayNominalDiameter = ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRSeismicSpecialStructureWalls)
                {
                    strDisplayNominalDiameter = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRSeismicSpecialMomentFrames)
                {
                    strDisplayNominalDiameter = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWallWithSinglePIR)
                {
                    strDisplayNominalDiameter = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize?.DisplayNominalDiameter;
                }

                // The value read above is written back to the same object, so its text does not
                // change and only the setter runs; a null selection is skipped, which also covers
                // the case where the read produced null.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRSpacingOrEdge)
                {
                    if (StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize != null)
                        StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize.DisplayNominalDiameter = strDisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRLapSplice)
                {
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize != null)
                        LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.DisplayNominalDiameter = strDisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRShearDowel)
                {
                    if (ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize != null)
                        ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.DisplayNominalDiameter = strDisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRSeismicSpecialStructureWalls)
                {
                    if (SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize != null)
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize.DisplayNominalDiameter = strDisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRSeismicSpecialMomentFrames)
                {
                    if (SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize != null)
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize.DisplayNominalDiameter = strDisplayNominalDiameter;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWallWithSinglePIR)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize != null)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize.DisplayNominalDiameter = strDisplayNominalDiameter;
                }

            }
            catch (Exception ex)
            {
                // After an exception the method still returns insertSize: empty if the repository
                // call or mapping failed, or the full loaded list if the preset step failed
                // afterwards.
                applicationLogger.ErrorAsync("Error while loading data for - LoadAllInsertSize()", ex);
            }
            return insertSize;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Keeps event subscribers out of binary serialization of this [Serializable] type.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
