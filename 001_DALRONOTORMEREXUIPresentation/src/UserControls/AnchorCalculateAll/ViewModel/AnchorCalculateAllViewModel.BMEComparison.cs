/*
 * Builds one comparison row and one report data object for each anchor in SelectedAnchorsLst, so
 * that several anchors can be set side by side against the design held in BaseMounted.Instance.
 * For each anchor the method clones the shared base-mounted object and builds a CalculationSetup
 * from it. It runs ComputeAll.Calculate, collects warnings, and fills an AnchorCompareResultObject
 * with design, embedment, minimum-distance, utilization, approval and capacity values. The
 * mechanical, adhesive and cast-in-place branches follow the same order: calculate, fill the row,
 * hand the clone to listBME on the UI thread, add report warnings, then read the governing graph
 * points. An anchor whose group matches none of the three branches still adds an empty row. A
 * failure on one anchor is logged and shown, and the loop moves on to the next one, but an
 * adhesive anchor without a hole-condition match stops the loop.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.CodeParser;
using DevExpress.DataAccess.Native;
using DevExpress.Drawing.Internal.Fonts;
using DevExpress.Internal.WinApi.Windows.UI.Notifications;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Printing.Core.PdfExport.Metafile;
using DevExpress.Utils.Extensions;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;
using System.Xml.Linq;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Results = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.CalculationResult;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {



        /// <summary>
        /// Builds the anchor comparison data for report generation
        /// </summary>
        public async void GeneratePDFforAnchorComparison(ProgressControl progressControl)
        {
            // The progress text and grid are changed through progressControl.Dispatcher.Invoke so
            // the update runs on the control's own thread, whichever thread calls this method.
            // Invoke blocks until that update has run.
            progressControl.Dispatcher.Invoke(() => progressControl.txtmessage.Text = LocalizedText.CompareAnchorReportProgress);
            // This outer try only catches what escapes the per-anchor handler, for example a null
            // SelectedAnchorsLst. Its catch is the only place in this method that collapses the
            // progress grid again.
            try
            {
                progressControl.Dispatcher.Invoke(() => progressControl.gridProgress.Visibility = Visibility.Visible);

                // Anchors are handled in list order, so listBME and AnchorCompareResultObj get
                // their entries in SelectedAnchorsLst order. An anchor that throws after its
                // listBME add but before its row add leaves the two lists with different lengths.
                for (int i = 0; i < SelectedAnchorsLst.Count; i++)
                {
                    // Per-anchor try: an exception anywhere in one anchor's work is logged with
                    // that anchor's family name and shown in a message box, and then the loop
                    // continues with the next index.
                    try
                    {
                        // Reset for every anchor. It is set only when the fresh setup's warning
                        // list differs from the open design's list and the anchor equals the one
                        // currently selected in the open design.
                        bool reuseExistingWarnings = false;
                        // A new row is made for each anchor. If AnchorGroupId is not mechanical,
                        // adhesive or cast-in-place, no branch runs and this empty row is still
                        // added at the end of the iteration.
                        AnchorCompareResultObject compareAnchorObject = new AnchorCompareResultObject();


                        // Mechanical branch. The adhesive and cast-in-place branches below repeat
                        // most of these steps, so a change to the shared steps usually has to be
                        // made in all three.
                        if (SelectedAnchorsLst[i].AnchorGroupId == (int)Constants.AnchorGroup.Mechanical)
                        {
                            // The report works on the object ObjectCopier.Clone returns. Later
                            // steps reassign design, result and force on that object, not on
                            // BaseMounted.Instance._baseMountedBusinessObject itself.
                            var _baseMountedDataobject = ObjectCopier.Clone(BaseMounted.Instance._baseMountedBusinessObject);

                            // Calc_temp provides the design and force that ComputeAll.Calculate
                            // and CommonValidations work on for this anchor.
                            CalculationSetup Calc_temp = new CalculationSetup(_baseMountedDataobject);

                            // Reuse needs both a different warning count and an exact match of
                            // family name, display size, material id and Hnom with the open
                            // design's selection. Example: the open design holds 5 warnings, the
                            // fresh setup holds 0, and all four values match, so the open design's
                            // list is reused. Because of ?.Count, a null list on Calc_temp.design
                            // gives a null int?, which never equals the other count and so counts
                            // as different.
                            if ((Calc_temp.design.ErrorsAndWarnings?.Count) != _baseMountedDataobject.design.ErrorsAndWarnings.Count &&
                            _baseMountedDataobject.SelectedAnchor.AnchorFamilyName == SelectedAnchorsLst[i].AnchorFamily && _baseMountedDataobject.SelectedAnchorSize.AnchorDisplaySize == SelectedAnchorsLst[i].AnchorDisplaySize && _baseMountedDataobject.SelectedAnchorMaterial.MaterialID == SelectedAnchorsLst[i].MaterialID && _baseMountedDataobject.SelectedHnom.Value == SelectedAnchorsLst[i].SelectedHnom)
                            {
                                reuseExistingWarnings = true;
                                // The fresh design takes the open design's list object itself, not
                                // a copy of its entries, so Calculate and the report steps below
                                // see those existing warnings.
                                Calc_temp.design.ErrorsAndWarnings = _baseMountedDataobject.design.ErrorsAndWarnings;
                            }
                           
                            // The calculated design goes into the selectedMechanicalAanchorForce
                            // field, which the steps below read and extend. CompareFinalResult and
                            // CompareFinalforce come back as out values and are stored on the
                            // clone later.
                            selectedMechanicalAanchorForce = new ComputeAll().Calculate(SelectedAnchorsLst[i], Calc_temp.design, Calc_temp.force, out Results CompareFinalResult, out Force CompareFinalforce);

                            // When reuseExistingWarnings is true, validation, warning numbering and the extra
                            // report checks further down are all skipped. The reused list is taken
                            // to be complete already.
                            if (!reuseExistingWarnings)
                            {
                                // Validation runs against Calc_temp's design and force together
                                // with the result just calculated. Only after this are the Errors
                                // and Errorskeys lists read below.
                                CommonValidations.DoValidationAndErrorChecks(Calc_temp.design, Calc_temp.force, CompareFinalResult);
                                // Duplicate error texts are removed before they are copied into
                                // warnings. Errorskeys keeps the entries at the same positions, so
                                // Errors[k] and Errorskeys[k] still refer to the same entry.
                                var keptErrorIndexes = Enumerable.Range(0, selectedMechanicalAanchorForce.Errors.Count).Where(k => selectedMechanicalAanchorForce.Errors.IndexOf(selectedMechanicalAanchorForce.Errors[k]) == k).ToList();
                                // Example: Errors A, B, A, C give IndexOf results 0, 1, 0, 3, so
                                // keptErrorIndexes is 0, 1, 3 and both lists keep those three
                                // positions. Errorskeys must have at least as many entries as
                                // Errors, or the indexer throws and the per-anchor catch takes
                                // over.
                                selectedMechanicalAanchorForce.Errorskeys = keptErrorIndexes.Select(k => selectedMechanicalAanchorForce.Errorskeys[k]).ToList();
                                selectedMechanicalAanchorForce.Errors = keptErrorIndexes.Select(k => selectedMechanicalAanchorForce.Errors[k]).ToList();


                                // Each kept error becomes a Warnings entry with an empty parameter
                                // list and the key at the same index. Number is read from the
                                // count of Calc_temp.design.ErrorsAndWarnings, while the entry is
                                // added to the list of the object that Calculate returned.
                                for (int k = 0; k < selectedMechanicalAanchorForce.Errors.Count; k++)
                                {
                                    var warnings = new Warnings();
                                    warnings.Number = Calc_temp.design.ErrorsAndWarnings.Count + 1;
                                    warnings.Value = selectedMechanicalAanchorForce.Errors[k];
                                    warnings.Errorparamters = new List<string>();
                                    warnings.Key = selectedMechanicalAanchorForce.Errorskeys[k];
                                    this.selectedMechanicalAanchorForce.ErrorsAndWarnings.Add(warnings);
                                }
                            }

                            // Validity comes from the calculated design. The name, date, concrete
                            // state, strength and seismic fields below are read straight from
                            // BaseMounted.Instance, so they are the same for every row.
                            compareAnchorObject.IsDesignValid = selectedMechanicalAanchorForce.IsDesignValid;
                            compareAnchorObject.DesignName = BaseMounted.Instance._baseMountedBusinessObject.DesignName;
                            compareAnchorObject.DesignDate = BaseMounted.Instance._baseMountedBusinessObject.DesignDate;
                            // The brand and the family are joined with Environment.NewLine, so
                            // this value shows as two lines wherever line breaks are kept.
                            compareAnchorObject.AnchorNameWithBrand = SelectedAnchorsLst[i].AnchorBrand + Environment.NewLine + SelectedAnchorsLst[i].AnchorFamily;
                            compareAnchorObject.AnchorName = SelectedAnchorsLst[i].AnchorFamily;
                            compareAnchorObject.AnchorMaterial = SelectedAnchorsLst[i].AnchorType;
                            compareAnchorObject.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                            compareAnchorObject.Diameter = SelectedAnchorsLst[i].Diameter;
                            // The parse allows only digits and a decimal point, read with the
                            // current culture. For example, "4.5" gives 4.5 where the period is
                            // the decimal separator. A sign, spaces or group separators throw, and
                            // the per-anchor catch takes over.
                            compareAnchorObject.NominalEmbedment = double.Parse(SelectedAnchorsLst[i].Embedment, NumberStyles.AllowDecimalPoint);
                            // Effective embedment comes from the calculated anchor attributes, not
                            // from the list item. It is rounded to two decimals, and midpoints
                            // round away from zero.
                            compareAnchorObject.EffectiveEmbedment = Math.Round(selectedMechanicalAanchorForce.Anchor.Attributes.EmbedmentEffective,2,MidpointRounding.AwayFromZero);
                            compareAnchorObject.ConcreteState = BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Name;
                            compareAnchorObject.ConcreteStrength = BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialStrength;
                            compareAnchorObject.SeismicDesign = BaseMounted.Instance._baseMountedBusinessObject.SelectedLoadState.Name;

                            // Hmin, Cmin and Smin come from the first entry found by four lookups,
                            // each looser than the one before. If the list is empty, or no lookup
                            // finds an entry, the list item's own Hmin, Cmin and Smin are used.
                            if (SelectedAnchorsLst[i].MechanicalAdditionalPropertiesList.Count > 0)
                            {
                                // First lookup: the fixed temperature-range text must match
                                // exactly, and the concrete state name, effective embedment
                                // (against Hef) and Sts must also match the open design.
                                var selectedProperty = SelectedAnchorsLst[i].MechanicalAdditionalPropertiesList.FirstOrDefault(x => x.TempRange == "t:" + "32°/68°" + "°F;" + "o74°/118°" + "°C" && x.ConcreteState == BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Name && x.EmbedmentEffective == SelectedAnchorsLst[i].Hef && x.Sts == BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Sts);
                                if(selectedProperty == null)
                                {
                                    // Second lookup: the temperature range is dropped. Of the
                                    // entries matching state, Hef and Sts, the one with the
                                    // largest Hmin is taken.
                                    selectedProperty = SelectedAnchorsLst[i].MechanicalAdditionalPropertiesList.Where(x => x.ConcreteState == BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Name && x.EmbedmentEffective == SelectedAnchorsLst[i].Hef && x.Sts == BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Sts).OrderByDescending(X => X.Hmin).FirstOrDefault();
                                }
                                if (selectedProperty == null)
                                {
                                    // Third lookup: Hef is dropped as well. Of the entries
                                    // matching state and Sts, the one with the smallest Hmin is
                                    // taken.
                                    selectedProperty = SelectedAnchorsLst[i].MechanicalAdditionalPropertiesList.Where(x => x.ConcreteState == BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Name && x.Sts == BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Sts).OrderBy(X => X.Hmin).FirstOrDefault();
                                }
                                if (selectedProperty == null)
                                {
                                    // Last lookup: only the effective embedment has to match Hef,
                                    // whatever the concrete state or Sts.
                                    selectedProperty = SelectedAnchorsLst[i].MechanicalAdditionalPropertiesList.FirstOrDefault(x => x.EmbedmentEffective == SelectedAnchorsLst[i].Hef);
                                }
                                if (selectedProperty != null)
                                {
                                    compareAnchorObject.Hmin = selectedProperty.Hmin;
                                    // If CminS or Smin is zero, the pair is not combined: Cmin is
                                    // used alone and Smin takes SminC. Otherwise each takes the
                                    // smaller of its pair. Example: Cmin 4, CminS 3, Smin 5, SminC
                                    // 6 gives Cmin 3 and Smin 5.
                                    if (selectedProperty.CminS == 0 || selectedProperty.Smin == 0)
                                    {
                                        compareAnchorObject.Cmin = selectedProperty.Cmin;
                                        compareAnchorObject.Smin = selectedProperty.SminC;
                                    }
                                    else
                                    {
                                        compareAnchorObject.Cmin = Math.Min(selectedProperty.Cmin, selectedProperty.CminS);
                                        compareAnchorObject.Smin = Math.Min(selectedProperty.Smin, selectedProperty.SminC);
                                    }
                                }
                                else
                                {
                                    // A list with entries but no matching entry falls back to the
                                    // list item's values, the same as an empty list does.
                                    compareAnchorObject.Hmin = SelectedAnchorsLst[i].Hmin;
                                    compareAnchorObject.Cmin = SelectedAnchorsLst[i].Cmin; 
                                    compareAnchorObject.Smin = SelectedAnchorsLst[i].Smin; 
                                }
                            }
                            else
                            {
                                compareAnchorObject.Hmin = SelectedAnchorsLst[i].Hmin; 
                                compareAnchorObject.Cmin = SelectedAnchorsLst[i].Cmin; 
                                compareAnchorObject.Smin = SelectedAnchorsLst[i].Smin; 
                            }

                            
                            // The three output strings lose any trailing percent signs before
                            // parsing. Example: "85.3%" becomes "85.3" and is parsed as 85.3. A
                            // value that is empty after trimming, such as "%", gives
                            // double.PositiveInfinity. The parse uses the current culture.
                            compareAnchorObject.TensionUtilizitaion = SelectedAnchorsLst[i].OutputValue1.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue1.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.ShearUtilizitaion = SelectedAnchorsLst[i].OutputValue2.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue2.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.CombinationUtilizitaion = SelectedAnchorsLst[i].OutputValue3.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue3.TrimEnd('%')) : double.PositiveInfinity;

                            // The row's brand flag is true only for AnchorBrandId 3.
                            compareAnchorObject.IsHiltiAnchorSelected = SelectedAnchorsLst[i].AnchorBrandId == 3;
                            // The cover-page footer flag for the mechanical group is one shared
                            // global value. When several mechanical anchors are compared, the last
                            // one processed decides it.
                            Globals.Default.IsHiltiFooteronCoverPage1 = compareAnchorObject.IsHiltiAnchorSelected;

                            // Approval, issue date and image come from
                            // MechanicalAdditionalProperties, not from the list searched above.
                            // When it is null, these row fields are not set.
                            if (SelectedAnchorsLst[i].MechanicalAdditionalProperties != null)
                            {
                                // Tab characters are removed from the organization abbreviation,
                                // and the approval text follows after a single space.
                                compareAnchorObject.Approval = SelectedAnchorsLst[i].MechanicalAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchorsLst[i].MechanicalAdditionalProperties.Approval;
                                compareAnchorObject.Issued = SelectedAnchorsLst[i].MechanicalAdditionalProperties.ApprovalStartDate;
                                compareAnchorObject.AnchorImageId = SelectedAnchorsLst[i].MechanicalAdditionalProperties.ImageId;
                                // The image is loaded by its id here so that it can also be put on
                                // the clone's selected anchor on the UI thread.
                                compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(SelectedAnchorsLst[i].MechanicalAdditionalProperties.ImageId);




                            }




                            // Application.Current.Dispatcher.Invoke runs the block on the UI
                            // thread and waits for it to finish. Because of that wait, the
                            // captured loop index i still holds this iteration's value inside the
                            // lambda.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                _baseMountedDataobject.SelectedAnchor.Image = compareAnchorObject.AnchorImage;
                                // The calculated design's nominal embedment is set from the list
                                // item's Embedment string, parsed the same way as the row's
                                // NominalEmbedment, so that the design and the row show the same
                                // value.
                                selectedMechanicalAanchorForce.Anchor.Attributes.EmbedmentNominal = double.Parse(SelectedAnchorsLst[i].Embedment, NumberStyles.AllowDecimalPoint);
                                _baseMountedDataobject.design = selectedMechanicalAanchorForce;
                                _baseMountedDataobject.result = CompareFinalResult;
                                // A null force from Calculate is replaced with a new Force, so the
                                // clone added to listBME always carries a force object.
                                _baseMountedDataobject.force = CompareFinalforce ?? new Force();
                                listBME.Add(_baseMountedDataobject);
                            });

                            // Report checks run only when the warnings were built fresh above. The
                            // checks read _baseMountedDataobject.design, which now points to the
                            // calculated design.
                            if (!reuseExistingWarnings)
                            {
                                // This runs first, and each check below numbers its warning as the
                                // current count plus one. Example: with 4 entries after this call,
                                // a short-term warning gets 5 and a long-term warning gets 6.
                                WarningsandRemarksforReport.ValidateErrorsAndWarningsForBMECompareReport(_baseMountedDataobject);

                                // This check only adds a warning when the calculated anchor's
                                // group is adhesive. A short-term limit of 0 skips it, and
                                // otherwise the warning is added when the short-term temperature
                                // is above the limit.
                                if (_baseMountedDataobject.design.Anchor.Classification.AnchorGroupId == (int)Constants.AnchorGroup.Adhesive && _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit != 0 &&
                                _baseMountedDataobject.design.Enviroment.TempShort > _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.ShortTermLimitErrorMessage, new List<string> { _baseMountedDataobject.design.Enviroment.TempShort.ToString(), _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit.ToString() }));
                                }
                                // The long-term temperature check follows the same pattern: it is
                                // skipped for a limit of 0 and adds a warning with the temperature
                                // and the limit as parameters.
                                if (_baseMountedDataobject.design.Anchor.Classification.AnchorGroupId == (int)Constants.AnchorGroup.Adhesive && _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit != 0 &&
                                    _baseMountedDataobject.design.Enviroment.TempLong > design.Anchor.Attributes.LongTermLimit)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.LongTermLimitErrorMessage, new List<string> { _baseMountedDataobject.design.Enviroment.TempLong.ToString(), _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit.ToString() }));
                                }

                                // In the mechanical branch, the thickness check is skipped when a
                                // housekeeping pad is checked on the clone. The adhesive and
                                // cast-in-place branches do not read this flag.
                                if (!_baseMountedDataobject.IsHouseKeepingPadChecked && _baseMountedDataobject.design.Member.Thickness < _baseMountedDataobject.design.Anchor.Attributes.MinThickness)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.BaseMaterialThicknessErrorMessageCBP, new List<string> { _baseMountedDataobject.design.Member.Thickness.ToString(), _baseMountedDataobject.design.Anchor.Attributes.MinThickness.ToString() }));

                                }
                                // When the design is invalid, an invalid-design warning with no
                                // parameters is always added last.
                                if (!_baseMountedDataobject.design.IsDesignValid)
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.InvalidDesign, new List<string>()));

                            }

                            // This runs for every anchor, including when the existing warnings
                            // were reused and all the checks above were skipped.
                            WarningsandRemarksforReport.WarningsandRemarksforBME(_baseMountedDataobject);


                            // Max throws on an empty sequence, so empty or null graph lists give
                            // zero here instead.
                            double TensionUtilization = SelectedAnchorsLst[i].TensionGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].TensionGraphdataProperties.Max(t => t.Utilization) : 0;
                            // Shear uses the same rule as tension: the largest Utilization in the
                            // list, or 0 when the list is null or empty.
                            double ShearrUtilization = SelectedAnchorsLst[i].ShearGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].ShearGraphdataProperties.Max(t => t.Utilization) : 0;

                            // Each graph point whose utilization equals the maximum overwrites
                            // capacity and design proof, so when several points tie, the last one
                            // in the list wins. An empty list leaves both fields at their
                            // defaults.
                            foreach (GraphData item in SelectedAnchorsLst[i].TensionGraphdataProperties)
                            {
                                if (item.Utilization == TensionUtilization)
                                {
                                    compareAnchorObject.TensionCapacity = item.Capacity;
                                    compareAnchorObject.TensionDesignProof = item.DesignProof;
                                }
                            }
                            // The shear capacity and design proof are chosen the same way from the
                            // shear graph points.
                            foreach (GraphData item in SelectedAnchorsLst[i].ShearGraphdataProperties)
                            {
                                if (item.Utilization == ShearrUtilization)
                                {
                                    compareAnchorObject.ShearCapacity = item.Capacity;
                                    compareAnchorObject.ShearDesignProof = item.DesignProof;
                                }
                            }
                        }
                        else if (SelectedAnchorsLst[i].AnchorGroupId == (int)Constants.AnchorGroup.Adhesive)
                        {
                            // Adhesive branch: the same clone, setup and reuse test as in the
                            // mechanical branch, with the result kept in
                            // selectedAdhesiveAanchorForce.
                            var _baseMountedDataobject = ObjectCopier.Clone(BaseMounted.Instance._baseMountedBusinessObject);

                            CalculationSetup Calc_temp = new CalculationSetup(_baseMountedDataobject);
                            if ((Calc_temp.design.ErrorsAndWarnings?.Count) != _baseMountedDataobject.design.ErrorsAndWarnings.Count &&
                            _baseMountedDataobject.SelectedAnchor.AnchorFamilyName == SelectedAnchorsLst[i].AnchorFamily && _baseMountedDataobject.SelectedAnchorSize.AnchorDisplaySize == SelectedAnchorsLst[i].AnchorDisplaySize && _baseMountedDataobject.SelectedAnchorMaterial.MaterialID == SelectedAnchorsLst[i].MaterialID && _baseMountedDataobject.SelectedHnom.Value == SelectedAnchorsLst[i].SelectedHnom)
                            {
                                reuseExistingWarnings = true;
                                Calc_temp.design.ErrorsAndWarnings = _baseMountedDataobject.design.ErrorsAndWarnings;
                            }

                            // The adhesive design is calculated from the same per-anchor setup.
                            // CompareFinalResult and CompareFinalforce are again stored on the
                            // clone later.
                            selectedAdhesiveAanchorForce = new ComputeAll().Calculate(SelectedAnchorsLst[i], Calc_temp.design, Calc_temp.force, out Results CompareFinalResult, out Force CompareFinalforce);

                            if (!reuseExistingWarnings)
                            {
                                CommonValidations.DoValidationAndErrorChecks(Calc_temp.design, Calc_temp.force, CompareFinalResult);
                                // Unlike the mechanical branch, errors are not de-duplicated here,
                                // so a repeated error text becomes a separate warning each time it
                                // appears.
                                for (int k = 0; k < selectedAdhesiveAanchorForce.Errors.Count; k++)
                                {
                                    var warnings = new Warnings();
                                    warnings.Number = Calc_temp.design.ErrorsAndWarnings.Count + 1;
                                    warnings.Value = selectedAdhesiveAanchorForce.Errors[k];
                                    warnings.Errorparamters = new List<string>();
                                    warnings.Key = selectedAdhesiveAanchorForce.Errorskeys[k];
                                    this.selectedAdhesiveAanchorForce.ErrorsAndWarnings.Add(warnings);
                                }
                            }

                            compareAnchorObject.IsDesignValid = selectedAdhesiveAanchorForce.IsDesignValid;
                            compareAnchorObject.DesignName = BaseMounted.Instance._baseMountedBusinessObject.DesignName;
                            compareAnchorObject.DesignDate = BaseMounted.Instance._baseMountedBusinessObject.DesignDate;
                            compareAnchorObject.AnchorNameWithBrand = SelectedAnchorsLst[i].AnchorBrand + Environment.NewLine + SelectedAnchorsLst[i].AnchorFamily;
                            compareAnchorObject.AnchorName = SelectedAnchorsLst[i].AnchorFamily;
                            compareAnchorObject.AnchorMaterial = SelectedAnchorsLst[i].AnchorType;
                            compareAnchorObject.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                            compareAnchorObject.Diameter = SelectedAnchorsLst[i].Diameter;
                            compareAnchorObject.NominalEmbedment = Double.Parse(SelectedAnchorsLst[i].Embedment, NumberStyles.AllowDecimalPoint);
                            compareAnchorObject.EffectiveEmbedment = Math.Round(selectedAdhesiveAanchorForce.Anchor.Attributes.EmbedmentEffective, 2, MidpointRounding.AwayFromZero);
                            compareAnchorObject.ConcreteState = BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Name;
                            compareAnchorObject.ConcreteStrength = BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialStrength;
                            compareAnchorObject.SeismicDesign = BaseMounted.Instance._baseMountedBusinessObject.SelectedLoadState.Name;

                            // The additional properties for the open design's hole condition are
                            // looked up by comparing HoleConditionID with
                            // SelectedHoleCondition.Value converted to an int.
                            var AdhesiveAdditionalProperties = SelectedAnchorsLst[i].AdhesiveAdditionalPropertiesList.FirstOrDefault(x => x.HoleConditionID == Convert.ToInt32(BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value));
                            if (AdhesiveAdditionalProperties == null)
                            {
                                // Without a hole-condition match, Cmin, Smin and Hmin fall back to
                                // the first entry in the list.
                                AdhesiveAdditionalProperties = SelectedAnchorsLst[i].AdhesiveAdditionalPropertiesList[0];
                            }
                            if(AdhesiveAdditionalProperties != null)
                            {
                                // With reduced torque selected on the open design, the reduced
                                // minimum edge distance is used for Cmin. Smin is the same in both
                                // cases.
                                if (BaseMounted.Instance._baseMountedBusinessObject.IsReducedTorque)
                                {
                                    compareAnchorObject.Cmin = AdhesiveAdditionalProperties.EdgeMinReduced;
                                }
                                else
                                {
                                    compareAnchorObject.Cmin = AdhesiveAdditionalProperties.EdgeMin;
                                }
                                compareAnchorObject.Smin = AdhesiveAdditionalProperties.SpacingMin;
                                // Hmin is computed from the drill bit, the nominal embedment and
                                // the nominal diameter. NominalEmbedment has to be set above
                                // before this call, because it is read from the row.
                                compareAnchorObject.Hmin = DALRONO.TORMEREX.DataAccess.Helper.Utility.Calc_Hmins_ADH(AdhesiveAdditionalProperties.DrillBitID, compareAnchorObject.NominalEmbedment, AdhesiveAdditionalProperties.NominalDiameter);
                            }
                            else
                            {
                                compareAnchorObject.Hmin = SelectedAnchorsLst[i].Hmin;
                                compareAnchorObject.Cmin = SelectedAnchorsLst[i].Cmin;
                                compareAnchorObject.Smin = SelectedAnchorsLst[i].Smin;
                            }


                            // The utilizations are parsed with the same rule as in the mechanical
                            // branch: a trailing percent is trimmed, and empty text gives positive
                            // infinity.
                            compareAnchorObject.TensionUtilizitaion = SelectedAnchorsLst[i].OutputValue1.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue1.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.ShearUtilizitaion = SelectedAnchorsLst[i].OutputValue2.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue2.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.CombinationUtilizitaion = SelectedAnchorsLst[i].OutputValue3.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue3.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.IsHiltiAnchorSelected = SelectedAnchorsLst[i].AnchorBrandId == 3;
                            // This is the adhesive group's own cover-page footer flag. As with the
                            // mechanical flag, the last adhesive anchor processed decides its
                            // value.
                            Globals.Default.IsHiltiFooteronCoverPage2 = compareAnchorObject.IsHiltiAnchorSelected;

                            // Approval data, unlike the distances above, needs an exact
                            // hole-condition match. There is no fallback to the first entry here.
                            if(SelectedAnchorsLst[i].AdhesiveAdditionalPropertiesList.Count != 0)
                            {
                                if (SelectedAnchorsLst[i].AdhesiveAdditionalPropertiesList.Count(x => x.HoleConditionID == Convert.ToInt32(BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value)) > 0)
                                {

                                    // The matched properties are written back to the list item's
                                    // AdhesiveAdditionalProperties, so the selected anchor object
                                    // itself changes.
                                    SelectedAnchorsLst[i].AdhesiveAdditionalProperties = SelectedAnchorsLst[i].AdhesiveAdditionalPropertiesList.First(x => x.HoleConditionID == Convert.ToInt32(BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value));
                                    // A null organization abbreviation turns the whole approval
                                    // into "-". Otherwise tabs are removed and the approval text
                                    // follows after a space.
                                    compareAnchorObject.Approval = SelectedAnchorsLst[i].AdhesiveAdditionalProperties.OrganizationAbbreviation != null ?SelectedAnchorsLst[i].AdhesiveAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchorsLst[i].AdhesiveAdditionalProperties.Approval : "-";
                                    compareAnchorObject.Issued = SelectedAnchorsLst[i].AdhesiveAdditionalProperties.ApprovalStartDate;
                                    compareAnchorObject.AnchorImageId = SelectedAnchorsLst[i].AdhesiveAdditionalProperties.ImageId;
                                    compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                                }
                                else
                                {

                                    // break leaves the for loop and not just this branch. This
                                    // anchor's row and listBME entry are never added, and no later
                                    // anchor in the list is processed.
                                    WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationHoleConditionError, WPFMessageBoxButtons.OK);
                                    break;
                                }
                            }
                            else
                            {
                                // An empty properties list stops the loop in the same way, with
                                // the same hole-condition message.
                                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationHoleConditionError, WPFMessageBoxButtons.OK);
                                break;
                            }

                            // The UI-thread handoff is the same as in the mechanical branch. Here
                            // the image is assigned even when it is null.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                _baseMountedDataobject.SelectedAnchor.Image = compareAnchorObject.AnchorImage;
                                // The nominal embedment is parsed again from the list item, so the
                                // design matches the row's NominalEmbedment.
                                selectedAdhesiveAanchorForce.Anchor.Attributes.EmbedmentNominal = double.Parse(SelectedAnchorsLst[i].Embedment, NumberStyles.AllowDecimalPoint);
                                _baseMountedDataobject.design = selectedAdhesiveAanchorForce;
                                _baseMountedDataobject.result = CompareFinalResult;
                                _baseMountedDataobject.force = CompareFinalforce ?? new Force();
                                listBME.Add(_baseMountedDataobject);
                            });

                            if (!reuseExistingWarnings)
                            {

                                // The adhesive report checks run in the same order as the
                                // mechanical ones. New warnings are numbered after whatever this
                                // validation leaves in the list.
                                WarningsandRemarksforReport.ValidateErrorsAndWarningsForBMECompareReport(_baseMountedDataobject);

                                if (_baseMountedDataobject.design.Anchor.Classification.AnchorGroupId == (int)Constants.AnchorGroup.Adhesive && _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit != 0 &&
                                _baseMountedDataobject.design.Enviroment.TempShort > _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.ShortTermLimitErrorMessage, new List<string> { _baseMountedDataobject.design.Enviroment.TempShort.ToString(), _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit.ToString() }));
                                }
                                if (_baseMountedDataobject.design.Anchor.Classification.AnchorGroupId == (int)Constants.AnchorGroup.Adhesive && _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit != 0 &&
                                    _baseMountedDataobject.design.Enviroment.TempLong > _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.LongTermLimitErrorMessage, new List<string> { _baseMountedDataobject.design.Enviroment.TempLong.ToString(), _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit.ToString() }));
                                }

                                // Here the thickness warning is added whenever the member is
                                // thinner than the anchor's minimum thickness, whatever the
                                // housekeeping pad setting.
                                if (_baseMountedDataobject.design.Member.Thickness < _baseMountedDataobject.design.Anchor.Attributes.MinThickness)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.BaseMaterialThicknessErrorMessageCBP, new List<string> { _baseMountedDataobject.design.Member.Thickness.ToString(), _baseMountedDataobject.design.Anchor.Attributes.MinThickness.ToString() }));
                                }
                                if (!_baseMountedDataobject.design.IsDesignValid)
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.InvalidDesign, new List<string>()));

                            }

                            // The remarks pass runs for every adhesive anchor, whether or not the
                            // warnings were reused.
                            WarningsandRemarksforReport.WarningsandRemarksforBME(_baseMountedDataobject);

                            // A null or empty graph list gives a governing utilization of 0
                            // instead of letting Max throw.
                            double TensionUtilization =SelectedAnchorsLst[i].TensionGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].TensionGraphdataProperties.Max(t => t.Utilization) : 0;
                            double ShearrUtilization = SelectedAnchorsLst[i].ShearGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].ShearGraphdataProperties.Max(t => t.Utilization) : 0;

                            // The governing capacity and design proof are taken from the last
                            // graph point whose utilization equals the maximum.
                            foreach (GraphData item in SelectedAnchorsLst[i].TensionGraphdataProperties)
                            {
                                if (item.Utilization == TensionUtilization)
                                {
                                    compareAnchorObject.TensionCapacity = item.Capacity;
                                    compareAnchorObject.TensionDesignProof = item.DesignProof;
                                }
                            }
                            foreach (GraphData item in SelectedAnchorsLst[i].ShearGraphdataProperties)
                            {
                                if (item.Utilization == ShearrUtilization)
                                {
                                    compareAnchorObject.ShearCapacity = item.Capacity;
                                    compareAnchorObject.ShearDesignProof = item.DesignProof;
                                }
                            }
                        }
                        else if (SelectedAnchorsLst[i].AnchorGroupId == (int)Constants.AnchorGroup.CastInPlace)
                        {
                            // Cast-in-place branch: the same clone, setup and reuse test, with the
                            // result kept in selectedCIPAanchorForce.
                            var _baseMountedDataobject = ObjectCopier.Clone(BaseMounted.Instance._baseMountedBusinessObject);

                            CalculationSetup Calc_temp = new CalculationSetup(_baseMountedDataobject);
                            if ((Calc_temp.design.ErrorsAndWarnings?.Count) != _baseMountedDataobject.design.ErrorsAndWarnings.Count &&
                            _baseMountedDataobject.SelectedAnchor.AnchorFamilyName == SelectedAnchorsLst[i].AnchorFamily &&  _baseMountedDataobject.SelectedAnchorSize.AnchorDisplaySize == SelectedAnchorsLst[i].AnchorDisplaySize && _baseMountedDataobject.SelectedAnchorMaterial.MaterialID == SelectedAnchorsLst[i].MaterialID && _baseMountedDataobject.SelectedHnom.Value == SelectedAnchorsLst[i].SelectedHnom)
                            {
                                reuseExistingWarnings = true;
                                Calc_temp.design.ErrorsAndWarnings = _baseMountedDataobject.design.ErrorsAndWarnings;
                            }

                            // The calculated design is kept in selectedCIPAanchorForce, and all
                            // the later steps in this branch read it.
                            selectedCIPAanchorForce = new ComputeAll().Calculate(SelectedAnchorsLst[i], Calc_temp.design, Calc_temp.force, out Results CompareFinalResult, out Force CompareFinalforce);

                            if (!reuseExistingWarnings)
                            {
                                CommonValidations.DoValidationAndErrorChecks(Calc_temp.design, Calc_temp.force, CompareFinalResult);
                                // As in the adhesive branch, every error text becomes a warning,
                                // with no de-duplication.
                                for (int k = 0; k < selectedCIPAanchorForce.Errors.Count; k++)
                                {
                                    var warnings = new Warnings();
                                    warnings.Number = Calc_temp.design.ErrorsAndWarnings.Count + 1;
                                    warnings.Value = selectedCIPAanchorForce.Errors[k];
                                    warnings.Errorparamters = new List<string>();
                                    warnings.Key = selectedCIPAanchorForce.Errorskeys[k];
                                    this.selectedCIPAanchorForce.ErrorsAndWarnings.Add(warnings);
                                }
                            }

                            compareAnchorObject.IsDesignValid = selectedCIPAanchorForce.IsDesignValid;
                            compareAnchorObject.DesignName = BaseMounted.Instance._baseMountedBusinessObject.DesignName;
                            compareAnchorObject.DesignDate = BaseMounted.Instance._baseMountedBusinessObject.DesignDate;
                            compareAnchorObject.AnchorNameWithBrand = SelectedAnchorsLst[i].AnchorBrand + Environment.NewLine + SelectedAnchorsLst[i].AnchorFamily;
                            compareAnchorObject.AnchorName = SelectedAnchorsLst[i].AnchorFamily;
                            compareAnchorObject.AnchorMaterial = SelectedAnchorsLst[i].AnchorType;
                            compareAnchorObject.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                            compareAnchorObject.Diameter = SelectedAnchorsLst[i].Diameter;
                            compareAnchorObject.NominalEmbedment = double.Parse(SelectedAnchorsLst[i].Embedment, NumberStyles.AllowDecimalPoint);
                            compareAnchorObject.EffectiveEmbedment = Math.Round(selectedCIPAanchorForce.Anchor.Attributes.EmbedmentEffective,2,MidpointRounding.AwayFromZero);
                            compareAnchorObject.ConcreteState = BaseMounted.Instance._baseMountedBusinessObject.SelectedState.Name;
                            compareAnchorObject.ConcreteStrength = BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialStrength;
                            compareAnchorObject.SeismicDesign = BaseMounted.Instance._baseMountedBusinessObject.SelectedLoadState.Name;


                            // The family ids listed here read CastInPlaceBoltAdditionalProperties.
                            // All other cast-in-place families read CIPAdditionalProperties or the
                            // fallbacks. The same id list is checked again for approval data
                            // below.
                            if (SelectedAnchorsLst[i].AnchorFamilyId == 20 || SelectedAnchorsLst[i].AnchorFamilyId == 36 || SelectedAnchorsLst[i].AnchorFamilyId == 37 || SelectedAnchorsLst[i].AnchorFamilyId == 38 || SelectedAnchorsLst[i].AnchorFamilyId == 72)
                            {
                                InsertSizeAdditionalPropertiesForCastInPlaceBolt CastinPlaceAdditionalProperties = SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties;
                                if (CastinPlaceAdditionalProperties != null)
                                {
                                    // For a torqued anchor, both minimum distances are six nominal
                                    // diameters. Example: a diameter of 0.75 gives Cmin and Smin
                                    // of 4.5.
                                    if (BaseMounted.Instance._baseMountedBusinessObject.IsTorquedAnchor)
                                    {
                                        compareAnchorObject.Cmin = 6 * CastinPlaceAdditionalProperties.NominalDiameter;
                                        compareAnchorObject.Smin = 6 * CastinPlaceAdditionalProperties.NominalDiameter;
                                    }
                                    else
                                    {
                                        // When not torqued, Cmin is the edge cover plus half of
                                        // DistanceC, and Smin is four diameters. Example:
                                        // CoverEdge 2, DistanceC 1.5 and diameter 0.75 give Cmin
                                        // 2.75 and Smin 3.
                                        compareAnchorObject.Cmin = BaseMounted.Instance._baseMountedBusinessObject.CoverEdge + (0.5 * CastinPlaceAdditionalProperties.DistanceC);
                                        compareAnchorObject.Smin = 4 * CastinPlaceAdditionalProperties.NominalDiameter;
                                    }
                                    // Hmin is the nominal embedment plus the base cover. Example:
                                    // 12 + 3 gives 15. Math.Round here uses its default midpoint
                                    // rule, round to even, not the away-from-zero rule used for
                                    // EffectiveEmbedment.
                                    compareAnchorObject.Hmin = Math.Round(compareAnchorObject.NominalEmbedment + BaseMounted.Instance._baseMountedBusinessObject.CoverBase, 2);

                                }
                                else
                                {
                                    // Without bolt properties, only Hmin is set, from the
                                    // calculated anchor's minimum thickness. Cmin and Smin are not
                                    // assigned on this path.
                                    compareAnchorObject.Hmin = selectedCIPAanchorForce.Anchor.Attributes.MinThickness;
                                }
                            }
                            else if (SelectedAnchorsLst[i].CIPAdditionalProperties != null)
                            {
                                // Families outside the listed ids take Hmin, Cmin and Smin from
                                // CIPAdditionalProperties, with Smin read from SminC.
                                compareAnchorObject.Hmin = SelectedAnchorsLst[i].CIPAdditionalProperties.Hmin;
                                compareAnchorObject.Cmin = SelectedAnchorsLst[i].CIPAdditionalProperties.Cmin;
                                compareAnchorObject.Smin = SelectedAnchorsLst[i].CIPAdditionalProperties.SminC;
                            }
                            else
                            {
                                // With neither kind of additional properties, Hmin comes from the
                                // list item and the two distances come from the calculated anchor
                                // attributes.
                                compareAnchorObject.Hmin = SelectedAnchorsLst[i].Hmin;
                                compareAnchorObject.Cmin = selectedCIPAanchorForce.Anchor.Attributes.MinSpacing;
                                compareAnchorObject.Smin = selectedCIPAanchorForce.Anchor.Attributes.MinEdging;
                            }

                            compareAnchorObject.TensionUtilizitaion = SelectedAnchorsLst[i].OutputValue1.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue1.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.ShearUtilizitaion = SelectedAnchorsLst[i].OutputValue2.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue2.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.CombinationUtilizitaion = SelectedAnchorsLst[i].OutputValue3.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue3.TrimEnd('%')) : double.PositiveInfinity;
                            compareAnchorObject.IsHiltiAnchorSelected = SelectedAnchorsLst[i].AnchorBrandId == 3;
                            // This is the cast-in-place group's own cover-page footer flag, set by
                            // the last cast-in-place anchor processed.
                            Globals.Default.IsHiltiFooteronCoverPage3 = compareAnchorObject.IsHiltiAnchorSelected;

                            if (SelectedAnchorsLst[i].AnchorFamilyId == 20 || SelectedAnchorsLst[i].AnchorFamilyId == 36 || SelectedAnchorsLst[i].AnchorFamilyId == 37 || SelectedAnchorsLst[i].AnchorFamilyId == 38 || SelectedAnchorsLst[i].AnchorFamilyId == 72) 
                            {
                                if(SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties != null)
                                { 
                                    // The approval text has its own try, so a failure here is only
                                    // logged and the rest of the row is still filled. A null
                                    // abbreviation gives a null from ?., and the result is a space
                                    // followed by the approval.
                                    try
                                    {
                                        compareAnchorObject.Approval = SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation?.Replace("\t", string.Empty) + " " + SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.Approval;
                                    }
                                    catch(Exception e) 
                                    {
                                        applicationLogger.ErrorAsync("Error while compareAnchorObject.Approval, SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation is " + SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation, e);
                                    }
                                    // Cast-in-place rows use IssuedDate as the issue date, while
                                    // mechanical and adhesive rows use ApprovalStartDate.
                                    compareAnchorObject.Issued = SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.IssuedDate;
                                    compareAnchorObject.AnchorImageId = SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.ImageId;
                                    compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                                }
                            }
                            else if (SelectedAnchorsLst[i].CIPAdditionalProperties != null)
                            {
                                compareAnchorObject.Approval = SelectedAnchorsLst[i].CIPAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchorsLst[i].CIPAdditionalProperties.Approval;
                                compareAnchorObject.Issued = SelectedAnchorsLst[i].CIPAdditionalProperties.IssuedDate;
                                compareAnchorObject.AnchorImageId = SelectedAnchorsLst[i].CIPAdditionalProperties.ImageId;
                                // The image is loaded from the id just stored on the row, the same
                                // as in the bolt path.
                                compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                            }

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // The clone's anchor image is replaced only when an image was
                                // loaded. Otherwise the image it already had is kept.
                                if (compareAnchorObject.AnchorImage != null)
                                {
                                    _baseMountedDataobject.SelectedAnchor.Image = compareAnchorObject.AnchorImage; 
                                }
                                // The nominal embedment comes from the list item's string, parsed
                                // as before, before the design is put on the clone.
                                selectedCIPAanchorForce.Anchor.Attributes.EmbedmentNominal = double.Parse(SelectedAnchorsLst[i].Embedment, NumberStyles.AllowDecimalPoint);
                                _baseMountedDataobject.design = selectedCIPAanchorForce;
                                _baseMountedDataobject.result = CompareFinalResult;
                                _baseMountedDataobject.force = CompareFinalforce ?? new Force();
                                listBME.Add(_baseMountedDataobject);
                            });

                            if (!reuseExistingWarnings)
                            {
                                // The cast-in-place report checks run in the same order as in the
                                // other branches. The adhesive-only temperature checks add nothing
                                // unless the calculated anchor's group is adhesive.
                                WarningsandRemarksforReport.ValidateErrorsAndWarningsForBMECompareReport(_baseMountedDataobject);
                                if (_baseMountedDataobject.design.Anchor.Classification.AnchorGroupId == (int)Constants.AnchorGroup.Adhesive && _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit != 0 &&
                                _baseMountedDataobject.design.Enviroment.TempShort > design.Anchor.Attributes.ShortTermLimit)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.ShortTermLimitErrorMessage, new List<string> { _baseMountedDataobject.design.Enviroment.TempShort.ToString(), _baseMountedDataobject.design.Anchor.Attributes.ShortTermLimit.ToString() }));
                                }
                                if (_baseMountedDataobject.design.Anchor.Classification.AnchorGroupId == (int)Constants.AnchorGroup.Adhesive && _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit != 0 &&
                                    _baseMountedDataobject.design.Enviroment.TempLong > _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.LongTermLimitErrorMessage, new List<string> { _baseMountedDataobject.design.Enviroment.TempLong.ToString(), _baseMountedDataobject.design.Anchor.Attributes.LongTermLimit.ToString() }));
                                }

                                // The thickness warning is added here too, without the
                                // housekeeping pad condition.
                                if (_baseMountedDataobject.design.Member.Thickness < _baseMountedDataobject.design.Anchor.Attributes.MinThickness)
                                {
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.BaseMaterialThicknessErrorMessageCBP, new List<string> { _baseMountedDataobject.design.Member.Thickness.ToString(), _baseMountedDataobject.design.Anchor.Attributes.MinThickness.ToString() }));
                                }
                                if (!_baseMountedDataobject.design.IsDesignValid)
                                    _baseMountedDataobject.design.ErrorsAndWarnings.Add(CreateWarnings(_baseMountedDataobject.design.ErrorsAndWarnings.Count + 1, LocalizedText.InvalidDesign, new List<string>()));

                            }

                            // The remarks pass runs last in this branch's warning handling, in
                            // every case.
                            WarningsandRemarksforReport.WarningsandRemarksforBME(_baseMountedDataobject);

                            // This branch tests Count directly instead of using ?.Count, so the
                            // graph lists must not be null here.
                            if(SelectedAnchorsLst[i].TensionGraphdataProperties.Count > 0)
                            {
                                // The maximum utilization is found first, then the last graph
                                // point with exactly that value supplies the tension capacity and
                                // design proof.
                                double TensionUtilization = SelectedAnchorsLst[i].TensionGraphdataProperties.Max(t => t.Utilization);
                                foreach (GraphData item in SelectedAnchorsLst[i].TensionGraphdataProperties)
                                {
                                    if (item.Utilization == TensionUtilization)
                                    {
                                        compareAnchorObject.TensionCapacity = item.Capacity;
                                        compareAnchorObject.TensionDesignProof = item.DesignProof;
                                    }
                                }
                            }

                            if (SelectedAnchorsLst[i].ShearGraphdataProperties.Count > 0)
                            {
                                // Shear follows the same maximum-then-last-match rule as tension.
                                double ShearrUtilization = SelectedAnchorsLst[i].ShearGraphdataProperties.Max(t => t.Utilization);
                                foreach (GraphData item in SelectedAnchorsLst[i].ShearGraphdataProperties)
                                {
                                    if (item.Utilization == ShearrUtilization)
                                    {
                                        compareAnchorObject.ShearCapacity = item.Capacity;
                                        compareAnchorObject.ShearDesignProof = item.DesignProof;
                                    }
                                }
                            }
                        }

                        // Adding the row has its own try, so a failure here is logged without a
                        // message box and does not reach the per-anchor catch.
                        try
                        {
                            compareAnchorResult.AnchorCompareResultObj.Add(compareAnchorObject);
                        }
                        catch (Exception ex)
                        {
                            applicationLogger.ErrorAsync("Error while aadding compareAnchorObject in AnchorCompareResultObj ", ex);
                        }

                    }
                    catch (Exception ex)
                    {
                        // The log entry holds the full exception text and the anchor family. After
                        // the message box closes, the loop goes on with the next anchor, and this
                        // anchor gets no row.
                        applicationLogger.ErrorAsync("Error while calculating compare anchor in GeneratePDFforAnchorComparison. " + ex?.ToString() + "Anchor name " + SelectedAnchorsLst[i].AnchorFamily);
                        WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompareAnchorReportError, WPFMessageBoxButtons.OK);
                    }
                }


            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-anchor try. The error is logged and
                // shown, and the progress grid is hidden again.
                applicationLogger.ErrorAsync("Error while generating compare anchor report in GeneratePDFforAnchorComparison. " + ex?.ToString());
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompareAnchorReportError, WPFMessageBoxButtons.OK);
                progressControl.Dispatcher.Invoke(() => progressControl.gridProgress.Visibility = Visibility.Collapsed);
            }

        }

    }
}
