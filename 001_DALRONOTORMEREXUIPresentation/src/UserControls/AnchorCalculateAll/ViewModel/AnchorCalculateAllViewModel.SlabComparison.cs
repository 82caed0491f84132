/*
 * Builds the data for the anchor comparison report from the current rectangular slab design. For
 * each entry in SelectedAnchorsLst it clones the singleton slab object and runs ComputeAll on that
 * copy with the anchor. It then fills an AnchorCompareResultObject with identification, minimum
 * dimensions, utilizations, approval, image and governing capacities. Groups 1, 2 and 3 follow the
 * same sequence and differ mainly in where minimum edge, spacing and thickness come from; the four
 * static predicates pick the group 1 catalogue row by slab thickness. Each recalculated copy goes
 * to listRectangularSlab and each result object to compareAnchorResult.AnchorCompareResultObj,
 * while the force fields, FinalResult, Finalforce and the cover page flags in Globals.Default are
 * overwritten anchor by anchor.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using CBP_BAL = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
using CBP_BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using CBP_ES = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using System.ComponentModel;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using System.Windows.Threading;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System.Globalization;
using System.Linq;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DataAccess = DALRONO.TORMEREX.DataAccess;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    /// <summary>
    /// Represents the ViewModel for calculating and managing anchor details.
    /// </summary>
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region CompareAnchors

        /// <summary>
        /// Recalculates every selected anchor on a copy of the current design and collects
        /// the values shown in the anchor comparison report.
        /// </summary>
        private void CalculateCompareAnchorResults()
        {
            // Read once into a local, so every pass indexes the same list instance even if the
            // SelectedAnchorsLst property is reassigned while the loop runs.
            var selectedAnchorsLst = SelectedAnchorsLst;

            // Each pass has its own try block. An exception for one anchor is logged and shown,
            // and the loop goes on to the next anchor. Only the hole condition check in the group
            // 2 branch ends the whole loop, through break.
            for (int i = 0; i < selectedAnchorsLst.Count; i++)
            {
                try
                {
                    // Becomes true when the compared anchor matches the anchor already in the
                    // current design. The fresh validation and warning steps below are then
                    // skipped, and the current design's warning list is used as it stands.
                    bool reuseExistingWarnings = false;
                    // Created for every anchor and added to
                    // compareAnchorResult.AnchorCompareResultObj after the group branches. For an
                    // AnchorGroupId other than 1, 2 or 3 no branch runs, and the object is added
                    // with default values only.
                    var compareAnchorObject = new AnchorCompareResultObject();
                    var selectedAnchor = selectedAnchorsLst[i];

                    if (selectedAnchor.AnchorGroupId == 1)
                    {
                        // Each anchor gets its own copy from ObjectCopier.Clone. This copy is what
                        // later carries the recalculated design, result and force into
                        // listRectangularSlab.
                        var rectangularSlabBusinessObject = ObjectCopier.Clone<RectangularSlabBusinessObject>(CBP_BAL.Instance._rectangularSlabBusinessObject);
                        // The setup's design and force are what ComputeAll and CommonValidations
                        // work on for this anchor.
                        var calculationSetup = new CalculationSetup(rectangularSlabBusinessObject);

                        // Reuse the warnings of the current design when the anchor is the one already designed
                        if (calculationSetup.design.ErrorsAndWarnings?.Count != rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count
                            && rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName == selectedAnchor.AnchorFamily
                            && rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDisplaySize == selectedAnchor.AnchorDisplaySize
                            && rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialID == selectedAnchor.MaterialID
                            && rectangularSlabBusinessObject.SelectedHnom.Value == selectedAnchor.SelectedHnom)
                        {
                            // The condition holds only when the warning counts differ and the
                            // family name, display size, material id and Hnom all equal the
                            // current selection. A null list on calculationSetup.design also
                            // counts as different, because null != int is true. The copy's warning
                            // list is then assigned to the setup design, so the calculation sees
                            // the existing warnings.
                            reuseExistingWarnings = true;
                            calculationSetup.design.ErrorsAndWarnings = rectangularSlabBusinessObject.design.ErrorsAndWarnings;
                        }

                        // ComputeAll returns the recalculated design and writes FinalResult and
                        // Finalforce, which are instance fields, through out parameters. After the
                        // loop these fields and selectedMechanicalAanchorForce hold the values of
                        // the last anchor that reached this call.
                        selectedMechanicalAanchorForce = new ComputeAll().Calculate(selectedAnchor, calculationSetup.design, calculationSetup.force, out FinalResult, out Finalforce);

                        if (!reuseExistingWarnings)
                        {
                            // Validation runs on the setup design and force together with the
                            // FinalResult just produced. After it, the loop reads Errors and
                            // Errorskeys as parallel lists by index k. Errorskeys must hold at
                            // least as many entries as Errors; otherwise the indexer throws, and
                            // the catch below handles it for this anchor.
                            CommonValidations.DoValidationAndErrorChecks(calculationSetup.design, calculationSetup.force, FinalResult);
                            for (int k = 0; k < selectedMechanicalAanchorForce.Errors.Count; k++)
                            {
                                // Each new entry copies the message and key at index k with an
                                // empty parameter list. Its Number is taken from the count of
                                // calculationSetup.design.ErrorsAndWarnings at that moment, plus
                                // one.
                                selectedMechanicalAanchorForce.ErrorsAndWarnings.Add(new Warnings
                                {
                                    Number = calculationSetup.design.ErrorsAndWarnings.Count + 1,
                                    Value = selectedMechanicalAanchorForce.Errors[k],
                                    Errorparamters = new List<string>(),
                                    Key = selectedMechanicalAanchorForce.Errorskeys[k]
                                });
                            }
                        }

                        // Validity is taken from the recalculated design for this anchor, not from
                        // the current design.
                        compareAnchorObject.IsDesignValid = selectedMechanicalAanchorForce.IsDesignValid;
                        // Design name, date, concrete state, strength and load state come from the
                        // singleton slab object, so every compared anchor shows the same project
                        // values.
                        compareAnchorObject.DesignName = CBP_BAL.Instance._rectangularSlabBusinessObject.DesignName;
                        compareAnchorObject.DesignDate = CBP_BAL.Instance._rectangularSlabBusinessObject.DesignDate;
                        // Brand and family are joined with Environment.NewLine so the report shows
                        // them on two lines; brand "B" and family "F" give "B\r\nF" on Windows.
                        compareAnchorObject.AnchorNameWithBrand = selectedAnchor.AnchorBrand + Environment.NewLine + selectedAnchor.AnchorFamily;
                        compareAnchorObject.AnchorName = selectedAnchor.AnchorFamily;
                        compareAnchorObject.AnchorMaterial = selectedAnchor.AnchorType;
                        compareAnchorObject.AnchorDisplaySize = selectedAnchor.AnchorDisplaySize;
                        compareAnchorObject.Diameter = selectedAnchor.Diameter;
                        // NumberStyles.AllowDecimalPoint with the current culture: "3.25" gives
                        // 3.25 when the culture uses '.' as its separator. A sign, thousands
                        // separator or surrounding spaces make double.Parse throw FormatException,
                        // which the catch handles.
                        compareAnchorObject.NominalEmbedment = double.Parse(selectedAnchor.Embedment, NumberStyles.AllowDecimalPoint);
                        // AwayFromZero changes only exact midpoints: 2.125 becomes 2.13, where the
                        // default banker's rounding would give 2.12; 2.124 stays 2.12 either way.
                        compareAnchorObject.EffectiveEmbedment = Math.Round(selectedMechanicalAanchorForce.Anchor.Attributes.EmbedmentEffective, 2, MidpointRounding.AwayFromZero);
                        compareAnchorObject.ConcreteState = CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedState.Name;
                        compareAnchorObject.ConcreteStrength = CBP_BAL.Instance._rectangularSlabBusinessObject.BaseMaterialStrength;
                        compareAnchorObject.SeismicDesign = CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedLoadState.Name;

                        // Minimum dimensions from the additional properties, else from the anchor itself
                        if (selectedAnchor.MechanicalAdditionalPropertiesList.Count > 0)
                        {
                            // Rows must match the nominal embedment exactly. For slab thickness 6
                            // and matching rows with Hmin 4, 5 and 8, no row equals 6, so the
                            // lower search keeps 4 and 5 and takes 5 as the largest. For thickness
                            // 3 nothing is lower, so the upper search takes 4 as the smallest of
                            // 4, 5 and 8.
                            var mechanicalProperties = selectedAnchor.MechanicalAdditionalPropertiesList.FirstOrDefault(x => IsPreferredMechanicalProperties(x, compareAnchorObject));
                            if (mechanicalProperties == null)
                            {
                                mechanicalProperties = selectedAnchor.MechanicalAdditionalPropertiesList
                                    .Where(x => IsLowerMechanicalProperties(x, compareAnchorObject))
                                    .OrderByDescending(x => x.Hmin)
                                    .FirstOrDefault();
                            }
                            if (mechanicalProperties == null)
                            {
                                mechanicalProperties = selectedAnchor.MechanicalAdditionalPropertiesList
                                    .Where(x => IsUpperMechanicalProperties(x, compareAnchorObject))
                                    .OrderBy(x => x.Hmin)
                                    .FirstOrDefault();
                            }
                            if (mechanicalProperties == null)
                            {
                                mechanicalProperties = selectedAnchor.MechanicalAdditionalPropertiesList.FirstOrDefault(x => IsFallbackMechanicalProperties(x, compareAnchorObject));
                            }

                            // When either CminS or Smin is zero, the Cmin and SminC pair is taken
                            // as is. Otherwise each value is the smaller of its pair. For Cmin 4,
                            // CminS 6, Smin 3 and SminC 5 this gives Cmin 4 and Smin 3; with CminS
                            // 0 the same row gives Cmin 4 and Smin 5.
                            if (mechanicalProperties != null)
                            {
                                compareAnchorObject.Hmin = mechanicalProperties.Hmin;
                                if (mechanicalProperties.CminS == 0d || mechanicalProperties.Smin == 0d)
                                {
                                    compareAnchorObject.Cmin = mechanicalProperties.Cmin;
                                    compareAnchorObject.Smin = mechanicalProperties.SminC;
                                }
                                else
                                {
                                    compareAnchorObject.Cmin = Math.Min(mechanicalProperties.Cmin, mechanicalProperties.CminS);
                                    compareAnchorObject.Smin = Math.Min(mechanicalProperties.Smin, mechanicalProperties.SminC);
                                }
                            }
                            else
                            {
                                // No row matched the embedment under any of the four predicates,
                                // so the anchor's own Hmin, Cmin and Smin are used.
                                compareAnchorObject.Hmin = selectedAnchor.Hmin;
                                compareAnchorObject.Cmin = selectedAnchor.Cmin;
                                compareAnchorObject.Smin = selectedAnchor.Smin;
                            }
                        }
                        else
                        {
                            // An empty additional properties list skips the row search and uses
                            // the anchor's own minimum values.
                            compareAnchorObject.Hmin = selectedAnchor.Hmin;
                            compareAnchorObject.Cmin = selectedAnchor.Cmin;
                            compareAnchorObject.Smin = selectedAnchor.Smin;
                        }

                        // TrimEnd removes every trailing percent sign, so "45.3%" becomes "45.3".
                        // A null OutputValue throws NullReferenceException here, which the catch
                        // handles.
                        string tensionValue = selectedAnchor.OutputValue1.TrimEnd('%');
                        string shearValue = selectedAnchor.OutputValue2.TrimEnd('%');
                        string combinationValue = selectedAnchor.OutputValue3.TrimEnd('%');
                        // An empty string becomes PositiveInfinity instead of zero. Any other text
                        // is parsed with the current culture: "45.3" gives 45.3, and "n/a" throws
                        // FormatException into the catch.
                        compareAnchorObject.TensionUtilizitaion = tensionValue != string.Empty ? double.Parse(tensionValue) : double.PositiveInfinity;
                        compareAnchorObject.ShearUtilizitaion = shearValue != string.Empty ? double.Parse(shearValue) : double.PositiveInfinity;
                        compareAnchorObject.CombinationUtilizitaion = combinationValue != string.Empty ? double.Parse(combinationValue) : double.PositiveInfinity;
                        // Brand id 3 sets the flag on the result object. The matching cover page
                        // flag in Globals.Default is overwritten for each group 1 anchor, so after
                        // the loop it reflects the last one processed.
                        compareAnchorObject.IsHiltiAnchorSelected = selectedAnchor.AnchorBrandId == 3;
                        Globals.Default.IsHiltiFooteronCoverPage1 = compareAnchorObject.IsHiltiAnchorSelected;

                        // Approval, Issued and the image are filled only when
                        // MechanicalAdditionalProperties is set; otherwise they keep their default
                        // values.
                        if (selectedAnchor.MechanicalAdditionalProperties != null)
                        {
                            // Tabs are stripped from the abbreviation before it is joined to the
                            // approval with one space: "AB\tC" and "123" give "ABC 123".
                            compareAnchorObject.Approval = selectedAnchor.MechanicalAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + selectedAnchor.MechanicalAdditionalProperties.Approval;
                            compareAnchorObject.Issued = selectedAnchor.MechanicalAdditionalProperties.ApprovalStartDate;
                            compareAnchorObject.AnchorImageId = selectedAnchor.MechanicalAdditionalProperties.ImageId;
                            compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                        }

                        // Dispatcher.Invoke is synchronous, so the copy's report model and minimum
                        // values are set on the UI thread before this method goes on. That step
                        // sees the copy before its design, result and force are replaced below.
                        Application.Current.Dispatcher.Invoke(() => UpdateMechanicalCompareDesign(rectangularSlabBusinessObject, compareAnchorObject));

                        // The image loaded above is put on the copy's selected anchor, so the copy
                        // in listRectangularSlab carries it.
                        rectangularSlabBusinessObject.SelectedAnchor.Image = compareAnchorObject.AnchorImage;
                        // The recalculated design gets the same parsed nominal embedment as
                        // NominalEmbedment; a string that failed above would already have thrown.
                        selectedMechanicalAanchorForce.Anchor.Attributes.EmbedmentNominal = double.Parse(selectedAnchor.Embedment, NumberStyles.AllowDecimalPoint);
                        rectangularSlabBusinessObject.design = selectedMechanicalAanchorForce;
                        rectangularSlabBusinessObject.result = FinalResult;
                        // A null Finalforce is replaced by a new Force, so later readers of the
                        // copy's force never get null.
                        rectangularSlabBusinessObject.force = Finalforce ?? new BO.CBP.DataObjects.Force();
                        // The copy is added before the warning steps below, which then append to
                        // rectangularSlabBusinessObject.design.ErrorsAndWarnings of this same
                        // object.
                        listRectangularSlab.Add(rectangularSlabBusinessObject);

                        if (!reuseExistingWarnings)
                        {
                            // The report validation runs first. Each check below appends one entry
                            // numbered as the list count plus one, so the numbering goes on from
                            // whatever is already there; with three entries the next gets Number
                            // 4.
                            WarningsandRemarksforReport.ValidateErrorsAndWarningsForCBPCompareReport(rectangularSlabBusinessObject);

                            // Checked only when the recalculated anchor's classification group id
                            // is 2 and the short term limit is not zero. With TempShort 150 and
                            // limit 130 a warning is added with the parameters "150" and "130";
                            // 130 against 130 adds nothing, because the test is strictly greater.
                            if (rectangularSlabBusinessObject.design.Anchor.Classification.AnchorGroupId == 2
                                && rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit != 0d
                                && rectangularSlabBusinessObject.design.Enviroment.TempShort > rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.ShortTermLimitErrorMessage,
                                    new List<string> { rectangularSlabBusinessObject.design.Enviroment.TempShort.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit.ToString() }));
                            }

                            // Same rule for the long term temperature: group id 2, a nonzero
                            // limit, and TempLong strictly above it.
                            if (rectangularSlabBusinessObject.design.Anchor.Classification.AnchorGroupId == 2
                                && rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit != 0d
                                && rectangularSlabBusinessObject.design.Enviroment.TempLong > rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.LongTermLimitErrorMessage,
                                    new List<string> { rectangularSlabBusinessObject.design.Enviroment.TempLong.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit.ToString() }));
                            }

                            // Strictly below: thickness 4 against a minimum of 5 warns, while 5
                            // against 5 does not.
                            if (rectangularSlabBusinessObject.design.Member.Thickness < rectangularSlabBusinessObject.design.Anchor.Attributes.MinThickness)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.BaseMaterialThicknessErrorMessageCBP,
                                    new List<string> { rectangularSlabBusinessObject.design.Member.Thickness.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.MinThickness.ToString() }));
                            }

                            // Needs exactly one anchor, a nonzero MomentZ, and a preset id other
                            // than 6 or 8; all four conditions must hold.
                            if (rectangularSlabBusinessObject.design.Anchor.Count == 1
                                && rectangularSlabBusinessObject.design.Actions.MomentZ != 0d
                                && rectangularSlabBusinessObject.design.Details.PresetId != 6
                                && rectangularSlabBusinessObject.design.Details.PresetId != 8)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.ValidateMomentZErrorMessage, new List<string>()));
                            }

                            if (rectangularSlabBusinessObject.design.Details.PresetId == 5 || rectangularSlabBusinessObject.design.Details.PresetId == 7)
                            {
                                // Applies only to preset ids 5 and 7, with a standoff type
                                // selected and a Standoff value of exactly 2.
                                if (rectangularSlabBusinessObject.design.Geometry.SelectedStandoffType != null && rectangularSlabBusinessObject.design.Fixture.Standoff == 2d)
                                {
                                    // The limit is 8 times the factor: 8 when the design unit
                                    // setting is not 2, and 8 × 25.4 = 203.2 when it is 2.
                                    double unitFactor = 1d;
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        unitFactor = 25.4;
                                    }
                                    // A height of 203.2 with the factor 25.4 does not warn and
                                    // 203.3 does; the height is passed as the message parameter
                                    // through ToString with the current culture.
                                    if (rectangularSlabBusinessObject.design.Fixture.Height > 8d * unitFactor)
                                    {
                                        rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                            DataAccess.Helper.LocalizedTexts.LocalizedText.StandoffDistanceMaximumLimitErrorMessage,
                                            new List<string> { rectangularSlabBusinessObject.design.Fixture.Height.ToString() }));
                                    }
                                }
                            }

                            // The invalid design entry is appended last, after the other checks in
                            // this block.
                            if (!rectangularSlabBusinessObject.design.IsDesignValid)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.InvalidDesign, new List<string>()));
                            }
                        }

                        // Runs for every group 1 anchor, including those reusing the existing
                        // warnings, after any entries added above.
                        WarningsandRemarksforReport.WarningsandRemarksforCBP(rectangularSlabBusinessObject);

                        // Capacities of the governing tension and shear results
                        double maxTensionUtilization = selectedAnchor.TensionGraphdataProperties?.Count > 0 ? selectedAnchor.TensionGraphdataProperties.Max(t => t.Utilization) : 0d;
                        // A null or empty graph data list gives 0 through the null-conditional
                        // Count, so no Max call is made on it.
                        double maxShearUtilization = selectedAnchor.ShearGraphdataProperties?.Count > 0 ? selectedAnchor.ShearGraphdataProperties.Max(t => t.Utilization) : 0d;

                        // Every entry whose utilization equals the maximum overwrites the
                        // capacity, so with ties the last one wins: for 0.4, 0.7 and 0.7 the third
                        // entry's capacity and design proof are kept. An empty list leaves both
                        // values at their defaults.
                        foreach (GraphData tensionData in selectedAnchor.TensionGraphdataProperties)
                        {
                            if (tensionData.Utilization == maxTensionUtilization)
                            {
                                compareAnchorObject.TensionCapacity = tensionData.Capacity;
                                compareAnchorObject.TensionDesignProof = tensionData.DesignProof;
                            }
                        }

                        // Same selection for shear: the last entry at the maximum utilization
                        // supplies the capacity and design proof.
                        foreach (GraphData shearData in selectedAnchor.ShearGraphdataProperties)
                        {
                            if (shearData.Utilization == maxShearUtilization)
                            {
                                compareAnchorObject.ShearCapacity = shearData.Capacity;
                                compareAnchorObject.ShearDesignProof = shearData.DesignProof;
                            }
                        }
                    }
                    else if (selectedAnchor.AnchorGroupId == 2)
                    {
                        // Group 2 takes its own copy of the slab object, as group 1 does.
                        var rectangularSlabBusinessObject = ObjectCopier.Clone<RectangularSlabBusinessObject>(CBP_BAL.Instance._rectangularSlabBusinessObject);
                        var calculationSetup = new CalculationSetup(rectangularSlabBusinessObject);

                        // Reuse the warnings of the current design when the anchor is the one already designed
                        if (calculationSetup.design.ErrorsAndWarnings?.Count != rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count
                            && rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName == selectedAnchor.AnchorFamily
                            && rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDisplaySize == selectedAnchor.AnchorDisplaySize
                            && rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialID == selectedAnchor.MaterialID
                            && rectangularSlabBusinessObject.SelectedHnom.Value == selectedAnchor.SelectedHnom)
                        {
                            // Same match on family, size, material and Hnom as for group 1; the
                            // copy's warning list is then shared with the setup design.
                            reuseExistingWarnings = true;
                            calculationSetup.design.ErrorsAndWarnings = rectangularSlabBusinessObject.design.ErrorsAndWarnings;
                        }

                        // The result goes to selectedAdhesiveAanchorForce, which keeps the last
                        // group 2 anchor's design after the loop.
                        selectedAdhesiveAanchorForce = new ComputeAll().Calculate(selectedAnchor, calculationSetup.design, calculationSetup.force, out FinalResult, out Finalforce);

                        if (!reuseExistingWarnings)
                        {
                            // Same validation and error copy as group 1, reading Errors and
                            // Errorskeys as parallel lists.
                            CommonValidations.DoValidationAndErrorChecks(calculationSetup.design, calculationSetup.force, FinalResult);
                            for (int k = 0; k < selectedAdhesiveAanchorForce.Errors.Count; k++)
                            {
                                selectedAdhesiveAanchorForce.ErrorsAndWarnings.Add(new Warnings
                                {
                                    Number = calculationSetup.design.ErrorsAndWarnings.Count + 1,
                                    Value = selectedAdhesiveAanchorForce.Errors[k],
                                    Errorparamters = new List<string>(),
                                    Key = selectedAdhesiveAanchorForce.Errorskeys[k]
                                });
                            }
                        }

                        // Identification and project values are filled exactly as in the group 1
                        // branch.
                        compareAnchorObject.IsDesignValid = selectedAdhesiveAanchorForce.IsDesignValid;
                        compareAnchorObject.DesignName = CBP_BAL.Instance._rectangularSlabBusinessObject.DesignName;
                        compareAnchorObject.DesignDate = CBP_BAL.Instance._rectangularSlabBusinessObject.DesignDate;
                        compareAnchorObject.AnchorNameWithBrand = selectedAnchor.AnchorBrand + Environment.NewLine + selectedAnchor.AnchorFamily;
                        compareAnchorObject.AnchorName = selectedAnchor.AnchorFamily;
                        compareAnchorObject.AnchorMaterial = selectedAnchor.AnchorType;
                        compareAnchorObject.AnchorDisplaySize = selectedAnchor.AnchorDisplaySize;
                        compareAnchorObject.Diameter = selectedAnchor.Diameter;
                        // The parsed nominal embedment is also the second argument of the minimum
                        // thickness calculation below.
                        compareAnchorObject.NominalEmbedment = double.Parse(selectedAnchor.Embedment, NumberStyles.AllowDecimalPoint);
                        compareAnchorObject.EffectiveEmbedment = Math.Round(selectedAdhesiveAanchorForce.Anchor.Attributes.EmbedmentEffective, 2, MidpointRounding.AwayFromZero);
                        compareAnchorObject.ConcreteState = CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedState.Name;
                        compareAnchorObject.ConcreteStrength = CBP_BAL.Instance._rectangularSlabBusinessObject.BaseMaterialStrength;
                        compareAnchorObject.SeismicDesign = CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedLoadState.Name;

                        // Minimum dimensions for the selected hole condition, else for the first entry
                        var adhesiveProperties = selectedAnchor.AdhesiveAdditionalPropertiesList.FirstOrDefault(x => x.HoleConditionID == Convert.ToInt32(CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value));
                        // The hole condition value is converted with Convert.ToInt32 and compared
                        // with HoleConditionID. When no row matches, the first row is used.
                        // Indexing with [0] needs at least one row; an empty list throws
                        // ArgumentOutOfRangeException, which the catch handles for this anchor.
                        if (adhesiveProperties == null)
                        {
                            adhesiveProperties = selectedAnchor.AdhesiveAdditionalPropertiesList[0];
                        }

                        if (adhesiveProperties != null)
                        {
                            // With IsReducedTorque on the current design the reduced minimum edge
                            // distance is used; otherwise the plain EdgeMin.
                            if (CBP_BAL.Instance._rectangularSlabBusinessObject.IsReducedTorque)
                            {
                                compareAnchorObject.Cmin = adhesiveProperties.EdgeMinReduced;
                            }
                            else
                            {
                                compareAnchorObject.Cmin = adhesiveProperties.EdgeMin;
                            }
                            compareAnchorObject.Smin = adhesiveProperties.SpacingMin;
                            // Minimum thickness comes from Calc_Hmins_ADH, given the row's drill
                            // bit id, the parsed nominal embedment and the row's nominal diameter.
                            compareAnchorObject.Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH(adhesiveProperties.DrillBitID, compareAnchorObject.NominalEmbedment, adhesiveProperties.NominalDiameter);
                        }
                        else
                        {
                            compareAnchorObject.Hmin = selectedAnchor.Hmin;
                            compareAnchorObject.Cmin = selectedAnchor.Cmin;
                            compareAnchorObject.Smin = selectedAnchor.Smin;
                        }

                        string tensionValue = selectedAnchor.OutputValue1.TrimEnd('%');
                        string shearValue = selectedAnchor.OutputValue2.TrimEnd('%');
                        string combinationValue = selectedAnchor.OutputValue3.TrimEnd('%');
                        compareAnchorObject.TensionUtilizitaion = tensionValue != string.Empty ? double.Parse(tensionValue) : double.PositiveInfinity;
                        compareAnchorObject.ShearUtilizitaion = shearValue != string.Empty ? double.Parse(shearValue) : double.PositiveInfinity;
                        compareAnchorObject.CombinationUtilizitaion = combinationValue != string.Empty ? double.Parse(combinationValue) : double.PositiveInfinity;
                        compareAnchorObject.IsHiltiAnchorSelected = selectedAnchor.AnchorBrandId == 3;
                        // The group 2 cover page flag in Globals.Default is overwritten for each
                        // group 2 anchor, like the group 1 flag.
                        Globals.Default.IsHiltiFooteronCoverPage2 = compareAnchorObject.IsHiltiAnchorSelected;

                        // Without properties for the selected hole condition no report can be generated
                        if (selectedAnchor.AdhesiveAdditionalPropertiesList.Count == 0
                            || !selectedAnchor.AdhesiveAdditionalPropertiesList.Any(x => x.HoleConditionID == Convert.ToInt32(CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value)))
                        {
                            // After the message, break ends the loop for this anchor and all the
                            // ones after it. The copy of this anchor is not added to
                            // listRectangularSlab, and its result object is not added to the
                            // results.
                            WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Reports, DataAccess.Helper.LocalizedTexts.LocalizedText.ReportGenerationHoleConditionError, WPFMessageBoxButtons.OK);
                            break;
                        }

                        // First cannot fail here, because the check above ensured a matching row.
                        // The row is also stored on selectedAnchor itself, so the caller's anchor
                        // object keeps it.
                        selectedAnchor.AdhesiveAdditionalProperties = selectedAnchor.AdhesiveAdditionalPropertiesList.First(x => x.HoleConditionID == Convert.ToInt32(CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value));
                        // Approval text is built as for group 1, with tabs stripped from the
                        // abbreviation and one space before the approval.
                        compareAnchorObject.Approval = selectedAnchor.AdhesiveAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + selectedAnchor.AdhesiveAdditionalProperties.Approval;
                        compareAnchorObject.Issued = selectedAnchor.AdhesiveAdditionalProperties.ApprovalStartDate;
                        compareAnchorObject.AnchorImageId = selectedAnchor.AdhesiveAdditionalProperties.ImageId;
                        compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);

                        // Runs synchronously on the UI thread, while the copy still holds its
                        // cloned design.
                        Application.Current.Dispatcher.Invoke(() => UpdateAdhesiveCompareDesign(rectangularSlabBusinessObject, compareAnchorObject));

                        rectangularSlabBusinessObject.SelectedAnchor.Image = compareAnchorObject.AnchorImage;
                        // Nominal embedment, design, result and force are put on the copy in the
                        // same order as for group 1, with a null force replaced.
                        selectedAdhesiveAanchorForce.Anchor.Attributes.EmbedmentNominal = double.Parse(selectedAnchor.Embedment, NumberStyles.AllowDecimalPoint);
                        rectangularSlabBusinessObject.design = selectedAdhesiveAanchorForce;
                        rectangularSlabBusinessObject.result = FinalResult;
                        rectangularSlabBusinessObject.force = Finalforce ?? new BO.CBP.DataObjects.Force();
                        listRectangularSlab.Add(rectangularSlabBusinessObject);

                        if (!reuseExistingWarnings)
                        {
                            // Same report validation and extra checks as for group 1, appended in
                            // the same order and numbered from the current count.
                            WarningsandRemarksforReport.ValidateErrorsAndWarningsForCBPCompareReport(rectangularSlabBusinessObject);

                            // For group 2 the classification group id on the recalculated anchor
                            // is expected to be 2, so both temperature limits apply whenever they
                            // are nonzero.
                            if (rectangularSlabBusinessObject.design.Anchor.Classification.AnchorGroupId == 2
                                && rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit != 0d
                                && rectangularSlabBusinessObject.design.Enviroment.TempShort > rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.ShortTermLimitErrorMessage,
                                    new List<string> { rectangularSlabBusinessObject.design.Enviroment.TempShort.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit.ToString() }));
                            }

                            if (rectangularSlabBusinessObject.design.Anchor.Classification.AnchorGroupId == 2
                                && rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit != 0d
                                && rectangularSlabBusinessObject.design.Enviroment.TempLong > rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.LongTermLimitErrorMessage,
                                    new List<string> { rectangularSlabBusinessObject.design.Enviroment.TempLong.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit.ToString() }));
                            }

                            if (rectangularSlabBusinessObject.design.Member.Thickness < rectangularSlabBusinessObject.design.Anchor.Attributes.MinThickness)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.BaseMaterialThicknessErrorMessageCBP,
                                    new List<string> { rectangularSlabBusinessObject.design.Member.Thickness.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.MinThickness.ToString() }));
                            }

                            if (rectangularSlabBusinessObject.design.Anchor.Count == 1
                                && rectangularSlabBusinessObject.design.Actions.MomentZ != 0d
                                && rectangularSlabBusinessObject.design.Details.PresetId != 6
                                && rectangularSlabBusinessObject.design.Details.PresetId != 8)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.ValidateMomentZErrorMessage, new List<string>()));
                            }

                            if (rectangularSlabBusinessObject.design.Details.PresetId == 5 || rectangularSlabBusinessObject.design.Details.PresetId == 7)
                            {
                                if (rectangularSlabBusinessObject.design.Geometry.SelectedStandoffType != null && rectangularSlabBusinessObject.design.Fixture.Standoff == 2d)
                                {
                                    double unitFactor = 1d;
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        unitFactor = 25.4;
                                    }
                                    if (rectangularSlabBusinessObject.design.Fixture.Height > 8d * unitFactor)
                                    {
                                        rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                            DataAccess.Helper.LocalizedTexts.LocalizedText.StandoffDistanceMaximumLimitErrorMessage,
                                            new List<string> { rectangularSlabBusinessObject.design.Fixture.Height.ToString() }));
                                    }
                                }
                            }

                            // The invalid design entry comes last, as in the other branches.
                            if (!rectangularSlabBusinessObject.design.IsDesignValid)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.InvalidDesign, new List<string>()));
                            }
                        }

                        // Runs for every group 2 anchor that passed the hole condition check,
                        // whether or not warnings were reused.
                        WarningsandRemarksforReport.WarningsandRemarksforCBP(rectangularSlabBusinessObject);

                        // Capacities of the governing tension and shear results
                        double maxTensionUtilization = selectedAnchor.TensionGraphdataProperties?.Count > 0 ? selectedAnchor.TensionGraphdataProperties.Max(t => t.Utilization) : 0d;
                        // A null or empty list gives a maximum of 0.
                        double maxShearUtilization = selectedAnchor.ShearGraphdataProperties?.Count > 0 ? selectedAnchor.ShearGraphdataProperties.Max(t => t.Utilization) : 0d;

                        // The last entry at the maximum utilization supplies the tension capacity
                        // and design proof.
                        foreach (GraphData tensionData in selectedAnchor.TensionGraphdataProperties)
                        {
                            if (tensionData.Utilization == maxTensionUtilization)
                            {
                                compareAnchorObject.TensionCapacity = tensionData.Capacity;
                                compareAnchorObject.TensionDesignProof = tensionData.DesignProof;
                            }
                        }

                        // Same tie rule for shear.
                        foreach (GraphData shearData in selectedAnchor.ShearGraphdataProperties)
                        {
                            if (shearData.Utilization == maxShearUtilization)
                            {
                                compareAnchorObject.ShearCapacity = shearData.Capacity;
                                compareAnchorObject.ShearDesignProof = shearData.DesignProof;
                            }
                        }
                    }
                    else if (selectedAnchor.AnchorGroupId == 3)
                    {
                        var rectangularSlabBusinessObject = ObjectCopier.Clone<RectangularSlabBusinessObject>(CBP_BAL.Instance._rectangularSlabBusinessObject);
                        var calculationSetup = new CalculationSetup(rectangularSlabBusinessObject);
                        // A ComputeAll instance is held in a local here. It is used once, just as
                        // the other branches create one inline.
                        var computeAll = new ComputeAll();

                        // Reuse the warnings of the current design when the anchor is the one already designed
                        if (calculationSetup.design.ErrorsAndWarnings?.Count != rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count
                            && rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName == selectedAnchor.AnchorFamily
                            && rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDisplaySize == selectedAnchor.AnchorDisplaySize
                            && rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialID == selectedAnchor.MaterialID
                            && rectangularSlabBusinessObject.SelectedHnom.Value == selectedAnchor.SelectedHnom)
                        {
                            // Same reuse rule as the other groups.
                            reuseExistingWarnings = true;
                            calculationSetup.design.ErrorsAndWarnings = rectangularSlabBusinessObject.design.ErrorsAndWarnings;
                        }

                        // Only family ids 20, 36, 37, 38 and 72 take the bolt path. This choice
                        // decides both where the minimum dimensions come from and where the
                        // approval comes from below.
                        bool isCastInPlaceBolt = selectedAnchor.AnchorFamilyId == 20 || selectedAnchor.AnchorFamilyId == 36 || selectedAnchor.AnchorFamilyId == 37 || selectedAnchor.AnchorFamilyId == 38 || selectedAnchor.AnchorFamilyId == 72;

                        // The result goes to selectedCIPAanchorForce, which keeps the last group 3
                        // anchor's design after the loop.
                        selectedCIPAanchorForce = computeAll.Calculate(selectedAnchor, calculationSetup.design, calculationSetup.force, out FinalResult, out Finalforce);

                        if (!reuseExistingWarnings)
                        {
                            // Same validation and error copy as the other groups.
                            CommonValidations.DoValidationAndErrorChecks(calculationSetup.design, calculationSetup.force, FinalResult);
                            for (int k = 0; k < selectedCIPAanchorForce.Errors.Count; k++)
                            {
                                selectedCIPAanchorForce.ErrorsAndWarnings.Add(new Warnings
                                {
                                    Number = calculationSetup.design.ErrorsAndWarnings.Count + 1,
                                    Value = selectedCIPAanchorForce.Errors[k],
                                    Errorparamters = new List<string>(),
                                    Key = selectedCIPAanchorForce.Errorskeys[k]
                                });
                            }
                        }

                        // Identification and project values are filled as in the other branches.
                        compareAnchorObject.IsDesignValid = selectedCIPAanchorForce.IsDesignValid;
                        compareAnchorObject.DesignName = CBP_BAL.Instance._rectangularSlabBusinessObject.DesignName;
                        compareAnchorObject.DesignDate = CBP_BAL.Instance._rectangularSlabBusinessObject.DesignDate;
                        compareAnchorObject.AnchorNameWithBrand = selectedAnchor.AnchorBrand + Environment.NewLine + selectedAnchor.AnchorFamily;
                        compareAnchorObject.AnchorName = selectedAnchor.AnchorFamily;
                        compareAnchorObject.AnchorMaterial = selectedAnchor.AnchorType;
                        compareAnchorObject.AnchorDisplaySize = selectedAnchor.AnchorDisplaySize;
                        compareAnchorObject.Diameter = selectedAnchor.Diameter;
                        compareAnchorObject.NominalEmbedment = double.Parse(selectedAnchor.Embedment, NumberStyles.AllowDecimalPoint);
                        compareAnchorObject.EffectiveEmbedment = Math.Round(selectedCIPAanchorForce.Anchor.Attributes.EmbedmentEffective, 2, MidpointRounding.AwayFromZero);
                        compareAnchorObject.ConcreteState = CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedState.Name;
                        compareAnchorObject.ConcreteStrength = CBP_BAL.Instance._rectangularSlabBusinessObject.BaseMaterialStrength;
                        compareAnchorObject.SeismicDesign = CBP_BAL.Instance._rectangularSlabBusinessObject.SelectedLoadState.Name;

                        // Minimum dimensions for cast-in-place bolts and other cast-in-place anchors
                        if (isCastInPlaceBolt)
                        {
                            var castInPlaceBoltProperties = selectedAnchor.CastInPlaceBoltAdditionalProperties;
                            if (castInPlaceBoltProperties != null)
                            {
                                // For a torqued anchor both minimums are 6 times the nominal
                                // diameter: 0.5 gives 3.0 for edge and spacing.
                                if (CBP_BAL.Instance._rectangularSlabBusinessObject.IsTorquedAnchor)
                                {
                                    compareAnchorObject.Cmin = 6d * castInPlaceBoltProperties.NominalDiameter;
                                    compareAnchorObject.Smin = 6d * castInPlaceBoltProperties.NominalDiameter;
                                }
                                else
                                {
                                    // Otherwise the edge minimum is the edge cover plus half of
                                    // DistanceC, and the spacing is 4 diameters. Cover 1.5,
                                    // DistanceC 1.0 and diameter 0.5 give Cmin 2.0 and Smin 2.0.
                                    compareAnchorObject.Cmin = CBP_BAL.Instance._rectangularSlabBusinessObject.CoverEdge + 0.5 * castInPlaceBoltProperties.DistanceC;
                                    compareAnchorObject.Smin = 4d * castInPlaceBoltProperties.NominalDiameter;
                                }
                                // Thickness is the nominal embedment plus the base cover, rounded
                                // to 2 decimals with the default banker's rounding: 4 plus 1.5
                                // gives 5.5.
                                compareAnchorObject.Hmin = Math.Round(compareAnchorObject.NominalEmbedment + CBP_BAL.Instance._rectangularSlabBusinessObject.CoverBase, 2);
                            }
                            else
                            {
                                // Without bolt properties the values come from the anchor's A_Hmin
                                // and from the attributes of the recalculated anchor.
                                compareAnchorObject.Hmin = selectedAnchor.A_Hmin;
                                compareAnchorObject.Cmin = selectedCIPAanchorForce.Anchor.Attributes.MinSpacing;
                                compareAnchorObject.Smin = selectedCIPAanchorForce.Anchor.Attributes.MinEdging;
                            }
                        }
                        else if (selectedAnchor.CIPAdditionalProperties != null)
                        {
                            // The other cast-in-place anchors use the additional properties row,
                            // with SminC as the spacing.
                            compareAnchorObject.Hmin = selectedAnchor.CIPAdditionalProperties.Hmin;
                            compareAnchorObject.Cmin = selectedAnchor.CIPAdditionalProperties.Cmin;
                            compareAnchorObject.Smin = selectedAnchor.CIPAdditionalProperties.SminC;
                        }
                        else
                        {
                            // Without either properties object only Hmin is set; Cmin and Smin
                            // keep their default values.
                            compareAnchorObject.Hmin = selectedAnchor.Hmin;
                        }

                        string tensionValue = selectedAnchor.OutputValue1.TrimEnd('%');
                        string shearValue = selectedAnchor.OutputValue2.TrimEnd('%');
                        string combinationValue = selectedAnchor.OutputValue3.TrimEnd('%');
                        compareAnchorObject.TensionUtilizitaion = tensionValue != string.Empty ? double.Parse(tensionValue) : double.PositiveInfinity;
                        compareAnchorObject.ShearUtilizitaion = shearValue != string.Empty ? double.Parse(shearValue) : double.PositiveInfinity;
                        compareAnchorObject.CombinationUtilizitaion = combinationValue != string.Empty ? double.Parse(combinationValue) : double.PositiveInfinity;
                        compareAnchorObject.IsHiltiAnchorSelected = selectedAnchor.AnchorBrandId == 3;
                        // The group 3 cover page flag in Globals.Default is overwritten for each
                        // group 3 anchor.
                        Globals.Default.IsHiltiFooteronCoverPage3 = compareAnchorObject.IsHiltiAnchorSelected;

                        if (isCastInPlaceBolt)
                        {
                            if (selectedAnchor.CastInPlaceBoltAdditionalProperties != null)
                            {
                                // A null abbreviation shows "-" as the approval; a bolt without
                                // additional properties leaves Approval, Issued and the image at
                                // their defaults.
                                compareAnchorObject.Approval = selectedAnchor.CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation != null
                                    ? selectedAnchor.CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + selectedAnchor.CastInPlaceBoltAdditionalProperties.Approval
                                    : "-";
                                // Group 3 reads IssuedDate where groups 1 and 2 read
                                // ApprovalStartDate.
                                compareAnchorObject.Issued = selectedAnchor.CastInPlaceBoltAdditionalProperties.IssuedDate;
                                compareAnchorObject.AnchorImageId = selectedAnchor.CastInPlaceBoltAdditionalProperties.ImageId;
                                compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                            }
                        }
                        else if (selectedAnchor.CIPAdditionalProperties != null)
                        {
                            // No null guard on the abbreviation here; a null abbreviation throws
                            // NullReferenceException, which the catch handles.
                            compareAnchorObject.Approval = selectedAnchor.CIPAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + selectedAnchor.CIPAdditionalProperties.Approval;
                            compareAnchorObject.Issued = selectedAnchor.CIPAdditionalProperties.IssuedDate;
                            compareAnchorObject.AnchorImageId = selectedAnchor.CIPAdditionalProperties.ImageId;
                            compareAnchorObject.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareAnchorObject.AnchorImageId);
                        }

                        // Runs synchronously on the UI thread before the copy gets its
                        // recalculated design.
                        Application.Current.Dispatcher.Invoke(() => UpdateCastInPlaceCompareDesign(rectangularSlabBusinessObject, compareAnchorObject));

                        rectangularSlabBusinessObject.SelectedAnchor.Image = compareAnchorObject.AnchorImage;
                        // The copy is completed and added as in the other branches.
                        selectedCIPAanchorForce.Anchor.Attributes.EmbedmentNominal = double.Parse(selectedAnchor.Embedment, NumberStyles.AllowDecimalPoint);
                        rectangularSlabBusinessObject.design = selectedCIPAanchorForce;
                        rectangularSlabBusinessObject.result = FinalResult;
                        rectangularSlabBusinessObject.force = Finalforce ?? new BO.CBP.DataObjects.Force();
                        listRectangularSlab.Add(rectangularSlabBusinessObject);

                        if (!reuseExistingWarnings)
                        {
                            // Same report validation and extra checks, numbered from the current
                            // count.
                            WarningsandRemarksforReport.ValidateErrorsAndWarningsForCBPCompareReport(rectangularSlabBusinessObject);

                            if (rectangularSlabBusinessObject.design.Anchor.Classification.AnchorGroupId == 2
                                && rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit != 0d
                                && rectangularSlabBusinessObject.design.Enviroment.TempShort > rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.ShortTermLimitErrorMessage,
                                    new List<string> { rectangularSlabBusinessObject.design.Enviroment.TempShort.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.ShortTermLimit.ToString() }));
                            }

                            if (rectangularSlabBusinessObject.design.Anchor.Classification.AnchorGroupId == 2
                                && rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit != 0d
                                && rectangularSlabBusinessObject.design.Enviroment.TempLong > rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.LongTermLimitErrorMessage,
                                    new List<string> { rectangularSlabBusinessObject.design.Enviroment.TempLong.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.LongTermLimit.ToString() }));
                            }

                            if (rectangularSlabBusinessObject.design.Member.Thickness < rectangularSlabBusinessObject.design.Anchor.Attributes.MinThickness)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.BaseMaterialThicknessErrorMessageCBP,
                                    new List<string> { rectangularSlabBusinessObject.design.Member.Thickness.ToString(), rectangularSlabBusinessObject.design.Anchor.Attributes.MinThickness.ToString() }));
                            }

                            if (rectangularSlabBusinessObject.design.Anchor.Count == 1
                                && rectangularSlabBusinessObject.design.Actions.MomentZ != 0d
                                && rectangularSlabBusinessObject.design.Details.PresetId != 6
                                && rectangularSlabBusinessObject.design.Details.PresetId != 8)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.ValidateMomentZErrorMessage, new List<string>()));
                            }

                            if (rectangularSlabBusinessObject.design.Details.PresetId == 5 || rectangularSlabBusinessObject.design.Details.PresetId == 7)
                            {
                                if (rectangularSlabBusinessObject.design.Geometry.SelectedStandoffType != null && rectangularSlabBusinessObject.design.Fixture.Standoff == 2d)
                                {
                                    double unitFactor = 1d;
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        unitFactor = 25.4;
                                    }
                                    if (design.Fixture.Height > 8d * unitFactor)
                                    {
                                        rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                            DataAccess.Helper.LocalizedTexts.LocalizedText.StandoffDistanceMaximumLimitErrorMessage, new List<string>()));
                                    }
                                }
                            }

                            // The invalid design entry comes last in this block.
                            if (!rectangularSlabBusinessObject.design.IsDesignValid)
                            {
                                rectangularSlabBusinessObject.design.ErrorsAndWarnings.Add(CreateWarnings(rectangularSlabBusinessObject.design.ErrorsAndWarnings.Count + 1,
                                    DataAccess.Helper.LocalizedTexts.LocalizedText.InvalidDesign, new List<string>()));
                            }
                        }

                        // Runs for every group 3 anchor, whether or not warnings were reused.
                        WarningsandRemarksforReport.WarningsandRemarksforCBP(rectangularSlabBusinessObject);

                        // Capacities of the governing tension and shear results
                        double maxTensionUtilization = selectedAnchor.TensionGraphdataProperties?.Count > 0 ? selectedAnchor.TensionGraphdataProperties.Max(t => t.Utilization) : 0d;
                        // A null or empty list gives a maximum of 0.
                        double maxShearUtilization = selectedAnchor.ShearGraphdataProperties?.Count > 0 ? selectedAnchor.ShearGraphdataProperties.Max(t => t.Utilization) : 0d;

                        // The last entry at the maximum utilization supplies the capacity and
                        // design proof.
                        foreach (GraphData tensionData in selectedAnchor.TensionGraphdataProperties)
                        {
                            if (tensionData.Utilization == maxTensionUtilization)
                            {
                                compareAnchorObject.TensionCapacity = tensionData.Capacity;
                                compareAnchorObject.TensionDesignProof = tensionData.DesignProof;
                            }
                        }

                        // Same tie rule for shear.
                        foreach (GraphData shearData in selectedAnchor.ShearGraphdataProperties)
                        {
                            if (shearData.Utilization == maxShearUtilization)
                            {
                                compareAnchorObject.ShearCapacity = shearData.Capacity;
                                compareAnchorObject.ShearDesignProof = shearData.DesignProof;
                            }
                        }
                    }

                    // Reached only when no exception was thrown and no break was taken. An
                    // exception after listRectangularSlab.Add leaves that copy in the list without
                    // a matching result object.
                    compareAnchorResult.AnchorCompareResultObj.Add(compareAnchorObject);
                }
                catch (Exception ex)
                {
                    // The log text appends the bolt properties' abbreviation when there is one; a
                    // null value adds nothing to the concatenation.
                    applicationLogger.ErrorAsync("Error while calculating compare anchor in GeneratePDFforAnchorComparisonCBP. " + selectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties?.OrganizationAbbreviation, ex, null);
                    // The message box appears once for each anchor that fails, so several failures
                    // show several boxes before the loop ends.
                    WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Error, DataAccess.Helper.LocalizedTexts.LocalizedText.CompareAnchorReportError, WPFMessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// The catalogue row of a compared mechanical anchor at its nominal embedment, picked as the
        /// report copy of the slab picks it: Hmin equal to the slab thickness, else the largest Hmin
        /// below it, else the smallest above it, else any row of that embedment.
        /// </summary>
        private static bool IsFallbackMechanicalProperties(AnchorSizeAdditionalPropertiesForMechanicalAnchors x, AnchorCompareResultObject compareAnchorObject)
        {
            // Exact double equality: a row at 3.25 matches an embedment of 3.25 but not 3.2500001.
            // The three predicates below all build on this test.
            return x.EmbedmentNominal == compareAnchorObject.NominalEmbedment;
        }

        private static bool IsPreferredMechanicalProperties(AnchorSizeAdditionalPropertiesForMechanicalAnchors x, AnchorCompareResultObject compareAnchorObject)
        {
            // The row's Hmin must equal the current slab's BaseMaterialThickness exactly.
            return IsFallbackMechanicalProperties(x, compareAnchorObject) && CBP_BAL.Instance._rectangularSlabBusinessObject.BaseMaterialThickness == x.Hmin;
        }

        private static bool IsLowerMechanicalProperties(AnchorSizeAdditionalPropertiesForMechanicalAnchors x, AnchorCompareResultObject compareAnchorObject)
        {
            // True when the slab is thicker than the row's Hmin: thickness 6 and Hmin 5 pass, Hmin
            // 6 does not.
            return IsFallbackMechanicalProperties(x, compareAnchorObject) && CBP_BAL.Instance._rectangularSlabBusinessObject.BaseMaterialThickness > x.Hmin;
        }

        private static bool IsUpperMechanicalProperties(AnchorSizeAdditionalPropertiesForMechanicalAnchors x, AnchorCompareResultObject compareAnchorObject)
        {
            // True when the slab is thinner than the row's Hmin: thickness 3 and Hmin 4 pass.
            return IsFallbackMechanicalProperties(x, compareAnchorObject) && CBP_BAL.Instance._rectangularSlabBusinessObject.BaseMaterialThickness < x.Hmin;
        }

        /// <summary>
        /// Brings the slab copy of a compared anchor up to its comparison values on the UI thread:
        /// the 3D model of the report, then the embedment and minimum thickness, edge and spacing.
        /// </summary>
        private void UpdateMechanicalCompareDesign(RectangularSlabBusinessObject rectangularSlabBusinessObject, AnchorCompareResultObject compareAnchorObject)
        {
            // The report model is built first, and then the four values are set. Hef takes the
            // effective embedment already rounded to 2 decimals.
            Get3DModelforReports(rectangularSlabBusinessObject);
            rectangularSlabBusinessObject.Hef = compareAnchorObject.EffectiveEmbedment;
            rectangularSlabBusinessObject.Hmin = compareAnchorObject.Hmin;
            rectangularSlabBusinessObject.A_Cmin = compareAnchorObject.Cmin;
            rectangularSlabBusinessObject.A_Smin = compareAnchorObject.Smin;
        }

        private void UpdateAdhesiveCompareDesign(RectangularSlabBusinessObject rectangularSlabBusinessObject, AnchorCompareResultObject compareAnchorObject)
        {
            // Group 2 copies get exactly the same update as group 1, so a change to
            // UpdateMechanicalCompareDesign affects all three groups.
            UpdateMechanicalCompareDesign(rectangularSlabBusinessObject, compareAnchorObject);
        }

        private void UpdateCastInPlaceCompareDesign(RectangularSlabBusinessObject rectangularSlabBusinessObject, AnchorCompareResultObject compareAnchorObject)
        {
            // Group 3 copies also go through UpdateMechanicalCompareDesign unchanged.
            UpdateMechanicalCompareDesign(rectangularSlabBusinessObject, compareAnchorObject);
        }

        #endregion CompareAnchors
    }
}
