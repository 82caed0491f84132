/*
 * Code-behind for the PIR selected-anchor panel. It takes its view model from the service locator
 * and runs that view model's LoadedCommand on each Loaded event. PopulateData restores the
 * selections in three child selectors from the business-object copy held by the active preset's
 * singleton: the anchor selector, the post-installed bar insert selector and the cast-in-place bar
 * insert selector. Selections are matched by family ID, material or diameter. It runs in the
 * constructor for the five PIR presets and again from UserControl_Loaded. UserControl_Loaded skips
 * that call once after Globals.Default.IsAccordianPanelVisibilityChanged is set, then clears the
 * flag.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlSelectedAnchor.xaml
    /// </summary>
    public partial class userControlSelectedAnchor : UserControl
    {
        DesignPresets designPreset;
        private IApplicationLogger applicationLogger;

        public userControlSelectedAnchor(IApplicationLogger logger)
        {
            InitializeComponent();
            var viewModel = ServiceLocator.GetRequiredService<userControlSelectedAnchorViewModel>();
            DataContext = viewModel;
            // WPF raises Loaded each time the control enters a loaded visual tree, so the command
            // can run more than once per instance.
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
            applicationLogger = logger;

            // Other presets, such as RectangularSlab or BaseMounted, skip the call here.
            // UserControl_Loaded still calls PopulateData, where the switch has no case for them.
            if ((DesignPresets)Globals.Default.SelectedDesignPreset == (DesignPresets)DesignPresets.StarterBars ||
                (DesignPresets)Globals.Default.SelectedDesignPreset == (DesignPresets)DesignPresets.LapSplice ||
                (DesignPresets)Globals.Default.SelectedDesignPreset == (DesignPresets)DesignPresets.ShearDowels ||
                (DesignPresets)Globals.Default.SelectedDesignPreset == (DesignPresets)DesignPresets.SpecialMomentFrame ||
                (DesignPresets)Globals.Default.SelectedDesignPreset == (DesignPresets)DesignPresets.SpecialStructuralWall)
            {
                PopulateData((DesignPresets)Globals.Default.SelectedDesignPreset);
            }
        }

        void PopulateData(DesignPresets designPresets)
        {
            try
            {
                // The three child DataContexts are cast directly. A different type throws
                // InvalidCastException, which the catch logs, leaving no selection restored.
                var AnchorSelectorViewModel = (userControlAnchorSelectorViewModel)anchorSelector.DataContext;
                var InsertSelectorViewModel = (userControlInsertSelectorPIRViewModel)userControlPostInstalledReinforcementBar.DataContext;
                var InsertSelectorCIPViewModel = (userControlInsertSelectorCIPViewModel)userControlCastInPlaceReinforcementBar.DataContext;

                // Each lookup uses FirstOrDefault, so a stored selection that is absent from the
                // current list sets that selector's selection to null. Material is assigned before
                // size, so the size lookup reads InsertSizes after the material setter has run.
                switch ((DesignPresets)designPresets)
                {
                    case DesignPresets.StarterBars:

                        // Starter bars restore only the anchor and the post-installed insert. The
                        // cast-in-place selector keeps whatever it had.
                        AnchorSelectorViewModel.SelectedAnchor = AnchorSelectorViewModel.Anchors.FirstOrDefault(x => x.AnchorFamilyID == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedAnchor?.AnchorFamilyID);
                        InsertSelectorViewModel.SelectedInsertMaterial = InsertSelectorViewModel.InsertMaterials.FirstOrDefault(x => x.ProductMaterial == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedInsertMaterial?.ProductMaterial);
                        InsertSelectorViewModel.SelectedInsertSize = InsertSelectorViewModel.InsertSizes.FirstOrDefault(x => x.NominalDiameter == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedInsertSize?.NominalDiameter);

                    break;
                    case DesignPresets.LapSplice:

                        // Lap splice keeps separate PIR and CIP insert selections on its business
                        // object and is the only preset that fills both insert selectors.
                        AnchorSelectorViewModel.SelectedAnchor = AnchorSelectorViewModel.Anchors.FirstOrDefault(x => x.AnchorFamilyID == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedAnchor?.AnchorFamilyID);
                        InsertSelectorViewModel.SelectedInsertMaterial = InsertSelectorViewModel.InsertMaterials.FirstOrDefault(x => x.ProductMaterial == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedPIRInsertMaterial?.ProductMaterial);
                        InsertSelectorViewModel.SelectedInsertSize = InsertSelectorViewModel.InsertSizes.FirstOrDefault(x => x.NominalDiameter == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedPIRInsertSize?.NominalDiameter);
                        InsertSelectorCIPViewModel.SelectedInsertMaterial = InsertSelectorCIPViewModel.InsertMaterials.FirstOrDefault(x => x.ProductMaterial == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedCIPInsertMaterial?.ProductMaterial);
                        // The CIP size is matched by DisplayNominalDiameter, unlike the other size
                        // lookups, which use NominalDiameter.
                        InsertSelectorCIPViewModel.SelectedInsertSize = InsertSelectorCIPViewModel.InsertSizes.FirstOrDefault(x => x.DisplayNominalDiameter == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedCIPInsertSize?.DisplayNominalDiameter);
                        break;
                    case DesignPresets.ShearDowels:

                        // Shear dowels, special moment frame and special structural wall follow
                        // the same three assignments as starter bars, each reading its own
                        // singleton's copy.
                        AnchorSelectorViewModel.SelectedAnchor = AnchorSelectorViewModel.Anchors.FirstOrDefault(x => x.AnchorFamilyID == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedAnchor?.AnchorFamilyID);
                        InsertSelectorViewModel.SelectedInsertMaterial = InsertSelectorViewModel.InsertMaterials.FirstOrDefault(x => x.ProductMaterial == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedInsertMaterial?.ProductMaterial);
                        InsertSelectorViewModel.SelectedInsertSize = InsertSelectorViewModel.InsertSizes.FirstOrDefault(x => x.NominalDiameter == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedInsertSize?.NominalDiameter);

                    break;
                    case DesignPresets.SpecialMomentFrame:

                        AnchorSelectorViewModel.SelectedAnchor = AnchorSelectorViewModel.Anchors.FirstOrDefault(x => x.AnchorFamilyID == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedAnchor?.AnchorFamilyID);
                        InsertSelectorViewModel.SelectedInsertMaterial = InsertSelectorViewModel.InsertMaterials.FirstOrDefault(x => x.ProductMaterial == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedInsertMaterial?.ProductMaterial);
                        InsertSelectorViewModel.SelectedInsertSize = InsertSelectorViewModel.InsertSizes.FirstOrDefault(x => x.NominalDiameter == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedInsertSize?.NominalDiameter);

                    break;
                    case DesignPresets.SpecialStructuralWall:

                        AnchorSelectorViewModel.SelectedAnchor = AnchorSelectorViewModel.Anchors.FirstOrDefault(x => x.AnchorFamilyID == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedAnchor?.AnchorFamilyID);
                        InsertSelectorViewModel.SelectedInsertMaterial = InsertSelectorViewModel.InsertMaterials.FirstOrDefault(x => x.ProductMaterial == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedInsertMaterial?.ProductMaterial);
                        InsertSelectorViewModel.SelectedInsertSize = InsertSelectorViewModel.InsertSizes.FirstOrDefault(x => x.NominalDiameter == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedInsertSize?.NominalDiameter);

                    break;
                }
            }
            catch (Exception ex)
            {
                // Logs only; selections assigned before the failure stay in place.
                applicationLogger.ErrorAsync("Error in PopulateData ", ex, null);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // When the accordion flag is set, this Loaded pass leaves the current selections
                // untouched instead of overwriting them from the business object.
                if (!Globals.Default.IsAccordianPanelVisibilityChanged)
                {
                    PopulateData(Globals.Default.SelectedDesignPreset);
                }

                // Not reached if reading the globals throws, so isPIRLoaded then keeps its
                // previous value.
                Globals.Default.isPIRLoaded = true;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while loading, UserControl_Loaded :", ex, null);
            }
            finally
            {
                // Reset in finally, so the flag suppresses at most one Loaded pass, even when that
                // pass throws.
                Globals.Default.IsAccordianPanelVisibilityChanged = false;
            }
        }
    }
}
