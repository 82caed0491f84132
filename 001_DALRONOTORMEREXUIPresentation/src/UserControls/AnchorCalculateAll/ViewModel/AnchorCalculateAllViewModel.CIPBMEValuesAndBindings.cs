/*
 * Fills in cast-in-place details on anchor result rows and exposes this view model's bindable
 * collections, flags and commands. GetAdditionalValuesForCIPBME walks the rows and sends each one
 * down one of three paths. Some bolt families are handed to GetAdditionalValuesForCIP. Four
 * connector families get bolt-insert properties from the anchor repository. Other cast-in-place
 * rows get a repository record chosen by slab thickness. Results are written back onto each row,
 * and the work reads slab values from the RectangularSlab singleton and reuses shared fields
 * across rows. InitializeCommands and InitializeContextMenuItems fill the command and menu
 * properties declared below, and the collection and flag setters raise PropertyChanged under their
 * own names.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Xpf.Grid;
using DevExpress.Xpo;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using HelperUtility = DALRONO.TORMEREX.DataAccess.Helper.Utility;

using ContextMenuOption = DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree.ContextMenuOptionDTO;
using HoleCondition = DALRONO.TORMEREX.BusinessLogic.Models.HoleCondition;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Public Methods

        #region GetAdditionalValuesForCIPBME
        /// <summary>
        /// Updates the rows of CIPResults in place and returns nothing. A row is loaded only when
        /// its group is CastInPlace; rows of any other group are skipped. An empty collection does
        /// nothing. A null collection throws at the foreach, and the catch below logs it.
        /// </summary>
        public void GetAdditionalValuesForCIPBME(ObservableCollection<AnchorData> CIPResults)
        {
            // One try covers the whole loop. An exception on any row, such as a failed parse or
            // lookup, ends processing for every later row, while rows already handled keep their
            // new values.
            try
            {
                foreach (var dr in CIPResults)
                {
                    // The row's ids are converted to int once so they can be compared with the
                    // enum values below and passed as arguments to the repository query.
                    var AnchorFamily = Convert.ToInt32(dr.AnchorFamilyId);
                    var AnchorGroup = Convert.ToInt32(dr.AnchorGroupId);
                    var AnchorType = Convert.ToInt32(dr.AnchorTypeId);
                    var Material = Convert.ToInt32(dr.MaterialID);
                    // TestStrength is taken from the row's AnchorDisplaySize text and passed as
                    // the TestStrength argument of the lookup.
                    var TestStrength = Convert.ToString(dr.AnchorDisplaySize);
                    var AnchorBrand = Convert.ToInt32(dr.AnchorBrandId);
                    // Parsed with the current culture and AllowDecimalPoint only. "4.5" gives 4.5
                    // where '.' is the decimal separator, but a sign, surrounding spaces, a group
                    // separator, an empty string or null throws and stops the loop through the
                    // catch.
                    var hef = double.Parse(dr.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);

                    // Read from the slab singleton's business object on each pass. Only the Hmin
                    // selection in the last branch uses it.
                    var baseMaterialThickness = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness;

                    // The cast-in bolts (the bolt families of the slab's rows, GetAdditionalValuesForCIP) have their rows in the CIP
                    // bolt view alone, which neither branch below reads: they take them as the slab's rows do.
                    if (AnchorGroup == (int)Enums.AnchorGroupsEnum.CastInPlace && AnchorFamily is (int)BusinessLogic.Codes.AnchorFamily.HDABoltAnchor
                        or (int)BusinessLogic.Codes.AnchorFamily.HDAShearBolt or (int)BusinessLogic.Codes.AnchorFamily.HDASleeve or (int)BusinessLogic.Codes.AnchorFamily.HIT_Z_AND_HIT_ZR
                        or (int)BusinessLogic.Codes.AnchorFamily.HeadedStud)
                    {
                        // The row is wrapped in a one-element collection so the collection-based
                        // method handles just this row. The continue keeps the row from also
                        // reaching the branches below.
                        GetAdditionalValuesForCIP(new ObservableCollection<AnchorData> { dr });
                        continue;
                    }

                    // For these four families only cast-in-place rows are loaded. A row of one of
                    // them in another group changes nothing, because the else-if below is not
                    // tried once this condition is true.
                    if (AnchorFamily == (int)Enums.AnchorFamilyEnum.EpoxySetConnector
                        || AnchorFamily == (int)Enums.AnchorFamilyEnum.FriendpWedgeAnchorConnector
                        || AnchorFamily == (int)Enums.AnchorFamilyEnum.FriendpWedgeAnchorSystem
                        || AnchorFamily == (int)Enums.AnchorFamilyEnum.FriendpWedgeAnchorSystemConnector)
                    {
                        if (AnchorGroup == (int)Enums.AnchorGroupsEnum.CastInPlace)
                        {
                            // The same repository query with the same arguments is made in the
                            // last branch; the two branches differ only in how they use its
                            // result. Base material comes from _baseMaterialID and the unit system
                            // from the current design unit.
                            var CIPlstInsert = _anchorRepository.LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView>
                                (AnchorFamily, AnchorGroup, AnchorType, Material, TestStrength, AnchorBrand, hef, _baseMaterialID, Globals.Default.CurrentDesignUnit);

                            // A null result leaves the shared additionalPropertiesForCIPAnchors
                            // field as it was, possibly holding an earlier row's records. The
                            // check below tests CIPlstInsert first so that stale collection is not
                            // used.
                            if (CIPlstInsert != null)
                            {
                                // Each view record becomes one properties object. Most fields copy
                                // a same-named field, but nExp comes from nExpUc,
                                // ACIMechanicalMaterialID from ACIMechanicalMaterial and
                                // MaterialGrade from MaterialGradeEnglish. The five text fields
                                // are resolved for the current culture through
                                // GetLocalizedNameOnLang. The new collection replaces the shared
                                // field.
                                additionalPropertiesForCIPAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>(CIPlstInsert.Select(item => new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
                                {
                                    AnchorID = item.AnchorID,
                                    AnchorFamilyID = item.AnchorFamilyID,
                                    AnchorGroupID = item.AnchorGroupID,
                                    IsAnchorActive = item.IsAnchorActive,
                                    IsPrePositioned = item.IsPrePositioned,
                                    IsThroughFixtured = item.IsThroughFixtured,
                                    IsFlushMounted = item.IsFlushMounted,
                                    IsStandoffPermitted = item.IsStandoffPermitted,
                                    IsClampingRequired = item.IsClampingRequired,
                                    IsAnchorCrackApproved = item.IsAnchorCrackApproved,
                                    AnchorDiameter = item.AnchorDiameter,
                                    IsInteractionSP = item.IsInteractionSP,
                                    AnchorDiameterInsert = item.AnchorDiameterInsert,
                                    AnchorDiameterFixture = item.AnchorDiameterFixture,
                                    ConnectionStyleID = item.ConnectionStyleID,
                                    AnchorDisplaySize = item.AnchorDisplaySize,
                                    ACIMechanicalEmbedmentID = item.ACIMechanicalEmbedmentID,
                                    ACIMechanicalID = item.ACIMechanicalID,
                                    EmbedmentNominal = item.EmbedmentNominal,
                                    EmbedmentEffective = item.EmbedmentEffective,
                                    HoleDepth = item.HoleDepth,
                                    AnchorLength = item.AnchorLength,
                                    AnchorLengthEffective = item.AnchorLengthEffective,
                                    Kuncr = item.Kuncr,
                                    Kcr = item.Kcr,
                                    Category = item.Category,
                                    KCP = item.KCP,
                                    FutaN = item.FutaN,
                                    Nsa = item.Nsa,
                                    nExp = item.nExpUc,
                                    nExpCr = item.nExpCr,
                                    nExpEq = item.nExpEq,
                                    InstallationTorque = item.InstallationTorque,
                                    ACIMechanicalMaterialID = item.ACIMechanicalMaterial,
                                    FyaV = item.FyaV,
                                    FutaV = item.FutaV,
                                    TestStrength = item.TestStrength,
                                    BaseMaterialID = item.BaseMaterialID,
                                    Hmin = item.Hmin,
                                    Cmin = item.Cmin,
                                    SminC = item.SminC,
                                    Smin = item.Smin,
                                    CminS = item.CminS,
                                    Cac = item.Cac,
                                    NpUncr = item.NpUncr,
                                    NpCr = item.NpCr,
                                    NpEq = item.NpEq,
                                    Vsa = item.Vsa,
                                    VsaEq = item.VsaEq,
                                    VsaEqC2 = item.VsaEqC2,
                                    NpEqC2 = item.NpEqC2,
                                    ScrN = item.ScrN,
                                    ScrSP = item.ScrSP,
                                    CcrN = item.CcrN,
                                    CcrSP = item.CcrSP,
                                    DispDlsN = item.DispDlsN,
                                    DispDlsV = item.DispDlsV,
                                    DispUlsN = item.DispUlsN,
                                    DispUlsV = item.DispUlsV,
                                    Clearance = item.Clearance,
                                    DrillBitID = item.DrillBitID,
                                    SettingAccessoryID = item.SettingAccessoryID,
                                    MaterialID = item.MaterialID,
                                    IsDuctile = item.IsDuctile,
                                    AseN = item.AseN,
                                    AseV = item.AseV,
                                    PsiCN = item.PsiCN,
                                    PsiCP = item.PsiCP,
                                    Abrg = item.Abrg,
                                    AlphaSeismicV = item.AlphaSeismicV,
                                    MaterialClassID = item.MaterialClassID,
                                    SpecificationID = item.SpecificationID,
                                    MaterialGrade = item.MaterialGradeEnglish,
                                    MaterialYield = item.MaterialYield,
                                    MaterialUltimate = item.MaterialUltimate,
                                    IsBrittle = item.IsBrittle,
                                    InsertGeometryID = item.InsertGeometryID,
                                    InsertFamilyID = item.InsertFamilyID,
                                    NominalDiameter = item.NominalDiameter,
                                    DisplayNominalDiameter = item.DisplayNominalDiameter,
                                    ThreadsPerInch = item.ThreadsPerInch,
                                    EffectiveSteelArea = item.EffectiveSteelArea,
                                    DistanceF = item.DistanceF,
                                    DistanceFMin = item.DistanceFMin,
                                    DistanceFMax = item.DistanceFMax,
                                    DistanceC = item.DistanceC,
                                    DistanceCMin = item.DistanceCMin,
                                    DistanceCMax = item.DistanceCMax,
                                    DistanceH = item.DistanceH,
                                    DistanceHMin = item.DistanceHMin,
                                    DistanceHMax = item.DistanceHMax,
                                    DistanceAH = item.DistanceAH,
                                    DistanceAD = item.DistanceAD,
                                    BearingArea = item.BearingArea,
                                    AnchorBrandId = item.AnchorBrandId,
                                    AnchorBrandName = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorBrandName"),
                                    Approval = item.Approval,
                                    IssuedDate = item.IssuedDate,
                                    ApprovalEndDate = item.ApprovalEndDate,
                                    ApprovalDateRevision = item.ApprovalDateRevision,
                                    ImageId = item.ImageId,
                                    OrganizationAbbreviation = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                                    MaterialType = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialType"),
                                    MaterialClassName = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialClassName"),
                                    SpecificationName = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "SpecificationName"),
                                    NutGeometryID = item.NutGeometryID,
                                    NutHeight = item.NutHeight,
                                    WidthAcrossCorners = item.WidthAcrossCorners,
                                    WidthAcrossFlats = item.WidthAcrossFlats,
                                    WasherGeometryID = item.WasherGeometryID,
                                    WasherOD = item.WasherOD,
                                    WasherThickness = item.WasherThickness,
                                    NutFamilyID = item.NutFamilyID,
                                    WasherFamilyID = item.WasherFamilyID
                                }));
                            }

                            // This tests the lookup result just above it and skips an empty result.
                            if (CIPlstInsert != null && additionalPropertiesForCIPAnchors.Count > 0)
                            {
                                // Converts the mapped records to
                                // InsertSizeAdditionalPropertiesForCastInPlaceBolt, the type that
                                // carries the HefMin, HefMax and BearingArea read below, and keeps
                                // the result in a field.
                                additionalPropertiesForCastInPlaceBoltAnchors = ExtensionMethods.ToObservableCollectionFromList<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors, InsertSizeAdditionalPropertiesForCastInPlaceBolt>(additionalPropertiesForCIPAnchors.ToList());

                                // Only the first record is used.
                                additionalPropertyForCastInPlaceBolt = additionalPropertiesForCastInPlaceBoltAnchors[0];

                                // The whole selected record is attached to the row before single
                                // values are copied out of it.
                                dr.CastInPlaceBoltAdditionalProperties = additionalPropertyForCastInPlaceBolt;

                                // In this branch the row's Hef is the record's HefMin, not a value
                                // taken from the row's embedment text.
                                dr.Hef = additionalPropertyForCastInPlaceBolt.HefMin;
                                // t_hef starts at 0.0 and is then set by the same parse of
                                // dr.Embedment that produced hef.
                                var t_hef = 0.0;



                                t_hef = double.Parse(dr.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);

                                // A_Hmin is set only when the slab's Hef is not zero; otherwise
                                // the row keeps the A_Hmin it already had.
                                if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Hef != 0)
                                {
                                    // The minimum thickness is the embedment plus the slab's
                                    // cover. For example, an embedment of "4.5" and a CoverBase of
                                    // 1.5 give an A_Hmin of 6.0.
                                    dr.A_Hmin = t_hef + BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase;
                                }

                                // These four values, together with HefMin, are the only ones
                                // copied onto the row itself; the rest stay reachable through
                                // CastInPlaceBoltAdditionalProperties.
                                dr.BearingArea = additionalPropertyForCastInPlaceBolt.BearingArea;
                                dr.HefMin = additionalPropertyForCastInPlaceBolt.HefMin;
                                dr.HefMax = additionalPropertyForCastInPlaceBolt.HefMax;
                                dr.DistanceC = additionalPropertyForCastInPlaceBolt.DistanceC;
                            }

                        }
                    }
                    else if (AnchorFamily != (int)Enums.AnchorFamilyEnum.MaxXHeavyDutyScrewAnchorSystem &&
                        AnchorGroup == (int)Enums.AnchorGroupsEnum.CastInPlace)
                    {
                        // Same query as in the connector branch. MaxXHeavyDutyScrewAnchorSystem is
                        // excluded, so a cast-in-place row of that family is left unchanged.
                        var CIPlst = _anchorRepository.LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView>
                            (AnchorFamily, AnchorGroup, AnchorType, Material, TestStrength, AnchorBrand, hef, _baseMaterialID, Globals.Default.CurrentDesignUnit);

                        // As in the connector branch, a null result leaves the shared field
                        // holding whatever an earlier row put there.
                        if (CIPlst != null)
                        {
                            // The mapping is the same as in the connector branch, but the result
                            // stays as AnchorSizeAdditionalPropertiesForCastInPlaceAnchors. The
                            // selection below needs the EmbedmentNominal, Hmin, Cmin and SminC
                            // fields of that type.
                            additionalPropertiesForCIPAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>(CIPlst.Select(item => new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
                            {
                                AnchorID = item.AnchorID,
                                AnchorFamilyID = item.AnchorFamilyID,
                                AnchorGroupID = item.AnchorGroupID,
                                IsAnchorActive = item.IsAnchorActive,
                                IsPrePositioned = item.IsPrePositioned,
                                IsThroughFixtured = item.IsThroughFixtured,
                                IsFlushMounted = item.IsFlushMounted,
                                IsStandoffPermitted = item.IsStandoffPermitted,
                                IsClampingRequired = item.IsClampingRequired,
                                IsAnchorCrackApproved = item.IsAnchorCrackApproved,
                                AnchorDiameter = item.AnchorDiameter,
                                IsInteractionSP = item.IsInteractionSP,
                                AnchorDiameterInsert = item.AnchorDiameterInsert,
                                AnchorDiameterFixture = item.AnchorDiameterFixture,
                                ConnectionStyleID = item.ConnectionStyleID,
                                AnchorDisplaySize = item.AnchorDisplaySize,
                                ACIMechanicalEmbedmentID = item.ACIMechanicalEmbedmentID,
                                ACIMechanicalID = item.ACIMechanicalID,
                                EmbedmentNominal = item.EmbedmentNominal,
                                EmbedmentEffective = item.EmbedmentEffective,
                                HoleDepth = item.HoleDepth,
                                AnchorLength = item.AnchorLength,
                                AnchorLengthEffective = item.AnchorLengthEffective,
                                Kuncr = item.Kuncr,
                                Kcr = item.Kcr,
                                Category = item.Category,
                                KCP = item.KCP,
                                FutaN = item.FutaN,
                                Nsa = item.Nsa,
                                nExp = item.nExpUc,
                                nExpCr = item.nExpCr,
                                nExpEq = item.nExpEq,
                                InstallationTorque = item.InstallationTorque,
                                ACIMechanicalMaterialID = item.ACIMechanicalMaterial,
                                FyaV = item.FyaV,
                                FutaV = item.FutaV,
                                TestStrength = item.TestStrength,
                                BaseMaterialID = item.BaseMaterialID,
                                Hmin = item.Hmin,
                                Cmin = item.Cmin,
                                SminC = item.SminC,
                                Smin = item.Smin,
                                CminS = item.CminS,
                                Cac = item.Cac,
                                NpUncr = item.NpUncr,
                                NpCr = item.NpCr,
                                NpEq = item.NpEq,
                                Vsa = item.Vsa,
                                VsaEq = item.VsaEq,
                                VsaEqC2 = item.VsaEqC2,
                                NpEqC2 = item.NpEqC2,
                                ScrN = item.ScrN,
                                ScrSP = item.ScrSP,
                                CcrN = item.CcrN,
                                CcrSP = item.CcrSP,
                                DispDlsN = item.DispDlsN,
                                DispDlsV = item.DispDlsV,
                                DispUlsN = item.DispUlsN,
                                DispUlsV = item.DispUlsV,
                                Clearance = item.Clearance,
                                DrillBitID = item.DrillBitID,
                                SettingAccessoryID = item.SettingAccessoryID,
                                MaterialID = item.MaterialID,
                                IsDuctile = item.IsDuctile,
                                AseN = item.AseN,
                                AseV = item.AseV,
                                PsiCN = item.PsiCN,
                                PsiCP = item.PsiCP,
                                Abrg = item.Abrg,
                                AlphaSeismicV = item.AlphaSeismicV,
                                MaterialClassID = item.MaterialClassID,
                                SpecificationID = item.SpecificationID,
                                MaterialGrade = item.MaterialGradeEnglish,
                                MaterialYield = item.MaterialYield,
                                MaterialUltimate = item.MaterialUltimate,
                                IsBrittle = item.IsBrittle,
                                InsertGeometryID = item.InsertGeometryID,
                                InsertFamilyID = item.InsertFamilyID,
                                NominalDiameter = item.NominalDiameter,
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                ThreadsPerInch = item.ThreadsPerInch,
                                EffectiveSteelArea = item.EffectiveSteelArea,
                                DistanceF = item.DistanceF,
                                DistanceFMin = item.DistanceFMin,
                                DistanceFMax = item.DistanceFMax,
                                DistanceC = item.DistanceC,
                                DistanceCMin = item.DistanceCMin,
                                DistanceCMax = item.DistanceCMax,
                                DistanceH = item.DistanceH,
                                DistanceHMin = item.DistanceHMin,
                                DistanceHMax = item.DistanceHMax,
                                DistanceAH = item.DistanceAH,
                                DistanceAD = item.DistanceAD,
                                BearingArea = item.BearingArea,
                                AnchorBrandId = item.AnchorBrandId,
                                AnchorBrandName = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "AnchorBrandName"),
                                Approval = item.Approval,
                                IssuedDate = item.IssuedDate,
                                ApprovalEndDate = item.ApprovalEndDate,
                                ApprovalDateRevision = item.ApprovalDateRevision,
                                ImageId = item.ImageId,
                                OrganizationAbbreviation = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                                MaterialType = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialType"),
                                MaterialClassName = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "MaterialClassName"),
                                SpecificationName = HelperUtility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "SpecificationName"),
                                NutGeometryID = item.NutGeometryID,
                                NutHeight = item.NutHeight,
                                WidthAcrossCorners = item.WidthAcrossCorners,
                                WidthAcrossFlats = item.WidthAcrossFlats,
                                WasherGeometryID = item.WasherGeometryID,
                                WasherOD = item.WasherOD,
                                WasherThickness = item.WasherThickness,
                                NutFamilyID = item.NutFamilyID,
                                WasherFamilyID = item.WasherFamilyID
                            }));
                        }

                        // CIPlst is tested before Count, so when the query returned null the field
                        // left over from an earlier row is never read. An empty result leaves the
                        // row unchanged.
                        if (CIPlst != null && additionalPropertiesForCIPAnchors.Count > 0)
                        {
                            // The list goes back through ToObservableCollectionFromList with the
                            // same source and target type, and the result replaces the shared
                            // field.
                            additionalPropertiesForCIPAnchors = ExtensionMethods.ToObservableCollectionFromList<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors, AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>(additionalPropertiesForCIPAnchors.ToList());

                            // The 0.0 start value is always overwritten on the next step, because
                            // this block only runs when at least one record exists.
                            var SelectedHnom = 0.0;

                            // The first record's nominal embedment is the one chosen, as for the
                            // slab's rows.
                            SelectedHnom = additionalPropertiesForCIPAnchors[0].EmbedmentNominal;

                            // The first choice is a record with the first record's nominal whose
                            // Hmin does not exceed the slab thickness, taking the largest Hmin. For
                            // example, with a thickness of 8 and Hmin values of 6, 7 and 12, it
                            // picks 7.
                            AnchorSizeAdditionalPropertiesForCastInPlaceAnchors addtData = additionalPropertiesForCIPAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && t.Hmin <= baseMaterialThickness).OrderByDescending(X => X.Hmin).FirstOrDefault();
                            if (addtData == null)
                            {
                                // The second choice takes the smallest Hmin above the thickness.
                                // For example, with a thickness of 5 and Hmin values of 6 and 7,
                                // it picks 6.
                                addtData = additionalPropertiesForCIPAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && t.Hmin > baseMaterialThickness).OrderBy(X => X.Hmin).FirstOrDefault();
                            }

                            // The last choice is any record with the first record's nominal. Record [0]
                            // always qualifies, so addtData is not null after this step.
                            if(addtData == null)
                            {
                                addtData = additionalPropertiesForCIPAnchors.Where(t => t.EmbedmentNominal == SelectedHnom).FirstOrDefault();
                            }
                            // Hef and A_Hmin both take the chosen record's EmbedmentEffective. The
                            // connector branch computes A_Hmin as embedment plus cover instead.
                            dr.Hef = addtData.EmbedmentEffective;
                            dr.Hmin = addtData.Hmin;
                            dr.Cmin = addtData.Cmin;
                            // The row's Smin takes the record's SminC field, not its Smin field.
                            dr.Smin = addtData.SminC;
                            dr.A_Hmin = addtData.EmbedmentEffective;
                            dr.DrillBitId = addtData.DrillBitID;

                            // The chosen record is attached as CIPAdditionalProperties, a
                            // different row property from the CastInPlaceBoltAdditionalProperties
                            // used by the connector branch.
                            dr.CIPAdditionalProperties = addtData;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is called without await, so this method returns without waiting for
                // the log write. The caller gets no exception and cannot tell which rows were left
                // unprocessed.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForCIPBME():", ex, null);
            }
        }
        #endregion GetAdditionalValuesForCIPBME
        #endregion Public Methods

        #region Private Methods
        #region InitializeCommands
        /// <summary>
        /// Each command pairs an execute handler with a can-execute predicate. The command
        /// properties are auto-properties that start as null and raise no change notification, so a
        /// binding that has already read one does not see this assignment.
        /// </summary>
        private void InitializeCommands()
        {
            CloseButtonCommand = new CustomCommand(OnCloseButtonClick, CanClose);
            DragCommand = new CustomCommand(OnDragClick, CanDrag);
            // The calculate command is stored under CalculateNVIValuesCommand but runs
            // OnCalculateAllClick, so a view binding uses the property name, not the handler name.
            CalculateNVIValuesCommand = new CustomCommand(OnCalculateAllClick, CanCalculate);
            CompareAnchorsCommand = new CustomCommand(OnCompareClick, CanCompare);
            // The text-changed command runs OnEmbedmentChanged with CanExecute as its predicate.
            TextChangedCommand = new CustomCommand(OnEmbedmentChanged, CanExecute);
            CtxMenuCommand = new CustomCommand(OnCtxMenuClicked, CanClick);
            SpecificationNotesCommand = new CustomCommand(OnSpecClicked, CanSpecClick);
        }
        #endregion InitializeCommands

        #region InitializeContextMenuItems
        /// <summary>
        /// Builds the context menu option list from scratch. Assigning through CtxMenuOptions
        /// raises PropertyChanged, so a bound menu picks up the new list.
        /// </summary>
        private void InitializeContextMenuItems()
        {
            try
            {
                CtxMenuOptions = new ObservableCollection<ContextMenuOption>();
                // A single option is created, and its Value of 1 is the number it carries
                // alongside the "Set Active" name.
                CtxMenuOptions.Add(new ContextMenuOption { Value = 1, Name = "Set Active" });
            }
            catch (Exception ex)
            {
                // Only the collection creation and one Add can throw here. The error is logged and
                // CtxMenuOptions may be left as a new empty collection.
                applicationLogger.ErrorAsync("Error at InitializeContextMenuItems():", ex, null);

            }
        }
        #endregion InitializeContextMenuItems
        #endregion Private Methods

        #region Fields
        #endregion Fields

        #region Properties
        #region AnchorSizes
        /// <summary>
        /// Every setter in this region stores the value and raises PropertyChanged with a literal
        /// name that matches the property. Renaming a property means changing that string too, or
        /// bindings stop updating. No setter compares old and new values, so assigning the same
        /// value still raises the event.
        /// </summary>
        public ObservableCollection<AnchorData> AnchorSize
        {
            get
            {
                return _anchorSize;
            }
            set
            {
                _anchorSize = value;
                RaisePropertyChanged("AnchorSize");
            }
        }
        #endregion AnchorSizes

        #region MasterAnchorSizeForSODM
        public ObservableCollection<AnchorData> MasterAnchorSizeForSODM
        {
            get
            {
                return _masterAnchorSizeForSODM;
            }
            set
            {
                _masterAnchorSizeForSODM = value;
                RaisePropertyChanged("MasterAnchorSizeForSODM");
            }
        }
        #endregion MasterAnchorSizeForSODM

        #region AnchorData
        /// <summary>
        /// Holds a DataSet, not rows of the AnchorData type that the result collections use, even
        /// though the property shares that type's name.
        /// </summary>
        public DataSet AnchorData
        {
            get
            {
                return _anchorData;
            }
            set
            {
                _anchorData = value;
                RaisePropertyChanged("AnchorData");
            }
        }
        #endregion AnchorData

        #region MechanicalResults
        public ObservableCollection<AnchorData> MechanicalResults
        {
            get
            {
                return _mechanicalResults;
            }
            set
            {
                _mechanicalResults = value;
                RaisePropertyChanged("MechanicalResults");
            }
        }
        #endregion MechanicalResults

        #region AdhesiveResults
        public ObservableCollection<AnchorData> AdhesiveResults
        {
            get
            {
                return _adhesiveResults;
            }
            set
            {
                _adhesiveResults = value;
                RaisePropertyChanged("AdhesiveResults");
            }
        }
        #endregion AdhesiveResults

        #region CIPResults
        /// <summary>
        /// Has the same type as the GetAdditionalValuesForCIPBME parameter. Editing rows in place
        /// does not go through this setter, so no CIPResults notification is raised by that
        /// editing.
        /// </summary>
        public ObservableCollection<AnchorData> CIPResults
        {
            get
            {
                return _cIPResults;
            }
            set
            {
                _cIPResults = value;
                RaisePropertyChanged("CIPResults");
            }
        }
        #endregion CIPResults

        #region ContextMenuOptions
        public ObservableCollection<ContextMenuOption> CtxMenuOptions
        {
            get
            {
                return _ctxMenuOptions;
            }
            set
            {
                _ctxMenuOptions = value;
                RaisePropertyChanged("CtxMenuOptions");
            }
        }
        #endregion ContextMenuOptions

        #region ShowLoadingPanel
        /// <summary>
        /// Like the other flags here, raises PropertyChanged on every assignment, including when
        /// true is assigned over true.
        /// </summary>
        public bool ShowLoadingPanel
        {
            get
            {
                return _showLoadingPanel;
            }
            set
            {
                _showLoadingPanel = value;
                RaisePropertyChanged("ShowLoadingPanel");
            }
        }
        #endregion ShowLoadingPanel

        #region CalculateButtonIsEnable
        /// <summary>
        /// Backs the enabled state of the calculate button. This setter only stores the value and
        /// notifies; it does not check whether a calculation is possible.
        /// </summary>
        public bool CalculateButtonIsEnable
        {
            get
            {
                return _calculateButtonIsEnable;
            }
            set
            {
                _calculateButtonIsEnable = value;
                RaisePropertyChanged("CalculateButtonIsEnable");
            }
        }
        #endregion CalculateButtonIsEnable

        #region CompareButtonIsEnable
        public bool CompareButtonIsEnable
        {
            get
            {
                return _compareButtonIsEnable;
            }
            set
            {
                _compareButtonIsEnable = value;
                RaisePropertyChanged("CompareButtonIsEnable");
            }
        }
        #endregion CompareButtonIsEnable

        #region HoleConditions
        public ObservableCollection<HoleCondition> HoleConditions
        {
            get
            {
                return _holeConditions;
            }
            set
            {
                _holeConditions = value;
                RaisePropertyChanged("HoleConditions");
            }
        }
        #endregion HoleConditions

        #region Methods
        public ObservableCollection<Method> Methods
        {
            get
            {
                return _methods;
            }
            set
            {
                _methods = value;
                RaisePropertyChanged("Methods");
            }
        }
        #endregion Methods

        #region LocationList
        public ObservableCollection<Location> LocationList
        {
            get
            {
                return _locationList;
            }
            set
            {
                _locationList = value;
                RaisePropertyChanged("LocationList");
            }
        }
        #endregion LocationList

        #region ExpandCurrentColumn
        /// <summary>
        /// Public backing property for ExpandCurrentColumn. Assigning it directly has the same
        /// effect as using the outer setter.
        /// </summary>
        public System.Windows.Input.ICommand _Expand { get; set; }
        public System.Windows.Input.ICommand ExpandCurrentColumn
        {
            get
            {
                // Created on first read, so the getter never returns null. Assigning null through
                // either property makes the next read create a fresh ExpandCommand.
                if (_Expand == null)
                {
                    _Expand = new ExpandCommand();
                }

                return _Expand;
            }
            set
            {
                // Raises no PropertyChanged, so a view that has already read the command keeps its
                // old instance after a new one is set.
                _Expand = value;
            }
        }
        #endregion ExpandCurrentColumn

        #region CollapseCurrentColumn
        /// <summary>
        /// Public backing property for CollapseCurrentColumn. It is handled the same way as
        /// _Expand.
        /// </summary>
        public System.Windows.Input.ICommand _Collapse { get; set; }
        public System.Windows.Input.ICommand CollapseCurrentColumn
        {
            get
            {
                // Created on first read, so the getter never returns null, and a null assigned
                // earlier is replaced with a new CollapseCommand.
                if (_Collapse == null)
                {
                    _Collapse = new CollapseCommand();
                }

                return _Collapse;
            }
            set
            {
                // Raises no PropertyChanged, so a change made after the view has read the command
                // is not picked up by that view.
                _Collapse = value;
            }
        }
        #endregion CollapseCurrentColumn
        #endregion Properties

        #region Commands
        /// <summary>
        /// Gets or sets the CtxMenu command.
        /// </summary>
        public System.Windows.Input.ICommand CtxMenuCommand { get; set; }
        
        /// <summary>
        /// Gets or sets the TextChanged command.
        /// </summary>
        public System.Windows.Input.ICommand TextChangedCommand { get; set; }

        /// <summary>
        /// Gets or sets the CloseButton command.
        /// </summary>
        public System.Windows.Input.ICommand CloseButtonCommand { get; set; }

        /// <summary>
        /// Gets or sets the Compare command.
        /// </summary>
        public System.Windows.Input.ICommand CompareAnchorsCommand { get; set; }

        /// <summary>
        /// Gets or sets the SpecificationNotes command.
        /// </summary>
        public System.Windows.Input.ICommand SpecificationNotesCommand { get; set; }

        /// <summary>
        /// Gets or sets the Drag command.
        /// </summary>
        public System.Windows.Input.ICommand DragCommand { get; set; }
        #endregion Commands

        /// <summary>
        /// Gets or sets the CalculateNVIValues command.
        /// </summary>
        public System.Windows.Input.ICommand CalculateNVIValuesCommand { get; set; }
    }
}
