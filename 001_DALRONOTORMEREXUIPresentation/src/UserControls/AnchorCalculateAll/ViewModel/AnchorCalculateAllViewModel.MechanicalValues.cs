/*
 * Fills in each mechanical anchor of a calculate-all result list with catalogue data. For every
 * AnchorData it parses the embedment, asks the anchor repository for all matching catalogue rows
 * and maps them into AnchorSizeAdditionalPropertiesForMechanicalAnchors objects. For a metric
 * design (CurrentDesignUnit 2) it converts their imperial values through ToMetric. It then picks
 * one row by nominal embedment and by how that row's Hmin compares with the slab's base material
 * thickness, and copies its effective embedment, minimum thickness, edge and spacing distances and
 * drill bit onto the anchor. The repository, the mapped list and the chosen row are fields of the
 * partial view model, reassigned as anchors are processed. Any exception ends the whole loop and
 * is only logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Properties;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection.Emit;
using System.Net.NetworkInformation;
using RestSharp;
using System.IO.Compression;
using D3 = devDept.Geometry;
using DALRONO.TORMEREX.MasonryLogic;
using DevExpress.Mvvm.Native;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Core;
using DevExpress.Drawing.Internal.Text.Implementation;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Automation.Peers;
using DALRONO.TORMEREX.DataAccess.Helper;
// Alias to make code analysis and intellisense work
using AnchorData = BusinessObjects.BusinessObjects.AnchorData;
using DataRowView = System.Data.DataRowView;
using DevExpress.Xpo.Logger;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Utility = DALRONO.TORMEREX.DataAccess.Helper.Utility;

    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Methods
        #region GetAdditionalValuesForMechanical
        /// <summary>
        /// Loads the additional properties of each mechanical anchor and selects the matching embedment record
        /// </summary>
        /// <param name="MechanicalResults">Mechanical anchor results to complete</param>
        public void GetAdditionalValuesForMechanical(ObservableCollection<AnchorData> MechanicalResults)
        {
            // The repository is resolved from the service locator on first use and kept in the
            // field, so later calls and every anchor in the loop reuse the same instance.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            // A single try wraps the whole loop. An exception for one anchor, from parsing, the
            // query, ToMetric or the selection, stops processing of every anchor after it, and the
            // method still returns normally.
            try
            {
                // Each anchor is completed in place. The caller's collection is not replaced, only
                // the properties of its AnchorData items are set.
                foreach (AnchorData anchorData in MechanicalResults)
                {
                    // The catalogue lookup is keyed on the anchor's family, group, type, material,
                    // display size, brand and diameter, plus the view model's base material and
                    // the current design unit.
                    int anchorFamilyId = anchorData.AnchorFamilyId;
                    int anchorGroupId = anchorData.AnchorGroupId;
                    int anchorTypeId = anchorData.AnchorTypeId;
                    int materialId = anchorData.MaterialID;
                    string anchorSize = anchorData.AnchorDisplaySize;
                    int anchorBrandId = anchorData.AnchorBrandId;
                    // AllowDecimalPoint permits only digits and the current culture's decimal
                    // separator. A sign, thousands separator, exponent or surrounding spaces make
                    // Parse throw, which ends the loop through the outer catch. For example,
                    // "3.25" parses to 3.25 under a culture that uses a point.
                    double Embedement = double.Parse(anchorData.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);

                    // The query can return several rows for one anchor, such as the same nominal
                    // embedment at different minimum thicknesses. The selection below chooses
                    // among them.
                    List<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView> additionalProperties = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(anchorFamilyId, anchorGroupId, anchorTypeId, materialId, anchorSize, anchorBrandId, Embedement, anchorData.Diameter,_baseMaterialID, Globals.Default.CurrentDesignUnit);

                    if (additionalProperties != null)
                    {
                        // The query result is copied into an ObservableCollection and then
                        // projected. Each row becomes one
                        // AnchorSizeAdditionalPropertiesForMechanicalAnchors in the same order, so
                        // FirstOrDefault below still follows the repository's order.
                        ObservableCollection<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView> loadAdditionalPropertiesForMechanicalAnchorsList = ExtensionMethods.ToObservableCollectionFromList(additionalProperties.ToList());

                        // In the projection, name columns are localized for the current culture,
                        // nullable numbers fall back to 0 (and IsBrittle to false,
                        // ApprovalDateRevision to DateTime.MinValue), and Kuncr and Kcr take their
                        // metric columns when CurrentDesignUnit is 2. ToMetric does not touch
                        // those two, so they are not converted twice.
                        additionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>(loadAdditionalPropertiesForMechanicalAnchorsList.Select(item => new AnchorSizeAdditionalPropertiesForMechanicalAnchors()
                        {
                            AnchorID = item.AnchorID,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorGroupName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorGroupName"),
                            AnchorGroupID = item.AnchorGroupID,
                            AnchorTypeName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorTypeName"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            AnchorDiameter = item.AnchorDiameter ?? 0,
                            InteractionExponet = item.InteractionExponet ?? 0,
                            IsInteractionSP = item.IsInteractionSP,
                            AnchorDiameterInsert = item.AnchorDiameterInsert ?? 0,
                            AnchorDiameterFixture = item.AnchorDiameterFixture ?? 0,
                            IsAnchorActive = item.IsAnchorActive,
                            IsPrePositioned = item.IsPrePositioned,
                            IsThroughFixtured = item.IsThroughFixtured,
                            IsFlushMounted = item.IsFlushMounted,
                            IsStandoffPermitted = item.IsStandoffPermitted,
                            IsClampingRequired = item.IsClampingRequired,
                            IsAnchorCrackApproved = item.IsAnchorCrackApproved,
                            ConnectionStyleID = item.ConnectionStyleID ?? 0,
                            AnchorDisplaySize = item.AnchorDisplaySize,
                            ACIMechanicalEmbedmentID = item.ACIMechanicalEmbedmentID,
                            ACIMechanicalID = item.ACIMechanicalID,
                            EmbedmentNominal = item.EmbedmentNominal,
                            EmbedmentEffective = item.EmbedmentEffective,
                            HoleDepth = item.HoleDepth,
                            AnchorLength = item.AnchorLength,
                            AnchorLengthEffective = item.AnchorLengthEffective,
                            Kuncr = Globals.Default.CurrentDesignUnit == 2 ? item.KuncrMetric : item.Kuncr,
                            Kcr = Globals.Default.CurrentDesignUnit == 2 ? item.KcrMetric : item.Kcr,
                            Category = item.Category,
                            KCP = item.KCP,
                            FutaN = item.FutaN,
                            Nsa = item.Nsa,
                            nExp = item.nExpUc,
                            nExpUc = item.nExpUc,
                            nExpCr = item.nExpCr,
                            nExpEq = item.nExpEq,
                            InstallationTorque = item.InstallationTorque,
                            FactorK7 = item.FactorK7 ?? 0,
                            M0Rks = item.M0Rks ?? 0,
                            GammaMsN = item.GammaMsN ?? 0,
                            GammaMsV = item.GammaMsV ?? 0,
                            GammaInstMcCr = item.GammaInstMcCr ?? 0,
                            GammaInstMcUncr = item.GammaInstMcUncr ?? 0,
                            GammaInstMpCr = item.GammaInstMpCr ?? 0,
                            GammaInstMpUncr = item.GammaInstMpUncr ?? 0,
                            GammaInstMspCr = item.GammaInstMspCr ?? 0,
                            GammaInstMspUncr = item.GammaInstMspUncr ?? 0,
                            GammaInstVconc = item.GammaInstVconc ?? 0,
                            ACIMechanicalMaterialID = item.ACIMechanicalMaterial,
                            FyaV = item.FyaV,
                            FutaV = item.FutaV,
                            FyaN = item.FyaN,
                            TestStrength = item.TestStrength,
                            BaseMaterialID = item.BaseMaterialID,
                            Hmin = item.Hmin,
                            Cmin = item.Cmin,
                            SminC = item.SminC,
                            Smin = item.Smin ?? 0,
                            CminS = item.CminS ?? 0,
                            Cac = item.Cac ?? 0,
                            NpUncr = item.NpUncr ?? 0,
                            NpCr = item.NpCr ?? 0,
                            NpEq = item.NpEq ?? 0,
                            Vsa = item.Vsa ?? 0,
                            VsaEq = item.VsaEq ?? 0,
                            VsaEqC2 = item.VsaEqC2 ?? 0,
                            NpEqC2 = item.NpEqC2 ?? 0,
                            ScrN = item.ScrN ?? 0,
                            ScrSP = item.ScrSP ?? 0,
                            CcrN = item.CcrN ?? 0,
                            CcrSP = item.CcrSP ?? 0,
                            DispDlsN = item.DispDlsN ?? 0,
                            DispDlsV = item.DispDlsV ?? 0,
                            DispUlsN = item.DispUlsN ?? 0,
                            DispUlsV = item.DispUlsV ?? 0,
                            Clearance = item.Clearance ?? 0,
                            DrillBitID = item.DrillBitID ?? 0,
                            SettingAccessoryID = item.SettingAccessoryID ?? 0,
                            MaterialID = item.MaterialID ?? 0,
                            IsDuctile = item.IsDuctile,
                            AseN = item.AseN,
                            AseV = item.AseV,
                            PsiCN = item.PsiCN,
                            PsiCP = item.PsiCP,
                            Abrg = item.Abrg,
                            MaterialClassID = item.MaterialClassID ?? 0,
                            SpecificationID = item.SpecificationID ?? 0,
                            SpecificationName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "SpecificationName"),
                            MaterialGrade = item.MaterialGradeEnglish,
                            MaterialYield = item.MaterialYield ?? 0,
                            MaterialUltimate = item.MaterialUltimate ?? 0,
                            AlphaSeismicV = item.AlphaSeismicV ?? 0,
                            IsBrittle = item.IsBrittle ?? false,
                            InsertGeometryID = item.InsertGeometryID ?? 0,
                            InsertFamilyID = item.InsertFamilyID ?? 0,
                            NominalDiameter = item.NominalDiameter ?? 0,
                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                            ThreadsPerInch = item.ThreadsPerInch ?? 0,
                            EffectiveSteelArea = item.EffectiveSteelArea ?? 0,
                            DistanceF = item.DistanceF ?? 0,
                            DistanceFMin = item.DistanceFMin ?? 0,
                            DistanceFMax = item.DistanceFMax ?? 0,
                            DistanceC = item.DistanceC ?? 0,
                            DistanceCMin = item.DistanceCMin ?? 0,
                            DistanceCMax = item.DistanceCMax ?? 0,
                            DistanceH = item.DistanceH ?? 0,
                            DistanceHMin = item.DistanceHMin ?? 0,
                            DistanceHMax = item.DistanceHMax ?? 0,
                            DistanceAH = item.DistanceAH ?? 0,
                            DistanceAD = item.DistanceAD ?? 0,
                            BearingArea = item.BearingArea ?? 0,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            Approval = item.Approval,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle= item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate,
                            ApprovalEndDate = item.ApprovalEndDate,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            ImageId = item.ImageId,
                            OrganizationAbbreviation = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                            MaterialType = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialType"),
                            MaterialClassName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialClassName"),
                            AnchorMaterialForReport = item.ApprovalReportNumber,
                            NutGeometryID = item.NutGeometryID ?? 0,
                            NutHeight = item.NutHeight ?? 0,
                            WidthAcrossCorners = item.WidthAcrossCorners ?? 0,
                            WidthAcrossFlats = item.WidthAcrossFlats ?? 0,
                            WasherGeometryID = item.WasherGeometryID ?? 0,
                            WasherOD = item.WasherOD ?? 0,
                            WasherThickness = item.WasherThickness ?? 0,
                            NutFamilyID = item.NutFamilyID ?? 0,
                            WasherFamilyID = item.WasherFamilyID ?? 0
                        }));

                        // The catalogue's rows are in in., lb and psi (the view has no metric twin, only metric
                        // k factors): a metric design takes them in mm, kN and MPa, the units of its tree rows and
                        // of the single design's rows (vw_LoadAdditionalPropertiesForMechanicalAnchorsUnit).
                        if (Globals.Default.CurrentDesignUnit == 2)
                        {
                            // Conversion runs before the embedment match and the Hmin comparison
                            // below. Those steps therefore compare the parsed anchor embedment and
                            // the slab thickness against millimetre values in a metric design.
                            foreach (var row in additionalPropertiesForMechanicalAnchors)
                            {
                                ToMetric(row);
                            }
                        }
                    }

                    // The field is only reassigned when the query returned a list, so this check
                    // and the selection read whatever list the field currently holds.
                    if (additionalPropertiesForMechanicalAnchors != null)
                    {
                        // The base material thickness comes from the shared RectangularSlab
                        // instance. It decides which Hmin row fits the slab.
                        double baseMaterialThickness = RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness;

                        double SelectedHnom = 0;

                        // Get the record with embedment nominal matching
                        AnchorSizeAdditionalPropertiesForMechanicalAnchors matchingRecord = additionalPropertiesForMechanicalAnchors.FirstOrDefault(t => t.EmbedmentNominal == Embedement);

                        // For example, rows with nominals 2.5 and 3.25 and a parsed embedment of
                        // 3.0 find no match, so SelectedHnom becomes 2.5 if that is the first row.
                        if (matchingRecord == null)
                        {
                            // If no record is found, default to the first record's nominal embedment
                            SelectedHnom = additionalPropertiesForMechanicalAnchors.Select(x => x.EmbedmentNominal).FirstOrDefault();
                        }
                        else
                        {
                            SelectedHnom = matchingRecord.EmbedmentNominal;
                        }

                        // Get the record with the highest Hmin that meets the baseMaterialThickness condition
                        additionalPropertyForMechanical =  additionalPropertiesForMechanicalAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && baseMaterialThickness >= t.Hmin)
                                                                    .OrderByDescending(t => t.Hmin)
                                                                    .FirstOrDefault();

                        // If no record found, get the record with the lowest Hmin above baseMaterialThickness
                        if (additionalPropertyForMechanical == null)
                        {
                            // When the slab is thinner than every row's Hmin, the least demanding
                            // row is used instead. With Hmin 4, 5 and 6 and a thickness of 3, this
                            // picks Hmin 4.
                            additionalPropertyForMechanical = additionalPropertiesForMechanicalAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && baseMaterialThickness < t.Hmin)
                                                                        .OrderBy(t => t.Hmin)
                                                                        .FirstOrDefault();
                        }

                        // If still no record found, get the first record matching the SelectedHnom
                        if (additionalPropertyForMechanical == null)
                        {
                            // This last step is reached only when no row at the selected nominal
                            // satisfies either Hmin comparison. It takes the first such row in
                            // list order.
                            additionalPropertyForMechanical = additionalPropertiesForMechanicalAnchors.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom);
                        }

                        // Both the chosen record and the full list are stored before the null
                        // check. An anchor with no chosen record still receives the list and a
                        // null MechanicalAdditionalProperties.
                        anchorData.MechanicalAdditionalProperties = additionalPropertyForMechanical;
                        anchorData.MechanicalAdditionalPropertiesList = additionalPropertiesForMechanicalAnchors;
                        // If the list was empty, SelectedHnom fell back to 0 and no record
                        // matched, so additionalPropertyForMechanical is null here. That anchor
                        // is skipped and the remaining anchors are still processed.
                        if (additionalPropertyForMechanical == null)
                        {
                            // A skipped anchor keeps its earlier Hef, Hmin, Cmin, Smin, DrillBitId
                            // and SelectedHnom values, because none of the assignments below run
                            // for it.
                            continue;
                        }
                        // Hef and A_Hmin both take the effective embedment. Hmin is the minimum
                        // member thickness of the chosen row, not the slab thickness.
                        anchorData.Hef = additionalPropertyForMechanical.EmbedmentEffective;
                        anchorData.Hmin = additionalPropertyForMechanical.Hmin;
                        anchorData.A_Hmin = additionalPropertyForMechanical.EmbedmentEffective;
                        // CminS or Smin at 0 also covers the nulls that the projection mapped to
                        // 0. In that case only the Cmin and SminC pair is used, unchanged.
                        if (additionalPropertyForMechanical.CminS == 0 || additionalPropertyForMechanical.Smin == 0)
                        {
                            anchorData.Cmin = additionalPropertyForMechanical.Cmin;
                            anchorData.Smin = additionalPropertyForMechanical.SminC;
                        }
                        else
                        {
                            try
                            {
                                // Otherwise each value is the smaller of the two pairs' entries.
                                // For example, Cmin 4 with CminS 3 and Smin 2 with SminC 5 give
                                // Cmin 3 and Smin 2.
                                anchorData.Cmin = Math.Min(additionalPropertyForMechanical.Cmin, additionalPropertyForMechanical.CminS);
                                anchorData.Smin = Math.Min(additionalPropertyForMechanical.Smin, additionalPropertyForMechanical.SminC);
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                        anchorData.DrillBitId = additionalPropertyForMechanical.DrillBitID;
                        // SelectedHnom is the nominal actually used, which can differ from the
                        // anchor's own embedment when the exact match failed and the first row's
                        // nominal was taken.
                        anchorData.SelectedHnom = SelectedHnom;

                        anchorData.MechanicalAdditionalProperties.Nsa = additionalPropertyForMechanical.Nsa;
                        anchorData.MechanicalAdditionalProperties.MaterialClassName = additionalPropertyForMechanical.MaterialClassName;
                        anchorData.MechanicalAdditionalProperties.MaterialGrade = additionalPropertyForMechanical.MaterialGrade;
                        anchorData.MechanicalAdditionalProperties.ApprovalReportNumber = additionalPropertyForMechanical.ApprovalReportNumber;
                        anchorData.MechanicalAdditionalProperties.ApprovalReportTitle = additionalPropertyForMechanical.ApprovalReportTitle;
                        anchorData.MechanicalAdditionalProperties.MaterialType = additionalPropertyForMechanical.MaterialType;
                        anchorData.MechanicalAdditionalProperties.MaterialUltimate = additionalPropertyForMechanical.MaterialUltimate;
                        anchorData.MechanicalAdditionalProperties.MaterialYield = additionalPropertyForMechanical.MaterialYield;
                        anchorData.MechanicalAdditionalProperties.Vsa = additionalPropertyForMechanical.Vsa;
                        anchorData.MechanicalAdditionalProperties.AseV = additionalPropertyForMechanical.AseV;
                        anchorData.MechanicalAdditionalProperties.AseN = additionalPropertyForMechanical.AseN;
                        anchorData.MechanicalAdditionalProperties.FyaV = additionalPropertyForMechanical.FyaV;
                        anchorData.MechanicalAdditionalProperties.FutaV = additionalPropertyForMechanical.FutaV;
                        anchorData.MechanicalAdditionalProperties.CcrN = additionalPropertyForMechanical.CcrN;
                        anchorData.MechanicalAdditionalProperties.ScrN = additionalPropertyForMechanical.ScrN;
                        anchorData.MechanicalAdditionalProperties.CcrSP = additionalPropertyForMechanical.CcrSP;
                        anchorData.MechanicalAdditionalProperties.ScrSP = additionalPropertyForMechanical.ScrSP;
                        anchorData.MechanicalAdditionalProperties.DispDlsN = additionalPropertyForMechanical.DispDlsN;
                        anchorData.MechanicalAdditionalProperties.DispDlsV = additionalPropertyForMechanical.DispDlsV;
                        anchorData.MechanicalAdditionalProperties.GammaMsN = additionalPropertyForMechanical.GammaMsN;
                        anchorData.MechanicalAdditionalProperties.GammaMsV = additionalPropertyForMechanical.GammaMsV;
                        anchorData.MechanicalAdditionalProperties.GammaInstMcCr = additionalPropertyForMechanical.GammaInstMcCr;
                        anchorData.MechanicalAdditionalProperties.GammaInstVconc = additionalPropertyForMechanical.GammaInstVconc;
                        anchorData.MechanicalAdditionalProperties.PsiCP = additionalPropertyForMechanical.PsiCP;
                        anchorData.MechanicalAdditionalProperties.M0Rks = additionalPropertyForMechanical.M0Rks;
                        anchorData.MechanicalAdditionalProperties.FactorK7 = additionalPropertyForMechanical.FactorK7;
                        anchorData.MechanicalAdditionalProperties.VsaEq = additionalPropertyForMechanical.VsaEq;
                        anchorData.MechanicalAdditionalProperties.VsaEqC2 = additionalPropertyForMechanical.VsaEqC2;
                    }
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is not awaited, so the method returns without waiting for the log
                // write. Anchors after the failing one keep whatever values they had.
                applicationLogger
                    .ErrorAsync("Error at GetAdditionalValuesForMechanical():", ex);
            }
        }
        #endregion

        /// <summary>
        /// A catalogue row's lengths, areas, forces, stresses and M0Rk,s from in., in2, lb, psi and lb in
        /// to mm, mm2, kN, MPa and kN m, converted as the loader converts the tree rows (the embedments are the keys they match).
        /// </summary>
        private static void ToMetric(AnchorSizeAdditionalPropertiesForMechanicalAnchors row)
        {
            // Scale looks up each named property on the row's runtime type by reflection, unboxes
            // its value as double, converts it and writes it back. Each name must be a public
            // property holding a non-null double. A missing or renamed property, or any other
            // type, throws at run time, and the exception reaches the outer catch of the caller.
            void Scale(Func<double, double> convert, params string[] names)
            {
                foreach (var property in names.Select(name => row.GetType().GetProperty(name)))
                    property.SetValue(row, convert((double)property.GetValue(row)));
            }
            // Lengths go from inches to millimetres, a factor of 25.4, so 2.5 in becomes 63.5 mm.
            // Embedments, Hmin, edge and spacing distances, displacements and nut and washer sizes
            // all change here.
            Scale(v => UnitsNet.Length.FromInches(v).Millimeters, "AnchorDiameter", "AnchorDiameterInsert", "AnchorDiameterFixture", "NominalDiameter",
                "EmbedmentNominal", "EmbedmentEffective", "HoleDepth", "AnchorLength", "AnchorLengthEffective", "Hmin", "Cmin", "SminC", "Smin", "CminS",
                "Cac", "CcrN", "ScrN", "CcrSP", "ScrSP", "DispDlsN", "DispDlsV", "DispUlsN", "DispUlsV", "Clearance", "DistanceF", "DistanceFMin",
                "DistanceFMax", "DistanceC", "DistanceCMin", "DistanceCMax", "DistanceH", "DistanceHMin", "DistanceHMax", "DistanceAH", "DistanceAD",
                "NutHeight", "WidthAcrossCorners", "WidthAcrossFlats", "WasherOD", "WasherThickness");
            // Areas go from square inches to square millimetres, a factor of 645.16, so 0.1 in²
            // becomes 64.516 mm².
            Scale(v => UnitsNet.Area.FromSquareInches(v).SquareMillimeters, "AseN", "AseV", "Abrg", "EffectiveSteelArea", "BearingArea");
            // Forces go from pounds-force to kilonewtons, a factor of about 0.0044482, so 1000 lb
            // becomes about 4.448 kN.
            Scale(v => UnitsNet.Force.FromPoundsForce(v).Kilonewtons, "Nsa", "Vsa", "VsaEq", "VsaEqC2", "NpUncr", "NpCr", "NpEq", "NpEqC2");
            // Stresses go from psi to megapascals, a factor of about 0.0068948, so 60000 psi
            // becomes about 413.7 MPa. Properties not named in any Scale call, such as the gamma
            // factors, exponents and ids, are left as they are.
            Scale(v => UnitsNet.Pressure.FromPoundsForcePerSquareInch(v).Megapascals, "FutaN", "FutaV", "FyaN", "FyaV", "MaterialYield", "MaterialUltimate", "TestStrength");
            // M0Rks goes from pound-force inches to kilonewton metres, a factor of about
            // 0.000112985, so 10000 lbf·in becomes about 1.13 kN·m.
            Scale(v => UnitsNet.Torque.FromPoundForceInches(v).KilonewtonMeters, "M0Rks");
        }
        #endregion
    }
}
