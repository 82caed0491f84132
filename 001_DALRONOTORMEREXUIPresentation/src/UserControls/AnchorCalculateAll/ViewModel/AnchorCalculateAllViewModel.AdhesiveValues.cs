/*
 * Loads catalogue properties for each adhesive anchor in a calculate-all result list and attaches
 * them to that anchor. For each anchor it parses the embedment and queries the repository: the
 * masonry query when the masonry preset is selected, the general one otherwise. Each returned row
 * is mapped into an InsertSizeAdditionalPropertiesForAdhesiveAnchors, and lengths, areas, stresses
 * and temperatures are converted to metric when the design unit is SI. The converted rows sit in
 * the shared field additionalPropertiesForAdhesiveAnchors and are then grouped by hole condition
 * and installation method. For each pair the newest approved row is added to the anchor's list,
 * and its embedment, edge, spacing, drill bit and bearing values are copied onto the anchor. The
 * conversion runs before that copy, so the anchor receives values in the design's units.
 */
#region using directives
using BusinessObjects.BusinessObjects;
using DevExpress.DataAccess.Native.DataFederation;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using Microsoft.IdentityModel.Tokens;
using MoreLinq;
using static DALRONO.TORMEREX.BusinessLogic.Enums;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Claims;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using Utility = DALRONO.TORMEREX.DataAccess.Helper.Utility;
using Globals = DALRONO.TORMEREX.Shared.Globals;
using Annotation = DevExpress.CodeParser.CSharp.Annotation;
using DXBinding = DevExpress.Mvvm.UI.Interactivity.Behavior<DevExpress.Xpf.LayoutControl.LayoutControlItem>;
using System.Windows.Interop;
using MessageBoxResult = DevExpress.Xpf.Core.MessageBoxResult;
using System.Reflection;
using DevExpress.Mvvm.Native;
using System.Windows.Forms;
using AnchorData = BusinessObjects.BusinessObjects.AnchorData;
using System.ComponentModel.Design;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;
using Microsoft.Win32;
using Color = System.Windows.Media.Color;
using Application = System.Windows.Application;
using DevExpress.Xpo;
using DevExpress.Utils.CommonDialogs.Internal;
using System.Windows.Annotations;
using DevExpress.Xpf.DemoBase;



using static DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel.AnchorCalculateAllViewModelBase;
#endregion


namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using HoleCondition = global::DALRONO.TORMEREX.BusinessLogic.Models.HoleCondition;
    using DesignUnit = global::DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Compared with SelectedDesignMethod.Value in the general mapping below: when the two are
        /// equal, a row's ImageforTS is stored as its ImageId in place of the row's own ImageId.
        /// </summary>
        private const int TS16DesignMethodId = 38;

        /// <summary>
        /// Get Additional values for Adhesive anchors
        /// </summary>
        public void GetAdditionalValuesForAdhesive(ObservableCollection<AnchorData> AdhesiveResults)
        {
            // The repository is resolved on first use and kept in the field, so later calls and
            // later anchors reuse the same instance.
            if (_anchorRepository == null)
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();

            // The parsing, the queries and the matching for every anchor sit inside this one try.
            // An exception for one anchor therefore ends the whole loop there: anchors after it
            // are not updated, and the error is only logged by the catch below.
            try
            {
                // Each anchor is handled on its own. Its query rows replace the shared field
                // additionalPropertiesForAdhesiveAnchors, and that field is read back for this
                // same anchor further down, before the next anchor's query replaces it again.
                foreach (var anchor in AdhesiveResults)
                {
                    // These anchor fields and the parsed embedment below are passed to whichever
                    // repository query the preset selects.
                    int familyId = anchor.AnchorFamilyId;
                    int AnchorGroupId = anchor.AnchorGroupId;
                    int AnchorTypeId = anchor.AnchorTypeId;
                    int materialID = anchor.MaterialID;
                    string size = anchor.AnchorDisplaySize;
                    int anchorBrandId = anchor.AnchorBrandId;
                    // The embedment is parsed with only a decimal point allowed and with the
                    // current culture's separator. Where the separator is a point, "3.5" gives
                    // 3.5. A sign, thousands separators, surrounding spaces or a null embedment
                    // throw, which ends the loop through the catch.
                    double embedment = Double.Parse(anchor.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);

                    // The masonry preset reads a different view with differently named columns, so
                    // it has its own query and mapping. Every other preset takes the general
                    // branch.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                    {
                        // Both queries take the same keys plus the current design unit and the
                        // selected design method.
                        var result = _anchorRepository.LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll_Masonry<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView_Masonry>(
                            familyId,
                            AnchorGroupId,
                            materialID,
                            size,
                            anchorBrandId,
                            embedment,
                            Globals.Default.CurrentDesignUnit,
                            Globals.Default.SelectedDesignMethod.Value);

                        // An empty result still produces an empty collection. No hole condition
                        // below then finds a row, and the anchor ends up with an empty list.
                        if (result != null)
                        {
                            // The query result is materialized into a list once before the rows
                            // are mapped.
                            var ReQueriedResult = result.ToList().ToObservableCollectionFromList();
                            // The ObservableCollection constructor enumerates the Select once, so
                            // each row exists as a single object that ToDesignUnits can change in
                            // place afterwards. Assigning a new collection drops the rows of the
                            // previous anchor.
                            this.additionalPropertiesForAdhesiveAnchors = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>(
                                ReQueriedResult.Select(item =>
                                {
                                    // The masonry view names some columns differently. The k
                                    // factors come from its Km columns, the metric ones when the
                                    // design unit is SI, while EdgeMinTOWEnd becomes
                                    // EdgeMinReduced and AlphaSeismicN becomes AlphaSeismic.
                                    // DrillBitID and HoleLocationID are set only in this branch.
                                    // Missing numbers fall back to 0, IsBrittle to false and
                                    // ApprovalDateRevision to DateTime.MinValue. The nExp values,
                                    // FactorK7, the third and fourth range Tau values, the
                                    // 100-year Tau values and AlphaSeismicVC2 are not set here.
                                    // Text fields come from Utility.GetLocalizedNameOnLang, given
                                    // the row, the current culture and the field's name.
                                    var Props = new InsertSizeAdditionalPropertiesForAdhesiveAnchors()
                                    {
                                        AnchorID = item.AnchorID,
                                        ACIChemical = item.ACIChemicalID,
                                        BaseMaterialID = item.BaseMaterialID,
                                        KcUncracked = Globals.Default.CurrentDesignUnit == (int)DesignUnit.SI ? (double)item.KmUncrackedMetric : (double)item.KmUncracked,
                                        KcCracked = Globals.Default.CurrentDesignUnit == (int)DesignUnit.SI ? (double)item.KmCrackedMetric : (double)item.KmCracked,
                                        SpacingMin = item.SpacingMin ?? 0,
                                        EdgeMin = item.EdgeMin ?? 0,
                                        EdgeMinReduced = item.EdgeMinTOWEnd ?? 0,
                                        AlphaSeismic = item.AlphaSeismicN ?? 0,
                                        IsStandoffPermitted = item.IsStandoffPermitted,
                                        IsClampingRequired = item.IsClampingRequired,
                                        IsAnchorCrackApproved = item.IsAnchorCrackApproved,
                                        TempRange1ID = item.TempRange1ID,
                                        ShortTermLF1 = item.ShortTermLF1 ?? 0,
                                        TempRange2ID = item.TempRange2ID,
                                        ShortTermLF2 = item.ShortTermLF2 ?? 0,
                                        TempRangeID3 = item.TempRangeID3 ?? 0,
                                        ShortTermLF3 = item.ShortTermLF3 ?? 0,
                                        TempRange4ID = item.TempRangeID4 ?? 0,
                                        DLSNT1 = item.DLSNT1 ?? 0,
                                        ULSNT1 = item.ULSNT1 ?? 0,
                                        DLSV = item.DLSV ?? 0,
                                        ULSV = item.ULSV ?? 0,
                                        ACIChemicalBondID = item.ACIChemicalBondID,
                                        HoleConditionID = item.HoleConditionID,
                                        HoleLocationID = item.HoleLocationID,
                                        Phi = item.Phi ?? 0,
                                        HefMin = item.HefMin ?? 0,
                                        HefMax = item.HefMax ?? 0,
                                        Category = item.Category ?? 0,
                                        DrillBitID = item.DrillBitID,
                                        AlphaSat = item.AlphaSat == null ? 0 : item.AlphaSat ?? 0,
                                        DrillingMethodID = item.DrillingMethodID,
                                        TauUnCrackedT1 = item.TauUnCrackedT1 ?? 0,
                                        TauCrackedT1 = item.TauCrackedT1 ?? 0,
                                        TauUnCrackedT2 = item.TauUnCrackedT2 ?? 0,
                                        TauCrackedT2 = item.TauCrackedT2 ?? 0,
                                        TauSeisT1C1 = item.TauSeisT1C1 ?? 0,
                                        TauSeisT1C2 = item.TauSeisT1C2 ?? 0,
                                        TauSeisT2C1 = item.TauSeisT2C1 ?? 0,
                                        TauSeisT2C2 = item.TauSeisT2C2 ?? 0,
                                        TauSeisT3C1 = item.TauSeisT3C1 ?? 0,
                                        TauSeisT3C2 = item.TauSeisT3C2 ?? 0,
                                        TauSeisT4C1 = item.TauSeisT4C1 ?? 0,
                                        TauSeisT4C2 = item.TauSeisT4C2 ?? 0,
                                        GammaInstNcr = item.GammaInstNcr ?? 0,
                                        GammaInstNuncr = item.GammaInstNuncr ?? 0,
                                        GammaInstVconc = item.GammaInstVconc ?? 0,
                                        CcrSP = item.CcrSP ?? 0,

                                        A_TempLong1 = item.A_TempLong1 ?? 0,
                                        A_TempShort1 = item.A_TempShort1 ?? 0,
                                        A_TempLong2 = item.A_TempLong2 ?? 0,
                                        A_TempShort2 = item.A_TempShort2 ?? 0,
                                        A_TempLong3 = item.A_TempLong3 ?? 0,
                                        A_TempShort3 = item.A_TempShort3 ?? 0,
                                        A_TempLong4 = item.A_TempLong4 ?? 0,
                                        A_TempShort4 = item.A_TempShort4 ?? 0,

                                        MaterialSteelID = item.MaterialSteelID,
                                        MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                                        SpecificationName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "SpecificationName"),
                                        MaterialYield = item.MaterialYield ?? 0,
                                        MaterialUltimate = item.MaterialUltimate ?? 0,
                                        IsBrittle = item.IsBrittle == null ? false : (bool)item.IsBrittle,
                                        MaterialID = item.MaterialID,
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
                                        DrillBitNominalDiameter = item.DrillBitNominalDiameter ?? 0,
                                        AlphaSeismicV = item.AlphaSeismicV ?? 0,
                                        InsertId = item.InsertID ?? 0,
                                        ImageId = item.ImageId ?? 0,
                                        ApprovalEndDate = item.ApprovalEndDate,
                                        ApprovalReportNumber = item.ApprovalReportNumber,
                                        ApprovalReportTitle = item.ApprovalReportTitle,
                                        ApprovalStartDate = item.ApprovalStartDate,
                                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                        Approval = item.Approval,
                                        MaterialClassID = item.MaterialClassID ?? 0,
                                        SpecificationID = item.SpecificationID ?? 0,
                                        OrganizationAbbreviation = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                                        MaterialType = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialType"),
                                        MaterialClassName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialClassName"),
                                        NutGeometryID = item.NutGeometryID ?? 0,
                                        NutHeight = item.NutHeight ?? 0,
                                        WidthAcrossCorners = item.WidthAcrossCorners ?? 0,
                                        WidthAcrossFlats = item.WidthAcrossFlats ?? 0,
                                        WasherGeometryID = item.WasherGeometryID ?? 0,
                                        WasherOD = item.WasherOD ?? 0,
                                        WasherThickness = item.WasherThickness ?? 0,
                                        NutFamilyID = item.NutFamilyID ?? 0,
                                        WasherFamilyID = item.WasherFamilyID ?? 0,

                                    };
                                    // Each query row yields exactly one properties object, so the
                                    // collection has as many entries as the result.
                                    return Props;
                                }));
                            // In in., psi and F as the concrete rows (below): a metric design takes them in its units.
                            ToDesignUnits(this.additionalPropertiesForAdhesiveAnchors);

                        }
                    }
                    else
                    {
                        // The general query takes the same arguments as the masonry one but
                        // returns the concrete view's rows.
                        var result = _anchorRepository.LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView>(
                            familyId,
                            AnchorGroupId,
                            materialID,
                            size,
                            anchorBrandId,
                            embedment,
                            Globals.Default.CurrentDesignUnit,
                            Globals.Default.SelectedDesignMethod.Value);

                        // As in the masonry branch, an empty result gives an empty collection and
                        // so an empty list on the anchor.
                        if (result != null)
                        {
                            var ReQueriedResult = result.ToList().ToObservableCollectionFromList();
                            // This replaces the field wholesale, just as the masonry branch does,
                            // so only this anchor's rows are matched below.
                            this.additionalPropertiesForAdhesiveAnchors = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>(
                                ReQueriedResult.Select(item =>
                                {
                                    // Unlike the masonry mapping, this one takes the k factors
                                    // from Kc columns, the metric ones under SI. It also sets the
                                    // three nExp values, FactorK7, Tau for all four temperature
                                    // ranges, the 100-year Tau values and AlphaSeismicVC2.
                                    // SpacingMin, EdgeMin, Phi, HefMin, HefMax, Category and the
                                    // A_Temp values are copied without a 0 fallback. ImageId takes
                                    // ImageforTS when the selected design method equals
                                    // TS16DesignMethodId. DrillBitID and HoleLocationID are not
                                    // set in this branch.
                                    var Props = new InsertSizeAdditionalPropertiesForAdhesiveAnchors()
                                    {
                                        AnchorID = item.AnchorID,
                                        ACIChemical = item.ACIChemicalID,
                                        BaseMaterialID = item.BaseMaterialID,
                                        KcUncracked = Globals.Default.CurrentDesignUnit == (int)DesignUnit.SI ? item.KcUncrackedMetric : item.KcUncracked,
                                        KcCracked = Globals.Default.CurrentDesignUnit == (int)DesignUnit.SI ? item.KcCrackedMetric : item.KcCracked,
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
                                        TempRangeID3 = item.TempRangeID3 ?? 0,
                                        ShortTermLF3 = (double)(item.ShortTermLF3 ?? 0),
                                        TempRange4ID = item.TempRangeID4 ?? 0,

                                        FactorK7 = item.FactorK7 ?? 0,
                                        DLSNT1 = item.DLSNT1 ?? 0,
                                        ULSNT1 = item.ULSNT1 ?? 0,
                                        DLSV = item.DLSV ?? 0,
                                        ULSV = item.ULSV ?? 0,
                                        ACIChemicalBondID = item.ACIChemicalBondID,
                                        HoleConditionID = item.HoleConditionID,
                                        Phi = (double)item.Phi,
                                        HefMin = (double)item.HefMin,
                                        HefMax = (double)item.HefMax,
                                        Category = item.Category,
                                        DrillingMethodID = item.DrillingMethodID,
                                        TauUnCrackedT1 = item.TauUnCrackedT1 ?? 0,
                                        TauCrackedT1 = item.TauCrackedT1 ?? 0,
                                        TauUnCrackedT2 = item.TauUnCrackedT2 ?? 0,
                                        TauCrackedT2 = item.TauCrackedT2 ?? 0,
                                        TauUnCrackedT3 = item.TauUnCrackedT3 ?? 0,
                                        TauCrackedT3 = item.TauCrackedT3 ?? 0,
                                        TauUnCrackedT4 = item.TauUncrackedT4 ?? 0,
                                        TauCrackedT4 = item.TauCrackedT4 ?? 0,
                                        TauSeisT1C1 = item.TauSeisT1C1 ?? 0,
                                        TauSeisT1C2 = item.TauSeisT1C2 ?? 0,
                                        TauSeisT2C1 = item.TauSeisT2C1 ?? 0,
                                        TauSeisT2C2 = item.TauSeisT2C2 ?? 0,
                                        TauSeisT3C1 = item.TauSeisT3C1 ?? 0,
                                        TauSeisT3C2 = item.TauSeisT3C2 ?? 0,
                                        TauSeisT4C1 = item.TauSeisT4C1 ?? 0,
                                        TauSeisT4C2 = item.TauSeisT4C2 ?? 0,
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
                                        GammaInstNcr = item.GammaInstNcr ?? 0,
                                        GammaInstNuncr = item.GammaInstNuncr ?? 0,
                                        GammaInstVconc = item.GammaInstVconc ?? 0,
                                        CcrSP = item.CcrSP ?? 0,

                                        A_TempLong1 = item.A_TempLong1,
                                        A_TempShort1 = item.A_TempShort1,
                                        A_TempLong2 = item.A_TempLong2,
                                        A_TempShort2 = item.A_TempShort2,
                                        A_TempLong3 = item.A_TempLong3,
                                        A_TempShort3 = item.A_TempShort3,
                                        A_TempLong4 = item.A_TempLong4,
                                        A_TempShort4 = item.A_TempShort4,

                                        MaterialSteelID = item.MaterialSteelID,
                                        MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                                        SpecificationName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "SpecificationName"),
                                        MaterialYield = item.MaterialYield ?? 0,
                                        MaterialUltimate = item.MaterialUltimate ?? 0,
                                        IsBrittle = item.IsBrittle == null ? false : (bool)item.IsBrittle,
                                        MaterialID = item.MaterialID,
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
                                        DrillBitNominalDiameter = item.DrillBitNominalDiameter,
                                        AlphaSeismicV = item.AlphaSeismicV ?? 0,
                                        AlphaSeismicVC2 = item.AlphaSeismicVC2 ?? 0,
                                        InsertId = item.InsertID,

                                        ImageId = Globals.Default.SelectedDesignMethod.Value == TS16DesignMethodId ? item.ImageforTS : item.ImageId,
                                        ApprovalEndDate = item.ApprovalEndDate,
                                        ApprovalReportNumber = item.ApprovalReportNumber,
                                        ApprovalReportTitle = item.ApprovalReportTitle,
                                        ApprovalStartDate = item.ApprovalStartDate,
                                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                        Approval = item.Approval,
                                        MaterialClassID = item.MaterialClassID ?? 0,
                                        SpecificationID = item.SpecificationID ?? 0,
                                        OrganizationAbbreviation = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                                        MaterialType = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialType"),
                                        MaterialClassName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialClassName"),
                                        NutGeometryID = item.NutGeometryID ?? 0,
                                        NutHeight = item.NutHeight ?? 0,
                                        WidthAcrossCorners = item.WidthAcrossCorners ?? 0,
                                        WidthAcrossFlats = item.WidthAcrossFlats ?? 0,
                                        WasherGeometryID = item.WasherGeometryID ?? 0,
                                        WasherOD = item.WasherOD ?? 0,
                                        WasherThickness = item.WasherThickness ?? 0,
                                        NutFamilyID = item.NutFamilyID ?? 0,
                                        WasherFamilyID = item.WasherFamilyID ?? 0,
                                    };
                                    // Only properties named in this initializer are written. Every
                                    // other property of the object keeps the value the type's
                                    // constructor gives it.
                                    return Props;
                                }));
                            // The catalogue's rows are in in., in2, psi and F (the view has no metric twin, only metric k
                            // factors): a metric design takes them in mm, mm2, MPa and C, the units of its tree rows.
                            ToDesignUnits(this.additionalPropertiesForAdhesiveAnchors);
                        }
                    }

                    // The matching reads the shared field rather than the local result, and it
                    // runs once per anchor, right after that anchor's query and conversion.
                    if (this.additionalPropertiesForAdhesiveAnchors != null)
                    {
                        // The preset decides which hole conditions and installation methods the
                        // rows are matched against.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                        {
                            // Masonry keeps only the design method's hole conditions whose Value
                            // is "1" or "2". Rows for any other hole condition are never picked.
                            HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value).Where(x => x.Value == "1" || x.Value == "2").ToObservableCollection();
                            // The wall's method, by which its insert selector reads the rows.
                            Methods = new ObservableCollection<Method> { BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod };
                        }
                        else
                        {
                            // Other presets use every hole condition listed for the selected
                            // design method.
                            HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
                            // The methods come from the CBP preset's list in this branch,
                            // whichever non-masonry preset is selected.
                            Methods = Method.GetMethods(DALRONO.TORMEREX.Shared.DesignPresets.CBP);
                        }
                        // The list is rebuilt for each anchor, so calling the method again
                        // replaces the anchor's earlier rows instead of appending to them.
                        anchor.AdhesiveAdditionalPropertiesList = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                        // Everything inside is two nested loops: hole conditions outside,
                        // installation methods inside, each pair picking at most one row.
                        if (this.additionalPropertiesForAdhesiveAnchors != null)
                        {
                            //Filter data based on Hole conditions                    
                            foreach (var _holeCondition in HoleConditions)
                            {
                                // The assignments on the next two lines are replaced by the filter
                                // result and by the loop below before either is read.
                                var additionalPropertyForAdhesiveFinalCollection = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                var additionalPropertyForAdhesive = new InsertSizeAdditionalPropertiesForAdhesiveAnchors();
                                // Rows are matched by HoleConditionID against the hole condition's
                                // string Value converted to int. A Value that is not an integer
                                // throws FormatException and ends the loop through the catch.
                                additionalPropertyForAdhesiveFinalCollection = this.additionalPropertiesForAdhesiveAnchors.Where(x => x.HoleConditionID == Convert.ToInt32(_holeCondition.Value)).ToObservableCollection();

                                // A hole condition with no rows is skipped, so nothing is added to
                                // the list for it.
                                if (additionalPropertyForAdhesiveFinalCollection.Count > 0)
                                {
                                    //Filter based on installation methods                                    
                                    foreach (var _method in Methods)
                                    {
                                        // For each installation method, only this hole condition's
                                        // rows with that DrillingMethodID are considered, and the
                                        // one with the latest ApprovalStartDate wins. With two
                                        // approvals started in different years, only the newer row
                                        // is used. OrderByDescending is stable, so among rows with
                                        // equal start dates the first in query order is taken.
                                        additionalPropertyForAdhesive = additionalPropertyForAdhesiveFinalCollection.Where
                                            (a => a.DrillingMethodID == Convert.ToInt32(_method.Value))
                                            .OrderByDescending(a => a.ApprovalStartDate).FirstOrDefault();
                                        // Each matching pair adds one row. With 2 hole conditions
                                        // and 3 methods where 4 pairs match, the list gets 4 rows.
                                        if (additionalPropertyForAdhesive != null)
                                        {
                                            // The match is also kept in the field
                                            // additionalPropertyForAdhesive, which after both
                                            // loops holds the last match of the last anchor.
                                            this.additionalPropertyForAdhesive = additionalPropertyForAdhesive;
                                            anchor.AdhesiveAdditionalPropertiesList.Add(this.additionalPropertyForAdhesive);
                                            // These anchor values are overwritten by every later
                                            // match. They therefore end up from the last matching
                                            // hole condition and method, in the order of
                                            // HoleConditions and Methods. They are already in
                                            // design units, since ToDesignUnits ran before the
                                            // matching.
                                            anchor.SelectedHnom = this.additionalPropertyForAdhesive.HefMin;
                                            anchor.Cmin = this.additionalPropertyForAdhesive.EdgeMin;
                                            anchor.Smin = this.additionalPropertyForAdhesive.SpacingMin;
                                            // In the general branch the mapping does not set
                                            // DrillBitID, so the anchor gets whatever the
                                            // properties type holds for it by default.
                                            anchor.DrillBitId = this.additionalPropertyForAdhesive.DrillBitID;
                                            // Embedment starts at the row's minimum, the same
                                            // value SelectedHnom received. Hef and DrillBitId must
                                            // be set before the next line, which reads both from
                                            // the anchor.
                                            anchor.Hef = this.additionalPropertyForAdhesive.HefMin;
                                            // Utility.Calc_Hmins_ADH derives the minimum member
                                            // thickness from the drill bit, the new Hef and the
                                            // anchor's existing Diameter.
                                            anchor.Hmin = Utility.Calc_Hmins_ADH(anchor.DrillBitId, anchor.Hef, anchor.Diameter);
                                            // The permitted embedment range is stored alongside,
                                            // with Hef starting at its lower end.
                                            anchor.HefMin = this.additionalPropertyForAdhesive.HefMin;
                                            anchor.HefMax = this.additionalPropertyForAdhesive.HefMax;
                                            anchor.BearingArea = this.additionalPropertyForAdhesive.BearingArea;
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
                // The returned task is not awaited. The method returns after logging, so the
                // failing anchor and every anchor after it keep the values they had before the
                // call.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForAdhesive():", ex);
            }
        }

        /// <summary>
        /// A metric design's adhesive catalogue rows from in., in2, psi and F to mm, mm2, MPa and C, as the mechanical rows are
        /// converted; an imperial design keeps them.
        /// </summary>
        private static void ToDesignUnits(System.Collections.Generic.IEnumerable<InsertSizeAdditionalPropertiesForAdhesiveAnchors> rows)
        {
            // Only an SI design unit converts. Any other unit keeps the rows as the views gave
            // them.
            if (Globals.Default.CurrentDesignUnit == (int)DesignUnit.SI)
            {
                // The rows are enumerated once here. Callers pass the already built collection, so
                // the changes land on the stored objects.
                foreach (var row in rows)
                {
                    // Each row is changed in place. The k factors are left alone, because both
                    // mappings already chose their metric columns under SI.
                    ToMetric(row);
                }
            }
        }

        /// <summary>
        /// Converts one row by property name through reflection. Each named property must exist on
        /// the row's type and hold an int or a double. Phi, the gamma and alpha values, the
        /// short-term load factors and the k factors are not named, so they stay as read.
        /// </summary>
        private static void ToMetric(InsertSizeAdditionalPropertiesForAdhesiveAnchors row)
        {
            // Scale applies one conversion to a set of property names, reading and writing each
            // property on the row captured from the enclosing method.
            void Scale(Func<double, double> convert, params string[] names)
            {
                // Int properties are converted and then rounded with Math.Round's default to-even
                // rule: 2 in gives 50.8 mm and is stored as 51, while an exact 2.5 would be stored
                // as 2. Double properties keep the full converted value.
                foreach (var property in names.Select(name => row.GetType().GetProperty(name)))
                    property.SetValue(row, property.PropertyType == typeof(int) ? (object)(int)Math.Round(convert((int)property.GetValue(row))) : convert((double)property.GetValue(row)));
            }
            // Lengths convert at 25.4 mm to the inch: an EdgeMin of 1.75 in becomes 44.45 mm and a
            // HefMin of 4 in becomes 101.6 mm.
            Scale(v => UnitsNet.Length.FromInches(v).Millimeters, "SpacingMin", "EdgeMin", "EdgeMinReduced", "HefMin", "HefMax", "CcrSP", "NominalDiameter",
                "DrillBitNominalDiameter", "DLSNT1", "ULSNT1", "DLSV", "ULSV", "DistanceF", "DistanceFMin", "DistanceFMax", "DistanceC", "DistanceCMin",
                "DistanceCMax", "DistanceH", "DistanceHMin", "DistanceHMax", "DistanceAH", "DistanceAD", "NutHeight", "WidthAcrossCorners", "WidthAcrossFlats",
                "WasherOD", "WasherThickness");
            // Areas convert at 645.16 mm2 to the square inch: an EffectiveSteelArea of 0.0775 in2
            // becomes about 50.0 mm2.
            Scale(v => UnitsNet.Area.FromSquareInches(v).SquareMillimeters, "EffectiveSteelArea", "BearingArea");
            // Stresses cover every public double property whose name starts with Tau, which takes
            // in the seismic and 100-year values, plus MaterialYield and MaterialUltimate. 1000
            // psi becomes about 6.895 MPa. A Tau property of any other type is not picked up by
            // the filter and keeps its value.
            Scale(v => UnitsNet.Pressure.FromPoundsForcePerSquareInch(v).Megapascals, row.GetType().GetProperties()
                .Where(p => p.Name.StartsWith("Tau") && p.PropertyType == typeof(double)).Select(p => p.Name).Concat(new[] { "MaterialYield", "MaterialUltimate" }).ToArray());
            // Temperatures use the offset formula C = (F − 32) × 5/9, not a plain factor: 110 F
            // becomes about 43.3 C and 32 F becomes 0 C. These values must therefore be absolute
            // temperatures, not differences.
            Scale(v => UnitsNet.Temperature.FromDegreesFahrenheit(v).DegreesCelsius, "A_TempLong1", "A_TempShort1", "A_TempLong2", "A_TempShort2",
                "A_TempLong3", "A_TempShort3", "A_TempLong4", "A_TempShort4");
        }
    }
}
