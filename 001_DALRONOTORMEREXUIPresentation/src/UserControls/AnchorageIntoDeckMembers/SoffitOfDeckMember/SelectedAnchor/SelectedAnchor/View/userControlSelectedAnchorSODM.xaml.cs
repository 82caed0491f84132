/*
 * Hosts the anchor and insert selector child controls for the soffit-of-deck-member screen, and
 * copies saved selections back into their view models when a saved report is loaded. The
 * constructor binds the control to a view model obtained from ServiceLocator and resolves a
 * logger. The first Loaded event calls PopulateData, which queues its work on the dispatcher. That
 * work reads from SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy and writes
 * into the child view models' selected properties in a fixed order. Afterwards it clears the
 * saved-file flags on the anchor selector view model and on Globals.Default, whatever the preset
 * was.
 */
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.SelectedAnchor.View
{
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
    using AnchorType = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorType;

    /// <summary>
    /// Interaction logic for userControlSelectedAnchorSODM.xaml
    /// </summary>
    public partial class userControlSelectedAnchorSODM : UserControl
    {
        #region private variables

        /// <summary>
        /// Set after the first Loaded event so that later Loaded events, which WPF raises again
        /// whenever the control re-enters the visual tree, do not repeat the restore.
        /// </summary>
        private bool _isLoaded = false;
        private IApplicationLogger applicationLogger;
        #endregion

        #region constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public userControlSelectedAnchorSODM()
        {
            InitializeComponent();

            // ViewModel of this user control will be passed as DataContext ///

            // Get this control instance viewmodel
            ViewModel.userControlSelectedAnchorViewModelSODM viewModel = ServiceLocator.GetRequiredService<ViewModel.userControlSelectedAnchorViewModelSODM>();

            // Set it to the DataContext of this user control view instance
            this.DataContext = viewModel;

            // resolve logger
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }
        #endregion

        #region event
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isLoaded)
                return;

            // The preset is read from Globals.Default when the control loads, not when it is
            // constructed.
            PopulateData(Globals.Default.SelectedDesignPreset);

            _isLoaded = true;
        }
        #endregion

        private void PopulateData(DesignPresets designPresets)
        {
            // BeginInvoke returns at once, and the lambda runs later at Loaded priority. The casts
            // below need the anchorSelector and userControlPostInstalledReinforcementBar children
            // to carry these exact view model types as their DataContext.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                // Get the viewmodels from the custom user control to sync the UI rendering with the BO data
                var viewModelAnchorSelector = (AnchorSelector.ViewModel.userControlAnchorSelectorSODMViewModel)anchorSelector.DataContext;
                var viewModelInsertSelector = (InsertSelector.ViewModel.userControlInsertSelectorSODMViewModel)userControlPostInstalledReinforcementBar.DataContext;

                try
                {
                    // Every other preset skips the restore but still reaches the finally block,
                    // which clears the saved-file flags.
                    if (designPresets == DesignPresets.eSavedReportLoad)
                    {
                        // Raised only for the duration of the restore; the finally block resets
                        // it.
                        viewModelAnchorSelector._isHnomFromSavedFile = true;

                        // Set on the live business object, while every value below is read from
                        // the copy; nothing here sets it back to true.
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CanCalculate = false;

                        // A post-installed anchor, or any anchor not marked discontinued, is
                        // restored into SelectedMechanicalAnchor. Only a discontinued anchor
                        // outside the post-installed group goes to SelectedAnchor. Either way the
                        // match is on AnchorFamilyID, and no match yields null.
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchor.AnchorGroupId == (int)AnchorType.ePostInstalled ||
                                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchor.AnchorStatus != (int)AnchorStatus.Discontinued)
                        {
                            viewModelAnchorSelector.SelectedMechanicalAnchor = viewModelAnchorSelector.Anchors.FirstOrDefault(t => t.AnchorFamilyID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);

                        }
                        else
                        {
                            viewModelAnchorSelector.SelectedAnchor = viewModelAnchorSelector.Anchors.FirstOrDefault(t => t.AnchorFamilyID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                        }

                        // This lookup and the size lookups below run after the anchor family is
                        // assigned, so they search the material and size lists as they stand at
                        // that point.
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorMaterial != null)
                            viewModelAnchorSelector.SelectedAnchorMaterial = viewModelAnchorSelector.AnchorMaterials.FirstOrDefault(t => t.MaterialID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorMaterial.MaterialID);

                        // Without braces, this condition governs only the if-else that follows. A
                        // non-zero saved AnchorID matches on both AnchorID and AnchorDisplaySize,
                        // while an AnchorID of 0 matches on display size alone.
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize != null && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize != null)


                            if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0)
                            {
                                viewModelAnchorSelector.SelectedAnchorSize = viewModelAnchorSelector.AnchorSizes.FirstOrDefault(t => t.AnchorID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize.AnchorID && t.AnchorDisplaySize == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize.AnchorDisplaySize);
                            }
                            else
                            {

                                viewModelAnchorSelector.SelectedAnchorSize = viewModelAnchorSelector.AnchorSizes.FirstOrDefault(t => t.AnchorDisplaySize == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize.AnchorDisplaySize);
                            }




                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertFamilyType != null)
                            viewModelInsertSelector.SelectedInsertFamilyType = viewModelInsertSelector.InsertFamilyTypes.FirstOrDefault(t => t.InsertFamilyId == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertFamilyType.InsertFamilyId);

                        // The insert size is matched on DisplayNominalDiameter plus an AnchorID
                        // taken first from the saved anchor size, then from the saved insert size;
                        // when neither is non-zero, diameter alone is used. For example, an anchor
                        // size with AnchorID 0 and an insert size with AnchorID 5 takes the second
                        // branch.
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize != null)
                        {
                            if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize != null && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0)
                            {

                                viewModelInsertSelector.SelectedInsertSize = viewModelInsertSelector.InsertSizes.FirstOrDefault(t => t.AnchorID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedAnchorSize.AnchorID && t.DisplayNominalDiameter == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                            }
                            else if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize != null && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize.AnchorID != 0)
                            {

                                viewModelInsertSelector.SelectedInsertSize = viewModelInsertSelector.InsertSizes.FirstOrDefault(t => t.AnchorID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize.AnchorID && t.DisplayNominalDiameter == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                            }
                            else if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize != null && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize.AnchorID == 0)
                            {

                                viewModelInsertSelector.SelectedInsertSize = viewModelInsertSelector.InsertSizes.FirstOrDefault(t => t.DisplayNominalDiameter == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                            }

                            // If the AnchorID-based match found nothing, it retries on diameter
                            // alone, so an insert whose saved AnchorID is absent from InsertSizes
                            // can still be restored.
                            if (viewModelInsertSelector.SelectedInsertSize == null)

                            {
                                viewModelInsertSelector.SelectedInsertSize = viewModelInsertSelector.SelectedInsertSize = viewModelInsertSelector.InsertSizes.FirstOrDefault(t => t.DisplayNominalDiameter == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                            }
                        }

                        // The null check on InsertMaterialTypes skips this lookup when the list is
                        // absent; a missing match leaves the selection null.
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertMaterialType != null && viewModelInsertSelector.InsertMaterialTypes != null)
                        {
                            viewModelInsertSelector.SelectedInsertMaterialType = viewModelInsertSelector.InsertMaterialTypes.FirstOrDefault(t => t.MaterialSteelID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedInsertMaterialType.MaterialSteelID);

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the exception and swallows it, so any selections made before the
                    // failure stay in place.
                    applicationLogger.ErrorAsync("Error in PopulateData ", ex);
                }
                finally
                {
                    // Runs for every preset and after a failure, leaving all three flags false
                    // once the queued work finishes.
                    viewModelAnchorSelector._isHnomFromSavedFile = false;
                    Globals.Default._isSwitchedHnomFromSavedFile = false;
                    Globals.Default.IsSavedDesignLoad = false;
                }
            }));
        }

    }
}
