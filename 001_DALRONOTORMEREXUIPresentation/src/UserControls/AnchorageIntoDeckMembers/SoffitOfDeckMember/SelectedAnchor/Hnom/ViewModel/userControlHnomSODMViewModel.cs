/*
 * Keeps the list of Hnom values offered for the soffit-of-deck-member preset, and derives Hef,
 * Hmin, Cmin and Smin from whichever Hnom is chosen. Messenger handlers registered in the
 * constructor receive per-anchor property rows, store them, rebuild Hnoms from them and pick a
 * selection by restoring a saved or previous Hnom, matching a converted value, or falling back to
 * the first item. Assigning SelectedHnom then finds the row for the current anchor group, writes
 * the derived values and broadcasts them over Messenger. Each numeric setter also writes a rounded
 * display string and copies its value into the SoffitOfDeckMember business object while that
 * preset is active, so assignment order matters: the Hef setter overwrites Hmin.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.Hnom.ViewModel
{
    using Hnom = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom;
    using SoffitOfDeckMember = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;

    /// <summary>
    /// Raises PropertyChanged through its own event rather than a base-class helper, and does so
    /// from every public setter, including the derived-value setters that the SelectedHnom setter
    /// and the message handlers call in sequence.
    /// </summary>
    public class userControlHnomSODMViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        #region "Public Properties"
        /// <summary>
        /// Backing field of Hnom, which this class never reads; selection work goes through
        /// SelectedHnom and Hnoms instead.
        /// </summary>
        private double _hnom;
        private ObservableCollection<Hnom> _hnoms;
        private double _Hef, _Hmin;
        /// <summary>
        /// Display strings written by the Hef, Hmin, Cmin and Smin setters, each holding the number
        /// rounded to 2 decimals and formatted with the current culture.
        /// </summary>
        private string _HefString, _HminString, _CminString, _SminString;
        /// <summary>
        /// Nullable so that an unset Cmin or Smin differs from 0; the cast-in-place bolt handler
        /// relies on this with its ??= defaults, and sent messages turn null into 0.
        /// </summary>
        private double? _A_Cmin, _A_Smin;
        private Hnom _selectedHnom;
        /// <summary>
        /// Unit texts; each getter returns "inch" while its field is null, empty or whitespace, so
        /// clearing a unit shows "inch" again.
        /// </summary>
        private string _HnomUnit, _HefUnit, _HminUnit, _CminUnit, _SminUnit;
        public double Hnom
        {
            get { return _hnom; }
            set
            {
                // The comparison only skips the store; the notification below is raised on every
                // assignment, even with an equal value, and the other setters follow the same
                // pattern.
                if (value != _hnom)
                {
                    _hnom = value;
                }
                RaisePropertyChanged("Hnom");
            }
        }
        /// <summary>
        /// The handlers replace this collection with a new sorted instance after adding an item, so
        /// listeners learn of the re-sorted list through this notification rather than through
        /// collection-change events alone.
        /// </summary>
        public ObservableCollection<Hnom> Hnoms
        {
            get { return _hnoms; }
            set
            {
                // Compares references, so assigning a new collection with the same items still
                // stores it.
                if (value != _hnoms)
                {
                    _hnoms = value;
                }
                RaisePropertyChanged("Hnoms");
            }
        }

        /// <summary>
        /// Holds the DrillBitID of the row last chosen for the design; it is set to 0 when no row
        /// is found, and the cast-in-place bolt handler always sets it to 0.
        /// </summary>
        private int DrillBitId { get; set; }
        /// <summary>
        /// The four row collections are stored by the message handlers and read by the SelectedHnom
        /// setter, so a selection for an anchor group needs its collection delivered first; a null
        /// or empty collection makes the lookup throw, which the setter catches.
        /// </summary>
        public ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> AdditionalPropertiesOfSelectedMechanicalAnchor { get; set; }
        public ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> AdditionalPropertiesOfSelectedCastInPlaceAnchor { get; set; }
        public ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> AdditionalPropertiesOfSelectedAdhesiveAnchor { get; set; }

        public ObservableCollection<BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt> AdditionalPropertiesOfSelectedCastInPlaceBolt { get; set; }
        /// <summary>
        /// Selection to restore when a new row list arrives; it is set by the
        /// PreviousSelectedHnomForSODMFlagReceived message or from the business object's saved
        /// Hnom, and the adhesive and bolt handlers clear it after use while the mechanical and
        /// cast-in-place handlers keep it.
        /// </summary>
        public Hnom previousSelectedHnom { get; set; }
        /// <summary>
        /// Every assignment, including one with the same object, reruns the full derivation below;
        /// OnDummySelectedHNomReceived relies on this to recompute values for new rows.
        /// </summary>
        public Hnom SelectedHnom
        {
            get { return _selectedHnom; }
            set
            {
                // The whole setter is guarded so that a failed lookup, a missing row list or a
                // Messenger error is logged here instead of leaving the setter with an exception.
                try
                {
                    if (value != _selectedHnom)
                    {
                        _selectedHnom = value;
                    }
                    // Listeners are notified of the new selection before Hef, Hmin, Cmin and Smin
                    // change, so they briefly see the new Hnom with the old derived values.
                    RaisePropertyChanged("SelectedHnom");
                    // A null selection skips all derivation and messaging; only the 3D refresh at
                    // the end still runs.
                    if (value is not null)
                    {

                        // The business object keeps this selection, and the mechanical and
                        // cast-in-place handlers later read it back as the saved Hnom to restore.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                        {
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom = SelectedHnom;
                            _3DVisualModel.View.userControl3DSODM.Instance._sODMValuesTo3D.SelectedHnom = value;
                        }
                        // Read before the anchor check so the same thickness value is sent once a
                        // group branch finishes; the early returns below skip that message.
                        double baseMaterialThickness = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.BaseMaterialThickness;
                        // With no selected anchor the setter returns without deriving values,
                        // without sending the thickness message and without refreshing the 3D
                        // view.
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor == null)
                        {
                            return;
                        }
                        // AnchorGroupId 1 takes its data from the mechanical-anchor rows; its own
                        // try block swallows lookup failures without logging them.
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                        {
                            try
                            {
                                // Rows are matched on EmbedmentNominal and ordered by Hmin from
                                // largest to smallest before the list is passed on for the final
                                // choice.
                                var filteredList = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value).OrderByDescending(X => X.Hmin).ToList();
                                if (filteredList.Count == 0) // partial match
                                {
                                    // Second pass when the exact match finds nothing: both sides
                                    // are rounded to 2 decimals, so a row of 3.25 matches a
                                    // selection of 3.2500001.
                                    filteredList = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => Math.Round(t.EmbedmentNominal, 2) == Math.Round(SelectedHnom.Value, 2)).OrderByDescending(X => X.Hmin).ToList();
                                }
                                if (filteredList.Count == 0) // check if two digit match or not
                                {
                                    // Third pass at 1 decimal, so a row of 3.14 and a selection of
                                    // 3.1 both round to 3.1 and match; a looser match is tried
                                    // only after the stricter passes come back empty.
                                    filteredList = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => Math.Round(t.EmbedmentNominal, 1) == Math.Round(SelectedHnom.Value, 1)).OrderByDescending(X => X.Hmin).ToList();
                                }
                                // SoffitOfDeckMember picks one row from the filtered list, or
                                // returns null when none applies.
                                var firstModelObject = SoffitOfDeckMember.Instance.GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType(filteredList);
                                // With no row, all derived values are zeroed, completion is
                                // signalled, the 3D view is refreshed and the setter returns
                                // before the thickness message; failures in that signalling are
                                // ignored.
                                if (firstModelObject is null)
                                {
                                    // Hef goes first because its setter overwrites Hmin; the Hmin
                                    // assignment after it then sets the value that stays.
                                    Hef = 0d;
                                    Hmin = 0d;
                                    Cmin = 0d;
                                    Smin = 0d;
                                    DrillBitId = 0;
                                    try
                                    {
                                        Messenger.Default.Send(true, "CalculationsCompleted");
                                        _3DVisualModel.View.userControl3DSODM.Instance.OnVauesReceived(SODMProperties.Hmin);
                                    }
                                    catch { }
                                    return;
                                }
                                // Hef must be assigned before Hmin, because the Hef setter copies
                                // its value into Hmin: with EmbedmentEffective 2.5 and a row Hmin
                                // of 4, Hmin is 2.5 for a moment and then 4.
                                Hef = firstModelObject.EmbedmentEffective;
                                Hmin = firstModelObject.Hmin;
                                Cmin = firstModelObject.Cmin;
                                Smin = firstModelObject.SminC;
                                // Two messages follow: the whole row under "SelectedHnom", then
                                // Hef, Hmin, Cmin and Smin together, with a null Cmin or Smin sent
                                // as 0.
                                DrillBitId = firstModelObject.DrillBitID;
                                // send Emm.Nom.
                                Messenger.Default.Send(firstModelObject, "SelectedHnom");

                                // send Hef and Cmin
                                Messenger.Default.Send(new BusinessObjects.BusinessObjects.HefHminCminSmin
                                {
                                    Hef = this.Hef,
                                    Cmin = this.Cmin ?? 0,
                                    Hmin = this.Hmin,
                                    Smin = this.Smin ?? 0,
                                    DrillBitId = firstModelObject.DrillBitID
                                }, "SelectedHefHminCminSmin");
                            }

                            catch (Exception ex) { }

                        }
                        else if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                        {
                            // AnchorGroupId 2 uses the adhesive rows: Hef is the selected value
                            // itself, and the row is the one whose HoleConditionID equals the
                            // selected hole condition, or the first row when none matches.
                            this.Hef = value.Value;
                            // A null SelectedHoleCondition or an empty row list makes this lookup
                            // throw, and the outer catch logs it.
                            var prop = AdditionalPropertiesOfSelectedAdhesiveAnchor.FirstOrDefault(x => x.HoleConditionID == Convert.ToInt32(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHoleCondition.Value));
                            if (prop == null)
                            {
                                prop = AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
                            }
                            // The adhesive handler later overwrites Cmin and Smin with the first
                            // row's values and Hmin with Calc_Hmins_ADH, so these values stand
                            // only until that handler runs.
                            this.Cmin = prop.EdgeMin;
                            this.Smin = prop.SpacingMin;
                            // Hmin is the selected value plus 1.25 for a NominalDiameter up to
                            // 0.5, otherwise plus twice the drill bit diameter: 4 with diameter
                            // 0.375 gives 5.25, and 4 with diameter 0.625 and drill bit 0.75 gives
                            // 5.5.
                            this.Hmin = prop.NominalDiameter <= 0.5 ? value.Value + 1.25 : value.Value + (2 * prop.DrillBitNominalDiameter);
                            // send Emm.Nom.
                            Messenger.Default.Send(prop, "SelectedHnom");
                        }
                        else if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                        {
                            // AnchorGroupId 3 splits on AnchorFamilyID: families 20, 36, 37 and 38
                            // use the cast-in-place bolt rows, and every other family uses the
                            // cast-in-place anchor rows, the same split that the cast-in-place
                            // anchor handler applies.
                            if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 20 &&
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 36 &&
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 37 &&
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 38)
                            {
                                // Falls back to hole location 5 when no location is selected, so
                                // rows are always filtered by some location ID.
                                int holeLoacationID = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation != null ? SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value : 5;
                                // Rows must match both the location and the selected value
                                // exactly, and are ordered by Hmin from largest to smallest.
                                var filteredList = AdditionalPropertiesOfSelectedCastInPlaceAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && t.HoleLocationID == holeLoacationID).OrderByDescending(X => X.Hmin).ToList();
                                if (filteredList.Count == 0 && SelectedHnom is not null)
                                {
                                    // Unlike the mechanical passes, only the selected value is
                                    // rounded here, to 2 and then 3 decimals: a selection of
                                    // 3.1250001 against a row of 3.125 fails at 2 decimals (3.13)
                                    // and matches at 3 (3.125).
                                    filteredList = AdditionalPropertiesOfSelectedCastInPlaceAnchor.Where(t => t.HoleLocationID == holeLoacationID && t.EmbedmentNominal == Math.Round(SelectedHnom.Value, 2)).OrderByDescending(X => X.Hmin).ToList();
                                }
                                if (filteredList.Count == 0 && SelectedHnom is not null)
                                {
                                    filteredList = AdditionalPropertiesOfSelectedCastInPlaceAnchor.Where(t => t.HoleLocationID == holeLoacationID && t.EmbedmentNominal == Math.Round(SelectedHnom.Value, 3)).OrderByDescending(X => X.Hmin).ToList();
                                }

                                // Returns one row from the filtered list, or null when none
                                // applies.
                                var firstModelObject = SoffitOfDeckMember.Instance.GetAdditionalPropertyForCastInPlaceAnchorOnHoleLoacationAndBaseMaterialFormType(filteredList);

                                // Both warning messages are sent on every pass through this
                                // branch, whether or not a row is found below.
                                var userErrorMessage = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("DeckLocationErrorMessageForSODM");
                                var userErrorMessage2 = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("DeckSizeErrorMessageForSODM");
                                // Send Error Message to Error Control.
                                Utilities.SendWarningsAndErrorMessages(userErrorMessage);
                                Utilities.SendWarningsAndErrorMessages(userErrorMessage2);
                                // The design object carries a warning-type error list and is only
                                // sent when no row is found.
                                var d = new BusinessLogic.BusinessObjects.CBP.DataObjects.Design();
                                d.Errors = new List<string>();
                                d.Errorskeys = new List<string>();
                                d.ErrorMessage = new BusinessLogic.Messages.ErrorMessages();
                                d.ErrorMessage.ErrorMessageType = ErrorMessageType.Warning;
                                // With no row, the location error is sent with an empty Force and
                                // CalculationResult, and completion is signalled; the setter then
                                // returns, so Hef, Hmin, Cmin and Smin keep their previous values
                                // and the 3D view is not refreshed.
                                if (firstModelObject is null)
                                {
                                    d.Errors.Add(LocalizedTexts.LocalizedText.DeckLocationErrorMessageForSODM);
                                    d.Errorskeys.Add("DeckLocationErrorMessageForSODM");
                                    BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance.SendCalculationResult(d, new Force(d), new CalculationResult());
                                    try
                                    {
                                        Messenger.Default.Send(true, "CalculationsCompleted");

                                    }
                                    catch
                                    {
                                    }
                                    return;
                                }
                                // Same order and messages as the mechanical branch: Hef before
                                // Hmin, then the row and the combined values are sent.
                                Hef = firstModelObject.EmbedmentEffective;
                                Hmin = firstModelObject.Hmin;
                                Cmin = firstModelObject.Cmin;
                                Smin = firstModelObject.SminC;
                                DrillBitId = firstModelObject.DrillBitID;
                                // send Emm.Nom.
                                Messenger.Default.Send(firstModelObject, "SelectedHnom");

                                // send Hef and Cmin
                                Messenger.Default.Send(new BusinessObjects.BusinessObjects.HefHminCminSmin
                                {
                                    Hef = this.Hef,
                                    Cmin = this.Cmin ?? 0,
                                    Hmin = this.Hmin,
                                    Smin = this.Smin ?? 0,
                                    DrillBitId = firstModelObject.DrillBitID
                                }, "SelectedHefHminCminSmin");

                            }
                            else if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID == 20 ||
                                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID == 36 ||
                                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID == 37 ||
                                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID == 38)
                            {
                                // Only the first bolt row is used; a null or empty list throws
                                // here and the outer catch logs it.
                                double? distanceH = AdditionalPropertiesOfSelectedCastInPlaceBolt[0].DistanceH;
                                // Hef is the selected value minus DistanceH, rounded to 3
                                // decimals, with a null DistanceH taken as 0: 6 minus 0.625 gives
                                // 5.375. Hmin is set equal to Hef here until the bolt handler
                                // replaces it.
                                this.Hef = Math.Round(SelectedHnom.Value - (distanceH ?? 0), 3);
                                var prop = AdditionalPropertiesOfSelectedCastInPlaceBolt[0];
                                // A torqued anchor gets Cmin and Smin of 6 times NominalDiameter,
                                // so a diameter of 0.5 gives 3 and 3.
                                if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.IsTorquedAnchor)
                                {
                                    this.Cmin = 6 * prop.NominalDiameter;
                                    this.Smin = 6 * prop.NominalDiameter;
                                }
                                else
                                {
                                    // Otherwise Cmin is the business object's CoverEdge and Smin
                                    // is 4 times the diameter, so 0.5 gives 2.
                                    this.Cmin = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverEdge;
                                    this.Smin = 4 * prop.NominalDiameter;
                                }
                                // send Emm.Nom.
                                Messenger.Default.Send(prop, "SelectedHnom");
                            }
                        }
                        // Sent when a group branch finishes without returning, and also for any
                        // AnchorGroupId other than 1, 2 and 3.
                        Messenger.Default.Send(baseMaterialThickness.ToString(), "BaseMaterialThicknessComplete");
                    }

                    // Runs for a null selection too; it has its own guard so that a 3D failure is
                    // logged without affecting the values already set.
                    try
                    {
                        _3DVisualModel.View.userControl3DSODM.Instance.OnVauesReceived(SODMProperties.Hmin);
                    }

                    catch (Exception ex)
                    {

                        Logger.ErrorAsync("SODM - Error in SelectedHnom Property: ", ex);

                    }
                }
                catch (Exception ex)
                {

                    Logger.ErrorAsync("SODM - Error in SelectedHnom Property: ", ex);

                }
            }
        }

        public string HnomUnit
        {
            // A blank field reads as "inch", and the four other unit properties use the same
            // default.
            get { return !string.IsNullOrWhiteSpace(_HnomUnit) ? _HnomUnit : "inch"; }
            set
            {
                if (value != _HnomUnit)
                {
                    _HnomUnit = value;
                }
                RaisePropertyChanged("HnomUnit");
            }
        }
        /// <summary>
        /// Its setter chains four side effects: a notification, HefString, the business object's
        /// Hef, and a reset of Hmin and HminUnit.
        /// </summary>
        public double Hef
        {
            get { return _Hef; }
            set
            {
                if (value != _Hef)
                {
                    _Hef = value;
                }
                RaisePropertyChanged("Hef");
                // Rounded for display only, so 3.456 shows as 3.46 while Hef keeps 3.456.
                this.HefString = Math.Round(this._Hef, 2).ToString();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    // Calc_Hmins_ADH and Calc_Hmins_CIP read this business-object value, so Hef
                    // has to be assigned before either is called.
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Hef = this.Hef;
                }
                // Every Hef assignment sets Hmin to the same value and HminUnit to "inch", so any
                // Hmin that differs from Hef has to be assigned after Hef.
                Hmin = value;
                HminUnit = "inch";
            }
        }
        public string HefString
        {
            get { return _HefString; }
            set
            {
                if (value != _HefString)
                {
                    _HefString = value;
                }
                RaisePropertyChanged("HefString");
            }
        }
        public string HefUnit
        {
            get { return !string.IsNullOrWhiteSpace(_HefUnit) ? _HefUnit : "inch"; }
            set
            {
                if (value != _HefUnit)
                {
                    _HefUnit = value;
                }
                RaisePropertyChanged("HefUnit");
            }
        }
        public double Hmin
        {
            get { return _Hmin; }
            set
            {
                if (value != _Hmin)
                {
                    _Hmin = value;
                }
                RaisePropertyChanged("Hmin");
                // Display string rounded to 2 decimals; the business object below gets the
                // unrounded value.
                HminString = Math.Round(this._Hmin, 2).ToString();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    // Only the soffit preset copies values into its business object, so
                    // assignments made under another preset change this view model alone.
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Hmin = value;
                }
            }
        }
        public string HminString
        {
            get { return _HminString; }
            set
            {
                if (value != _HminString)
                {
                    _HminString = value;
                }
                RaisePropertyChanged("HminString");
            }
        }
        public string HminUnit
        {
            get { return !string.IsNullOrWhiteSpace(_HminUnit) ? _HminUnit : "inch"; }
            set
            {
                if (value != _HminUnit)
                {
                    _HminUnit = value;
                }
                RaisePropertyChanged("HminUnit");
            }
        }
        public double? Cmin
        {
            get { return _A_Cmin; }
            set
            {
                if (value != _A_Cmin)
                {
                    _A_Cmin = value;
                }
                RaisePropertyChanged("Cmin");
                // A null Cmin leaves CminString at its last text, while A_Cmin on the business
                // object is still set to null.
                if (_A_Cmin.HasValue)
                {
                    this.CminString = Math.Round(this._A_Cmin.Value, 2).ToString();
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    // The business object receives the value as it stands, null included.
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.A_Cmin = value;
                }
            }
        }
        public string CminString
        {
            get { return _CminString; }
            set
            {
                if (value != _CminString)
                {
                    _CminString = value;
                }
                RaisePropertyChanged("CminString");
            }
        }
        public string CminUnit
        {
            get { return !string.IsNullOrWhiteSpace(_CminUnit) ? _CminUnit : "inch"; }
            set
            {
                if (value != _CminUnit)
                {
                    _CminUnit = value;
                }
                RaisePropertyChanged("CminUnit");
            }
        }
        public double? Smin
        {
            get { return _A_Smin; }
            set
            {
                if (value != _A_Smin)
                {
                    _A_Smin = value;
                }
                RaisePropertyChanged("Smin");
                // As with Cmin, a null Smin keeps the old SminString while A_Smin becomes null.
                if (_A_Smin.HasValue)
                {
                    this.SminString = Math.Round(this._A_Smin.Value, 2).ToString();
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.A_Smin = value;
                }
            }
        }
        public string SminString
        {
            get { return _SminString; }
            set
            {
                if (value != _SminString)
                {
                    _SminString = value;
                }
                RaisePropertyChanged("SminString");
            }
        }
        public string SminUnit
        {
            get { return !string.IsNullOrWhiteSpace(_SminUnit) ? _SminUnit : "inch"; }
            set
            {
                if (value != _SminUnit)
                {
                    _SminUnit = value;
                }
                RaisePropertyChanged("SminUnit");
            }
        }

        private bool _embedementSelectionType;
        /// <summary>
        /// Has no equality check and always notifies; the constructor sets it to false.
        /// </summary>
        public bool EmbedementSelectiontype
        {
            get
            {
                return _embedementSelectionType;
            }

            set
            {
                _embedementSelectionType = value;
                RaisePropertyChanged("EmbedementSelectiontype");
            }

        }

        private bool _isEmbedementSelectiontypeEnabled;
        /// <summary>
        /// Starts as false from the constructor and is otherwise only changed from outside this
        /// class.
        /// </summary>
        public bool IsEmbedementSelectiontypeEnabled
        {
            get
            {
                return _isEmbedementSelectiontypeEnabled;
            }

            set
            {
                _isEmbedementSelectiontypeEnabled = value;
                RaisePropertyChanged("IsEmbedementSelectiontypeEnabled");
            }

        }
        #endregion "Public Properties"

        #region "Constructor"
        /// <summary>
        /// Each subscription is first removed under the same message name, and under the same key
        /// where one is given, before this instance registers its own handler.
        /// </summary>
        public userControlHnomSODMViewModel(IApplicationLogger logger) : base(logger)
        {
            // Mechanical rows arrive under a name ending in SODM, while the adhesive and bolt rows
            // use names without that suffix.
            Messenger.Default.Unregister("AnchorSizeAdditionalPropertiesForMechanicalAnchorsSODM");
            Messenger.Default.Register<ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>>("AnchorSizeAdditionalPropertiesForMechanicalAnchorsSODM", OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceivedSODM);
            Messenger.Default.Unregister("InsertSizeAdditionalPropertiesForAdhesiveAnchors");
            Messenger.Default.Register<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>("InsertSizeAdditionalPropertiesForAdhesiveAnchors", OnInsertSizeAdditionalPropertiesForAdhesiveAnchorsReceived);
            Messenger.Default.Unregister("InsertSizeAdditionalPropertiesForCastInPlaceBolt");
            Messenger.Default.Register<ObservableCollection<BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt>>("InsertSizeAdditionalPropertiesForCastInPlaceBolt", OnInsertSizeAdditionalPropertiesForCastInPlaceBoltReceived);
            // The cast-in-place anchor rows use a plain message name together with a SODM-specific
            // key, in both Unregister and Register.
            Messenger.Default.Unregister("AnchorSizeAdditionalPropertiesForCastInPlaceAnchors", "AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsSODM");
            Messenger.Default.Register<ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>>("AnchorSizeAdditionalPropertiesForCastInPlaceAnchors", OnAnchorSizeAdditionalPropertiesForCastInPlaceAnchorsReceived, "AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsSODM");
            Messenger.Default.Unregister("TriggerDummySelectedHNomForSelectingAdditionalProperties", "TriggerDummySelectedHNomSelectedBasematerialType");
            // The Boolean payload is ignored; the message only reruns the SelectedHnom setter.
            Messenger.Default.Register<Boolean>("TriggerDummySelectedHNomForSelectingAdditionalProperties", OnDummySelectedHNomReceived, "TriggerDummySelectedHNomSelectedBasematerialType");
            Messenger.Default.Unregister("PreviousSelectedHnomForSODMFlagReceived", "PreviousSelectedHnomForSODM");
            // Stores a Hnom that the row handlers later try to restore.
            Messenger.Default.Register<Hnom>("PreviousSelectedHnomForSODMFlagReceived", OnpreviousSelectedHnomSODM, "PreviousSelectedHnomForSODM");
            // Both embedment-selection flags start as false.
            IsEmbedementSelectiontypeEnabled = false;
            EmbedementSelectiontype = false;

        }
        #endregion "Constructor"

        #region "Private Message Actions"
        /// <summary>
        /// The payload is ignored; under the soffit preset this message forces a recomputation of
        /// the derived values.
        /// </summary>
        private void OnDummySelectedHNomReceived(Boolean obj)
        {
            if (Globals.Default.SelectedDesignPreset == Shared.DesignPresets.SoffitOfDeckMember)
            {
                // Assigning the current value to itself reruns the whole SelectedHnom setter,
                // because that setter does not return early on an equal value, so Hef, Hmin, Cmin
                // and Smin are worked out again from the row lists now stored.
                SelectedHnom = SelectedHnom;
            }
        }

        /// <summary>
        /// Handles the mechanical rows: it stores them, rebuilds Hnoms for AnchorGroupId 1, picks a
        /// selection, and finally clears the anchor-tree flags on the rows.
        /// </summary>
        private void OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceivedSODM(ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> obj)
        {
            //Check if the design preset is SODM and active or not.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
            {
                var uniqueNew = Globals.Default.IsNewDesign;
                try
                {
                    // The rows are stored before the anchor check, so a later SelectedHnom
                    // assignment can use them even when this call returns early.
                    AdditionalPropertiesOfSelectedMechanicalAnchor = obj;
                    // With no selected anchor the handler returns; the finally block then does not
                    // clear the rows' anchor-tree flags, because it needs a selected anchor.
                    if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor == null)
                    {
                        return;
                    }

                    // Rows for any other anchor group are stored but do not change Hnoms.
                    if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                    {
                        // One Hnom per distinct EmbedmentNominal, sorted ascending and named by
                        // its ToString, so rows of 3.25, 2 and 3.25 give the list 2, 3.25.
                        this.Hnoms = obj.Select(hnom => new Hnom { Name = hnom.EmbedmentNominal.ToString(), Value = hnom.EmbedmentNominal }).DistinctBy(p => p.Value).OrderBy(p => p.Value).ToObservableCollection();
                        
                        // Restores the business object's saved Hnom either when a saved-file Hnom
                        // switch happens without a main unit switch, or when ToCurrentDesignUnit
                        // is 2, a saved Hnom exists and a saved design is loading.
                        if ((Globals.Default._isSwitchedHnomFromSavedFile && Globals.Default.MainUnitSwitched == false) || // from custom to custom
                            (Globals.Default.ToCurrentDesignUnit == 2 && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject?.SelectedHnom is not null && // from imperial to metric.
                            Globals.Default.IsSavedDesignLoad))
                        {
                            this.previousSelectedHnom = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom;
                            // The saved depth is matched by value, or by an item name equal to its
                            // name. If neither matches, it is added to the list so that a
                            // saved design keeps its depth.
                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value || x.Name == previousSelectedHnom.Name);
                            
                            // The failed match has already run the setter once with null, which
                            // refreshes the 3D view, before the added item is selected and the
                            // values are derived.
                            if (SelectedHnom is null)
                            {
                                Hnoms.Add(new Hnom { Name = previousSelectedHnom.Name.ToString(), Value = previousSelectedHnom.Value });
                                Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                            }
                        }
                        else if (AdditionalPropertiesOfSelectedMechanicalAnchor != null && AdditionalPropertiesOfSelectedMechanicalAnchor.Count > 0 
                            && AdditionalPropertiesOfSelectedMechanicalAnchor[0].IsSetActiveFromAnchorTree
                            && AdditionalPropertiesOfSelectedMechanicalAnchor[0].ActiveAnchor is not null)
                        {
                            // When the first row was activated from the anchor tree, the Hnom
                            // equal to its ActiveAnchor's Embedement is chosen; with no equal
                            // value the selection becomes null, and the finally block clears the
                            // activation afterwards.
                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == AdditionalPropertiesOfSelectedMechanicalAnchor[0].ActiveAnchor.Embedement);
                        }
                        else if (Hnoms.Count > 0)
                        {
                            // With a previous selection, matching goes in steps: exact value, then
                            // the value converted as a length, then by value or name after a unit
                            // switch (adding the value when it is missing), and the first item
                            // otherwise.
                            if (this.previousSelectedHnom is not null)
                            {
                                this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                if (this.SelectedHnom is null)
                                {
                                    var conversions = new DynamicUnitsConversions();
                                    // The previous value is turned into text, converted by
                                    // Conversion3D as a Length quantity and read back as a double;
                                    // only an exact equality with a list value then counts as a
                                    // match.
                                    var previousValueTemp = Convert.ToDouble(conversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                    this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                    if (this.SelectedHnom is null)
                                    {
                                        // Adding the converted value requires both
                                        // UnitSwitchForAnchorGallery and MainUnitSwitched; without
                                        // both, the first item is chosen.
                                        if (Globals.Default.UnitSwitchForAnchorGallery && Globals.Default.MainUnitSwitched)
                                        {
                                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp || x.Name == previousValueTemp.ToString());
                                            if (SelectedHnom is null)
                                            {
                                                Hnoms.Add(new Hnom { Name = previousValueTemp.ToString(), Value = previousValueTemp });
                                                Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                                if (SelectedHnom is null)
                                                {
                                                    // Last resort when the added value still cannot be
                                                    // found by value: the first item in the sorted list.
                                                    SelectedHnom = Hnoms[0];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without a unit switch an unmatched previous value
                                            // gives way to the smallest Hnom.
                                            this.SelectedHnom = Hnoms[0];
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With nothing to restore, the smallest Hnom is chosen.
                                this.SelectedHnom = Hnoms[0];
                            }
                        }
                        else
                        {
                            // call error message because item count is zero after filtering by hole location and base material form type - in case of any unexpected case.
                            SelectedHnom = null;
                            // Reached only when no Hnom could be built; SelectedHnom has just been
                            // set to null, which only refreshes the 3D view. Hef is zeroed before
                            // Hmin, whose zeroing then sticks.
                            DrillBitId = 0;
                            Hef = 0d;
                            Hmin = 0d;
                            Cmin = 0d;
                            Smin = 0d;
                            // Sends the same two warnings, and the same location error with an
                            // empty calculation result, that the cast-in-place path of the
                            // SelectedHnom setter sends, then signals completion and ignores any
                            // failure in that signal.
                            var userErrorMessage = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("DeckLocationErrorMessageForSODM");
                            var userErrorMessage2 = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("DeckSizeErrorMessageForSODM");
                            // Send Error Message to Error Control.
                            Utilities.SendWarningsAndErrorMessages(userErrorMessage);
                            Utilities.SendWarningsAndErrorMessages(userErrorMessage2);
                            var d = new BusinessLogic.BusinessObjects.CBP.DataObjects.Design();
                            d.Errors = new List<string>();
                            d.Errorskeys = new List<string>();
                            d.ErrorMessage = new BusinessLogic.Messages.ErrorMessages();
                            d.ErrorMessage.ErrorMessageType = ErrorMessageType.Warning;
                            d.Errors.Add(LocalizedTexts.LocalizedText.DeckLocationErrorMessageForSODM);
                            d.Errorskeys.Add("DeckLocationErrorMessageForSODM");
                            BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance.SendCalculationResult(d, new Force(d), new CalculationResult());
                            try
                            {
                                Messenger.Default.Send(true, "CalculationsCompleted");

                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("SODM - Error in OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceived. ", ex);
                }
                finally
                {
                    // Runs after every outcome, including exceptions, provided both the rows and a
                    // selected anchor exist; clearing ActiveAnchor and IsSetActiveFromAnchorTree
                    // on all rows means the anchor-tree choice applies to this delivery only.
                    if (AdditionalPropertiesOfSelectedMechanicalAnchor != null && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor != null)
                    {
                        // ToList iterates over a copy, so the collection itself is not enumerated
                        // while its items change.
                        AdditionalPropertiesOfSelectedMechanicalAnchor.ToList().ForEach(x =>
                        {
                            x.ActiveAnchor = null;
                            x.IsSetActiveFromAnchorTree = false;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Handles the cast-in-place anchor rows; the whole body is guarded, so any exception,
        /// including one from a missing selected anchor, is logged.
        /// </summary>
        private void OnAnchorSizeAdditionalPropertiesForCastInPlaceAnchorsReceived(ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> obj)
        {
            try
            {
                //Check if the design preset is SODM and active or not.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    // Stored for every anchor group, so the SelectedHnom setter can find them
                    // later.
                    AdditionalPropertiesOfSelectedCastInPlaceAnchor = obj;
                    // Only non-bolt families of AnchorGroupId 3 rebuild Hnoms, the same families
                    // that the setter routes to these rows.
                    if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 3 &&
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 20 &&
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 36 &&
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 37 &&
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID != 38)
                    {
                        // Builds the list the same way as the mechanical handler: distinct
                        // EmbedmentNominal values sorted ascending.
                        this.Hnoms = obj.Select(hnom => new Hnom { Name = hnom.EmbedmentNominal.ToString(), Value = hnom.EmbedmentNominal }).DistinctBy(p => p.Value).OrderBy(p => p.Value).ToObservableCollection();
                        // The restore condition and its steps match the mechanical handler; there
                        // is no anchor-tree branch for these rows.
                        if ((Globals.Default._isSwitchedHnomFromSavedFile && Globals.Default.MainUnitSwitched == false) || // from custom to custom
                            (Globals.Default.ToCurrentDesignUnit == 2 && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject?.SelectedHnom is not null && // from imperial to metric.
                            Globals.Default.IsSavedDesignLoad)) // from imperial to metric
                        {
                            this.previousSelectedHnom = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom;
                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value || x.Name == previousSelectedHnom.Name);
                            
                            if (SelectedHnom is null)
                            {
                                Hnoms.Add(new Hnom { Name = previousSelectedHnom.Name.ToString(), Value = previousSelectedHnom.Value });
                                Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                            }
                        }
                        else if (AdditionalPropertiesOfSelectedCastInPlaceAnchor != null && AdditionalPropertiesOfSelectedCastInPlaceAnchor.Count > 0)
                        {
                            // Matching runs in the same order as for mechanical rows, with the
                            // same requirement of both unit-switch flags before a converted value
                            // is added.
                            if (this.previousSelectedHnom is not null )
                            {
                                this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                if (this.SelectedHnom is null) 
                                {
                                    var conversions = new DynamicUnitsConversions();
                                    var previousValueTemp = Convert.ToDouble(conversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                    this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                    if (this.SelectedHnom is null) 
                                    {
                                        // Both UnitSwitchForAnchorGallery and MainUnitSwitched
                                        // must be set before the converted value can be matched by
                                        // name or added to the list.
                                        if (Globals.Default.UnitSwitchForAnchorGallery && Globals.Default.MainUnitSwitched)
                                        {
                                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp || x.Name == previousValueTemp.ToString());
                                            if (SelectedHnom is null)
                                            {
                                                Hnoms.Add(new Hnom { Name = previousValueTemp.ToString(), Value = previousValueTemp });
                                                Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                                if (SelectedHnom is null)
                                                {
                                                    SelectedHnom = Hnoms[0];
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // An unmatched previous value falls back to the
                                            // smallest Hnom.
                                            this.SelectedHnom = Hnoms[0];
                                        }    
                                    }
                                }
                            }
                            else
                            {
                                // With no previous selection, the smallest Hnom is chosen.
                                this.SelectedHnom = Hnoms[0];
                            }
                        }
                        else
                        {
                            // call error message because item count is zero after filtering by hole location and base material form type - in case of any unexpected case.
                            SelectedHnom = null;
                            // An empty row list resets the values and sends the same warnings,
                            // error design and completion signal as the mechanical handler.
                            DrillBitId = 0;
                            Hef = 0d;
                            Hmin = 0d;
                            Cmin = 0d;
                            Smin = 0d;
                            var userErrorMessage = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("DeckLocationErrorMessageForSODM");
                            var userErrorMessage2 = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("DeckSizeErrorMessageForSODM");
                            // Send Error Message to Error Control.
                            Utilities.SendWarningsAndErrorMessages(userErrorMessage);
                            Utilities.SendWarningsAndErrorMessages(userErrorMessage2);
                            var d = new BusinessLogic.BusinessObjects.CBP.DataObjects.Design();
                            d.Errors = new List<string>();
                            d.Errorskeys = new List<string>();
                            d.ErrorMessage = new BusinessLogic.Messages.ErrorMessages();
                            d.ErrorMessage.ErrorMessageType = ErrorMessageType.Warning;
                            d.Errors.Add(LocalizedTexts.LocalizedText.DeckLocationErrorMessageForSODM);
                            d.Errorskeys.Add("DeckLocationErrorMessageForSODM");
                            BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance.SendCalculationResult(d, new Force(d), new CalculationResult());
                            try
                            {
                                Messenger.Default.Send(true, "CalculationsCompleted");

                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including the SelectedHnom setter's Messenger calls
                // that it does not catch itself, end here.
                Logger.ErrorAsync("SODM - Error in OnAnchorSizeAdditionalPropertiesForCastInPlaceAnchorsReceived. ", ex);
            }
        }

        /// <summary>
        /// Handles the adhesive rows: only for AnchorGroupId 2 it builds Hnoms from a range of
        /// values, selects one, then sets DrillBitId, Hmin, Cmin and Smin from the first row and
        /// broadcasts them.
        /// </summary>
        private void OnInsertSizeAdditionalPropertiesForAdhesiveAnchorsReceived(ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> obj)
        {
            try
            {
                //Check if the design preset is SODM and active or not.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    // Stored before the group check, so the setter's AnchorGroupId 2 branch can
                    // find a hole-condition row later.
                    AdditionalPropertiesOfSelectedAdhesiveAnchor = obj;
                    if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                    {
                        if (AdditionalPropertiesOfSelectedAdhesiveAnchor != null && AdditionalPropertiesOfSelectedAdhesiveAnchor.Count > 0)
                        {
                            // All values below come from the first row, whatever the number of
                            // rows.
                            var firstModelObject = AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
                            // Hnoms come from Utilities.GetRangeOfValues over the first row's
                            // HefMin and HefMax with the argument 10, not from the rows' own
                            // values; each name is the value's ToString.
                            List<double> HefList = Utilities.GetRangeOfValues(firstModelObject.HefMin, firstModelObject.HefMax, 10);
                            this.Hnoms = HefList.Select(r =>
                            {
                                var h = new Hnom();
                                var num = r;
                                h.Name = num.ToString();
                                h.Value = r;
                                return h;
                            }).ToObservableCollection();
                            // Restores the saved Hnom under the same condition as the other
                            // handlers, adding it to the generated list when it is missing.
                            if ((Globals.Default._isSwitchedHnomFromSavedFile && Globals.Default.MainUnitSwitched == false) || // from custom to custom
                                  (Globals.Default.ToCurrentDesignUnit == 2 && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject?.SelectedHnom is not null && // from imperial to metric.
                                  Globals.Default.IsSavedDesignLoad)) // from imperial to metric
                            {
                                this.previousSelectedHnom = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom;
                                this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value || x.Name == previousSelectedHnom.Name);
                                
                                if (SelectedHnom is null)
                                {
                                    Hnoms.Add(new Hnom { Name = previousSelectedHnom.Name.ToString(), Value = previousSelectedHnom.Value });
                                    Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                    this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                }
                            }
                            else if (this.previousSelectedHnom is not null) 
                            {
                                this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                if (this.SelectedHnom is null)
                                {  
                            // Converts the previous value as a Length quantity and then looks for
                            // an exact match.
                            var conversions = new DynamicUnitsConversions();
                            var previousValueTemp = Convert.ToDouble(conversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                    if (this.SelectedHnom is null)
                                    {
                                        // Unlike the mechanical and cast-in-place handlers, only
                                        // UnitSwitchForAnchorGallery is checked here before the
                                        // converted value is matched by name or added.
                                        if (Globals.Default.UnitSwitchForAnchorGallery)
                                        {
                                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp || x.Name == previousValueTemp.ToString());
                                            if (SelectedHnom is null)
                                            {
                                                Hnoms.Add(new Hnom { Name = previousValueTemp.ToString(), Value = previousValueTemp });
                                                Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                                if (SelectedHnom is null)
                                                {
                                                    SelectedHnom = Hnoms[0];
                                                    // Hef is assigned the first value directly as well,
                                                    // the same value that the setter's AnchorGroupId 2
                                                    // branch gives it.
                                                    Hef = Hnoms[0].Value;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            this.SelectedHnom = Hnoms[0];
                                            // Without a unit switch, the smallest generated value
                                            // is chosen and Hef is set to it.
                                            Hef = Hnoms[0].Value;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With nothing to restore, the smallest generated value is chosen.
                                this.SelectedHnom = Hnoms[0];
                                Hef = Hnoms[0].Value;
                            }
                            // Cleared so that a later delivery does not restore this selection
                            // unless a new message supplies one.
                            previousSelectedHnom = null;
                            // Hmin is set after Hef, because the Hef setter resets it. It is
                            // computed from the business object's Hef and from this anchor's drill
                            // bit.
                            DrillBitId = firstModelObject.DrillBitID;
                            Hmin = Calc_Hmins_ADH(firstModelObject);
                            // These replace the edge and spacing values that the setter took from
                            // the hole-condition row, so the final Cmin and Smin always come from
                            // the first row.
                            this.Cmin = firstModelObject.EdgeMin;
                            this.Smin = firstModelObject.SpacingMin;
                            // send Hef and Cmin
                            Messenger.Default.Send(new BusinessObjects.BusinessObjects.HefHminCminSmin { Hef = this.Hef, Cmin = this.Cmin ?? 0, Hmin = this.Hmin, Smin = this.Smin ?? 0, DrillBitId = firstModelObject.DrillBitID }, "SelectedHefHminCminSmin");
                        }
                        else
                        {
                            // With no rows the list and selection are cleared and Cmin and Smin
                            // become null, which leaves their display strings unchanged; Hef and
                            // Hmin keep their last values.
                            Hnoms = null;
                            SelectedHnom = null;
                            Cmin = null;
                            Smin = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("SODM - Error in OnInsertSizeAdditionalPropertiesForAdhesiveAnchorsReceived. ", ex);
            }
        }
        /// <summary>
        /// Handles the cast-in-place bolt rows for every anchor group: it generates Hnoms from the
        /// first row's range, selects one, then sets Hmin from Calc_Hmins_CIP and defaults Cmin and
        /// Smin.
        /// </summary>
        private void OnInsertSizeAdditionalPropertiesForCastInPlaceBoltReceived(ObservableCollection<BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt> obj)
        {
            //Check if the design preset is SODM and active or not.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
            {
                try
                {
                    // The rows are stored before anything else, and the setter's bolt branch reads
                    // its first row.
                    AdditionalPropertiesOfSelectedCastInPlaceBolt = obj;
                    if (AdditionalPropertiesOfSelectedCastInPlaceBolt != null && AdditionalPropertiesOfSelectedCastInPlaceBolt.Count > 0)
                    {
                        var firstModelObject = AdditionalPropertiesOfSelectedCastInPlaceBolt[0];
                        // As with the adhesive rows, Hnoms are generated from the first row's
                        // HefMin and HefMax with the argument 10.
                        List<double> HefList = Utilities.GetRangeOfValues(firstModelObject.HefMin, firstModelObject.HefMax, 10);
                        this.Hnoms = HefList.Select(r =>
                        {
                            var h = new Hnom();
                            var num = r;
                            h.Name = num.ToString();
                            h.Value = r;
                            return h;
                        }).ToObservableCollection();
                        // Restore condition and steps are the same as in the adhesive handler.
                        if ((Globals.Default._isSwitchedHnomFromSavedFile && Globals.Default.MainUnitSwitched == false) || // from custom to custom
                            (Globals.Default.ToCurrentDesignUnit == 2 && SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject?.SelectedHnom is not null && // from imperial to metric.
                            Globals.Default.IsSavedDesignLoad)) // from imperial to metric
                        {
                            this.previousSelectedHnom = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedHnom;
                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value || x.Name == previousSelectedHnom.Name);
                            
                            if (SelectedHnom is null)
                            {
                                Hnoms.Add(new Hnom { Name = previousSelectedHnom.Name.ToString(), Value = previousSelectedHnom.Value });
                                Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                            }
                        }
                        else if (this.previousSelectedHnom is not null)
                        {
                            // Same fallback order as the adhesive handler, including the check of
                            // UnitSwitchForAnchorGallery alone.
                            this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                            if (this.SelectedHnom is null)
                            {  
                              var conversions = new DynamicUnitsConversions();
                              var previousValueTemp = Convert.ToDouble(conversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                              this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                              if (this.SelectedHnom is null)
                              {
                                // Only UnitSwitchForAnchorGallery decides whether the converted
                                // value is matched by name or added.
                                if (Globals.Default.UnitSwitchForAnchorGallery)
                                {
                                    this.SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp || x.Name == previousValueTemp.ToString());
                                    if (SelectedHnom is null)
                                    {
                                        Hnoms.Add(new Hnom { Name = previousValueTemp.ToString(), Value = previousValueTemp });
                                        Hnoms = Hnoms.OrderBy(x => x.Value).ToObservableCollection();
                                        SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                        if (SelectedHnom is null)
                                        {
                                            SelectedHnom = Hnoms[0];
                                        }
                                    }
                                }
                                else
                                {
                                    this.SelectedHnom = Hnoms[0];
                                }
                              }
                            }
                        }
                        else
                        {
                            // The selection runs the setter's bolt branch, which sets Hef from
                            // DistanceH; the direct Hef assignment then sets Hef to the Hnom value
                            // itself.
                            this.SelectedHnom = Hnoms[0];
                            Hef = Hnoms[0].Value;
                        }

                        // Cleared after use, as in the adhesive handler.
                        previousSelectedHnom = null;
                        // Assigned after every selection path so it replaces the Hmin that the Hef
                        // setter copied: with a business-object Hef of 5, DistanceAH 0.5 and
                        // CoverBase 0.75, Hmin becomes 6.25.
                        Hmin = Math.Round(Calc_Hmins_CIP(firstModelObject), 2);
                        // Edge and spacing keep the diameter-based values from the SelectedHnom
                        // setter, and fall back to 3 and 4 only when it has not set them.
                        this.Cmin ??= 3;
                        this.Smin ??= 4;
                        // The bolt rows never supply a drill bit, so DrillBitId is set to 0 and
                        // the message below leaves it at its default.
                        DrillBitId = 0;
                        // send Hef and Cmin
                        Messenger.Default.Send(new BusinessObjects.BusinessObjects.HefHminCminSmin { Hef = this.Hef, Cmin = this.Cmin ?? 0, Hmin = this.Hmin, Smin = this.Smin ?? 0 }, "SelectedHefHminCminSmin");

                    }
                    else
                    {
                        // With no rows the list, selection, Cmin, Smin and DrillBitId are cleared,
                        // while Hef and Hmin keep their last values.
                        Hnoms = null;
                        SelectedHnom = null;
                        Cmin = null;
                        Smin = null;
                        DrillBitId = 0;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("SODM - Error in OnInsertSizeAdditionalPropertiesForCastInPlaceBoltReceived. ", ex);
                }
            }
        }

        /// <summary>
        /// Stores the Hnom to restore only while the soffit preset is active; other presets'
        /// messages are ignored.
        /// </summary>
        private void OnpreviousSelectedHnomSODM(Hnom obj)
        {
            if (Globals.Default.SelectedDesignPreset == Shared.DesignPresets.SoffitOfDeckMember)
            {
                this.previousSelectedHnom = obj;
            }
        }
        #endregion "Private Message Actions"

        #region Property Changed

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns 0 while the business object's Hef is 0. Otherwise it returns Hef + 1.25 for
        /// anchor diameters up to 0.5, and Hef plus twice the diameter of addProp's drill bit above
        /// that.
        /// </summary>
        private double Calc_Hmins_ADH(InsertSizeAdditionalPropertiesForAdhesiveAnchors addProp)
        {
            double result = 0;
            // The drill bit diameter is loaded before the Hef check, so the database is queried
            // even when the result stays 0.
            double NomialDiameterForDrillBit = GetNominalDiameterForDrillBit(addProp.DrillBitID);
            if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Hef != 0)
            {
                // The diameter comes from the business object's SelectedAnchorSize, whereas the
                // setter's AnchorGroupId 2 branch uses the row's NominalDiameter; this result
                // replaces the setter's Hmin.
                if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorDiameter <= 0.5)
                {
                    result = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Hef + 1.25;
                }
                else
                {
                    // With Hef 4 and a drill bit diameter of 0.75, Hmin is 4 + 1.5 = 5.5; a failed
                    // diameter load leaves it at 4.
                    result = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Hef + (2 * NomialDiameterForDrillBit);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns 0 while the business object's Hef is 0, otherwise Hef plus the row's DistanceAH
        /// plus the business object's CoverBase.
        /// </summary>
        private double Calc_Hmins_CIP(BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt addProp)
        {
            double result = 0;
            if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Hef != 0)
            {
                result = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Hef + addProp.DistanceAH + SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverBase;
            }
            return result;
        }

        /// <summary>
        /// Returns the drill bit's nominal diameter from the database, or 0 when the load throws.
        /// </summary>
        private double GetNominalDiameterForDrillBit(int drillBitId)
        {
            double nominal_Diameter = 0;
            try
            {
                nominal_Diameter = CommonDBHelper.LoadDrillBitNominalDiameterOnDrillBitId(drillBitId);
            }
            catch (Exception ex)
            {
                // The error is logged and 0 is returned, so callers get a value without the
                // exception reaching them.
                Logger.ErrorAsync("Error While loading - GetNominalDiameterForDrillBit()", ex);
            }
            return nominal_Diameter;


        }
    }
    #endregion
}
