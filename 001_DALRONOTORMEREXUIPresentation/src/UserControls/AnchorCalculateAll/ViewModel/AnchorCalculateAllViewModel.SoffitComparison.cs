/*
 * Builds one row of the soffit-of-deck-member anchor comparison report for each entry in
 * SelectedAnchorsLst. For each anchor it takes a clone of the shared SoffitOfDeckMember business
 * object, reruns ComputeAll.Calculate through a CalculationSetup, and collects warnings, minimum
 * geometry, utilizations and approval data. Group 1 (mechanical) and group 3 (cast-in-place)
 * follow parallel paths that differ mainly in where Hmin, Cmin, Smin and approval details come
 * from. Any other group id adds a row with nothing filled in. Every pass overwrites the shared
 * FinalResult and Finalforce fields, appends the updated clone to listSODM, and appends the row to
 * compareAnchorResult.AnchorCompareResultObj.
 */
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Force = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force;
using ObjectCopier = DALRONO.TORMEREX.Shared.ObjectCopier;
using System.Xml.Linq;
using System.Linq.Expressions;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region commands
        /// <summary>
        /// The method is async but contains no await, so its whole body runs synchronously on the
        /// caller's thread.
        /// </summary>
        private async Task GeneratePDFforAnchorComparisonSODM()
        {
            // The result list is replaced on every call, so rows from an earlier report do not
            // carry over. listSODM, by contrast, is only appended to in this method.
            compareAnchorResult.AnchorCompareResultObj = new List<AnchorCompareResultObject>();
            // Index-based loop over the anchors chosen for comparison. A break below ends it
            // early, and a caught exception skips only the current anchor.
            for (int i = 0; i < SelectedAnchorsLst.Count; i++)
            {
                // A new row per anchor. It is added to the result list only at the end of the try
                // block, after a group branch has finished without break or exception.
                var compareAnchorObject = new AnchorCompareResultObject();
                // Reset for every anchor, because the reuse decision depends on whether this
                // particular anchor matches the stored selection.
                var reuseExistingWarnings = false;
                try
                {
                    if (SelectedAnchorsLst[i].AnchorGroupId == 1) // Mechanical Anchor
                    {
                        // Results below are written to the object returned by ObjectCopier.Clone.
                        // SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject is only
                        // read in this method.
                        var soffitOfDeckMemberBusinessObject = ObjectCopier.Clone(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject);
                        var calc = new CalculationSetup(soffitOfDeckMemberBusinessObject);
                        // The stored warnings are reused only when the freshly set up design holds
                        // the same number of entries. If calc.design.ErrorsAndWarnings is null,
                        // the null-conditional gives null, the comparison is false and nothing is
                        // reused.
                        if (calc.design.ErrorsAndWarnings?.Count == soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count)
                        {
                            // An anchor counts as the already chosen one only when family name,
                            // display size, material id and nominal embedment all match.
                            // reuseExistingWarnings then skips the extra validation below, so that anchor's
                            // warnings are not added a second time.
                            if (soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyName == SelectedAnchorsLst[i].AnchorFamily
                                                    && soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorDisplaySize == SelectedAnchorsLst[i].AnchorDisplaySize
                                                    && soffitOfDeckMemberBusinessObject.SelectedAnchorMaterial.MaterialID == SelectedAnchorsLst[i].MaterialID
                                                    && soffitOfDeckMemberBusinessObject.SelectedHnom.Value == SelectedAnchorsLst[i].SelectedHnom)
                            {
                                reuseExistingWarnings = true;
                                // Hands the stored warning list to calc.design so that Calculate
                                // and the report steps work from the warnings already produced for
                                // this selection.
                                calc.design.ErrorsAndWarnings = soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings;
                            }
                        }
                        // Calculate returns the design for this anchor and writes FinalResult and
                        // Finalforce into fields shared across iterations. They are read further
                        // down before the next anchor overwrites them.
                        selectedMechanicalAanchorForce = new ComputeAll().Calculate(SelectedAnchorsLst[i], calc.design, calc.force, out FinalResult, out Finalforce);
                        // Skipped for a reused selection so its warnings are not produced twice.
                        if (!reuseExistingWarnings)
                        {
                            // Runs the common checks on calc.design. The loop then turns each
                            // error string from the calculated design into a Warnings entry.
                            CommonValidations.DoValidationAndErrorChecks(calc.design, calc.force, FinalResult);
                            // Errors and Errorskeys are indexed with the same j, so the loop
                            // relies on both lists having at least Errors.Count items in matching
                            // order.
                            for (int j = 0; j < selectedMechanicalAanchorForce.Errors.Count; j++)
                            {
                                Warnings warnings = new Warnings();
                                // The number is one past the current count of
                                // calc.design.ErrorsAndWarnings. For example, with 4 entries the
                                // warning gets number 5.
                                warnings.Number = calc.design.ErrorsAndWarnings.Count + 1;
                                warnings.Value = selectedMechanicalAanchorForce.Errors[j];
                                warnings.Errorparamters = new List<string>();
                                warnings.Key = selectedMechanicalAanchorForce.Errorskeys[j];
                                selectedMechanicalAanchorForce.ErrorsAndWarnings.Add(warnings);
                            }
                        }
                        // An anchor marked invalid, with no mechanical additional properties and
                        // an Hmin of 0, cannot be reported. This check comes after the
                        // calculation. The message is shown and break ends the whole loop, so this
                        // anchor and every later one get no row. Rows and listSODM entries already
                        // added stay in place.
                        if (SelectedAnchorsLst[i].MechanicalAdditionalProperties == null && SelectedAnchorsLst[i].Hmin == 0
                                                && SelectedAnchorsLst[i].IsValidAnchor == LocalizedText.Invalid)
                        {
                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompareInvalidAnchorReportError, WPFMessageBoxButtons.OK);
                            break;
                        }

                        // Design name, date, concrete state, strength and seismic state are read
                        // from the shared instance, not the clone, so every row carries the same
                        // values for them.
                        compareAnchorObject.IsDesignValid = selectedMechanicalAanchorForce.IsDesignValid;
                        compareAnchorObject.DesignName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignName;
                        compareAnchorObject.DesignDate = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignDate;
                        // Brand and family are joined with a line break for a two-line name in the
                        // report. AnchorName holds the family alone.
                        compareAnchorObject.AnchorNameWithBrand = SelectedAnchorsLst[i].AnchorBrand + Environment.NewLine + SelectedAnchorsLst[i].AnchorFamily;
                        compareAnchorObject.AnchorName = SelectedAnchorsLst[i].AnchorFamily;
                        compareAnchorObject.AnchorMaterial = SelectedAnchorsLst[i].AnchorType;
                        compareAnchorObject.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                        compareAnchorObject.Diameter = SelectedAnchorsLst[i].Diameter;
                        // Only a decimal point is allowed, parsed with the current culture. "3.25"
                        // gives 3.25, while a sign, thousands separator or empty string throws and
                        // is handled by the catch below.
                        compareAnchorObject.NominalEmbedment = double.Parse(SelectedAnchorsLst[i].Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                        // Rounded to two places with midpoints going away from zero. For example,
                        // 3.125 becomes 3.13 rather than the banker's 3.12.
                        compareAnchorObject.EffectiveEmbedment = Math.Round(selectedMechanicalAanchorForce.Anchor.Attributes.EmbedmentEffective, 2, MidpointRounding.AwayFromZero);
                        compareAnchorObject.ConcreteState = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedState.Name;
                        compareAnchorObject.ConcreteStrength = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.BaseMaterialStrength;
                        compareAnchorObject.SeismicDesign = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLoadState.Name;
                        // Minimum thickness, edge distance and spacing come from the
                        // additional-properties rows when any exist. Otherwise, or when no row
                        // matches, they come from the values on the anchor entry.
                        if (SelectedAnchorsLst[i].MechanicalAdditionalPropertiesList.Count > 0)
                        {
                            // Keeps rows whose DeckSize is no larger than the flute's lower width,
                            // narrows them to the selected hole location, then takes the row with
                            // the largest Hmin. Example: with a lower width of 4.5 and rows of
                            // deck size 3 and 4.5, both are kept. Because OrderByDescending is
                            // stable, rows with equal Hmin keep the earlier larger-DeckSize-first
                            // order.
                            var Hmin = SelectedAnchorsLst[i].MechanicalAdditionalPropertiesList.Where(X => X.DeckSize <= SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower)
                                  .OrderByDescending(t => t.DeckSize)
                                  .ToList().Where(t => t.HoleLocationID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value)
                                  .OrderByDescending(X => X.Hmin).FirstOrDefault();
                            // FirstOrDefault gives null when no row matches both deck size and
                            // hole location.
                            if (Hmin != null)
                            {
                                compareAnchorObject.Hmin = Hmin.Hmin;
                                compareAnchorObject.Cmin = Hmin.Cmin;
                                compareAnchorObject.Smin = Hmin.SminC;
                            }
                            else
                            {
                                // No matching row: fall back to the minimums stored on the anchor
                                // entry.
                                compareAnchorObject.Hmin = SelectedAnchorsLst[i].Hmin;
                                compareAnchorObject.Cmin = SelectedAnchorsLst[i].Cmin;
                                compareAnchorObject.Smin = SelectedAnchorsLst[i].Smin;
                            }
                        }
                        else
                        {
                            // No additional-properties rows at all: the anchor entry's own
                            // minimums are used.
                            compareAnchorObject.Hmin = SelectedAnchorsLst[i].Hmin;
                            compareAnchorObject.Cmin = SelectedAnchorsLst[i].Cmin;
                            compareAnchorObject.Smin = SelectedAnchorsLst[i].Smin;
                        }
                        // The trailing percent sign is stripped before parsing. For example,
                        // "85.3%" gives 85.3. A value that is empty or only "%" becomes positive
                        // infinity instead of a number. The same rule applies to shear and
                        // combined utilization.
                        compareAnchorObject.TensionUtilizitaion = SelectedAnchorsLst[i].OutputValue1.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue1.TrimEnd('%')) : double.PositiveInfinity;
                        compareAnchorObject.ShearUtilizitaion = SelectedAnchorsLst[i].OutputValue2.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue2.TrimEnd('%')) : double.PositiveInfinity; ;
                        compareAnchorObject.CombinationUtilizitaion = SelectedAnchorsLst[i].OutputValue3.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue3.TrimEnd('%')) : double.PositiveInfinity;
                        // True only for brand id 3.
                        compareAnchorObject.IsHiltiAnchorSelected = SelectedAnchorsLst[i].AnchorBrandId == 3;
                        // The global footer flag for cover page 1 is set on every mechanical
                        // anchor, so the last mechanical anchor processed decides its final value.
                        Globals.Default.IsHiltiFooteronCoverPage1 = compareAnchorObject.IsHiltiAnchorSelected;
                        // Approval joins the organization abbreviation, with tabs removed, a space
                        // and the approval text. For example, "XY\t" and "1234" give "XY 1234".
                        // When the properties are null, approval, issue date and image are left
                        // untouched on the row.
                        if (SelectedAnchorsLst[i].MechanicalAdditionalProperties != null)
                        {
                            compareAnchorObject.Approval = SelectedAnchorsLst[i].MechanicalAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchorsLst[i].MechanicalAdditionalProperties.Approval;
                            compareAnchorObject.Issued = SelectedAnchorsLst[i].MechanicalAdditionalProperties.ApprovalStartDate;
                            compareAnchorObject.AnchorImageId = SelectedAnchorsLst[i].MechanicalAdditionalProperties.ImageId;
                            // The image is looked up by id through CommonDBHelper and reused below
                            // for the clone's selected anchor.
                            compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                        }

                        // Dispatcher.Invoke runs the assignment on the UI thread and blocks until
                        // it finishes.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            soffitOfDeckMemberBusinessObject.SelectedAnchor.Image = compareAnchorObject.AnchorImage;
                        });
                        // Puts this anchor's calculated design, result and force onto the clone,
                        // so the report validation below and the entry in listSODM describe this
                        // anchor.
                        soffitOfDeckMemberBusinessObject.design = selectedMechanicalAanchorForce;
                        soffitOfDeckMemberBusinessObject.result = FinalResult;
                        // A null Finalforce is replaced by a new Force, so the clone never carries
                        // a null force.
                        soffitOfDeckMemberBusinessObject.force = Finalforce??new Force();
                        // The clone is added before the report-only warnings below. Those warnings
                        // go into the same design.ErrorsAndWarnings list the clone holds.
                        listSODM.Add(soffitOfDeckMemberBusinessObject);

                        // Report warnings are added only for anchors whose warnings were not
                        // reused, which keeps reused lists from gaining duplicates.
                        if (!reuseExistingWarnings)
                        {
                            // Lets the report validation add its own warnings for this clone
                            // before the two checks below append theirs.
                            WarningsandRemarksforReport.ValidateErrorsAndWarningsForSODMCompareReport(soffitOfDeckMemberBusinessObject);
                            // Adds a thickness warning when the member is thinner than the
                            // anchor's minimum. For example, thickness 4 against a minimum of 5
                            // adds a warning with parameters "4" and "5", numbered one past the
                            // list's current count.
                            if (soffitOfDeckMemberBusinessObject.design.Member.Thickness < soffitOfDeckMemberBusinessObject.design.Anchor.Attributes.MinThickness)
                            {
                                soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings
                                               .Add(this.CreateWarnings(soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                                                        LocalizedText.BaseMaterialThicknessErrorMessageCBP,
                                                                        new List<string> { soffitOfDeckMemberBusinessObject.design.Member.Thickness.ToString(),
                                              soffitOfDeckMemberBusinessObject.design.Anchor.Attributes.MinThickness.ToString() }));
                            }
                            // An invalid design gets a final warning with no parameters, numbered
                            // after every warning added before it.
                            if (!soffitOfDeckMemberBusinessObject.design.IsDesignValid)
                            {
                                soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count + 1
                                                                           ,
                                                                         LocalizedText.InvalidDesign,
                                                                        new List<string>()));
                            }
                        }
                        // Runs for every anchor, including one whose warnings were reused, so
                        // remarks are built from whatever list the clone now holds.
                        WarningsandRemarksforReport.WarningsandRemarksforSODM(soffitOfDeckMemberBusinessObject);

                        // Max throws on an empty graph list, so an empty list gives zero here.
                        var TensionUtilization = SelectedAnchorsLst[i].TensionGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].TensionGraphdataProperties.Max(t => t.Utilization) : 0;
                        // Shear uses the same rule as tension: the highest graph utilization, or 0
                        // for an empty list.
                        var ShearUtilization = SelectedAnchorsLst[i].ShearGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].ShearGraphdataProperties.Max(t => t.Utilization) : 0;
                        // Copies capacity and design proof from the graph point whose utilization
                        // equals the maximum. If several points share it, the last one wins. For
                        // example, utilizations 40, 72 and 72 keep the third point. An empty list
                        // leaves the fields unset.
                        foreach (var Item in SelectedAnchorsLst[i].TensionGraphdataProperties)
                        {
                            if (Item.Utilization == TensionUtilization)
                            {
                                compareAnchorObject.TensionCapacity = Item.Capacity;
                                compareAnchorObject.TensionDesignProof = Item.DesignProof;

                            }
                        }
                        // Same selection as for tension, applied to the shear graph points.
                        foreach (var Item in SelectedAnchorsLst[i].ShearGraphdataProperties)
                        {
                            if (Item.Utilization == ShearUtilization)
                            {
                                compareAnchorObject.ShearCapacity = Item.Capacity;
                                compareAnchorObject.ShearDesignProof = Item.DesignProof;
                            }
                        }
                    }
                    else if (SelectedAnchorsLst[i].AnchorGroupId == 3) // Cast In Place Anchor
                    {
                        // The cast-in-place path mirrors the mechanical one up to the warning
                        // handling. It differs in the properties used for the invalid-anchor
                        // check, in the minimum geometry and approval sources, and in the
                        // cover-page flag.
                        var soffitOfDeckMemberBusinessObject = ObjectCopier.Clone(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject);
                        var computeAll = new ComputeAll();
                        var calc = new CalculationSetup(soffitOfDeckMemberBusinessObject);
                        // Same reuse rule as the mechanical path: counts must match, and then
                        // family, display size, material and nominal embedment must all match the
                        // stored selection.
                        if (calc.design.ErrorsAndWarnings?.Count == soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count)
                        {
                            if (soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyName == SelectedAnchorsLst[i].AnchorFamily
                                                    && soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorDisplaySize == SelectedAnchorsLst[i].AnchorDisplaySize
                                                    && soffitOfDeckMemberBusinessObject.SelectedAnchorMaterial.MaterialID == SelectedAnchorsLst[i].MaterialID
                                                    && soffitOfDeckMemberBusinessObject.SelectedHnom.Value == SelectedAnchorsLst[i].SelectedHnom)
                            {
                                reuseExistingWarnings = true;
                                calc.design.ErrorsAndWarnings = soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings;
                            }
                        }
                        // Same contract as the mechanical call. The returned design replaces the
                        // clone's design further down, and FinalResult and Finalforce are shared
                        // fields overwritten here.
                        selectedCIPAanchorForce = computeAll.Calculate(SelectedAnchorsLst[i], calc.design, calc.force, out FinalResult, out Finalforce);
                        // As in the mechanical path, each error string and its key at the same
                        // index become a Warnings entry on the calculated design.
                        if (!reuseExistingWarnings)
                        {
                            //Additional Warnings
                            CommonValidations.DoValidationAndErrorChecks(calc.design, calc.force, FinalResult);
                            for (int j = 0; j < selectedCIPAanchorForce.Errors.Count; j++)
                            {
                                Warnings warnings = new Warnings();
                                warnings.Number = calc.design.ErrorsAndWarnings.Count + 1;
                                warnings.Value = selectedCIPAanchorForce.Errors[j];
                                warnings.Errorparamters = new List<string>();
                                warnings.Key = selectedCIPAanchorForce.Errorskeys[j];
                                selectedCIPAanchorForce.ErrorsAndWarnings.Add(warnings);
                            }
                        }
                        // Uses CastInPlaceBoltAdditionalProperties for the check. When it applies,
                        // break stops the whole comparison with this anchor and the later ones
                        // unreported.
                        if (SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties == null && SelectedAnchorsLst[i].Hmin == 0
                                                && SelectedAnchorsLst[i].IsValidAnchor == LocalizedText.Invalid)
                        {
                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompareInvalidAnchorReportError, WPFMessageBoxButtons.OK);
                            break;
                        }

                        // Row fields up to the utilizations are filled exactly as in the
                        // mechanical path, with shared-instance design data and the same embedment
                        // parsing and rounding.
                        compareAnchorObject.IsDesignValid = selectedCIPAanchorForce.IsDesignValid;
                        compareAnchorObject.DesignName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignName;
                        compareAnchorObject.DesignDate = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignDate;
                        compareAnchorObject.AnchorNameWithBrand = SelectedAnchorsLst[i].AnchorBrand + Environment.NewLine + SelectedAnchorsLst[i].AnchorFamily;
                        compareAnchorObject.AnchorName = SelectedAnchorsLst[i].AnchorFamily;
                        compareAnchorObject.AnchorMaterial = SelectedAnchorsLst[i].AnchorType;
                        compareAnchorObject.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                        compareAnchorObject.Diameter = SelectedAnchorsLst[i].Diameter;
                        compareAnchorObject.NominalEmbedment = double.Parse(SelectedAnchorsLst[i].Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                        compareAnchorObject.EffectiveEmbedment = Math.Round(selectedCIPAanchorForce.Anchor.Attributes.EmbedmentEffective, 2, MidpointRounding.AwayFromZero);
                        compareAnchorObject.ConcreteState = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedState.Name;
                        compareAnchorObject.ConcreteStrength = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.BaseMaterialStrength;
                        compareAnchorObject.SeismicDesign = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLoadState.Name;

                        // Family ids 20, 36, 37 and 38 take minimums from the anchor entry and
                        // calculated attributes. Hmin comes from A_Hmin, Cmin is filled from
                        // Attributes.MinSpacing and Smin from Attributes.MinEdging.
                        if (SelectedAnchorsLst[i].AnchorFamilyId == 20 || SelectedAnchorsLst[i].AnchorFamilyId == 36 || SelectedAnchorsLst[i].AnchorFamilyId == 37 || SelectedAnchorsLst[i].AnchorFamilyId == 38)
                        {
                            compareAnchorObject.Hmin = SelectedAnchorsLst[i].A_Hmin;
                            compareAnchorObject.Cmin = selectedCIPAanchorForce.Anchor.Attributes.MinSpacing;
                            compareAnchorObject.Smin = selectedCIPAanchorForce.Anchor.Attributes.MinEdging;
                        }
                        else
                        {
                            // Other families filter by hole location first, then keep rows with
                            // DeckSize no larger than the flute's lower width and with both Vsa
                            // and VsaEq above zero, and take the row with the largest Hmin.
                            var specifications = SelectedAnchorsLst[i].CIPAdditionalPropertiesList.Where(t => t.HoleLocationID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value)
                                .OrderByDescending(t => t.DeckSize).ToList().Where(t => t.DeckSize <= SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower && t.Vsa > 0 && t.VsaEq > 0).OrderByDescending(X => X.Hmin).FirstOrDefault();

                            // Reads the chosen row directly. If no row matched, FirstOrDefault
                            // returns null and the exception is handled by the catch below.
                            compareAnchorObject.Hmin = specifications.Hmin;
                            compareAnchorObject.Cmin = specifications.Cmin;
                            compareAnchorObject.Smin = specifications.SminC;
                        }
                        // Same percent-stripping parse as the mechanical path. Empty values become
                        // positive infinity.
                        compareAnchorObject.TensionUtilizitaion = SelectedAnchorsLst[i].OutputValue1.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue1.TrimEnd('%')) : double.PositiveInfinity;
                        compareAnchorObject.ShearUtilizitaion = SelectedAnchorsLst[i].OutputValue2.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue2.TrimEnd('%')) : double.PositiveInfinity; ;
                        compareAnchorObject.CombinationUtilizitaion = SelectedAnchorsLst[i].OutputValue3.TrimEnd('%') != string.Empty ? double.Parse(SelectedAnchorsLst[i].OutputValue3.TrimEnd('%')) : double.PositiveInfinity;

                        compareAnchorObject.IsHiltiAnchorSelected = SelectedAnchorsLst[i].AnchorBrandId == 3;
                        // The cast-in-place path sets the cover page 3 footer flag, again left at
                        // the value of the last cast-in-place anchor processed.
                        Globals.Default.IsHiltiFooteronCoverPage3 = compareAnchorObject.IsHiltiAnchorSelected;
                        // The same four family ids read approval and image from
                        // CastInPlaceBoltAdditionalProperties and use its IssuedDate.
                        if (SelectedAnchorsLst[i].AnchorFamilyId == 20 || SelectedAnchorsLst[i].AnchorFamilyId == 36 || SelectedAnchorsLst[i].AnchorFamilyId == 37 || SelectedAnchorsLst[i].AnchorFamilyId == 38)
                        {
                            if (SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties != null)
                            {
                                compareAnchorObject.Approval = SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.Approval;
                                compareAnchorObject.Issued = SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.IssuedDate;
                                compareAnchorObject.AnchorImageId = SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties.ImageId;
                                compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                            }
                        }
                        else if (SelectedAnchorsLst[i].CIPAdditionalPropertiesList != null && SelectedAnchorsLst[i].CIPAdditionalProperties != null)
                        {
                            // The initial empty list is replaced on the next statement.
                            List<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> Specifications=new List<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();

                            // Rows for the selected hole location that fit the flute's lower
                            // width, highest Hmin first.
                            Specifications = SelectedAnchorsLst[i].CIPAdditionalPropertiesList.ToList().Where(t => t.HoleLocationID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value && t.DeckSize <= SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower).OrderByDescending(X => X.Hmin).ToList();

                            // Applies the same deck-size filter again, then takes the largest
                            // fitting DeckSize. For example, with a lower width of 4.5 and rows of
                            // 3 and 4.5, the 4.5 row is chosen. The result is written back onto
                            // the selected anchor entry, so it stays there after the report. It
                            // can differ from the row that supplied Hmin above.
                            SelectedAnchorsLst[i].CIPAdditionalProperties = Specifications.Where(t => t.DeckSize <= SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower)
                                                            .OrderByDescending(X => X.DeckSize).FirstOrDefault();

                            // Approval, issue date and image come from the row just chosen, with
                            // tabs stripped from the organization abbreviation as in the other
                            // branches.
                            compareAnchorObject.Approval = SelectedAnchorsLst[i].CIPAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchorsLst[i].CIPAdditionalProperties.Approval;
                            compareAnchorObject.Issued = SelectedAnchorsLst[i].CIPAdditionalProperties.IssuedDate;
                            compareAnchorObject.AnchorImageId = SelectedAnchorsLst[i].CIPAdditionalProperties.ImageId;
                            compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                        }

                        // Sets the clone's anchor image on the UI thread, as in the mechanical
                        // path.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Null check before setting the image on the clone.
                            if (soffitOfDeckMemberBusinessObject != null)
                            {
                                soffitOfDeckMemberBusinessObject.SelectedAnchor.Image = compareAnchorObject.AnchorImage;
                            }
                        });

                        // As in the mechanical path, the clone takes this anchor's design, result
                        // and force, with a new Force standing in for a null Finalforce, and is
                        // appended to listSODM before report warnings are added.
                        soffitOfDeckMemberBusinessObject.design = selectedCIPAanchorForce;
                        soffitOfDeckMemberBusinessObject.result = FinalResult;
                        soffitOfDeckMemberBusinessObject.force = Finalforce??new Force();
                        listSODM.Add(soffitOfDeckMemberBusinessObject);

                        // Report warnings, the thickness check and the invalid-design warning are
                        // added only when the stored warnings were not reused.
                        if (!reuseExistingWarnings)
                        {
                            WarningsandRemarksforReport.ValidateErrorsAndWarningsForSODMCompareReport(soffitOfDeckMemberBusinessObject);
                            if (soffitOfDeckMemberBusinessObject.design.Member.Thickness < soffitOfDeckMemberBusinessObject.design.Anchor.Attributes.MinThickness)
                            {
                                soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings
                                               .Add(this.CreateWarnings(soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                                                        LocalizedText.BaseMaterialThicknessErrorMessageCBP,
                                                                        new List<string> { soffitOfDeckMemberBusinessObject.design.Member.Thickness.ToString(),
                                              soffitOfDeckMemberBusinessObject.design.Anchor.Attributes.MinThickness.ToString() }));
                            }
                            if (!soffitOfDeckMemberBusinessObject.design.IsDesignValid)
                            {
                                soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count + 1, LocalizedText.InvalidDesign, new List<string>()));
                            }
                        }
                        // Remarks are produced for every cast-in-place anchor, reused warnings
                        // included.
                        WarningsandRemarksforReport.WarningsandRemarksforSODM(soffitOfDeckMemberBusinessObject);

                        // Highest tension and shear utilization, or 0 when a graph list is empty
                        // or null.
                        var TensionUtilization = SelectedAnchorsLst[i].TensionGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].TensionGraphdataProperties.Max(t => t.Utilization) : 0;
                        var ShearUtilization = SelectedAnchorsLst[i].ShearGraphdataProperties?.Count > 0 ? SelectedAnchorsLst[i].ShearGraphdataProperties.Max(t => t.Utilization) : 0;
                        // The last graph point at the maximum utilization supplies capacity and
                        // design proof, for tension here and for shear below.
                        foreach (var Item in SelectedAnchorsLst[i].TensionGraphdataProperties)
                        {
                            if (Item.Utilization == TensionUtilization)
                            {
                                compareAnchorObject.TensionCapacity = Item.Capacity;
                                compareAnchorObject.TensionDesignProof = Item.DesignProof;
                            }
                        }
                        foreach (var Item in SelectedAnchorsLst[i].ShearGraphdataProperties)
                        {
                            if (Item.Utilization == ShearUtilization)
                            {
                                compareAnchorObject.ShearCapacity = Item.Capacity;
                                compareAnchorObject.ShearDesignProof = Item.DesignProof;
                            }
                        }
                    }
                    // Reached only when a branch finished without break or exception. A group id
                    // other than 1 or 3 adds a row with no fields set.
                    compareAnchorResult.AnchorCompareResultObj.Add(compareAnchorObject);
                }
                catch (Exception ex)
                {
                    // ErrorAsync is called without await, so the message box does not wait for the
                    // log write. The loop then continues with the next anchor. The failed anchor
                    // gets no row, but if the exception came after listSODM.Add, its clone stays
                    // in listSODM.
                    applicationLogger.ErrorAsync("Error while calculating compare anchor in GeneratePDFforAnchorComparisonSODM. ", ex);
                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompareAnchorReportError, WPFMessageBoxButtons.OK);
                }
            }
        }
        #endregion
    }
}
