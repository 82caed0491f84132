/*
 * Fills in the catalogue data for every anchor in a calculate-all result set that uses mechanical
 * anchors. For each anchor it parses the embedment text and queries the anchor repository with the
 * anchor's IDs, size, brand, embedment, diameter, the view model's base material and the current
 * design unit. It maps the returned rows into additional-property objects, converting them to
 * metric units in a metric design. From those rows it picks one by nominal embedment and by the
 * slab thickness, then copies its embedment, minimum thickness, edge and spacing values and drill
 * bit onto the anchor. The rows go through the shared fields
 * additionalPropertiesForMechanicalAnchors and additionalPropertyForMechanical, which each anchor
 * overwrites in turn.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Xpf.Core.Native;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using static System.Net.Mime.MediaTypeNames;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using DesignUnit = global::DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Updates each AnchorData in place and returns nothing. Any exception ends the loop and is
        /// only logged, so anchors handled before the failing one keep their new values and the
        /// rest keep their old ones.
        /// </summary>
        public void GetAdditionalValuesForMechanicalBME(ObservableCollection<AnchorData> MechanicalResults)
        {
            // The repository is resolved on first use and then kept in the field, so later calls
            // reuse the same instance.
            if (_anchorRepository == null)
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            try
            {
                // Each anchor is handled on its own, but the two shared fields hold this anchor's
                // rows and choice until the next anchor replaces them.
                foreach (var anchorData in MechanicalResults)
                {
                    var anchorFamilyId = anchorData.AnchorFamilyId;
                    var anchorGroupId = anchorData.AnchorGroupId;
                    var anchorTypeId = anchorData.AnchorTypeId;
                    var materialId = anchorData.MaterialID;
                    var anchorSize = anchorData.AnchorDisplaySize;
                    var brandId = anchorData.AnchorBrandId;
                    // AllowDecimalPoint alone, with the current culture, accepts text such as
                    // "3.25" but rejects a sign, surrounding spaces or group separators. A null or
                    // rejected value throws, and the outer catch then stops the whole loop.
                    double Embedement = Double.Parse(anchorData.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                    // The parsed embedment, the anchor's diameter, the base material and the
                    // design unit narrow the query to the rows for this anchor. The selection
                    // below still checks the embedment itself, because rows at other nominal
                    // embedments can come back.
                    var result = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(anchorFamilyId,
                        anchorGroupId, anchorTypeId, materialId, anchorSize, brandId, Embedement, anchorData.Diameter,
                        _baseMaterialID, Globals.Default.CurrentDesignUnit);
                    if (result != null)
                    {
                        // The rows are materialised once here, so the mapping below reads a fixed
                        // list and does not enumerate the query result again.
                        var anchorSizeAdditionalProperties = result.ToList().ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView, LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>();
                        // The field is replaced with a new collection for each anchor, not
                        // appended to. Nullable columns become 0, IsBrittle becomes false and
                        // ApprovalDateRevision becomes DateTime.MinValue, so later code cannot
                        // tell a missing value from a real zero; the CminS and Smin test below
                        // depends on this. Kuncr and Kcr take the metric columns only when the
                        // design unit is METRIC. nExp is filled from nExpUc, like nExpUc itself.
                        // Names are localised in Globals.Default.CurrentCulture.
                        additionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>(anchorSizeAdditionalProperties.Select((item) => new AnchorSizeAdditionalPropertiesForMechanicalAnchors
                        {
                            AnchorID = item.AnchorID,
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorFamilyName = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorGroupName = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "AnchorGroupName"),
                            AnchorGroupID = item.AnchorGroupID,
                            AnchorTypeName = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "AnchorTypeName"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            IsAnchorActive = item.IsAnchorActive,
                            IsPrePositioned = item.IsPrePositioned,
                            IsThroughFixtured = item.IsThroughFixtured,
                            IsFlushMounted = item.IsFlushMounted,
                            IsStandoffPermitted = item.IsStandoffPermitted,
                            IsClampingRequired = item.IsClampingRequired,
                            IsAnchorCrackApproved = item.IsAnchorCrackApproved,
                            AnchorDiameter = item.AnchorDiameter != null ? (double)item.AnchorDiameter : 0,
                            InteractionExponet = item.InteractionExponet != null ? (double)item.InteractionExponet : 0,
                            IsInteractionSP = item.IsInteractionSP,
                            AnchorDiameterInsert = item.AnchorDiameterInsert != null ? (double)item.AnchorDiameterInsert : 0,
                            AnchorDiameterFixture = item.AnchorDiameterFixture != null ? (double)item.AnchorDiameterFixture : 0,
                            ConnectionStyleID = item.ConnectionStyleID != null ? (int)item.ConnectionStyleID : 0,
                            AnchorDisplaySize = item.AnchorDisplaySize,
                            ACIMechanicalEmbedmentID = item.ACIMechanicalEmbedmentID,
                            ACIMechanicalID = item.ACIMechanicalID,
                            EmbedmentNominal = item.EmbedmentNominal,
                            EmbedmentEffective = item.EmbedmentEffective,
                            HoleDepth = item.HoleDepth,
                            AnchorLength = item.AnchorLength,
                            AnchorLengthEffective = item.AnchorLengthEffective,
                            Kuncr = Globals.Default.CurrentDesignUnit == (int)DesignUnit.METRIC ? item.KuncrMetric : item.Kuncr,
                            Kcr = Globals.Default.CurrentDesignUnit == (int)DesignUnit.METRIC ? item.KcrMetric : item.Kcr,
                            Category = item.Category,
                            KCP = item.KCP,
                            FutaN = item.FutaN,
                            Nsa = item.Nsa,
                            nExp = item.nExpUc,
                            nExpUc = item.nExpUc,
                            nExpCr = item.nExpCr,
                            nExpEq = item.nExpEq,
                            InstallationTorque = item.InstallationTorque,
                            FactorK7 = item.FactorK7 != null ? (double)item.FactorK7 : 0,
                            M0Rks = item.M0Rks != null ? (double)item.M0Rks : 0,
                            GammaMsN = item.GammaMsN != null ? (double)item.GammaMsN : 0,
                            GammaMsV = item.GammaMsV != null ? (double)item.GammaMsV : 0,
                            GammaInstMcCr = item.GammaInstMcCr != null ? (double)item.GammaInstMcCr : 0,
                            GammaInstMcUncr = item.GammaInstMcUncr != null ? (double)item.GammaInstMcUncr : 0,
                            GammaInstMpCr = item.GammaInstMpCr != null ? (double)item.GammaInstMpCr : 0,
                            GammaInstMpUncr = item.GammaInstMpUncr != null ? (double)item.GammaInstMpUncr : 0,
                            GammaInstMspCr = item.GammaInstMspCr != null ? (double)item.GammaInstMspCr : 0,
                            GammaInstMspUncr = item.GammaInstMspUncr != null ? (double)item.GammaInstMspUncr : 0,
                            GammaInstVconc = item.GammaInstVconc != null ? (double)item.GammaInstVconc : 0,
                            ACIMechanicalMaterialID = item.ACIMechanicalMaterial,
                            FyaV = item.FyaV,
                            FutaV = item.FutaV,
                            FyaN = item.FyaN,
                            TestStrength = item.TestStrength,
                            BaseMaterialID = item.BaseMaterialID,
                            Hmin = item.Hmin,
                            Cmin = item.Cmin,
                            SminC = item.SminC,
                            Smin = item.Smin != null ? (double)item.Smin : 0,
                            CminS = item.CminS != null ? (double)item.CminS : 0,
                            Cac = item.Cac != null ? (double)item.Cac : 0,
                            NpUncr = item.NpUncr != null ? (double)item.NpUncr : 0,
                            NpCr = item.NpCr != null ? (double)item.NpCr : 0,
                            NpEq = item.NpEq != null ? (double)item.NpEq : 0,
                            Vsa = item.Vsa != null ? (double)item.Vsa : 0,
                            VsaEq = item.VsaEq != null ? (double)item.VsaEq : 0,
                            VsaEqC2 = item.VsaEqC2 != null ? (double)item.VsaEqC2 : 0,
                            NpEqC2 = item.NpEqC2 != null ? (double)item.NpEqC2 : 0,
                            ScrN = item.ScrN != null ? (double)item.ScrN : 0,
                            ScrSP = item.ScrSP != null ? (double)item.ScrSP : 0,
                            CcrN = item.CcrN != null ? (double)item.CcrN : 0,
                            CcrSP = item.CcrSP != null ? (double)item.CcrSP : 0,
                            DispDlsN = item.DispDlsN != null ? (double)item.DispDlsN : 0,
                            DispDlsV = item.DispDlsV != null ? (double)item.DispDlsV : 0,
                            DispUlsN = item.DispUlsN != null ? (double)item.DispUlsN : 0,
                            DispUlsV = item.DispUlsV != null ? (double)item.DispUlsV : 0,
                            Clearance = item.Clearance != null ? (double)item.Clearance : 0,
                            DrillBitID = item.DrillBitID != null ? (int)item.DrillBitID : 0,
                            SettingAccessoryID = item.SettingAccessoryID != null ? (int)item.SettingAccessoryID : 0,
                            MaterialID = item.MaterialID != null ? (int)item.MaterialID : 0,
                            IsDuctile = item.IsDuctile,
                            AseN = item.AseN,
                            AseV = item.AseV,
                            PsiCN = item.PsiCN,
                            PsiCP = item.PsiCP,
                            Abrg = item.Abrg,
                            MaterialClassID = item.MaterialClassID != null ? (int)item.MaterialClassID : 0,
                            SpecificationID = item.SpecificationID != null ? (int)item.SpecificationID : 0,
                            SpecificationName = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "SpecificationName"),
                            MaterialGrade = item.MaterialGradeEnglish,
                            MaterialYield = item.MaterialYield != null ? (double)item.MaterialYield : 0,
                            MaterialUltimate = item.MaterialUltimate != null ? (double)item.MaterialUltimate : 0,
                            AlphaSeismicV = item.AlphaSeismicV != null ? (double)item.AlphaSeismicV : 0,
                            IsBrittle = item.IsBrittle != null ? (bool)item.IsBrittle : false,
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
                            AnchorBrandId = item.AnchorBrandId != null ? (int)item.AnchorBrandId : 0,
                            AnchorBrandName = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "AnchorBrandName"),
                            Approval = item.Approval,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate,
                            ApprovalEndDate = item.ApprovalEndDate,
                            ApprovalDateRevision = item.ApprovalDateRevision != null ? (DateTime)item.ApprovalDateRevision : DateTime.MinValue,
                            ImageId = item.ImageId,
                            OrganizationAbbreviation = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                            MaterialType = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "MaterialType"),
                            MaterialClassName = item.GetLocalizedNameOnLang<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture, "MaterialClassName"),
                            AnchorMaterialForReport = item.GetLocalizedName<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView>(Globals.Default.CurrentCulture),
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
                        // The catalogue's rows in a metric design's units, as the slab's calculate all takes them.
                        if (Globals.Default.CurrentDesignUnit == (int)DesignUnit.METRIC)
                        {
                            // ToMetric is called for each row and any return value is ignored, so
                            // the collection keeps the same row objects.
                            foreach (var row in additionalPropertiesForMechanicalAnchors)
                            {
                                ToMetric(row);
                            }
                        }
                    }


                    // This field is shared across iterations, so this anchor's own lookup result
                    // is tested as well, and an empty list is skipped.
                    if (result != null && additionalPropertiesForMechanicalAnchors != null && additionalPropertiesForMechanicalAnchors.Count > 0)
                    {
                        // The thickness comes from the shared slab singleton and is read again for
                        // each anchor, so it reflects the slab at the moment each anchor is
                        // handled.
                        double baseMaterialThickness = RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness;
                        double SelectedHnom = 0;
                        // The nominal embedment must equal the parsed value exactly, because this
                        // is a double comparison with no tolerance.
                        var mecAnchor = additionalPropertiesForMechanicalAnchors.FirstOrDefault(t => t.EmbedmentNominal == Embedement);
                        if (mecAnchor != null)
                        {
                            SelectedHnom = mecAnchor.EmbedmentNominal;
                        }
                        else
                        {
                            // With no exact match the first row's nominal embedment is used, so
                            // the result depends on the order in which the repository returns
                            // rows.
                            SelectedHnom = additionalPropertiesForMechanicalAnchors[0].EmbedmentNominal;
                        }
                        // The preferred row is the one with the largest Hmin the slab still
                        // satisfies. For example, with thickness 150 and rows with Hmin 100, 120
                        // and 180, the row with Hmin 120 is chosen.
                        additionalPropertyForMechanical = additionalPropertiesForMechanicalAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && baseMaterialThickness >= t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault();
                        // When no row fits the slab, the row with the smallest Hmin above the
                        // thickness is taken. With thickness 90 and the same rows, that is the row
                        // with Hmin 100.
                        if (additionalPropertyForMechanical == null)
                            additionalPropertyForMechanical = additionalPropertiesForMechanicalAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && baseMaterialThickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault();
                        // This last fallback takes the first row at the selected nominal embedment
                        // whose Hmin passed neither comparison above.
                        if (additionalPropertyForMechanical == null)
                            additionalPropertyForMechanical = additionalPropertiesForMechanicalAnchors.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom);
                        // The anchor keeps both the chosen row and the full list, so the other
                        // embedment and thickness variants stay reachable from it.
                        anchorData.MechanicalAdditionalProperties = additionalPropertyForMechanical;
                        anchorData.MechanicalAdditionalPropertiesList = additionalPropertiesForMechanicalAnchors;
                        // Hef and A_Hmin are both set from the chosen row's effective embedment,
                        // while Hmin is set from its minimum member thickness.
                        anchorData.Hef = additionalPropertyForMechanical.EmbedmentEffective;
                        anchorData.Hmin = additionalPropertyForMechanical.Hmin;
                        anchorData.A_Hmin = additionalPropertyForMechanical.EmbedmentEffective;
                        // A zero CminS or Smin, which includes a null mapped to 0 above, means the
                        // row has no second edge and spacing pair. In that case Cmin and SminC are
                        // used as they are.
                        if (additionalPropertyForMechanical.CminS == 0 || additionalPropertyForMechanical.Smin == 0)
                        {
                            anchorData.Cmin = additionalPropertyForMechanical.Cmin;
                            anchorData.Smin = additionalPropertyForMechanical.SminC;
                        }
                        else
                        {
                            try
                            {
                                // With both pairs present, each minimum is the smaller of its two
                                // values. For example, Cmin 60, CminS 50, Smin 40 and SminC 70
                                // give Cmin 50 and Smin 40.
                                anchorData.Cmin = Math.Min(additionalPropertyForMechanical.Cmin, additionalPropertyForMechanical.CminS);
                                anchorData.Smin = Math.Min(additionalPropertyForMechanical.Smin, additionalPropertyForMechanical.SminC);
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                        // A missing drill bit was mapped to 0 above, so a DrillBitId of 0 here
                        // means the catalogue gave none.
                        anchorData.DrillBitId = additionalPropertyForMechanical.DrillBitID;
                        // SelectedHnom is stored as found in the rows, which in a metric design
                        // are the rows after ToMetric, not the raw embedment text.
                        anchorData.SelectedHnom = SelectedHnom;
                    }

                }
            }
            catch (Exception ex)
            {
                // The error is logged without being awaited or rethrown, so the caller gets no
                // sign that some anchors were left without their catalogue values.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForMechanicalBME():", ex);
            }

        }
    }
}
