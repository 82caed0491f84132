/*
 * Keeps the nominal embedment choice and the minimums that depend on it in step with whichever
 * anchor is picked for the slab presets. Anchor size rows arrive through the messenger, one
 * message per anchor kind. Each handler rebuilds the Hnoms list, restores an earlier pick when it
 * can, and then assigns SelectedHnom. The SelectedHnom setter finds the matching row, fills Hef,
 * Hmin, Cmin and Smin, and broadcasts both the row and the values. Anchor group 1 takes the
 * mechanical path and group 2 the adhesive path. Group 3 splits by AnchorFamilyID: families 20,
 * 36, 37 and 38 take the bolt path, and the rest take the cast-in-place anchor path.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BusinessObjects.BusinessObjects;
using BusinessObjects.Messages;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor.Hnom.ViewModel
{
    using Hnom = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom;
    using RectangularSlab = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// View model behind the nominal embedment (Hnom) picker for the rectangular slab presets.
    /// It builds the Hnom list from the anchor size data it receives, and it derives Hef, Hmin,
    /// Cmin and Smin from the selected entry. Each of these values is mirrored into the shared
    /// rectangular slab business object and sent to other views through the messenger.
    /// </summary>
    public class userControlHnomViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// The rectangular slab singleton serves the slab and the top-of-deck presets.
        /// </summary>
        private static bool IsRectangularSlabPreset => Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.TopOfDeckMember;

        /// <summary>
        /// Backing field for the Hnom property. Nothing else in this class writes it or reads it.
        /// </summary>
        private double _hnom;

        /// <summary>
        /// Current pick list bound by the view. Each handler replaces the whole collection and does
        /// not edit it in place.
        /// </summary>
        private ObservableCollection<Hnom> _hnoms;
        /// <summary>
        /// Holds the current pick. The SelectedHnom setter does its lookup only when a new value
        /// differs from this one.
        /// </summary>
        private Hnom _selectedHnom;
        /// <summary>
        /// Drill bit of the data row behind the current Hef, Hmin, Cmin and Smin. The bolt path
        /// sets it to 0 because its values come from a formula and not from a row.
        /// </summary>
        private int DrillBitId { get; set; }

        /// <summary>
        /// Pick to restore after the next list rebuild. It is filled by the
        /// "PreviousSelectedHnomForRectangularSlabFlagReceived" message, and each rebuild sets it
        /// back to null, so it is reused at most once.
        /// </summary>
        public Hnom previousSelectedHnom { get; set; }

        private string _hnomUnit;

        /// <summary>
        /// Handlers are registered before the view binds. The embedment selection type toggle
        /// starts switched off and disabled.
        /// </summary>
        public userControlHnomViewModel(IApplicationLogger logger) : base(logger)
        {
            // Re-registering here replaces any handler left by an earlier instance, so only the
            // newest view model reacts to the messages.
            RegisterMessengers();
            IsEmbedementSelectiontypeEnabled = false;
            EmbedementSelectiontype = false;

        }

        /// <summary>
        /// Each Unregister comes right before the matching Register with the same token. This keeps
        /// a new instance of this view model from adding a second handler alongside an earlier one.
        /// The messenger is shared across presets, so every handler first checks that the preset is
        /// a rectangular slab one.
        /// </summary>
        private void RegisterMessengers()
        {
            // The same pattern repeats below: each Unregister uses the same message name, and the
            // same token where there is one, as the Register that follows it.
            Shared.Utility.Messenger.Default.Unregister("AnchorSizeAdditionalPropertiesForMechanicalAnchors");
            Shared.Utility.Messenger.Default.Register<ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>>("AnchorSizeAdditionalPropertiesForMechanicalAnchors", OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceived);
            Shared.Utility.Messenger.Default.Unregister("InsertSizeAdditionalPropertiesForAdhesiveAnchors");
            Shared.Utility.Messenger.Default.Register<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>("InsertSizeAdditionalPropertiesForAdhesiveAnchors", OnInsertSizeAdditionalPropertiesForAdhesiveAnchorsReceived);
            Shared.Utility.Messenger.Default.Unregister("InsertSizeAdditionalPropertiesForCastInPlaceBolt");
            Shared.Utility.Messenger.Default.Register<ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>>("InsertSizeAdditionalPropertiesForCastInPlaceBolt", OnInsertSizeAdditionalPropertiesForCastInPlaceBoltReceived);
            Shared.Utility.Messenger.Default.Unregister("AnchorSizeAdditionalPropertiesForCastInPlaceAnchors");
            Shared.Utility.Messenger.Default.Register<ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>>("AnchorSizeAdditionalPropertiesForCastInPlaceAnchors", OnAnchorSizeAdditionalPropertiesForCastInPlaceAnchorsReceived);
            Shared.Utility.Messenger.Default.Unregister("calculatedCminSmin");
            Shared.Utility.Messenger.Default.Register<CalculatedCminSmin>("calculatedCminSmin", OnCalculatedCminSminReceived);
            // From here on the registrations carry a token, so Unregister has to name both the
            // message and the token to remove the earlier handler.
            Shared.Utility.Messenger.Default.Unregister("BaseMaterialThicknessChangedForRectangularSlabFlagReceived", "BaseMaterialThicknessChangedForRectangularSlab");
            Shared.Utility.Messenger.Default.Register<double>("BaseMaterialThicknessChangedForRectangularSlabFlagReceived", OnBaseMaterialThicknessChangeFlagReceived, "BaseMaterialThicknessChangedForRectangularSlab");
            Shared.Utility.Messenger.Default.Unregister("TorquedAnchorOrBaseConditionOrCoverBaseOrCoverEdgeChanged", "ChangesTriggeredForCastInPlaceBolts");
            Shared.Utility.Messenger.Default.Register<bool>("TorquedAnchorOrBaseConditionOrCoverBaseOrCoverEdgeChanged", OnTorquedAnchorOrBaseConditionOrCoverBaseOrCoverEdgeChanged, "ChangesTriggeredForCastInPlaceBolts");
            Shared.Utility.Messenger.Default.Unregister("AdhesiveAnchorsWithTorqueChecked", "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked");
            Shared.Utility.Messenger.Default.Register<bool>("AdhesiveAnchorsWithTorqueChecked", OnChangesTriggeredForAdhesiveAnchorsWithTorqueChecked, "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked");
            Messenger.Default.Unregister("PreviousSelectedHnomForRectangularSlabFlagReceived", "PreviousSelectedHnomForRectangularSlab");
            Messenger.Default.Register<Hnom>("PreviousSelectedHnomForRectangularSlabFlagReceived", OnpreviousSelectedHnomForRectangularSlab, "PreviousSelectedHnomForRectangularSlab");
        }

        private void OnpreviousSelectedHnomForRectangularSlab(Hnom obj)
        {
            // The value is only stored here. It is read when the next anchor size list arrives.
            if (IsRectangularSlabPreset)
            {
                previousSelectedHnom = obj;
            }
        }

        private void OnChangesTriggeredForAdhesiveAnchorsWithTorqueChecked(bool changed)
        {
            // Only Cmin depends on the torque flag for adhesive anchors, so Hef, Hmin and Smin
            // stay unchanged.
            if (IsRectangularSlabPreset && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
            {
                CalculateCminForReducedTorqueAdhesiveAnchors();
            }
        }

        private void OnBaseMaterialThicknessChangeFlagReceived(double obj)
        {
            if (IsRectangularSlabPreset)
            {
                // Only mechanical anchors (group 1) take their row from the thickness. The other
                // groups ignore this message.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId != 1)
                    return;
            }
            else
            {
                return;
            }

            // Passes the new thickness from the message and not BaseMaterialThickness from the
            // business object, so the lookup uses the value just sent.
            CalculateCminAndSminForMechanicalAnchors(obj);
        }

        /// <summary>
        /// Returns early unless the preset is a rectangular slab one and the anchor is group 3 of
        /// family 20, 36, 37 or 38. Otherwise it recomputes the bolt values from the
        /// torque and cover settings.
        /// </summary>
        private void OnTorquedAnchorOrBaseConditionOrCoverBaseOrCoverEdgeChanged(bool changed)
        {
            if (!IsRectangularSlabPreset || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId != 3
                || (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 20 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 36 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 37 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 38))
            {
                return;
            }

            // The bolt formula reads IsTorquedAnchor, CoverEdge and CoverBase, so a change to any
            // of these recomputes all four values.
            CalculateHefHminCminSminForCastInPlaceBolts();
        }

        private void OnCalculatedCminSminReceived(CalculatedCminSmin obj)
        {
            if (IsRectangularSlabPreset)
            {
                // A value calculated elsewhere overrides the one taken from the data row. Through
                // the setters it also reaches A_Cmin and A_Smin on the business object.
                Cmin = obj.Cmin;
                Smin = obj.Smin;
            }
        }

        private void OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceived(ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> obj)
        {
            if (IsRectangularSlabPreset)
            {
                try
                {
                    // The rows are stored before the group check. This way a later SelectedHnom
                    // change or thickness message can find them even if this message arrives
                    // before group 1 is selected.
                    AdditionalPropertiesOfSelectedMechanicalAnchor = obj;
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                    {
                        // Each nominal embedment appears once, in ascending order. DistinctBy
                        // keeps the first row for each value, so each entry carries that row's
                        // MaterialGrade. For example, rows (3, A), (3, B) and (4, A) give the
                        // entries 3/A and 4/A.
                        Hnoms = new List<Hnom>(obj.Select(hnom => new Hnom { Name = hnom.EmbedmentNominal.ToString(), Value = hnom.EmbedmentNominal, MaterialGrade = hnom.MaterialGrade }).DistinctBy(p=> p.Value).OrderBy(p => p.Value)).ToObservableCollection();
                        // A pick made in the anchor tree takes priority. Only the first row's flag
                        // and ActiveAnchor are read.
                        if (AdditionalPropertiesOfSelectedMechanicalAnchor != null && AdditionalPropertiesOfSelectedMechanicalAnchor.Count > 0 && AdditionalPropertiesOfSelectedMechanicalAnchor[0].IsSetActiveFromAnchorTree)
                        {
                            // FirstOrDefault gives null when no entry matches the tree anchor's
                            // embedment. The fallback to Hnoms[0] below is not reached on this
                            // path.
                            SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == AdditionalPropertiesOfSelectedMechanicalAnchor[0].ActiveAnchor.Embedement);
                        }
                        else
                        {
                            if (previousSelectedHnom is not null)
                            {
                                // The earlier value is restored only when it also has the grade of
                                // the selected material. Otherwise the first entry of that grade
                                // is used instead.
                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value && x.MaterialGrade == RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialGrade);
                                if (SelectedHnom is null)
                                {
                                    SelectedHnom = Hnoms.FirstOrDefault(x => x.MaterialGrade == RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialGrade);
                                }
                            }
                            else//select first hnom if previous selectedhnom is null
                            {
                                SelectedHnom = Hnoms.FirstOrDefault(x => x.MaterialGrade == RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialGrade);
                            }
                            if (SelectedHnom is null)
                            {
                                // With an empty row list this index throws. The catch below logs
                                // the error, and the finally block still runs.
                                SelectedHnom = Hnoms[0];
                            }
                            // The earlier pick is consumed here, so a later message starts from
                            // the material grade again.
                            previousSelectedHnom = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceived. ", ex);
                }
                finally
                {
                    // Clears the anchor-tree marker on every row, whether or not an exception
                    // occurred. This way the tree pick is applied to this message only, and a
                    // later thickness or Hnom change falls back to the normal lookup.
                    AdditionalPropertiesOfSelectedMechanicalAnchor?.ToList().ForEach(x => { x.ActiveAnchor = null; x.IsSetActiveFromAnchorTree = false; });
                }
            }
        }

        private void OnAnchorSizeAdditionalPropertiesForCastInPlaceAnchorsReceived(ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> obj)
        {
            if (IsRectangularSlabPreset)
            {
                // The rows are stored for the SelectedHnom setter, which runs the cast-in-place
                // lookup on them.
                AdditionalPropertiesOfSelectedCastInPlaceAnchor = obj;
                if (AdditionalPropertiesOfSelectedCastInPlaceAnchor != null && AdditionalPropertiesOfSelectedCastInPlaceAnchor.Count > 0)

                {
                    // Only group 3 anchors outside families 20, 36, 37 and 38 use this table. The
                    // bolt families get their list from
                    // OnInsertSizeAdditionalPropertiesForCastInPlaceBoltReceived.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 20 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 36 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 37 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 38)
                    {
                        // These rows have no material grade, so the list holds the distinct
                        // nominal embedments only, in ascending order.
                        Hnoms = new List<Hnom>(obj.Select(hnom => new Hnom { Name = hnom.EmbedmentNominal.ToString(), Value = hnom.EmbedmentNominal }).DistinctBy(p=> p.Value).OrderBy(p => p.Value)).ToObservableCollection();
                        if (previousSelectedHnom is not null)
                        {
                            // When the anchor was set from the anchor tree, the earlier value is
                            // not looked up. SelectedHnom keeps its current object, and it is
                            // replaced by Hnoms[0] only if that object is null.
                            if (!RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree)
                            {
                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                            }
                            if (SelectedHnom is null)
                            {
                                SelectedHnom = Hnoms[0];
                            }
                        }
                        else
                        {
                            SelectedHnom = Hnoms[0];
                        }
                        // Cleared on every path through this branch, so the stored pick is reused
                        // at most once.
                        previousSelectedHnom = null;
                    }
                }
            }
        }

        /// <summary>
        /// For adhesive anchors the list is a range of Hef values from the first row's HefMin to
        /// HefMax, not a set of table rows. Hmin, Cmin and Smin are then taken from the row for the
        /// selected hole condition, or from the first row when there is none.
        /// </summary>
        private void OnInsertSizeAdditionalPropertiesForAdhesiveAnchorsReceived(ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> obj)
        {
            if (IsRectangularSlabPreset)
            {
                // Stored for the SelectedHnom setter and for
                // CalculateCminForReducedTorqueAdhesiveAnchors, both of which read these rows
                // later.
                AdditionalPropertiesOfSelectedAdhesiveAnchor = obj;
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                {
                    if (AdditionalPropertiesOfSelectedAdhesiveAnchor != null && AdditionalPropertiesOfSelectedAdhesiveAnchor.Count > 0)
                    {
                        // The Hef range comes from the first row only, so all hole conditions
                        // share one list.
                        var res = AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
                        List<double> lstHefs = Shared.Utilities.GetRangeOfValues(res.HefMin, res.HefMax, 10);
                        Hnoms = new ObservableCollection<Hnom>(lstHefs.Select(r => new Hnom { Name = r.ToString(), Value = r }));
                        if (previousSelectedHnom is not null)
                        {
                            // When the earlier value is found, the SelectedHnom setter sets Hef,
                            // but only if that object differs from the current one.
                            SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                            if (SelectedHnom is null)
                            {
                                // Hef is set right after this assignment, so it holds the first
                                // entry even when the setter made no change.
                                SelectedHnom = Hnoms[0];
                                Hef = Hnoms[0].Value;
                            }
                        }
                        else
                        {
                            //Select the first element in the Hnom list if the previously selected Hnom
                            //is null or if the previously selected Hnom is not contained in the current list of Hnoms
                            SelectedHnom = Hnoms[0];
                            Hef = Hnoms[0].Value;
                        }
                        previousSelectedHnom = null;
                        // Hmin has to be computed after Hef is set, because the Hef setter also
                        // overwrites Hmin with the Hef value.
                        res = AdhesiveRowForSelectedHoleCondition();
                        // The hole-condition row supplies the drill bit, and the anchor diameter
                        // comes from the selected size on the business object.
                        Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH(res.DrillBitID, Hef, RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter);
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsReducedTorque)
                        {
                            // Reduced torque picks EdgeMinReduced and normal torque picks EdgeMin.
                            // Smin does not depend on torque.
                            Cmin = res.EdgeMinReduced;
                        }
                        else
                        {
                            Cmin = res.EdgeMin;
                        }
                        Smin = res.SpacingMin;
                        DrillBitId = res.DrillBitID;
                        // A null Cmin or Smin is sent as 0, because HefHminCminSmin receives them
                        // through "?? default".
                        Shared.Utility.Messenger.Default.Send(new HefHminCminSmin { Hef = Hef, Cmin = Cmin ?? default, Hmin = Hmin, Smin = Smin ?? default, DrillBitId = res.DrillBitID }, "SelectedHefHminCminSmin");
                    }
                    else
                    {
                        // An empty or missing row list clears the picker and the edge and spacing
                        // values. Setting SelectedHnom to null also writes null into the business
                        // object, and the null value skips the lookup in the setter.
                        Hnoms = null;
                        SelectedHnom = null;
                        Cmin = null;
                        Smin = null;
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the adhesive row for the selected hole condition and falls back to the first
        /// row.
        /// </summary>
        private InsertSizeAdditionalPropertiesForAdhesiveAnchors AdhesiveRowForSelectedHoleCondition()
        {
            // For example, with rows for hole conditions 1 and 2, a selected value of 2 gives the
            // second row, and a selected value of 3 gives the first row. Callers have to make sure
            // the list is not empty, because the fallback reads index 0.
            return AdditionalPropertiesOfSelectedAdhesiveAnchor.FirstOrDefault(x => x.HoleConditionID == Convert.ToInt32(RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value)) ?? AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
        }

        private void OnInsertSizeAdditionalPropertiesForCastInPlaceBoltReceived(ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt> obj)
        {
            if (IsRectangularSlabPreset)
            {
                try
                {
                    // Unlike the other handlers, this one rebuilds the list without checking the
                    // anchor group.
                    AdditionalPropertiesOfSelectedCastInPlaceBolt = obj;
                    if (AdditionalPropertiesOfSelectedCastInPlaceBolt != null && AdditionalPropertiesOfSelectedCastInPlaceBolt.Count > 0)
                    {
                        var res = AdditionalPropertiesOfSelectedCastInPlaceBolt[0];
                        // The first row's HefMin and HefMax define the whole list of choices.
                        List<double> lstHefs = Shared.Utilities.GetRangeOfValues(res.HefMin, res.HefMax, 10);
                        Hnoms = new ObservableCollection<Hnom>(lstHefs.Select(r => new Hnom { Name = r.ToString(), Value = r }));
                        if (previousSelectedHnom is not null)
                        {
                            // Same rule as the cast-in-place anchor list: after a pick from the
                            // anchor tree, the earlier value is not restored.
                            if (!RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree)
                            {
                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                            }
                            if (SelectedHnom is null)
                            {
                                SelectedHnom = Hnoms[0];
                            }
                        }
                        else
                        {
                            //Select the first element in the Hnom list if the previously selected Hnom
                            //is null or if the previously selected Hnom is not contained in the current list of Hnoms
                            SelectedHnom = Hnoms[0];
                        }
                        previousSelectedHnom = null;
                        // Bolt values come from the formula in
                        // CalculateHefHminCminSminForCastInPlaceBolts and not from a drill-bit
                        // row, so no drill bit is recorded.
                        DrillBitId = 0;
                        // Sends the values already in the properties, which the SelectedHnom
                        // setter has just computed if the pick changed. If the pick did not
                        // change, the earlier values are sent. DrillBitId is not set in this
                        // message.
                        Shared.Utility.Messenger.Default.Send<HefHminCminSmin>(new HefHminCminSmin { Hef = Hef, Cmin = Cmin ?? default, Hmin = Hmin, Smin = Smin ?? default }, "SelectedHefHminCminSmin");
                    }
                    else
                    {
                        Hnoms = null;
                        SelectedHnom = null;
                        Cmin = null;
                        Smin = null;
                        DrillBitId = 0;
                    }
                }
                catch (Exception ex)
                {
                    // Errors while building the list are shown to the user in a message box and
                    // are not logged.
                    MessageBox.WPFMessageBox.Show(ex.Message);
                }
            }
        }

        private void OnSelectedLoadReceived(LoadStateRectangularSlab obj)
        {
            if (obj.SelectedLoadState.Value == 2 || obj.SelectedLoadState.Value == 4 || obj.SelectedLoadState.Value == 6 || obj.SelectedLoadState.Value == 8)
            {
                SelectedHnom = Hnoms.FirstOrDefault(t => t.Value == 2.5);
                if (SelectedHnom is null)
                {
                    SelectedHnom = Hnoms.FirstOrDefault();
                }
            }
            else
            {
                SelectedHnom = Hnoms.FirstOrDefault();
            }
        }

        public ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> AdditionalPropertiesOfSelectedMechanicalAnchor { get; set; }
        public ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> AdditionalPropertiesOfSelectedCastInPlaceAnchor { get; set; }
        public ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> AdditionalPropertiesOfSelectedAdhesiveAnchor { get; set; }
        public ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt> AdditionalPropertiesOfSelectedCastInPlaceBolt { get; set; }

        /// <summary>
        /// The setter raises PropertyChanged even when the value is unchanged.
        /// </summary>
        public double Hnom
        {
            get => _hnom;
            set
            {
                if (value != this._hnom)
                {
                    _hnom = value;
                }
                RaisePropertyChanged(nameof(Hnom));
            }
        }

        /// <summary>
        /// The view is notified even when the same collection is assigned again, so the binding
        /// refreshes.
        /// </summary>
        public ObservableCollection<Hnom> Hnoms
        {
            get => _hnoms;
            set
            {
                if (value != this._hnoms)
                {
                    _hnoms = value;
                }
                RaisePropertyChanged(nameof(Hnoms));
            }
        }

        /// <summary>
        /// This setter is where the values are calculated: every handler above ends by assigning
        /// it.
        /// </summary>
        public Hnom SelectedHnom
        {
            get => this._selectedHnom;
            set
            {
                // All of the work below runs only when the value differs from the stored one, so
                // assigning the same object again sends nothing.
                if (value != this._selectedHnom)
                {
                    this._selectedHnom = value;
                    RaisePropertyChanged(nameof(SelectedHnom));
                    if (IsRectangularSlabPreset)
                    {
                        // Writes the raw pick, null included, into the shared business object
                        // before any lookup runs.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom = SelectedHnom;
                    }
                    if (value != null)
                    {
                        // The 3D model gets the pick only once the business object reports that
                        // data population is complete and that it can calculate.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate && RectangularSlab.Instance._rectangularSlabBusinessObject.IsDataPopulationComplete)
                        {
                            CBP_Layout.Instance._valuesTo3D.SelectedHnom = value;
                        }

                        // Thickness, short term and long term are read before the branch, so the
                        // messages at the end carry the values from before this pick.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject != null)
                        {
                            // The anchors sit in the slab, so the member thickness is the base
                            // material thickness.
                            double thickness = RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness;
                            string shortTerm = RectangularSlab.Instance._rectangularSlabBusinessObject.ShortTerm;
                            string longTerm = RectangularSlab.Instance._rectangularSlabBusinessObject.LongTerm;
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null)
                            {
                                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                                {
                                    // The mechanical lookup depends on the thickness, so it uses
                                    // the current base material thickness here.
                                    CalculateCminAndSminForMechanicalAnchors(thickness);
                                }
                                else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                                {
                                    // Hef equals the picked value for adhesive anchors, and the
                                    // row only supplies the minimums and the drill bit.
                                    Hef = value.Value;
                                    if (AdditionalPropertiesOfSelectedAdhesiveAnchor == null)
                                    {
                                        // With no adhesive rows the method returns before the
                                        // "ShortTermComplete", "LongTermComplete",
                                        // "BaseMaterialThicknessComplete" and
                                        // "StandoffDistanceComplete" messages are sent.
                                        return;
                                    }
                                    InsertSizeAdditionalPropertiesForAdhesiveAnchors res = AdhesiveRowForSelectedHoleCondition();
                                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsReducedTorque)
                                    {
                                        Cmin = res.EdgeMinReduced;
                                    }
                                    else
                                    {
                                        Cmin = res.EdgeMin;
                                    }
                                    Smin = res.SpacingMin;
                                    // Computed after Hef, because the Hef setter overwrites Hmin.
                                    Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH(res.DrillBitID, Hef, RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter);
                                    DrillBitId = res.DrillBitID;
                                    // Only the row is sent here. The combined HefHminCminSmin
                                    // message for adhesive anchors is sent by the list handler.
                                    Shared.Utility.Messenger.Default.Send(res, "SelectedHnom");
                                }
                                else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 20 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 36 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 37 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 38)
                                {
                                    // The row lookup order for cast-in-place anchors is: first the
                                    // exact Hmin equal to thickness, then the largest Hmin below
                                    // it, then the smallest Hmin above it, then any row with the
                                    // selected Hnom. For example, with thickness 3.437 and rows of
                                    // Hmin 3.437 and 4, the 3.437 row wins.
                                    AnchorSizeAdditionalPropertiesForCastInPlaceAnchors res = AdditionalPropertiesOfSelectedCastInPlaceAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && t.Hmin == thickness).OrderByDescending(X => X.Hmin).FirstOrDefault();//Get the exact match for selected hnom and hmin. If the selected hnom is 3 and base material thickness is 3.437 then select nominal embedment of 3 and Hmin as 3.437
                                    // Second step: the largest Hmin below the thickness. For
                                    // example, with thickness 5 and rows of Hmin 4.5 and 6, the
                                    // 4.5 row is used.
                                    if (res == null)
                                    {
                                        res = AdditionalPropertiesOfSelectedCastInPlaceAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && t.Hmin < thickness).OrderByDescending(X => X.Hmin).FirstOrDefault();//If the selected hnom is 2 and base material thickness is 3 select nominal embedment of 2 and hmin of 2.727 as that is higher plate thickness
                                    }
                                    // Third step: the smallest Hmin above the thickness. For
                                    // example, with thickness 3 and rows of Hmin 4 and 6, the 4
                                    // row is used.
                                    if (res == null)
                                    {
                                        res = AdditionalPropertiesOfSelectedCastInPlaceAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && t.Hmin > thickness).OrderBy(X => X.Hmin).FirstOrDefault();
                                    }
                                    if (res == null)
                                    {
                                        res = AdditionalPropertiesOfSelectedCastInPlaceAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value);
                                    }
                                    // Hef comes first because its setter overwrites Hmin. The next
                                    // line then restores Hmin from the row.
                                    Hef = res.EmbedmentEffective;
                                    Hmin = res.Hmin;
                                    Cmin = res.Cmin;
                                    Smin = res.SminC;
                                    DrillBitId = res.DrillBitID;
                                    Shared.Utility.Messenger.Default.Send(res, "SelectedHnom");
                                    Shared.Utility.Messenger.Default.Send(new HefHminCminSmin { Hef = Hef, Cmin = Cmin ?? default, Hmin = Hmin, Smin = Smin ?? default, DrillBitId = res.DrillBitID }, "SelectedHefHminCminSmin");
                                }
                                else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                                {
                                    // Always true at this point, because the earlier branch
                                    // already took every other group 3 family.
                                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 20 || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 36 || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 37 || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 38)
                                    {
                                        // Computes the values from the formula, and then sends the
                                        // first bolt row, which is the row that supplied the
                                        // formula's inputs.
                                        CalculateHefHminCminSminForCastInPlaceBolts();
                                        InsertSizeAdditionalPropertiesForCastInPlaceBolt res = AdditionalPropertiesOfSelectedCastInPlaceBolt[0];
                                        Shared.Utility.Messenger.Default.Send(res, "SelectedHnom");
                                    }
                                }
                            }
                            // These four messages go out after every completed pick, so the
                            // listening views recheck their inputs against the new embedment.
                            Shared.Utility.Messenger.Default.Send(shortTerm, "ShortTermComplete");
                            Shared.Utility.Messenger.Default.Send(longTerm, "LongTermComplete");
                            Shared.Utility.Messenger.Default.Send(thickness.ToString(), "BaseMaterialThicknessComplete");
                            // The standoff is checked against the anchor's standoff and clamping permissions, so it is sent again for the new pick.
                            Shared.Utility.Messenger.Default.Send(CBP_Layout.Instance._valuesTo3D.StandoffDistance.ToString(), "StandoffDistanceComplete");
                        }
                    }
                }
            }
        }

        private void CalculateHefHminCminSminForCastInPlaceBolts()
        {
            if (AdditionalPropertiesOfSelectedCastInPlaceBolt != null && AdditionalPropertiesOfSelectedCastInPlaceBolt.Count > 0 && SelectedHnom != null)
            {
                // DistanceH is subtracted from the picked value. A null DistanceH counts as 0. For
                // example, Hnom 6 with DistanceH 0.5 gives an Hef of 5.5.
                Hef = Math.Round((SelectedHnom.Value) - ((double?)AdditionalPropertiesOfSelectedCastInPlaceBolt[0].DistanceH ?? 0), 3);
                var CIPValues = AdditionalPropertiesOfSelectedCastInPlaceBolt[0];
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsTorquedAnchor)
                {
                    // A torqued anchor gets 6 times the nominal diameter for both values. For
                    // example, a diameter of 0.75 gives 4.5.
                    Cmin = 6 * CIPValues.NominalDiameter;
                    Smin = 6 * CIPValues.NominalDiameter;
                }
                else
                {
                    // An untorqued anchor gets the edge cover plus half of DistanceC, and a
                    // spacing of 4 diameters. For example, cover 1.5, DistanceC 1 and diameter
                    // 0.75 give a Cmin of 2 and an Smin of 3.
                    Cmin = RectangularSlab.Instance._rectangularSlabBusinessObject.CoverEdge + (0.5 * CIPValues.DistanceC);
                    Smin = 4 * CIPValues.NominalDiameter;
                }
                // Set last, because the Hef setter above overwrote Hmin. For example, Hnom 6 with
                // CoverBase 0.75 gives 6.75.
                Hmin = Math.Round(Calc_Hmins_CIP(), 2);
            }
        }
        private void CalculateCminForReducedTorqueAdhesiveAnchors()
        {
            if (AdditionalPropertiesOfSelectedAdhesiveAnchor != null)
            {
                // Reads the first row, not the row for the selected hole condition. Only Cmin is
                // updated.
                InsertSizeAdditionalPropertiesForAdhesiveAnchors res = AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsReducedTorque)
                {
                    Cmin = res.EdgeMinReduced;
                }
                else
                {
                    Cmin = res.EdgeMin;
                }
            }
        }

        private void CalculateCminAndSminForMechanicalAnchors(double baseMaterialThickness)
        {
            try
            {
                // The first step needs an Hmin exactly equal to the thickness, compared as
                // doubles. Every step returns null when the row list or the pick is missing.
                AnchorSizeAdditionalPropertiesForMechanicalAnchors res = AdditionalPropertiesOfSelectedMechanicalAnchor != null && SelectedHnom is not null ? AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness == t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault() : null;
                if (res == null)
                {
                    // Second step: the largest Hmin below the thickness. Third step: the smallest
                    // Hmin above it. Last step: any row with the picked embedment.
                    res = AdditionalPropertiesOfSelectedMechanicalAnchor != null && SelectedHnom is not null ? AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness > t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault() : null;
                }
                if (res == null)
                {
                    res = AdditionalPropertiesOfSelectedMechanicalAnchor != null && SelectedHnom is not null ? AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault() : null;
                }
                if (res == null)
                {
                    res = AdditionalPropertiesOfSelectedMechanicalAnchor != null && SelectedHnom is not null ? AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value) : null;
                }

                if (res is null)
                {
                    // No matching row leaves the earlier Hef, Hmin, Cmin and Smin in place and
                    // sends nothing.
                    return;
                }

                // Hef is set before Hmin because the Hef setter overwrites Hmin.
                Hef = res.EmbedmentEffective;
                Hmin = res.Hmin;
                // A zero CminS or Smin means the row has no alternative pair, so the plain Cmin
                // and SminC are used.
                if (res.CminS == 0 || res.Smin == 0)
                {
                    Cmin = res.Cmin;
                    Smin = res.SminC;
                }
                else
                {
                    //Auto-Updates Cmin and Smin to the least values present.
                    try
                    {
                        // Each value takes the smaller of its two entries. For example, Cmin 4
                        // with CminS 3 gives 3, and Smin 5 with SminC 6 gives 5.
                        Cmin = Math.Min(res.Cmin, res.CminS);
                        Smin = Math.Min(res.Smin, res.SminC);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in CalculateCminAndSminForMechanicalAnchors():", ex);
                    }
                }
                DrillBitId = res.DrillBitID;
                // Sends the chosen row first, then the combined values. A null Cmin or Smin is
                // sent as 0.
                Shared.Utility.Messenger.Default.Send(res, "SelectedHnom");
                Shared.Utility.Messenger.Default.Send(new HefHminCminSmin { Hef = Hef, Cmin = Cmin ?? default, Hmin = Hmin, Smin = Smin ?? default, DrillBitId = res.DrillBitID }, "SelectedHefHminCminSmin");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in CalculateCminAndSminForMechanicalAnchors():", ex);
            }
        }

        public string HnomUnit
        {
            // A blank unit shows as "inch". The other unit properties below follow the same rule.
            get => String.IsNullOrWhiteSpace(_hnomUnit) ? "inch" : _hnomUnit;

            set
            {
                if (value != this._hnomUnit)
                {
                    _hnomUnit = value;
                }
                RaisePropertyChanged(nameof(HnomUnit));
            }
        }

        private double _hef;

        /// <summary>
        /// Setting Hef also sets Hmin to the same value, so any code that sets both has to set Hmin
        /// after Hef.
        /// </summary>
        public double Hef
        {
            get => _hef;
            set
            {
                if (value != this._hef)
                {
                    _hef = value;
                }
                RaisePropertyChanged(nameof(Hef));
                if (IsRectangularSlabPreset)
                {
                    // Mirrors the value into the business object only for the slab presets. The
                    // same holds for Hmin, Cmin and Smin.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.Hef = value;
                }
                // Hmin is reset to Hef and its unit to "inch" here. The callers then overwrite
                // Hmin with the real minimum.
                Hmin = value;
                HminUnit = "inch";
            }
        }

        private string _hefUnit;

        public string HefUnit
        {
            get => String.IsNullOrWhiteSpace(_hefUnit) ? "inch" : _hefUnit;

            set
            {
                if (value != this._hefUnit)
                {
                    _hefUnit = value;
                }
                RaisePropertyChanged(nameof(HefUnit));
            }
        }

        private double _hmin;

        public double Hmin
        {
            get => _hmin;
            set
            {
                if (value != this._hmin)
                {
                    _hmin = value;
                }
                RaisePropertyChanged(nameof(Hmin));
                if (IsRectangularSlabPreset)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.Hmin = value;
                }
            }
        }

        private string _hminUnit;

        public string HminUnit
        {
            get => String.IsNullOrWhiteSpace(_hminUnit) ? "inch" : _hminUnit;

            set
            {
                if (value != this._hminUnit)
                {
                    _hminUnit = value;
                }
                RaisePropertyChanged(nameof(HminUnit));
            }
        }

        private double? _cmin;

        public double? Cmin
        {
            get => _cmin;
            set
            {
                if (value != this._cmin)
                {
                    _cmin = value;
                }
                RaisePropertyChanged(nameof(Cmin));
                if (IsRectangularSlabPreset)
                {
                    // The business object stores this value under A_Cmin, and Smin goes to A_Smin.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.A_Cmin = value;
                }
            }
        }

        private string _cminUnit;

        public string CminUnit
        {
            get => String.IsNullOrWhiteSpace(_cminUnit) ? "inch" : _cminUnit;

            set
            {
                if (value != this._cminUnit)
                {
                    _cminUnit = value;
                }
                RaisePropertyChanged(nameof(CminUnit));
            }
        }

        private double? _smin;

        public double? Smin
        {
            get => _smin;
            set
            {
                if (value != this._smin)
                {
                    _smin = value;
                }
                RaisePropertyChanged(nameof(Smin));
                if (IsRectangularSlabPreset)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.A_Smin = value;
                }
            }
        }

        private string _sminUnit;

        public string SminUnit
        {
            get => String.IsNullOrWhiteSpace(_sminUnit) ? "inch" : _sminUnit;

            set
            {
                if (value != this._sminUnit)
                {
                    _sminUnit = value;
                }
                RaisePropertyChanged(nameof(SminUnit));
            }
        }
        private bool _embedementSelectionType;

        public bool EmbedementSelectiontype
        {
            get { return _embedementSelectionType; }
            set
            {
                _embedementSelectionType = value;
                RaisePropertyChanged(nameof(EmbedementSelectiontype));
            }
        }

        private bool _isEmbedementSelectiontypeEnabled;

        public bool IsEmbedementSelectiontypeEnabled
        {
            get { return _isEmbedementSelectiontypeEnabled; }
            set
            {
                _isEmbedementSelectiontypeEnabled = value;
                RaisePropertyChanged(nameof(IsEmbedementSelectiontypeEnabled));
            }
        }
        private double Calc_Hmins_CIP(InsertSizeAdditionalPropertiesForCastInPlaceBolt addProp)
        {
            double hmin = 0;
            if (RectangularSlab.Instance._rectangularSlabBusinessObject.Hef != 0)
                hmin = (SelectedHnom.Value) + RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase;
            return hmin;
        }
        private double Calc_Hmins_CIP()
        {
            // The minimum thickness is the picked embedment plus the base cover. SelectedHnom has
            // to be set before this is called.
            return (SelectedHnom.Value) + RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase;
        }

        private double GetNominalDiameterForDrillBit(int drillBitId)
        {
            double drillBitNominalDiameter = 0;
            try
            {
                drillBitNominalDiameter = DataAccess.Helper.CommonDBHelper.LoadDrillBitNominalDiameterOnDrillBitId(drillBitId);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - GetNominalDiameterForDrillBit()", ex);
            }
            return drillBitNominalDiameter;
        }

        #region INPC
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised synchronously, and only when there are subscribers.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
