/*
 * Fills each adhesive anchor result with the approval and design data it needs. For each anchor it
 * fetches rows from the anchor repository for the current design unit and design method, and
 * copies each row into an InsertSizeAdditionalPropertiesForAdhesiveAnchors with nullable columns
 * defaulted, then passes the set to ToDesignUnits. The rows are then grouped by hole condition and
 * drilling method, keeping the newest approval for each pair, and those rows become the anchor's
 * AdhesiveAdditionalPropertiesList. The anchor's embedment limits, minimum edge and spacing, drill
 * bit and minimum member thickness come from the last such row found. The view-model members
 * additionalPropertiesForAdhesiveAnchors, additionalPropertyForAdhesive, HoleConditions and
 * Methods are reassigned during the loop and keep the values from the latest anchor that reached
 * those assignments.
 */
using BusinessObjects;
using BusinessObjects.BusinessObjects;
using DevExpress.Mvvm;
using DevExpress.XtraRichEdit.Import.OpenXml;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Grid;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using HoleCondition = global::DALRONO.TORMEREX.BusinessLogic.Models.HoleCondition;
    using Method = global::DALRONO.TORMEREX.BusinessLogic.Models.Method;
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Changes the items of the given collection in place and returns nothing. An empty
        /// collection leaves everything unchanged. A null collection makes the foreach throw, and
        /// that exception is caught and logged below.
        /// </summary>
        public void GetAdditionalValuesForAdhesiveBME(ObservableCollection<AnchorData> AdhesiveResults)
        {
            // A single try surrounds the whole loop. An exception on any anchor therefore stops
            // work on all remaining anchors, while anchors already handled keep their new values.
            try
            {
                // Each anchor is handled on its own. The lookup, mapping and grouping below all
                // run once per anchor, in collection order.
                foreach (AnchorData AdhesiveResult in AdhesiveResults)
                {
                    int anchorFamilyID = AdhesiveResult.AnchorFamilyId;
                    int anchorGroupId = AdhesiveResult.AnchorGroupId;
                    int anchorTypeId = AdhesiveResult.AnchorTypeId;
                    int materialId = AdhesiveResult.MaterialID;
                    // The display size string, not a numeric diameter, is what the repository
                    // lookup receives as the inch diameter.
                    string inchDiameter = AdhesiveResult.AnchorDisplaySize;
                    int anchorBrandId = AdhesiveResult.AnchorBrandId;
                    // Uses the current culture's number format with only AllowDecimalPoint, so
                    // digits with one decimal separator are accepted, but no sign, thousands
                    // separator or surrounding white space. For example, "3.5" gives 3.5 under a
                    // culture whose separator is a dot, but throws FormatException under one using
                    // a comma. Such a failure ends the loop through the catch.
                    double embedment = double.Parse(AdhesiveResult.Embedment, NumberStyles.AllowDecimalPoint);
                    // The lookup is keyed on family, group, material, display size, brand and
                    // parsed embedment, together with the global design unit and selected design
                    // method. Rows therefore differ when either global setting changes.
                    var additionalValuesData = _anchorRepository.LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView>(anchorFamilyID, anchorGroupId, materialId, inchDiameter, anchorBrandId, embedment, Globals.Default.CurrentDesignUnit, Globals.Default.SelectedDesignMethod.Value);
                    // A null result skips both the mapping and ToDesignUnits for this anchor.
                    if (additionalValuesData != null)
                    {
                        // Copies the query result into a list-backed observable collection before
                        // it is projected.
                        var AddtionalData = additionalValuesData.ToList().ToObservableCollectionFromList<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView, LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView>();
                        // Each repository row becomes one properties object, in the same order.
                        // Design unit 2 takes the metric Kc columns, and any other unit takes the
                        // base Kc columns. Nullable numeric and ID columns become 0, IsBrittle
                        // becomes false and ApprovalDateRevision becomes DateTime.MinValue. Design
                        // method 38 takes ImageforTS as the image, and any other method takes
                        // ImageId. The four text fields are resolved by
                        // Utility.GetLocalizedNameOnLang from the row, the current culture and the
                        // property name given as a string.
                        additionalPropertiesForAdhesiveAnchors = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>(AddtionalData.Select(item => new InsertSizeAdditionalPropertiesForAdhesiveAnchors
                        {
                            AnchorID = item.AnchorID,
                            ACIChemical = item.ACIChemicalID,
                            BaseMaterialID = item.BaseMaterialID,
                            KcUncracked = Globals.Default.CurrentDesignUnit == 2 ? item.KcUncrackedMetric : item.KcUncracked,
                            KcCracked = Globals.Default.CurrentDesignUnit == 2 ? item.KcCrackedMetric : item.KcCracked,
                            SpacingMin = item.SpacingMin,
                            EdgeMin = item.EdgeMin,
                            EdgeMinReduced = item.EdgeMinReduced,
                            AlphaSeismic = item.AlphaSeismic,
                            IsStandoffPermitted = item.IsStandoffPermitted,
                            IsClampingRequired = item.IsClampingRequired,
                            IsAnchorCrackApproved = item.IsAnchorCrackApproved,
                            nExpUncr = item.nExpUncr,
                            nExpCr = item.nExpCr,
                            nExpEq = item.nExpEq,
                            TempRange1ID = item.TempRange1ID,
                            ShortTermLF1 = (double)item.ShortTermLF1,
                            TempRange2ID = item.TempRange2ID,
                            ShortTermLF2 = (double)item.ShortTermLF2,
                            TempRangeID3 = item.TempRangeID3 != null ? (int)item.TempRangeID3 : 0,
                            ShortTermLF3 = item.ShortTermLF3 != null ? (double)item.ShortTermLF3 : 0,
                            TempRange4ID = item.TempRangeID4 != null ? (int)item.TempRangeID4 : 0,
                            FactorK7 = item.FactorK7 != null ? (double)item.FactorK7 : 0,
                            DLSNT1 = item.DLSNT1 != null ? (double)item.DLSNT1 : 0,
                            ULSNT1 = item.ULSNT1 != null ? (double)item.ULSNT1 : 0,
                            DLSV = item.DLSV != null ? (double)item.DLSV : 0,
                            ULSV = item.ULSV != null ? (double)item.ULSV : 0,
                            ACIChemicalBondID = item.ACIChemicalBondID,
                            HoleConditionID = item.HoleConditionID,
                            Phi = (double)item.Phi,
                            HefMin = (double)item.HefMin,
                            HefMax = (double)item.HefMax,
                            Category = item.Category,
                            DrillingMethodID = item.DrillingMethodID,
                            TauUnCrackedT1 = item.TauUnCrackedT1 != null ? (double)item.TauUnCrackedT1 : 0,
                            TauCrackedT1 = item.TauCrackedT1 != null ? (double)item.TauCrackedT1 : 0,
                            TauUnCrackedT2 = item.TauUnCrackedT2 != null ? (double)item.TauUnCrackedT2 : 0,
                            TauCrackedT2 = item.TauCrackedT2 != null ? (double)item.TauCrackedT2 : 0,
                            TauUnCrackedT3 = item.TauUnCrackedT3 != null ? (double)item.TauUnCrackedT3 : 0,
                            TauCrackedT3 = item.TauCrackedT3 != null ? (double)item.TauCrackedT3 : 0,
                            TauUnCrackedT4 = item.TauUncrackedT4 != null ? (double)item.TauUncrackedT4 : 0,
                            TauCrackedT4 = item.TauCrackedT4 != null ? (double)item.TauCrackedT4 : 0,
                            TauSeisT1C1 = item.TauSeisT1C1 != null ? (double)item.TauSeisT1C1 : 0,
                            TauSeisT1C2 = item.TauSeisT1C2 != null ? (double)item.TauSeisT1C2 : 0,
                            TauSeisT2C1 = item.TauSeisT2C1 != null ? (double)item.TauSeisT2C1 : 0,
                            TauSeisT2C2 = item.TauSeisT2C2 != null ? (double)item.TauSeisT2C2 : 0,
                            TauSeisT3C1 = item.TauSeisT3C1 != null ? (double)item.TauSeisT3C1 : 0,
                            TauSeisT3C2 = item.TauSeisT3C2 != null ? (double)item.TauSeisT3C2 : 0,
                            TauSeisT4C1 = item.TauSeisT4C1 != null ? (double)item.TauSeisT4C1 : 0,
                            TauSeisT4C2 = item.TauSeisT4C2 != null ? (double)item.TauSeisT4C2 : 0,
                            TauUnCrackedT1_100yr = (double)item.TauUnCrackedT1_100yr,
                            TauCrackedT1_100yr = (double)item.TauCrackedT1_100yr,
                            TauUnCrackedT2_100yr = (double)item.TauUnCrackedT2_100yr,
                            TauCrackedT2_100yr = (double)item.TauCrackedT2_100yr,
                            TauUnCrackedT3_100yr = (double)item.TauUnCrackedT3_100yr,
                            TauCrackedT3_100yr = (double)item.TauCrackedT3_100yr,
                            TauUnCrackedT4_100yr = (double)item.TauUncrackedT4_100yr,
                            TauCrackedT4_100yr = (double)item.TauCrackedT4_100yr,
                            TauSeisT1C1_100yr = (double)item.TauSeisT1C1_100yr,
                            TauSeisT1C2_100yr = (double)item.TauSeisT1C2_100yr,
                            TauSeisT2C1_100yr = (double)item.TauSeisT2C1_100yr,
                            TauSeisT2C2_100yr = (double)item.TauSeisT2C2_100yr,
                            TauSeisT3C1_100yr = (double)item.TauSeisT3C1_100yr,
                            TauSeisT3C2_100yr = (double)item.TauSeisT3C2_100yr,
                            TauSeisT4C1_100yr = (double)item.TauSeisT4C1_100yr,
                            TauSeisT4C2_100yr = (double)item.TauSeisT4C2_100yr,
                            GammaInstNcr = item.GammaInstNcr != null ? (double)item.GammaInstNcr : 0,
                            GammaInstNuncr = item.GammaInstNuncr != null ? (double)item.GammaInstNuncr : 0,
                            GammaInstVconc = item.GammaInstVconc != null ? (double)item.GammaInstVconc : 0,
                            CcrSP = item.CcrSP != null ? (double)item.CcrSP : 0,
                            A_TempLong1 = item.A_TempLong1,
                            A_TempShort1 = item.A_TempShort1,
                            A_TempLong2 = item.A_TempLong2,
                            A_TempShort2 = item.A_TempShort2,
                            A_TempLong3 = item.A_TempLong3,
                            A_TempShort3 = item.A_TempShort3,
                            A_TempLong4 = item.A_TempLong4,
                            A_TempShort4 = item.A_TempShort4,
                            MaterialSteelID = item.MaterialSteelID,
                            MaterialGrade = item.MaterialGradeEnglish,
                            SpecificationName = Utility.GetLocalizedNameOnLang<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView>(item, Globals.Default.CurrentCulture, "SpecificationName"),
                            MaterialYield = item.MaterialYield != null ? (double)item.MaterialYield : 0,
                            MaterialUltimate = item.MaterialUltimate != null ? (double)item.MaterialUltimate : 0,
                            IsBrittle = item.IsBrittle != null ? (bool)item.IsBrittle : false,
                            MaterialID = item.MaterialID,
                            InsertGeometryID = item.InsertGeometryID != null ? (int)item.InsertGeometryID : 0,
                            InsertFamilyID = item.InsertFamilyID != null ? (int)item.InsertFamilyID : 0,
                            NominalDiameter = item.NominalDiameter != null ? (double)item.NominalDiameter : 0,
                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                            ThreadsPerInch = item.ThreadsPerInch != null ? (double)item.ThreadsPerInch : 0,
                            EffectiveSteelArea = item.EffectiveSteelArea != null ? (double)item.EffectiveSteelArea : 0,
                            DistanceF = item.DistanceF != null ? (double)item.DistanceF : 0,
                            DistanceFMin = item.DistanceFMin != null ? (double)item.DistanceFMin : 0,
                            DistanceFMax = item.DistanceFMax != null ? (double)item.DistanceFMax : 0,
                            DistanceC = item.DistanceC != null ? (double)item.DistanceC : 0,
                            DistanceCMin = item.DistanceCMin != null ? (double)item.DistanceCMin : 0,
                            DistanceCMax = item.DistanceCMax != null ? (double)item.DistanceCMax : 0,
                            DistanceH = item.DistanceH != null ? (double)item.DistanceH : 0,
                            DistanceHMin = item.DistanceHMin != null ? (double)item.DistanceHMin : 0,
                            DistanceHMax = item.DistanceHMax != null ? (double)item.DistanceHMax : 0,
                            DistanceAH = item.DistanceAH != null ? (double)item.DistanceAH : 0,
                            DistanceAD = item.DistanceAD != null ? (double)item.DistanceAD : 0,
                            BearingArea = item.BearingArea != null ? (double)item.BearingArea : 0,
                            DrillBitNominalDiameter = item.DrillBitNominalDiameter,
                            AlphaSeismicV = item.AlphaSeismicV != null ? (double)item.AlphaSeismicV : 0,
                            AlphaSeismicVC2 = item.AlphaSeismicVC2 != null ? (double)item.AlphaSeismicVC2 : 0,
                            InsertId = item.InsertID,
                            ImageId = Globals.Default.SelectedDesignMethod.Value == 38 ? item.ImageforTS : item.ImageId,
                            ApprovalEndDate = item.ApprovalEndDate,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate,
                            ApprovalDateRevision = item.ApprovalDateRevision != null ? (DateTime)item.ApprovalDateRevision : DateTime.MinValue,
                            Approval = item.Approval,
                            MaterialClassID = item.MaterialClassID != null ? (int)item.MaterialClassID : 0,
                            SpecificationID = item.SpecificationID != null ? (int)item.SpecificationID : 0,
                            OrganizationAbbreviation = Utility.GetLocalizedNameOnLang<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView>(item, Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                            MaterialType = Utility.GetLocalizedNameOnLang<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView>(item, Globals.Default.CurrentCulture, "MaterialType"),
                            MaterialClassName = Utility.GetLocalizedNameOnLang<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView>(item, Globals.Default.CurrentCulture, "MaterialClassName"),
                            NutGeometryID = item.NutGeometryID != null ? (int)item.NutGeometryID : 0,
                            NutHeight = item.NutHeight != null ? (double)item.NutHeight : 0,
                            WidthAcrossCorners = item.WidthAcrossCorners != null ? (double)item.WidthAcrossCorners : 0,
                            WidthAcrossFlats = item.WidthAcrossFlats != null ? (double)item.WidthAcrossFlats : 0,
                            WasherGeometryID = item.WasherGeometryID != null ? (int)item.WasherGeometryID : 0,
                            WasherOD = item.WasherOD != null ? (double)item.WasherOD : 0,
                            WasherThickness = item.WasherThickness != null ? (double)item.WasherThickness : 0,
                            NutFamilyID = item.NutFamilyID != null ? (int)item.NutFamilyID : 0,
                            WasherFamilyID = item.WasherFamilyID != null ? (int)item.WasherFamilyID : 0
                        }));
                        // A metric design takes the catalogue's rows in its units (as the slab's, .11).
                        ToDesignUnits(additionalPropertiesForAdhesiveAnchors);
                    }
                    // Grouping runs only when the field holds a collection.
                    if (additionalPropertiesForAdhesiveAnchors != null)
                    {
                        // The available hole conditions depend on the selected design method, so a
                        // different method can produce a different set of pairs below.
                        HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
                        // The drilling methods the base-mounted installation screen lists.
                        Methods = Method.GetMethods(DesignPresets.RectangularSlab);
                        // A new list is created for each anchor, so rows from an earlier call do
                        // not pile up. The list can stay empty when no hole condition and drilling
                        // method pair has a row. In that case the anchor's Hef, Hmin, Cmin and the
                        // other fields set below keep their earlier values.
                        AdhesiveResult.AdhesiveAdditionalPropertiesList = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                        if (additionalPropertiesForAdhesiveAnchors != null)
                        {
                            // The order of HoleConditions, and within each of them the order of
                            // Methods, decides which row is applied last to the anchor. For
                            // example, with conditions A and B, methods M1 and M2, and rows only
                            // for (A, M1) and (B, M2), the list gets both rows, and the anchor's
                            // fields end up from (B, M2).
                            foreach (var _holeCondition in HoleConditions)
                            {
                                var filtredAdditionProperties = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                var addPropertyForAdhesive = new InsertSizeAdditionalPropertiesForAdhesiveAnchors();
                                // The hole condition's Value goes through Convert.ToInt32 so that
                                // it can be compared with the integer HoleConditionID of each row.
                                filtredAdditionProperties = additionalPropertiesForAdhesiveAnchors.Where(x => x.HoleConditionID == Convert.ToInt32(_holeCondition.Value)).ToObservableCollection();
                                // A hole condition with no matching rows is skipped without trying
                                // any drilling method.
                                if (filtredAdditionProperties.Count > 0)
                                {
                                    foreach (var _method in Methods)
                                    {
                                        // Among the rows for this hole condition and drilling
                                        // method, the latest ApprovalStartDate wins.
                                        // OrderByDescending is stable, so rows with equal dates
                                        // keep repository order and the first of them is taken.
                                        // FirstOrDefault gives null when nothing matches, and then
                                        // no entry is added for the pair.
                                        addPropertyForAdhesive = filtredAdditionProperties.Where(a => a.DrillingMethodID == Convert.ToInt32(_method.Value)).OrderByDescending(a => a.ApprovalStartDate).FirstOrDefault();
                                        if (addPropertyForAdhesive != null)
                                        {
                                            // The shared field always points at the most recently
                                            // chosen row. After the loops it holds the row of the
                                            // last matching pair.
                                            additionalPropertyForAdhesive = addPropertyForAdhesive;
                                            // At most one row is added per hole condition and
                                            // drilling method pair.
                                            AdhesiveResult.AdhesiveAdditionalPropertiesList.Add(additionalPropertyForAdhesive);
                                            // SelectedHnom and Hef both start at the row's minimum
                                            // embedment, not at the embedment parsed from the
                                            // anchor above.
                                            AdhesiveResult.SelectedHnom = additionalPropertyForAdhesive.HefMin;
                                            AdhesiveResult.Hef = additionalPropertyForAdhesive.HefMin;
                                            // The minimum edge distance and spacing are copied
                                            // after ToDesignUnits has run on the row set.
                                            AdhesiveResult.Cmin = additionalPropertyForAdhesive.EdgeMin;
                                            AdhesiveResult.Smin = additionalPropertyForAdhesive.SpacingMin;
                                            AdhesiveResult.DrillBitId = additionalPropertyForAdhesive.DrillBitID;
                                            //for Adhesive anchors Hmin Calculation starts here
                                            AdhesiveResult.Hef = additionalPropertyForAdhesive.HefMin;
                                            // Hmin is computed from the drill bit, Hef and the
                                            // anchor's Diameter, so DrillBitId and Hef must be
                                            // assigned first in this iteration. Moving this call
                                            // above those assignments would pass the previous
                                            // row's values.
                                            AdhesiveResult.Hmin = Utility.Calc_Hmins_ADH(AdhesiveResult.DrillBitId, AdhesiveResult.Hef, AdhesiveResult.Diameter);
                                            //for Adhesive anchors Hmin Calculation ends here
                                            AdhesiveResult.HefMin = additionalPropertyForAdhesive.HefMin;
                                            // Copies the row's embedment range and bearing area to
                                            // the anchor. Together with the lines above, every
                                            // field of the anchor is overwritten by each later
                                            // matching row.
                                            AdhesiveResult.HefMax = additionalPropertyForAdhesive.HefMax;
                                            AdhesiveResult.BearingArea = additionalPropertyForAdhesive.BearingArea;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is called without await, and the exception is not rethrown. The
                // caller gets no signal of failure, and anchors after the failing one are left
                // unchanged.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForAdhesiveBME():", ex);
            }
        }


    }
}
