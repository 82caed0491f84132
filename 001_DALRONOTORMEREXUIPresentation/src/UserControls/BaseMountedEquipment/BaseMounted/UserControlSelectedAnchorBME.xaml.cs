/*
 * Restores the saved anchor and insert choices of a base-mounted equipment design into two child
 * selector view models the first time this control loads. PopulateData reads each saved choice
 * from BaseMounted.Instance._baseMountedBusinessObjectCopy. It finds the matching item in the
 * option lists those view models already hold and assigns it as their selection. The order is
 * anchor family, anchor material, anchor size, insert family, insert size, then insert material
 * type. Calculation is switched off on the live business object before any assignment. Any
 * exception is logged and swallowed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    /// <summary>
    /// Interaction logic for UserControlSelectedAnchorBME.xaml
    /// </summary>
    public partial class userControlSelectedAnchorBME : UserControl
    {
        /// <summary>
        /// Resolved in the constructor and used only by the catch block of PopulateData.
        /// </summary>
        IApplicationLogger applicationLogger;
        #region Constructors
        public userControlSelectedAnchorBME()
        {
            InitializeComponent();
            DataContext = ServiceLocator.GetRequiredService<userControlSelectedAnchorViewModelBME>();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>(); ;

        }
        #endregion
        #region Events
        /// <summary>
        /// This is Called when the PS is Loaded Initially
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private bool _isLoaded;
        /// <summary>
        /// WPF can raise Loaded more than once, for example each time the control re-enters the
        /// visual tree. The _isLoaded flag limits the restore to the first load, so later loads do
        /// not overwrite selections made since.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            if (!_isLoaded)
            {
                // The flag is set even when the preset is not BaseMountedEquipment, so a later
                // switch of preset does not trigger a restore on this instance.
                PopulateData(Globals.Default.SelectedDesignPreset);

            }
            _isLoaded = true;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Populate Data
        /// </summary>
        /// <param name="designPresets">Design Preset</param>
        private void PopulateData(DesignPresets designPresets)
        {
            try
            {
                // Both casts throw InvalidCastException if a child's DataContext is of another
                // type; the catch below logs it and nothing is restored.
                var anchorSelectedViewModel = (userControlAnchorSelectorViewModelBME)anchorSelector.DataContext;
                var InsertSelectedViewModel = (userControlInsertSelectorBMEViewModel)userControlPostInstalledReinforcementBar.DataContext;


                // For any other preset the method leaves both view models untouched.
                if (designPresets == DesignPresets.BaseMountedEquipment)
                {
                    // Both flags are set before any selected item is assigned. CanCalculate is
                    // changed on the live object, while every value below is read from the copy.
                    // Nothing in this method resets either flag.
                    anchorSelectedViewModel._isInitialLoad = true;
                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;

                    // An AnchorGroupId of 1 fills SelectedMechanicalAnchor and any other id fills
                    // SelectedAnchor. Both search the same Anchors list by AnchorFamilyID. When
                    // nothing matches, FirstOrDefault assigns null.
                    if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchor.AnchorGroupId == 1)
                    {
                        anchorSelectedViewModel.SelectedMechanicalAnchor = anchorSelectedViewModel.Anchors.FirstOrDefault(t => t.AnchorFamilyID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                    }
                    else
                    {
                        anchorSelectedViewModel.SelectedAnchor = anchorSelectedViewModel.Anchors.FirstOrDefault(t => t.AnchorFamilyID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                    }
                    if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorMaterial != null)
                    {
                        // A material must match MaterialID and its English type name. The name is
                        // compared case-insensitively with either the saved AnchorTypeName or the
                        // saved AnchorTypeEnglishName. For example, a saved pair of localized name
                        // "X" and English name "WEDGE" still matches a candidate named "Wedge"
                        // through the second comparison.
                        anchorSelectedViewModel.SelectedAnchorMaterial = anchorSelectedViewModel.AnchorMaterials.FirstOrDefault(t => t.MaterialID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorMaterial.MaterialID
                    && (t.AnchorTypeEnglishName.ToUpper() == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorMaterial.AnchorTypeName.ToUpper()
                      || t.AnchorTypeEnglishName.ToUpper() == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorMaterial.AnchorTypeEnglishName.ToUpper()));
                    }
                    if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize != null)
                    {
                        // An AnchorID of 0 means the saved size carries no anchor id, so the first
                        // size with the same AnchorDiameter is taken. For example, saved id 0 and
                        // diameter 12 selects the first entry of diameter 12.
                        if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0)
                        {
                            anchorSelectedViewModel.SelectedAnchorSize = anchorSelectedViewModel.AnchorSizes.FirstOrDefault(t =>
                            t.AnchorID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize.AnchorID
                            && t.AnchorDiameter == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize.AnchorDiameter);
                        }
                        else
                        {
                            anchorSelectedViewModel.SelectedAnchorSize = anchorSelectedViewModel.AnchorSizes.FirstOrDefault(t => 
                            t.AnchorDiameter == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize.AnchorDiameter);
                        }
                    }

                    if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertFamilyType != null)
                    {
                        // The insert family is matched on InsertFamilyId alone.
                        InsertSelectedViewModel.SelectedInsertFamilyType = InsertSelectedViewModel.InsertFamilyTypes.FirstOrDefault(t => t.InsertFamilyId == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertFamilyType.InsertFamilyId);
                    }

                    if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize != null)
                    {
                        // The insert size is matched in up to three tiers, and each tier needs an
                        // equal DisplayNominalDiameter. The first tier keys on the saved anchor
                        // size's AnchorID when that is nonzero. The second keys on the saved
                        // insert size's own nonzero AnchorID. The third matches on diameter only.
                        // For example, anchor AnchorID 0 and insert AnchorID 7 takes the second
                        // tier.
                        if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0)
                        {
                            InsertSelectedViewModel.SelectedInsertSize = InsertSelectedViewModel.InsertSizes.FirstOrDefault(t => 
                            t.AnchorID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorSize.AnchorID 
                            && t.DisplayNominalDiameter == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                        }
                        else if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize.AnchorID != 0)
                        {
                            InsertSelectedViewModel.SelectedInsertSize = InsertSelectedViewModel.InsertSizes.FirstOrDefault(t => 
                            t.AnchorID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize.AnchorID 
                            && t.DisplayNominalDiameter == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                        }
                        else if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize.AnchorID == 0) 
                        {
                            InsertSelectedViewModel.SelectedInsertSize = InsertSelectedViewModel.InsertSizes.FirstOrDefault(t => 
                            t.DisplayNominalDiameter == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                        }

                        // If the keyed tier found no entry, the lookup falls back to a
                        // diameter-only match.
                        if(InsertSelectedViewModel.SelectedInsertSize == null)
                        {
                            InsertSelectedViewModel.SelectedInsertSize = InsertSelectedViewModel.SelectedInsertSize = InsertSelectedViewModel.InsertSizes.FirstOrDefault(t =>
                            t.DisplayNominalDiameter == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                        }
                    }
                    // The material list is checked for null because it may not be populated yet;
                    // entries are matched on MaterialSteelID.
                    if (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertMaterialType != null && InsertSelectedViewModel.InsertMaterialTypes != null)
                    {
                        InsertSelectedViewModel.SelectedInsertMaterialType = InsertSelectedViewModel.InsertMaterialTypes.FirstOrDefault(t =>
                        t.MaterialSteelID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedInsertMaterialType.MaterialSteelID);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Selections assigned before the failure stay in place; the rest keep their
                // previous values.
                applicationLogger.ErrorAsync("Error in PopulateData ", Ex);
            }

        }

        #endregion
    }
}
