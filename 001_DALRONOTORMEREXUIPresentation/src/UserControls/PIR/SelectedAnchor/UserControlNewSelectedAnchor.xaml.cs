/*
 * Keeps the anchor, post-installed bar and cast-in-place bar pickers of this control in step with
 * the active design preset. The constructor subscribes to Globals.DesignPresetChanged. Each change
 * is passed to InvokeOnUIThreadIfRequired at Background priority, stored in designPreset and
 * handed to PopulateData. PopulateData reads the three child view models from the DataContexts of
 * the named child controls. For each preset it copies the selections held by that preset's
 * business-logic singleton into them by matching key values. Failures in the handler are shown in
 * a message box, while failures inside PopulateData are only logged.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using static DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    public partial class userControlNewSelectedAnchor
    {
        #region "Private Fields"
        /// <summary>
        /// Holds the most recent preset taken from a DesignPresetChanged event.
        /// </summary>
        private DesignPresets designPreset;
        /// <summary>
        /// Logger supplied through the constructor; PopulateData reports its caught exceptions
        /// here.
        /// </summary>
        private IApplicationLogger applicationLogger;
        #endregion

        public userControlNewSelectedAnchor(IApplicationLogger logger)
        {
            InitializeComponent();
            // From here on, every DesignPresetChanged raised through Globals repopulates this
            // control.
            Globals.DesignPresetChanged += Globals_DesignPresetChanged;
            applicationLogger = logger;
        }

        private void Globals_DesignPresetChanged(object sender, EventArgs e)
        {
            // The work is handed to InvokeOnUIThreadIfRequired with DispatcherPriority.Background
            // passed as the priority.
            this.InvokeOnUIThreadIfRequired((() =>
            {
                try
                {
                    // The direct cast throws InvalidCastException if the event arrives with
                    // arguments of another type. That exception is caught below and shown to the
                    // user rather than logged.
                    designPreset = ((Globals.args)e).DesignPresets;
                    PopulateData(designPreset);
                }
                catch (Exception ex)
                {
                    // PopulateData catches its own exceptions, so what reaches this catch comes
                    // chiefly from the cast above.
                    Show(LocalizedText.ZalleVo, ex.Message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                }
            }), DispatcherPriority.Background);
        }

        private void PopulateData(DesignPresets designPresets)
        {
            try
            {
                // These are direct casts. If a child control's DataContext is another type,
                // InvalidCastException is thrown before any selection changes and is logged below.
                // A null DataContext passes the cast and fails at its first use instead.
                var anchorSelectorViewModel = (userControlAnchorSelectorViewModel)anchorSelector.DataContext;
                var postInstalledReinforcementBar = (userControlInsertSelectorPIRViewModel)userControlPostInstalledReinforcementBar.DataContext;
                var castInPlaceReinforcementBar = (userControlInsertSelectorCIPViewModel)userControlCastInPlaceReinforcementBar.DataContext;

                // Each case matches candidates against the preset singleton's business-object copy
                // and assigns the first match, or the default value when nothing matches. A preset
                // with no case here leaves every selection as it is.
                switch (designPresets)
                {
                    // Only LapSplice also sets the cast-in-place selections; the other four
                    // presets set just the anchor and the post-installed bar.
                    case DesignPresets.LapSplice:
                        anchorSelectorViewModel.SelectedAnchor = anchorSelectorViewModel.Anchors.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.AnchorFamilyID == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                        // Assignments run in order and are not rolled back. For example, if the
                        // anchor matches but SelectedPIRInsertMaterial is null and InsertMaterials
                        // is non-empty, the lambda throws on the first candidate. The anchor then
                        // stays updated, the remaining selections keep their old values, and the
                        // error is logged.
                        postInstalledReinforcementBar.SelectedInsertMaterial = postInstalledReinforcementBar.InsertMaterials.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.ProductMaterial == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedPIRInsertMaterial.ProductMaterial);
                        postInstalledReinforcementBar.SelectedInsertSize = postInstalledReinforcementBar.InsertSizes.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.NominalDiameter == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedPIRInsertSize.NominalDiameter);

                        castInPlaceReinforcementBar.SelectedInsertMaterial = castInPlaceReinforcementBar.InsertMaterials.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.ProductMaterial == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedCIPInsertMaterial.ProductMaterial);
                        // The cast-in-place size is matched on DisplayNominalDiameter, while the
                        // post-installed size above is matched on NominalDiameter.
                        castInPlaceReinforcementBar.SelectedInsertSize = castInPlaceReinforcementBar.InsertSizes.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.DisplayNominalDiameter == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedCIPInsertSize.DisplayNominalDiameter);
                        break;
                    case DesignPresets.ShearDowels:
                        anchorSelectorViewModel.SelectedAnchor = anchorSelectorViewModel.Anchors.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.AnchorFamilyID == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                        postInstalledReinforcementBar.SelectedInsertMaterial = postInstalledReinforcementBar.InsertMaterials.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.ProductMaterial == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedInsertMaterial.ProductMaterial);
                        postInstalledReinforcementBar.SelectedInsertSize = postInstalledReinforcementBar.InsertSizes.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.NominalDiameter == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedInsertSize.NominalDiameter);
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        anchorSelectorViewModel.SelectedAnchor = anchorSelectorViewModel.Anchors.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.AnchorFamilyID == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                        postInstalledReinforcementBar.SelectedInsertMaterial = postInstalledReinforcementBar.InsertMaterials.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.ProductMaterial == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedInsertMaterial.ProductMaterial);
                        postInstalledReinforcementBar.SelectedInsertSize = postInstalledReinforcementBar.InsertSizes.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.NominalDiameter == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedInsertSize.NominalDiameter);
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        anchorSelectorViewModel.SelectedAnchor = anchorSelectorViewModel.Anchors.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.AnchorFamilyID == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                        postInstalledReinforcementBar.SelectedInsertMaterial = postInstalledReinforcementBar.InsertMaterials.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.ProductMaterial == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedInsertMaterial.ProductMaterial);
                        postInstalledReinforcementBar.SelectedInsertSize = postInstalledReinforcementBar.InsertSizes.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.NominalDiameter == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedInsertSize.NominalDiameter);
                        break;
                    case DesignPresets.StarterBar:
                        anchorSelectorViewModel.SelectedAnchor = anchorSelectorViewModel.Anchors.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.AnchorFamilyID == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                        postInstalledReinforcementBar.SelectedInsertMaterial = postInstalledReinforcementBar.InsertMaterials.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.ProductMaterial == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedInsertMaterial.ProductMaterial);
                        postInstalledReinforcementBar.SelectedInsertSize = postInstalledReinforcementBar.InsertSizes.ToList().ToObservableCollectionFromList().FirstOrDefault(t => t.NominalDiameter == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedInsertSize.NominalDiameter);
                        break;
                }
            }
            catch (Exception ex)
            {
                // This failure is only logged: the user sees no message for errors inside
                // PopulateData, unlike errors in the event handler.
                applicationLogger.ErrorAsync("Error in PopulateData ", ex);
            }
        }
    }
}
