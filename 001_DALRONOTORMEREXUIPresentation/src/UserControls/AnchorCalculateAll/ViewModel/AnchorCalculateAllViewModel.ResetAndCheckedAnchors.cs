/*
 * Keeps the anchor comparison grid (the AnchorSize rows) in step with the anchor currently
 * designed on a soffit, rectangular slab or masonry wall object. The SetChecked methods first
 * clear the grid through a reset routine and untick the row stored in previousSelectedItem and
 * previousEmbedement. They then ask SelectedAnchorDetails for the active anchor, tick the row
 * whose key fields match it, and store that row as the new previous selection. During a
 * calculate-all pass (Globals.Default.IsCalcallSetActive) the matched row also gets tension, shear
 * and interaction percentages and a valid or invalid label; for masonry walls CalValidation
 * decides that label and writes it back onto the business object. Every method catches its own
 * exceptions and sends them to applicationLogger instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using BusinessObjects.BusinessObjects;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using DesignMethod = global::DALRONO.TORMEREX.BusinessLogic.Results.DesignMethod;
    using DesignUnits = global::DALRONO.TORMEREX.BusinessLogic.DesignUnits;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase
    {
        #region Private Methods

        /// <summary>
        /// Clears grid results before a selection is re-applied. Two modes depend on
        /// IsSetActiveAnchor: when it is set, only check marks are touched and the flag is
        /// consumed, so cached outputs survive one pass; otherwise every row's image, validity text
        /// and three output columns are blanked.
        /// </summary>
        private void ResetAnchorCalculateData(CMUWallBusinessObject obj)
        {
            try
            {
                // A null grid means nothing has been loaded yet, so the whole reset is skipped
                // without error.
                if (AnchorSize != null)
                {
                    List<BusinessObjects.BusinessObjects.AnchorData> checkedLastCompareEnabled =
                        AnchorSize.ToList().Where(t => t.IsChecked).ToList();
                    int checkCount = 0;
                    if (checkedLastCompareEnabled != null)
                    {
                        checkCount = checkedLastCompareEnabled.Count;
                    }

                    // IsSetActiveAnchor is a one-shot flag: it is cleared here, so the next call
                    // without it being set again takes the full-clear branch.
                    if (IsSetActiveAnchor)
                    {
                        if (checkCount < 1)
                        {
                            AnchorSize.ToList()
                                .ForEach(t => { t.IsChecked = false; });
                        }

                        IsSetActiveAnchor = false;
                    }
                    else
                    {
                        // With no row ticked there is nothing left to compare, so the compare
                        // button is disabled along with the check marks.
                        if (checkCount < 1)
                        {
                            AnchorSize.ToList()
                                .ForEach(t => { t.IsChecked = false; });
                            CompareButtonIsEnable = false;
                        }

                        // Outputs are blanked on every row, ticked or not, so stale percentages
                        // from an earlier calculation cannot stay beside a row that is not
                        // recalculated.
                        AnchorSize.ToList()
                            .ForEach(t =>
                            {
                                t.Image = null;
                                t.IsValidAnchor = string.Empty;
                                t.OutputValue1 = string.Empty;
                                t.OutputValue2 = string.Empty;
                                t.OutputValue3 = string.Empty;
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller goes on with whatever state the
                // grid reached before the exception.
                applicationLogger.ErrorAsync("Error occured in ResetAnchorCalculateData : ", ex);
            }
        }

        /// <summary>
        /// Same reset logic as the masonry wall overload, reached when SetCheckedSoffitAnchor
        /// passes a soffit object; the two bodies must be kept in step when either changes.
        /// </summary>
        private void ResetAnchorCalculateData(SoffitOfDeckMemberBusinessObject obj)
        {
            try
            {
                if (AnchorSize != null)
                {
                    List<BusinessObjects.BusinessObjects.AnchorData> checkedLastCompareEnabled =
                        AnchorSize.ToList().Where(t => t.IsChecked).ToList();
                    int checkCount = 0;
                    if (checkedLastCompareEnabled != null)
                    {
                        checkCount = checkedLastCompareEnabled.Count;
                    }

                    if (IsSetActiveAnchor)
                    {
                        if (checkCount < 1)
                        {
                            AnchorSize.ToList()
                                .ForEach(t => { t.IsChecked = false; });
                        }

                        IsSetActiveAnchor = false;
                    }
                    else
                    {
                        if (checkCount < 1)
                        {
                            AnchorSize.ToList()
                                .ForEach(t => { t.IsChecked = false; });
                            CompareButtonIsEnable = false;
                        }

                        AnchorSize.ToList()
                            .ForEach(t =>
                            {
                                t.Image = null;
                                t.IsValidAnchor = string.Empty;
                                t.OutputValue1 = string.Empty;
                                t.OutputValue2 = string.Empty;
                                t.OutputValue3 = string.Empty;
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in ResetAnchorCalculateData : ", ex);
            }
        }

        /// <summary>
        /// Unticks every grid row but leaves outputs and the compare button alone. Unlike the reset
        /// overloads there is no null test on AnchorSize, so a null grid surfaces as an exception
        /// that the catch logs.
        /// </summary>
        public void ResetNVICheckMark()
        {
            try
            {
                AnchorSize.ToList().ForEach(t =>
                {
                    t.IsChecked = false;
                });



            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in ResetNVICheckMark : ", ex);
            }
        }

        /// <summary>
        /// Full clear like the non-active branch of ResetAnchorCalculateData, but it ignores
        /// IsSetActiveAnchor and leaves that flag unchanged.
        /// </summary>
        public void ResetNVIValues()
        {
            try
            {
                // Starts at zero so that a null grid counts as having no ticked rows.
                int checkCount = 0;

                if (AnchorSize != null)
                {
                    List<BusinessObjects.BusinessObjects.AnchorData> checkedLastCompareEnabled =
                        AnchorSize.ToList().Where(t => t.IsChecked).ToList();

                    if (checkedLastCompareEnabled != null)
                    {
                        checkCount = checkedLastCompareEnabled.Count;
                    }
                }

                // When nothing is ticked the compare button is turned off; ticked rows keep their
                // marks, only their outputs are cleared below.
                if (checkCount < 1)
                {
                    AnchorSize.ToList()
                        .ForEach(t => t.IsChecked = false);
                    CompareButtonIsEnable = false;
                }

                AnchorSize.ToList()
                    .ForEach(t =>
                    {
                        t.Image = null;
                        t.IsValidAnchor = string.Empty;
                        t.OutputValue1 = string.Empty;
                        t.OutputValue2 = string.Empty;
                        t.OutputValue3 = string.Empty;
                    });
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in ResetNVIValues : ", ex);
            }
        }

        /// <summary>
        /// Base-mounted variant of the same reset; its logic matches the other two overloads line
        /// for line.
        /// </summary>
        private void ResetAnchorCalculateData(BaseMountedBusinessObject obj)
        {
            try
            {
                if (AnchorSize != null)
                {
                    List<BusinessObjects.BusinessObjects.AnchorData> checkedLastCompareEnabled =
                        AnchorSize.ToList().Where(t => t.IsChecked).ToList();
                    int checkCount = 0;
                    if (checkedLastCompareEnabled != null)
                    {
                        checkCount = checkedLastCompareEnabled.Count;
                    }

                    if (IsSetActiveAnchor)
                    {
                        if (checkCount < 1)
                        {
                            AnchorSize.ToList()
                                .ForEach(t => { t.IsChecked = false; });
                        }

                        IsSetActiveAnchor = false;
                    }
                    else
                    {
                        if (checkCount < 1)
                        {
                            AnchorSize.ToList()
                                .ForEach(t => { t.IsChecked = false; });
                            CompareButtonIsEnable = false;
                        }

                        AnchorSize.ToList()
                            .ForEach(t =>
                            {
                                t.Image = null;
                                t.IsValidAnchor = string.Empty;
                                t.OutputValue1 = string.Empty;
                                t.OutputValue2 = string.Empty;
                                t.OutputValue3 = string.Empty;
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in ResetAnchorCalculateData : ", ex);
            }
        }

        /// <summary>
        /// Re-applies the soffit selection to the grid. The reset runs first, the old row is
        /// unticked, compare checkboxes are enabled, and then the row matching
        /// GetSelectedItemDetailsSODM is ticked and, during calculate-all, filled with results.
        /// </summary>
        private void SetCheckedSoffitAnchor(SoffitOfDeckMemberBusinessObject obj)
        {
            DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize selectedItem = null;
            var details = new SelectedAnchorDetails();

            try
            {
                if (AnchorSize != null)
                {
                    ResetAnchorCalculateData(obj);
                    // previousSelectedItem is null until a first match has been found, so on the
                    // first call nothing is unticked here.
                    if (previousSelectedItem != null)
                    {
                        // Embedment is stored as text and parsed with the current culture's
                        // decimal separator; AllowDecimalPoint rejects signs and thousands
                        // separators, so a value like "1,000.5" or an empty string throws
                        // FormatException and aborts the method into the catch. The comparison
                        // with previousEmbedement is exact double equality. This key includes
                        // MaterialSteelID, which the slab and wall lookups do not.
                        AnchorSize.ToList().Where(i => i.AnchorDisplaySize == previousSelectedItem.AnchorDisplaySize &&
                                                       i.ConnectionStyleId ==
                                                       previousSelectedItem.ConnectionStyleId &&
                                                       double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == previousEmbedement &&
                                                       i.InsertFamilyId == previousSelectedItem.InsertFamilyId &&
                                                       i.MaterialID == previousSelectedItem.MaterialID &&
                                                       i.MaterialGrade == previousSelectedItem.MaterialGrade &&
                                                       i.MaterialSteelID == previousSelectedItem.MaterialSteelID &&
                                                       i.AnchorFamilyId == previousSelectedItem.AnchorFamilyId &&
                                                       i.AnchorGroupId == previousSelectedItem.AnchorGroupId &&
                                                       i.AnchorTypeId == previousSelectedItem.AnchorTypeId &&
                                                       i.AnchorDisplaySize ==
                                                       previousSelectedItem.AnchorDisplaySize &&
                                                       i.Diameter == previousSelectedItem.Diameter)
                               .ForEach(t => { t.IsChecked = false; });
                    }

                    // Every row gets its compare checkbox enabled, whichever row ends up selected.
                    AnchorSize.ToList()
                        .ForEach(t => { t.ChkCompareEnabled = true; });

                    // The selected anchor comes from the soffit-specific lookup; a null result
                    // means no anchor is chosen and leads to the fallback below.
                    selectedItem = details.GetSelectedItemDetailsSODM(obj);

                    if (selectedItem != null)
                    {
                        // Only the first row that matches is taken; if several rows share the same
                        // key fields, the later ones stay unticked.
                        var foundItem = AnchorSize.FirstOrDefault(i =>
                            i.AnchorDisplaySize == selectedItem.AnchorDisplaySize &&
                            i.ConnectionStyleId == selectedItem.ConnectionStyleId &&
                            double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == selectedItem.Embedement &&
                            i.InsertFamilyId == selectedItem.InsertFamilyId &&
                            i.MaterialID == selectedItem.MaterialID &&
                            i.MaterialGrade == selectedItem.MaterialGrade &&
                            i.MaterialSteelID == selectedItem.MaterialSteelID &&
                            i.AnchorFamilyId == selectedItem.AnchorFamilyId &&
                            i.AnchorGroupId == selectedItem.AnchorGroupId &&
                            i.AnchorTypeId == selectedItem.AnchorTypeId &&
                            i.AnchorDisplaySize == selectedItem.AnchorDisplaySize &&
                            i.Diameter == selectedItem.Diameter);

                        if (foundItem != null)
                        {
                            foundItem.IsChecked = true;
                            // The matched row and its embedment are remembered so that the next
                            // call can untick exactly this row.
                            previousSelectedItem = foundItem;
                            previousEmbedement = selectedItem.Embedement;
                        }

                        // Results are written only during a calculate-all pass; otherwise the row
                        // is ticked but its outputs stay blank from the reset.
                        if (foundItem != null && Globals.Default.IsCalcallSetActive)
                        {
                            // DCR ratios become percentages with two decimals, for example 0.87654
                            // * 100 = 87.654, rounded to 87.65 and shown as "87.65 %". Math.Round
                            // uses banker's rounding at exact midpoints, and the number is
                            // formatted with the current culture.
                            foundItem.OutputValue1 =
                                Math.Round(obj.result.Tension.DCR * 100, 2) + " %";
                            foundItem.OutputValue2 =
                                Math.Round(obj.result.Shear.DCR * 100, 2) + " %";
                            foundItem.OutputValue3 =
                                Math.Round(obj.result.Interaction.Interact * 100, 2) + " %";

                            // The label follows obj.design.IsDesignValid directly; no utilization
                            // limits are checked for soffits.
                            foundItem.IsValidAnchor = obj.design.IsDesignValid
                                ? LocalizedText.Valid
                                : LocalizedText.Invalid;
                        }
                    }

                    // Without a selection the remembered embedment falls back to the object's
                    // nominal embedment, while previousSelectedItem keeps its old row.
                    // SelectedHnom.Value is read without a null test here, unlike the masonry wall
                    // version.
                    if (selectedItem == null)
                    {
                        previousEmbedement = obj.SelectedHnom.Value;
                    }

                    // CellValueChanged is called whether or not an anchor was selected, so it
                    // receives null when the lookup found nothing.
                    CellValueChanged(selectedItem);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in SetCheckedSoffitAnchor : ", ex);
            }
        }

        /// <summary>
        /// Slab version of the selection sync. It differs from the soffit one only in that the row
        /// key leaves out MaterialSteelID and in how the selected anchor is looked up, which
        /// depends on the design method.
        /// </summary>
        private void SetCheckedSelectedAnchor(RectangularSlabBusinessObject obj)
        {
            DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize selectedItem = null;
            var details = new SelectedAnchorDetails();
            try
            {
                if (AnchorSize != null)
                {
                    ResetAnchorCalculateData(obj);
                    if (previousSelectedItem != null)
                    {
                        // Untick key for the previous row: the same fields as the match below,
                        // compared against the remembered embedment.
                        AnchorSize.ToList().Where(i => i.AnchorDisplaySize == previousSelectedItem.AnchorDisplaySize &&
                                                       i.ConnectionStyleId ==
                                                       previousSelectedItem.ConnectionStyleId &&
                                                       double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == previousEmbedement &&
                                                       i.InsertFamilyId == previousSelectedItem.InsertFamilyId &&
                                                       i.MaterialID == previousSelectedItem.MaterialID &&
                                                       i.MaterialGrade == previousSelectedItem.MaterialGrade &&
                                                       i.AnchorFamilyId == previousSelectedItem.AnchorFamilyId &&
                                                       i.AnchorGroupId == previousSelectedItem.AnchorGroupId &&
                                                       i.AnchorTypeId == previousSelectedItem.AnchorTypeId &&
                                                       i.Diameter == previousSelectedItem.Diameter)
                               .ForEach(t => { t.IsChecked = false; });
                    }

                    AnchorSize.ToList()
                        .ForEach(t => { t.ChkCompareEnabled = true; });

                    // SelectedDesignMethod holds a double, so the enum values are cast to double
                    // for the comparison; EurocodeCen and CheckACI both use the CEN lookup, and
                    // every other method uses the general one.
                    if (Globals.Default.SelectedDesignMethod.Value == (double)DesignMethod.EurocodeCen ||
                        Globals.Default.SelectedDesignMethod.Value == (double)DesignMethod.CheckACI)

                        selectedItem = details.GetSelectedItemDetailsForCEN(obj);
                    else
                        selectedItem = details.GetSelectedItemDetails(obj);

                    if (selectedItem != null)
                    {
                        // First matching row only; the key must stay consistent with the untick
                        // filter above, or the previous row would stay ticked on the next call.
                        var foundItem = AnchorSize.FirstOrDefault(i =>
                            i.AnchorDisplaySize == selectedItem.AnchorDisplaySize &&
                            i.ConnectionStyleId == selectedItem.ConnectionStyleId &&
                            double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == selectedItem.Embedement &&
                            i.InsertFamilyId == selectedItem.InsertFamilyId &&
                            i.MaterialID == selectedItem.MaterialID &&
                            i.MaterialGrade == selectedItem.MaterialGrade &&
                            i.AnchorFamilyId == selectedItem.AnchorFamilyId &&
                            i.AnchorGroupId == selectedItem.AnchorGroupId &&
                            i.AnchorTypeId == selectedItem.AnchorTypeId &&
                            i.Diameter == selectedItem.Diameter);

                        if (foundItem != null)
                        {
                            foundItem.IsChecked = true;
                            previousSelectedItem = foundItem;
                            previousEmbedement = selectedItem.Embedement;
                        }

                        if (foundItem != null && Globals.Default.IsCalcallSetActive)
                        {
                            // Same percentage formatting as the soffit results, for example a DCR
                            // of 1.2 is shown as "120 %".
                            foundItem.OutputValue1 = Math.Round(obj.result.Tension.DCR * 100, 2) + " %";

                            foundItem.OutputValue2 = Math.Round(obj.result.Shear.DCR * 100, 2) + " %";
                            foundItem.OutputValue3 = Math.Round(obj.result.Interaction.Interact * 100, 2) + " %";
                            foundItem.IsValidAnchor =
                                obj.design.IsDesignValid ? LocalizedText.Valid : LocalizedText.Invalid;
                        }
                    }

                    // Fallback to the nominal embedment when no anchor is selected, as in the
                    // soffit path.
                    if (selectedItem == null)
                    {
                        previousEmbedement = obj.SelectedHnom.Value;
                    }

                    CellValueChanged(selectedItem);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in SetCheckedSelectedAnchor : ", ex);
            }
        }

        /// <summary>
        /// Masonry wall version. All the grid work runs only during a calculate-all pass, and the
        /// pass flag is always cleared afterwards when the grid exists, so this method consumes the
        /// flag. Missing masonry results are computed on demand, and validity comes from
        /// CalValidation instead of a stored design result.
        /// </summary>
        private void SetCheckedSelectedAnchor(CMUWallBusinessObject obj)
        {
            DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize selectedItem = null;
            var details = new SelectedAnchorDetails();
            try
            {
                if (AnchorSize != null)
                {
                    // Outside a calculate-all pass the grid is left untouched for walls; only the
                    // flag reset below runs.
                    if (Globals.Default.IsCalcallSetActive)
                    {
                        ResetAnchorCalculateData(obj);
                        if (previousSelectedItem != null)
                        {
                            AnchorSize.ToList().Where(i =>
                                    i.AnchorDisplaySize == previousSelectedItem.AnchorDisplaySize &&
                                    i.ConnectionStyleId ==
                                    previousSelectedItem.ConnectionStyleId &&
                                    double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == previousEmbedement &&
                                    i.InsertFamilyId == previousSelectedItem.InsertFamilyId &&
                                    i.MaterialID == previousSelectedItem.MaterialID &&
                                    i.MaterialGrade == previousSelectedItem.MaterialGrade &&
                                    i.AnchorFamilyId == previousSelectedItem.AnchorFamilyId &&
                                    i.AnchorGroupId == previousSelectedItem.AnchorGroupId &&
                                    i.AnchorTypeId == previousSelectedItem.AnchorTypeId &&
                                    i.Diameter == previousSelectedItem.Diameter)
                                .ForEach(t => { t.IsChecked = false; });
                        }

                        // In metric units every row is unticked, not just the previous one,
                        // because the metric match below ignores embedment and could otherwise
                        // leave several rows ticked across calls.
                        if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.Metric)
                        {
                            AnchorSize.ToList()
                                .ForEach(t => { t.IsChecked = false; });
                        }

                        AnchorSize.ToList()
                            .ForEach(t => { t.ChkCompareEnabled = true; });

                        if (Globals.Default.SelectedDesignMethod.Value == (double)DesignMethod.EurocodeCen ||
                            Globals.Default.SelectedDesignMethod.Value == (double)DesignMethod.CheckACI)
                            selectedItem = details.GetSelectedItemDetailsForCEN(obj);
                        else
                            selectedItem = details.GetSelectedItemDetails(obj);

                        if (selectedItem != null)
                        {
                            AnchorData foundItem = null;
                            // Imperial rows match on the parsed embedment; every other unit
                            // setting takes the metric branch, which leaves embedment out of the
                            // key entirely.
                            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.ImperialOrUS)
                            {
                                foundItem = AnchorSize.FirstOrDefault(i =>
                                    i.AnchorDisplaySize == selectedItem.AnchorDisplaySize &&
                                    i.ConnectionStyleId == selectedItem.ConnectionStyleId &&
                                    double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == selectedItem.Embedement &&
                                    i.InsertFamilyId == selectedItem.InsertFamilyId &&
                                    i.MaterialID == selectedItem.MaterialID &&
                                    i.MaterialGrade == selectedItem.MaterialGrade &&
                                    i.AnchorFamilyId == selectedItem.AnchorFamilyId &&
                                    i.AnchorGroupId == selectedItem.AnchorGroupId &&
                                    i.AnchorTypeId == selectedItem.AnchorTypeId &&
                                    i.Diameter == selectedItem.Diameter);
                            }
                            else // For Metric Unit
                            {
                                // Without embedment in the key, the first row of the right size
                                // and family is ticked whatever its embedment.
                                foundItem = AnchorSize.FirstOrDefault(i =>
                                    i.AnchorDisplaySize == selectedItem.AnchorDisplaySize &&
                                    i.ConnectionStyleId == selectedItem.ConnectionStyleId &&
                                    i.InsertFamilyId == selectedItem.InsertFamilyId &&
                                    i.MaterialID == selectedItem.MaterialID &&
                                    i.MaterialGrade == selectedItem.MaterialGrade &&
                                    i.AnchorFamilyId == selectedItem.AnchorFamilyId &&
                                    i.AnchorGroupId == selectedItem.AnchorGroupId &&
                                    i.AnchorTypeId == selectedItem.AnchorTypeId &&
                                    i.Diameter == selectedItem.Diameter);
                            }

                            if (foundItem != null)
                            {
                                foundItem.IsChecked = true;
                                previousSelectedItem = foundItem;
                                previousEmbedement = selectedItem.Embedement;
                            }

                            if (foundItem != null && Globals.Default.IsCalcallSetActive)
                            {
                                // Results are computed lazily: when the result container exists
                                // but holds no calculation result, the masonry calculator runs and
                                // only its crResult is copied in. When obj.Result itself is null,
                                // nothing is computed and the values below fall back to zero.
                                if (obj.Result != null && obj.Result.crResult == null)
                                {
                                    var crResult = masonryCalculator.ComputeMasonry(obj);
                                    obj.Result.crResult = crResult.crResult;
                                }

                                // Any missing link in the result chain gives a utilization of 0;
                                // with the exhibit preset, three zeros then make CalValidation
                                // mark the design invalid.
                                double tension = obj.Result?.crResult?.Tension?.ControllingUtilizationData?.Utilization ?? 0;
                                double shear = obj.Result?.crResult?.Shear?.ControllingUtilizationData?.Utilization ?? 0;
                                double interaction = obj.Result?.crResult?.Interaction?.UtilizationData?.Utilization ?? 0;
                                // CalValidation gets percentages already rounded to two decimals,
                                // so its 100 limit is applied to the rounded value; for example a
                                // ratio of 1.00004 becomes 100 and passes.
                                CalValidation(Math.Round(tension * 100, 2), Math.Round(shear * 100, 2), Math.Round(interaction * 100, 2), obj, foundItem);
                                foundItem.OutputValue1 = Math.Round(tension * 100, 2) + " %";
                                foundItem.OutputValue2 = Math.Round(shear * 100, 2) + " %";
                                foundItem.OutputValue3 = Math.Round(interaction * 100, 2) + " %";
                                // CalValidation has just set obj.IsDesignValid, so this repeats
                                // the label it wrote; the order matters, because moving this line
                                // above CalValidation would read the old value.
                                foundItem.IsValidAnchor =
                                    obj.IsDesignValid ? LocalizedText.Valid : LocalizedText.Invalid;
                            }
                        }

                        if (selectedItem == null)
                        {
                            // Unlike the other paths, a null SelectedHnom gives 0 here instead of
                            // throwing.
                            previousEmbedement = obj.SelectedHnom != null ? (double)obj.SelectedHnom.Value : 0;
                        }

                        CellValueChanged(selectedItem);
                    }

                    // Reset even when the calculate-all block did not run; an exception earlier in
                    // the method skips this line, so the flag can stay set after a failure.
                    Globals.Default.IsCalcallSetActive = false;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in SetCheckedSelectedAnchor : ", ex);
            }
        }
        #endregion

        /// <summary>
        /// Decides validity for one masonry row from percent utilizations and marks both the grid
        /// row and the business object. Limit checks apply only with the
        /// MasonryStrengthDesignExhibit preset; with any other preset, only obj.Errors can make the
        /// result invalid.
        /// </summary>
        private void CalValidation(double tension, double shear, double interaction, CMUWallBusinessObject obj, AnchorData anchorData)
        {
            var isInvalid = false;
            // Infinite values are flagged separately because an infinite percentage would
            // otherwise look like a number; only the preset check below uses these flags.
            var isTensionInvalid = double.IsPositiveInfinity(tension) || double.IsNegativeInfinity(tension);
            var isShearInvalid = double.IsPositiveInfinity(shear) || double.IsNegativeInfinity(shear);
            var isInteractionInvalid = double.IsPositiveInfinity(interaction) || double.IsNegativeInfinity(interaction);
            if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryStrengthDesignExhibit)
            {
                // Limits are strict: 100 passes and 100.01 fails. A result of all three zeros is
                // also rejected, for example tension 0, shear 0 and interaction 0 gives invalid,
                // while 0, 45.2 and 0 passes.
                isInvalid = (tension > 100) || (shear > 100) || (interaction > 100) || (tension == 0 && shear == 0 && interaction == 0) || isTensionInvalid ||
                            isShearInvalid || isInteractionInvalid;
            }
            if (isInvalid)
            {
                anchorData.Image = _invalidImage;
                anchorData.IsValidAnchor = LocalizedText.Invalid;
                obj.IsDesignValid = false;
            }
            else
            {
                // A null Errors list makes the comparison false, so null is treated the same as an
                // empty list and the row is marked valid.
                if (obj.Errors?.Count > 0) 
                { 
                    anchorData.Image = _invalidImage;
                    anchorData.IsValidAnchor = LocalizedText.Invalid;
                    obj.IsDesignValid = false;
                }
                else
                { 
                    // Only this branch sets IsDesignValid to true, so a design is valid only when
                    // it passes the preset limits and reports no errors.
                    anchorData.Image = _validImage; 
                    anchorData.IsValidAnchor = LocalizedText.Valid; 
                    obj.IsDesignValid = true; 
                } 
            }
        }
    }
}
