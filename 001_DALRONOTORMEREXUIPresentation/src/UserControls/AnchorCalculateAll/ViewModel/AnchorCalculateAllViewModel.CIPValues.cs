/*
 * Fills in cast-in-place details on each row of a calculate-all result set. It queries the anchor
 * repository and copies the chosen catalogue entry's values back onto that row. Rows of the five
 * bolt-type families go through a bolt query, where the highest AnchorID wins; rows of every other
 * family go through an anchor query, typed by British or other design units, where the pick
 * depends on comparing Hmin with the slab thickness. Only rows in the CastInPlace group are
 * queried, and every other row passes through unchanged. Other inputs come from shared state: the
 * RectangularSlab singleton's thickness, Hef and CoverBase, the view model's _baseMaterialID, and
 * the design unit and culture in Globals.Default. The view model's result collection fields are
 * reassigned for each queried row, so after the call they hold data from the last lookup that
 * returned a non-null result.
 */
#region References

using BusinessObjects;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using static DALRONO.TORMEREX.Shared.Globals;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Core;
using System.Windows.Threading;
using System.Windows;
using DevExpress.XtraPrinting;
using System.Globalization;
using DevExpress.XtraRichEdit.Fields;
using DevExpress.Xpo;
using DevExpress.CodeParser;
using DevExpress.DataProcessing;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using static DALRONO.TORMEREX.Shared.Constants;

#endregion



namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Globals = global::DALRONO.TORMEREX.Shared.Globals;
    using AnchorGroup = global::DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;
    using AnchorFamily = global::DALRONO.TORMEREX.BusinessLogic.Codes.AnchorFamily;
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;
    /// <summary>
    /// ViewModel for Anchor Calculate All
    /// </summary>
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {

        #region GetAdditionalValuesForCIP


        /// <summary>
        /// Changes the given rows in place and returns nothing. The caller sees the results through
        /// the same AnchorData objects it passed in and through the view model's collection fields.
        /// Each row supplies its own lookup keys. The slab, base material, unit and culture values
        /// are read from shared state when the method runs, not passed in, so the outcome depends
        /// on what those hold at that moment. A null collection raises an exception inside the try
        /// block, so it is logged and no row is changed.
        /// </summary>
        public void GetAdditionalValuesForCIP(ObservableCollection<AnchorData> CIPResults)
        {
            // The repository is resolved from the service locator on first use and then reused on
            // later calls.
            if (_anchorRepository == null)
            {
                // This call sits outside the try block, so anything it throws is not logged by the
                // catch below and goes to the caller instead.
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            // Any exception, including a failed parse or a missing property on one row, stops
            // processing the remaining rows. It is logged without being rethrown, so rows before
            // it keep their new values and rows after it keep their old ones.
            try
            {
                // Each pass reads keys from one row, runs at most one repository query for it, and
                // writes the chosen values back to that same row. The loop changes only properties
                // of existing rows, never the collection's membership. Adding or removing an item
                // during this foreach would make the enumerator throw InvalidOperationException on
                // its next step, and the catch would log it and end the loop.
                foreach (AnchorData dr in CIPResults)
                {
                    // Convert.ToInt32 returns 0 for a null value, so a row with no family or group
                    // id matches none of the cases and skips both lookups.
                    var AnchorFamilyId = Convert.ToInt32(dr.AnchorFamilyId);
                    // The group id gates both lookups: a row is queried only when its group equals
                    // AnchorGroup.CastInPlace, whatever its family.
                    var ACIAnchorGroupID = Convert.ToInt32(dr.AnchorGroupId);
                    // The row's anchor type id is passed to the repository in the connection type
                    // position of both queries.
                    var ConnectionTypeID = Convert.ToInt32(dr.AnchorTypeId);
                    // Material, display size and brand are further keys for the same queries. If
                    // any of these ids holds text that is not an integer, Convert.ToInt32 throws
                    // and the catch ends the loop at this row.
                    var ACIMaterialID = Convert.ToInt32(dr.MaterialID);
                    // The display size goes to the repository as text rather than as an id.
                    var AnchorDisplaySize = Convert.ToString(dr.AnchorDisplaySize);
                    // The brand id is the last row-specific key. The remaining query arguments,
                    // _baseMaterialID and the design unit, are the same for every row in one call.
                    var AnchorBrandId = Convert.ToInt32(dr.AnchorBrandId);
                    // The embedment text is parsed up front for every row, even rows that neither
                    // lookup uses. An unparsable value therefore ends the loop at that row.
                    var Embedment = double.Parse(dr.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                    // The slab thickness is read once per row and used only to choose the
                    // cast-in-place anchor size.
                    double BaseMaterialThickness = RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness;
                    // The first switch handles only the bolt-type families and has no default
                    // branch. A row of any other family passes through it without effect and is
                    // handled by the second switch instead.
                    switch (AnchorFamilyId)
                    {
                        //Bolt Anchor Type
                        case (int)AnchorFamily.HDABoltAnchor:
                        // Stacked case labels share one body, so all five families take the same
                        // bolt path. A family added to this list must also be added to the
                        // matching list in the second switch; otherwise its rows would also reach
                        // that switch's default branch and run the anchor lookup.
                        case (int)AnchorFamily.HDAShearBolt:
                        case (int)AnchorFamily.HDASleeve:
                        case (int)AnchorFamily.HIT_Z_AND_HIT_ZR:
                        case (int)AnchorFamily.HeadedStud:

                            // Only cast-in-place rows of these families get bolt properties. Other
                            // groups in these families pass through with no changes from this
                            // method.
                            if (ACIAnchorGroupID == (int)AnchorGroup.CastInPlace)
                            {
                                // The bolt's rows of the CIP bolt view, by family, brand, size, type and material.
                                var additionalPropertiesForCastInPlaceBoltAnchor =
                               _anchorRepository
                               .LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView>(AnchorFamilyId, ACIAnchorGroupID, ConnectionTypeID, ACIMaterialID,
                                                                                                        AnchorDisplaySize, AnchorBrandId, Embedment, _baseMaterialID, Globals.Default.CurrentDesignUnit);

                                #region CIP Anchors

                                // The repository result is checked for null before ToList is
                                // called on it, since calling ToList on null would throw. An empty
                                // result passes this check and yields an empty collection, which
                                // the count check further down then skips.
                                if (additionalPropertiesForCastInPlaceBoltAnchor is not null)
                                {
                                    // The raw result is first copied into an observable collection
                                    // and then projected into
                                    // InsertSizeAdditionalPropertiesForCastInPlaceBolt objects,
                                    // which replace the view model's collection field. Most
                                    // properties copy across by name, and AnchorBrandID takes the
                                    // view's AnchorBrandId. SpecificationName,
                                    // OrganizationAbbreviation, MaterialType and MaterialClassName
                                    // are resolved with Utility.GetLocalizedNameOnLang for
                                    // Globals.Default.CurrentCulture, each with its ViewConstants
                                    // key. The ObservableCollection constructor enumerates the
                                    // Select sequence once, so each projected object is created
                                    // once, here.
                                    ObservableCollection<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView> castInPlaceBoltAnchorViews =
                                ExtensionMethods.ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView, LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView>(additionalPropertiesForCastInPlaceBoltAnchor.ToList());
                                    // NOTE: Convert data from Model to UI Model
                                    this.additionalPropertiesForCastInPlaceBoltAnchors = new ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>(castInPlaceBoltAnchorViews.Select(item =>
                                                                                        new InsertSizeAdditionalPropertiesForCastInPlaceBolt
                                                                                        {
                                                                                            AnchorID = item.AnchorID,
                                                                                            AnchorFamilyID = item.AnchorFamilyID,
                                                                                            AnchorTypeID = item.AnchorTypeID,
                                                                                            AnchorBrandID = item.AnchorBrandId,
                                                                                            AnchorGroupID = item.AnchorGroupID,
                                                                                            BaseMaterialID = item.BaseMaterialID,
                                                                                            HefMax = item.HefMax,
                                                                                            HefMin = item.HefMin,
                                                                                            InsertID = item.InsertID,
                                                                                            MaterialSteelID = item.MaterialSteelID,
                                                                                            MaterialClassID = item.MaterialClassID,
                                                                                            SpecificationID = item.SpecificationID,
                                                                                            SpecificationName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.SpecificationName),
                                                                                            MaterialGrade = item.MaterialGrade,
                                                                                            IsStandoffPermitted = item.IsStandoffPermitted,
                                                                                            IsClampingRequired = item.IsClampingRequired,
                                                                                            IsAnchorCrackApproved = item.IsAnchorCrackApproved,
                                                                                            MaterialYield = item.MaterialYield,
                                                                                            MaterialUltimate = item.MaterialUltimate,
                                                                                            IsBrittle = item.IsBrittle,
                                                                                            InsertGeometryID = item.InsertGeometryID,
                                                                                            InsertFamilyID = item.InsertFamilyID,
                                                                                            MaterialID = item.MaterialID,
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
                                                                                            Approval = item.Approval,
                                                                                            IssuedDate = item.IssuedDate,
                                                                                            ApprovalEndDate = item.ApprovalEndDate,
                                                                                            ApprovalDateRevision = item.ApprovalDateRevision,
                                                                                            ImageId = item.ImageId,
                                                                                            OrganizationAbbreviation = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.OrganizationAbbreviation),
                                                                                            MaterialType = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.MaterialType),
                                                                                            MaterialClassName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.MaterialClassName),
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





                                // The check reads the view model field assigned just above. When
                                // that field is null or empty, none of the writes below happen.
                                // The row then keeps its earlier Hef, A_Hmin, BearingArea, HefMin,
                                // HefMax, DistanceC, SelectedHnom and
                                // CastInPlaceBoltAdditionalProperties.
                                if (additionalPropertiesForCastInPlaceBoltAnchors != null && additionalPropertiesForCastInPlaceBoltAnchors.Count > 0)
                                {
                                    // The catalogue's rows (in in., in2 and psi) in the design's units, converted as the single
                                    // design's loader converts the bolt's row.
                                    additionalPropertiesForCastInPlaceBoltAnchors = ExtensionMethods.ToObservableCollectionFromList<InsertSizeAdditionalPropertiesForCastInPlaceBolt, InsertSizeAdditionalPropertiesForCastInPlaceBolt>(additionalPropertiesForCastInPlaceBoltAnchors.ToList());
                                    // When several rows come back, the one with the highest
                                    // AnchorID wins. Nothing else (embedment, slab thickness)
                                    // affects which bolt row is chosen.
                                    additionalPropertyForCastInPlaceBolt = additionalPropertiesForCastInPlaceBoltAnchors.OrderByDescending(x => x.AnchorID).FirstOrDefault();

                                    // The row keeps a reference to the chosen object itself, so
                                    // the assignments below change the same instance that is
                                    // stored in the collection field.
                                    dr.CastInPlaceBoltAdditionalProperties = additionalPropertyForCastInPlaceBolt;
                                    // Hef takes the minimum effective embedment of the chosen bolt
                                    // row, not HefMax.
                                    dr.Hef = additionalPropertyForCastInPlaceBolt.HefMin;

                                    // In this branch SelectedHnom is the row's own embedment text
                                    // as a number, not a catalogue value, so the stored nominal
                                    // embedment stays the one the row was queried with. The anchor
                                    // branch below takes it from the returned rows instead.
                                    double SelectedHnom = 0;
                                    // This parses the same text as Embedment above.
                                    // AllowDecimalPoint permits no sign, exponent or thousands
                                    // separator, and parsing follows the current culture's decimal
                                    // separator. A value such as "4,5" under a culture that uses
                                    // "." throws, and the catch below ends the whole loop.
                                    SelectedHnom = double.Parse(dr.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);

                                    // A_Hmin is written only when the slab's Hef is non-zero;
                                    // otherwise the row keeps whatever A_Hmin it already had.
                                    // Example: nominal embedment 4.5 plus CoverBase 1.5 gives
                                    // A_Hmin 6.0.
                                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.Hef != 0)
                                    {
                                        dr.A_Hmin = SelectedHnom + RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase;
                                    }

                                    // From here, the chosen catalogue row's bearing area,
                                    // embedment range and DistanceC are copied onto the
                                    // calculation row as plain values.
                                    dr.BearingArea = additionalPropertyForCastInPlaceBolt.BearingArea;
                                    // HefMin goes both to dr.Hef above and to dr.HefMin here, so
                                    // the two are equal after this branch.
                                    dr.HefMin = additionalPropertyForCastInPlaceBolt.HefMin;
                                    // HefMax is stored alongside HefMin but plays no part in
                                    // choosing the bolt row or setting Hef.
                                    dr.HefMax = additionalPropertyForCastInPlaceBolt.HefMax;
                                    // DistanceC is the only distance copied onto the row itself.
                                    // DistanceF, DistanceH and their limits stay reachable only
                                    // through the attached properties object.
                                    dr.DistanceC = additionalPropertyForCastInPlaceBolt.DistanceC;
                                    // The parsed embedment is written back, so for bolt rows
                                    // dr.SelectedHnom equals the number parsed from dr.Embedment.
                                    // Text "4.5" gives 4.5.
                                    dr.SelectedHnom = SelectedHnom;

                                    // These lines write descriptive values through
                                    // dr.CastInPlaceBoltAdditionalProperties. Each is read from
                                    // additionalPropertyForCastInPlaceBolt, the object assigned to
                                    // that property a few lines above. MaterialClassName,
                                    // MaterialType and OrganizationAbbreviation carry the
                                    // localized text set in the projection.
                                    dr.CastInPlaceBoltAdditionalProperties.MaterialClassName = additionalPropertyForCastInPlaceBolt.MaterialClassName;
                                    dr.CastInPlaceBoltAdditionalProperties.MaterialGrade = additionalPropertyForCastInPlaceBolt.MaterialGrade;
                                    // ApprovalReportNumber and ApprovalReportTitle are not among
                                    // the properties the projection sets, so they carry whatever
                                    // value the InsertSizeAdditionalPropertiesForCastInPlaceBolt
                                    // object otherwise holds.
                                    dr.CastInPlaceBoltAdditionalProperties.ApprovalReportNumber = additionalPropertyForCastInPlaceBolt.ApprovalReportNumber;
                                    dr.CastInPlaceBoltAdditionalProperties.ApprovalReportTitle = additionalPropertyForCastInPlaceBolt.ApprovalReportTitle;
                                    dr.CastInPlaceBoltAdditionalProperties.MaterialType = additionalPropertyForCastInPlaceBolt.MaterialType;
                                    // MaterialUltimate and MaterialYield come straight from the
                                    // view's columns through the projection, with no conversion in
                                    // this method.
                                    dr.CastInPlaceBoltAdditionalProperties.MaterialUltimate = additionalPropertyForCastInPlaceBolt.MaterialUltimate;
                                    dr.CastInPlaceBoltAdditionalProperties.MaterialYield = additionalPropertyForCastInPlaceBolt.MaterialYield;
                                    dr.CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation = additionalPropertyForCastInPlaceBolt.OrganizationAbbreviation;
                                }

                                #endregion
                            }


                            // The break closes the shared bolt body. Whether or not a lookup ran,
                            // control then moves to the second switch for the same row.
                            break;
                    }
                    // This second switch runs for every row after the first one. Listing the bolt
                    // families with an empty break keeps them out of the default branch, so only
                    // the other families reach the cast-in-place anchor lookup.
                    switch (AnchorFamilyId)
                    {
                        //Bolt Anchor Type
                        case (int)AnchorFamily.HDABoltAnchor:
                        // These labels mirror the first switch's bolt list and must stay in step
                        // with it, since a family missing here would send its rows into the
                        // default branch.
                        case (int)AnchorFamily.HDAShearBolt:
                        case (int)AnchorFamily.HDASleeve:
                        case (int)AnchorFamily.HIT_Z_AND_HIT_ZR:
                        case (int)AnchorFamily.HeadedStud:
                            // The empty body means a bolt-family row leaves the second switch
                            // untouched, whatever its group.
                            break;

                        // Every family id not listed above lands here, including any id that
                        // matches none of the listed AnchorFamily values.
                        default:

                            // Only cast-in-place rows are queried here. Rows of other groups in
                            // these families keep all their values.
                            if (ACIAnchorGroupID == (int)AnchorGroup.CastInPlace)
                            {
                                // Under British design units, the query is typed to the Unit view.
                                // Any other unit uses the plain view. The two mappings that follow
                                // are identical, so a field added to one must be added to the
                                // other.
                                if (Globals.Default.CurrentDesignUnit == (int)Globals.MeasureUnit.British)
                                {
                                    // The type argument chooses the view type the repository reads
                                    // for British units. The method name and arguments match the
                                    // bolt query, and the design unit is still passed as the last
                                    // argument.
                                    var additionalPropertiesForCIPAnchor =
                                    _anchorRepository
                                    .LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView>(AnchorFamilyId, ACIAnchorGroupID, ConnectionTypeID, ACIMaterialID,
                                    AnchorDisplaySize, AnchorBrandId, Embedment, _baseMaterialID, Globals.Default.CurrentDesignUnit);

                                    // As in the bolt branch, the result is tested for null before
                                    // ToList is called on it. An empty result still produces an
                                    // empty collection.
                                    if (additionalPropertiesForCIPAnchor is not null)
                                    {
                                        // The result is projected into
                                        // AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
                                        // objects and stored in the view model's
                                        // additionalPropertiesForCIPAnchors field. A few names
                                        // differ between the two sides: nExp takes nExpUc,
                                        // MaterialGrade takes MaterialGradeEnglish, and
                                        // ACIMechanicalMaterialID takes ACIMechanicalMaterial.
                                        // AnchorBrandName, OrganizationAbbreviation, MaterialType,
                                        // MaterialClassName and SpecificationName are localized
                                        // for the current culture through
                                        // Utility.GetLocalizedNameOnLang.
                                        ObservableCollection<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView> additionalPropertiesForCastInAnchors =
                                  ExtensionMethods.ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView, LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView>(additionalPropertiesForCIPAnchor.ToList());
                                        // NOTE: Convert data from Model to UI Model
                                        additionalPropertiesForCIPAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>(additionalPropertiesForCastInAnchors.Select(item =>
                                                                            new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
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
                                                                                AnchorBrandName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.AnchorBrandName),
                                                                                Approval = item.Approval,
                                                                                IssuedDate = item.IssuedDate,
                                                                                ApprovalEndDate = item.ApprovalEndDate,
                                                                                ApprovalDateRevision = item.ApprovalDateRevision,
                                                                                ImageId = item.ImageId,
                                                                                OrganizationAbbreviation = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.OrganizationAbbreviation),
                                                                                MaterialType = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.MaterialType),
                                                                                MaterialClassName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.MaterialClassName),
                                                                                SpecificationName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.SpecificationName),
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
                                }
                                else
                                {
                                    // Any design unit other than British comes here, including
                                    // values that match no known unit. It reads the plain
                                    // calculate-all view with the same arguments.
                                    var additionalPropertiesForCIPAnchor =
                                    _anchorRepository
                                    .LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView>(AnchorFamilyId, ACIAnchorGroupID, ConnectionTypeID, ACIMaterialID,
                                    AnchorDisplaySize, AnchorBrandId, Embedment, _baseMaterialID, Globals.Default.CurrentDesignUnit);

                                    // Null is checked before ToList for the same reason as in the
                                    // British branch.
                                    if (additionalPropertiesForCIPAnchor is not null)
                                    {
                                        // This projection matches the British one field for field,
                                        // MaterialGradeEnglish included. Both unit branches fill
                                        // the same properties from the same column names and
                                        // differ only in the view type queried.
                                        ObservableCollection<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView> additionalPropertiesForCastInAnchors =
                                  ExtensionMethods.ToObservableCollectionFromList<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView, LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView>(additionalPropertiesForCIPAnchor.ToList());
                                        // NOTE: Convert data from Model to UI Model
                                        additionalPropertiesForCIPAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>(additionalPropertiesForCastInAnchors.Select(item =>
                                                                            new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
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
                                                                                AnchorBrandName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.AnchorBrandName),
                                                                                Approval = item.Approval,
                                                                                IssuedDate = item.IssuedDate,
                                                                                ApprovalEndDate = item.ApprovalEndDate,
                                                                                ApprovalDateRevision = item.ApprovalDateRevision,
                                                                                ImageId = item.ImageId,
                                                                                OrganizationAbbreviation = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.OrganizationAbbreviation),
                                                                                MaterialType = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.MaterialType),
                                                                                MaterialClassName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.MaterialClassName),
                                                                                SpecificationName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, ViewConstants.SpecificationName),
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

                                }




                                #region CIP Anchors

                                // The field read here was just assigned in whichever unit branch
                                // ran. When it is null or empty, none of the writes below happen.
                                // The row then keeps its earlier Hef, Hmin, Cmin, Smin, A_Hmin,
                                // DrillBitId, SelectedHnom and CIPAdditionalProperties.
                                if (additionalPropertiesForCIPAnchors != null && additionalPropertiesForCIPAnchors.Count > 0)
                                {
                                    // The nominal embedment comes from the first returned row
                                    // rather than from dr.Embedment. So the order in which the
                                    // repository returns rows decides which embedment group the
                                    // selection below works within, and dr.SelectedHnom in this
                                    // branch is a catalogue value.
                                    double SelectedHnom = 0;

                                    // SelectedHnom is the nominal embedment of the first returned
                                    // row, or 0 when the collection is empty. It is the value
                                    // written back to the row below, replacing the one parsed from
                                    // the row's text.
                                    SelectedHnom = additionalPropertiesForCIPAnchors.Select(x => x.EmbedmentNominal).FirstOrDefault();

                                    // The first pass keeps rows whose nominal embedment equals the
                                    // first row's and whose Hmin does not exceed the slab
                                    // thickness, then takes the largest Hmin among them.
                                    // For example, with a 6.0 slab and rows with Hmin 5.0, 6.0 and
                                    // 8.0, only 5.0 and 6.0 qualify, and 6.0 is chosen.
                                    AnchorSizeAdditionalPropertiesForCastInPlaceAnchors selectedAnchor = additionalPropertiesForCIPAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && t.Hmin <= BaseMaterialThickness).OrderByDescending(X => X.Hmin).FirstOrDefault();
                                    // The second pass is used only when the first finds nothing.
                                    // It compares against the first row's nominal embedment, keeps
                                    // rows thicker than the slab, and takes the smallest Hmin.
                                    // With a 4.0 slab and rows with Hmin 5.0 and 8.0, it picks
                                    // 5.0.
                                    if (selectedAnchor == null)
                                        selectedAnchor = additionalPropertiesForCIPAnchors.Where(t => t.EmbedmentNominal == SelectedHnom && t.Hmin > BaseMaterialThickness).OrderBy(X => X.Hmin).FirstOrDefault();

                                    // The last pass takes the first row with the first row's
                                    // nominal embedment, whatever its Hmin, so any non-empty
                                    // result still gives a selection.
                                    if (selectedAnchor == null)
                                        selectedAnchor = additionalPropertiesForCIPAnchors.Where(t => t.EmbedmentNominal == SelectedHnom).FirstOrDefault();
                                    // Effective embedment, minimum slab thickness, edge distance,
                                    // spacing and drill bit all come from the single selected row,
                                    // so they always describe one consistent size.
                                    dr.Hef = selectedAnchor.EmbedmentEffective;
                                    // Hmin is copied from the selected row, so it can exceed the
                                    // slab thickness when only the second or third pass found a
                                    // match. With a 4.0 slab the second pass may pick Hmin 5.0,
                                    // which is stored here unchanged.
                                    dr.Hmin = selectedAnchor.Hmin;
                                    // Cmin and the SminC written next come from the same selected
                                    // row, which keeps edge distance and spacing paired.
                                    dr.Cmin = selectedAnchor.Cmin;
                                    // The row's Smin takes SminC, the spacing column paired with
                                    // Cmin, not the plain Smin column.
                                    dr.Smin = selectedAnchor.SminC;
                                    // For this group, A_Hmin is set to the effective embedment
                                    // alone, with no cover added. The bolt branch instead adds
                                    // CoverBase to the nominal embedment.
                                    dr.A_Hmin = selectedAnchor.EmbedmentEffective;
                                    // The drill bit id is copied as the catalogue gives it; the
                                    // row's DrillBitId takes the view's DrillBitID.
                                    dr.DrillBitId = selectedAnchor.DrillBitID;
                                    // SelectedHnom is the first returned row's EmbedmentNominal.
                                    // The selected row shares that value, because every pass
                                    // filtered on it.
                                    dr.SelectedHnom = SelectedHnom;
                                    // As in the bolt branch, the row holds a reference to the
                                    // selected object rather than a separate copy.
                                    dr.CIPAdditionalProperties = selectedAnchor;

                                    // These lines write descriptive values through
                                    // dr.CIPAdditionalProperties. Each is read from
                                    // selectedAnchor, the object assigned to that property just
                                    // above. The text fields carry the localized names from the
                                    // projection.
                                    dr.CIPAdditionalProperties.MaterialClassName = selectedAnchor.MaterialClassName;
                                    dr.CIPAdditionalProperties.MaterialGrade = selectedAnchor.MaterialGrade;
                                    // ApprovalReportNumber and ApprovalReportTitle are not set by
                                    // either unit projection, so they carry whatever value the
                                    // AnchorSizeAdditionalPropertiesForCastInPlaceAnchors object
                                    // otherwise holds.
                                    dr.CIPAdditionalProperties.ApprovalReportNumber = selectedAnchor.ApprovalReportNumber;
                                    dr.CIPAdditionalProperties.ApprovalReportTitle = selectedAnchor.ApprovalReportTitle;
                                    dr.CIPAdditionalProperties.MaterialType = selectedAnchor.MaterialType;
                                    // MaterialUltimate and MaterialYield are copied as the view
                                    // returned them, with no unit conversion in this method.
                                    dr.CIPAdditionalProperties.MaterialUltimate = selectedAnchor.MaterialUltimate;
                                    dr.CIPAdditionalProperties.MaterialYield = selectedAnchor.MaterialYield;
                                    dr.CIPAdditionalProperties.OrganizationAbbreviation = selectedAnchor.OrganizationAbbreviation;
                                }

                                #endregion
                            }
                            // This break ends the default branch, and the loop moves to the next
                            // row. Locals are declared again for that row, so only the view model
                            // fields set above carry over from this one.
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // The logger call is not awaited, so the method returns without waiting for the
                // log to be written.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForCIP():", ex, null);
            }
        }

        #endregion
    }
}
