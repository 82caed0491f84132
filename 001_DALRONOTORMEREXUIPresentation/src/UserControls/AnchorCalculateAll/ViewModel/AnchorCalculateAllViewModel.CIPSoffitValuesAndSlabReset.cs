/*
 * Fills cast-in-place anchor results for the soffit-of-deck preset with per-location additional
 * properties from the anchor repository. It also rebuilds the design and force objects for the
 * active design preset, and clears selection and output values on the anchor size list.
 * GetAdditionalValuesForCIPSoffit writes into the shared fields additionalPropertiesForCIPAnchors,
 * LocationList and additionalPropertyForCastInPlace and into each result item. ResetAnchorForce
 * sets the preset's business object copy field and, for most presets, _design and _force.
 * ResetAnchorCalculateData reads and clears the IsSetActiveAnchor flag. All three catch any
 * exception, log it through applicationLogger and return without rethrowing.
 */
using System;
using DevExpress.Mvvm.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Collections.ObjectModel;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DevExpress.Charts.Model;
using DevExpress.XtraCharts;
using System.ComponentModel;
using static DALRONO.TORMEREX.DataAccess.Helper.Utility;
using static DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel.AnchorCalculateAllViewModelBase;
using static DevExpress.Charts.Native.ChartLocalizer;
using DevExpress.Xpf.Grid;
using System.Security.Cryptography;
using DevExpress.Charts.Native;
using DevExpress.Xpo.DB;
using DevExpress.DataAccess.Native.Excel;
using DevExpress.Pdf.Native;
using DALRONO.TORMEREX.Shared;
using static DevExpress.Utils.Svg.CommonSvgPalettes;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase
    {

        #region Methods

        /// <summary>
        /// For each result it may load the cast-in-place property rows for its family, group, type,
        /// material and display size. It then sets item.CIPAdditionalPropertiesList to the rows
        /// whose hole location is one of the soffit-of-concrete-on-metal-deck locations. Hef, Hmin,
        /// Cmin, Smin, A_Hmin and DrillBitId are copied from the last row added. Items skipped by
        /// the family or group checks keep their existing values.
        /// </summary>
        private void GetAdditionalValuesForCIPSoffit(ObservableCollection<BusinessObjects.BusinessObjects.AnchorData> CIPResults)
        {
            // The loop sits inside the try, so an exception on one item stops the whole pass.
            // Earlier items keep their new values and later items are left untouched.
            try
            {
                foreach (BusinessObjects.BusinessObjects.AnchorData item in CIPResults)
                {
                    // Convert.ToInt32 turns a null value into 0. An item with no family id
                    // therefore reaches the default branch and is only queried if its group id is
                    // 3.
                    int anchorFamilyId = Convert.ToInt32(item.AnchorFamilyId);
                    int anchorGroupID = Convert.ToInt32(item.AnchorGroupId);
                    int anchorTypeID = Convert.ToInt32(item.AnchorTypeId);
                    int anchorMaterialID = Convert.ToInt32(item.MaterialID);
                    string anchorsize = Convert.ToString(item.AnchorDisplaySize);
                    int brandId = Convert.ToInt32(item.AnchorBrandId);
                    double hef = Convert.ToDouble(item.Embedment);
                    double baseThickness = BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.BaseMaterialThickness;
                    // Families 20, 36, 37, 38 and 72 leave the item exactly as it came in.
                    switch (anchorFamilyId)
                    {
                        case 20:
                        case 36:
                        case 37:
                        case 38:
                        case 72:
                            break;
                        default:
                            // Only group 3 gets a repository lookup. Any other group falls through
                            // to the break with no change to the item.
                            if (anchorGroupID == 3)
                            {
                                // The query also takes the current design unit from
                                // Globals.Default and a trailing 0. The rows returned depend on
                                // the unit system in use when this runs.
                                var result = _anchorRepository.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAll<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView>(anchorFamilyId, anchorGroupID, anchorTypeID, anchorMaterialID, anchorsize, Globals.Default.CurrentDesignUnit, 0);
                                // Each repository row is mapped to a business object. Nullable
                                // numeric columns become 0 and a missing ApprovalDateRevision
                                // becomes DateTime.MinValue, so later code sees no nulls in those
                                // members. Brand name, organization abbreviation, material type
                                // and material class name are resolved for
                                // Globals.Default.CurrentCulture. The shared field is replaced for
                                // every item, so after the loop it holds only the last queried
                                // item's rows.
                                additionalPropertiesForCIPAnchors = new ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>(result.Select(item => new BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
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
                                    InteractionExponet = item.InteractionExponet,
                                    IsInteractionSP = item.IsInteractionSP,
                                    AnchorDiameterInsert = item.AnchorDiameterInsert,
                                    AnchorDiameterFixture = item.AnchorDiameterFixture ?? 0,
                                    ConnectionStyleID = item.ConnectionStyleID,
                                    AnchorDisplaySize = item.AnchorDisplaySize,
                                    ACIMechanicalEmbedmentID = item.ACIMechanicalEmbedmentID,
                                    ACIMechanicalID = item.ACIMechanicalID,
                                    EmbedmentNominal = item.EmbedmentNominal,
                                    EmbedmentEffective = item.EmbedmentEffective,
                                    HoleDepth = item.HoleDepth,
                                    AnchorLength = item.AnchorLength,
                                    AnchorLengthEffective = item.AnchorLengthEffective,
                                    Category = item.Category ?? 0,
                                    Kuncr = item.Kuncr,
                                    Kcr = item.Kcr,
                                    KCP = item.KCP,
                                    FutaN = item.FutaN,
                                    Nsa = item.Nsa,
                                    nExpUc = item.nExpUc,
                                    nExpCr = item.nExpCr,
                                    nExpEq = item.nExpEq,
                                    InstallationTorque = item.InstallationTorque,
                                    ACIMechanicalMaterial = item.ACIMechanicalMaterial,
                                    FyaV = item.FyaV,
                                    FutaV = item.FutaV,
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
                                    Clearance = item.Clearance ?? 0,
                                    DeckSize = item.DeckSize ?? 0,
                                    CminF = item.CminF ?? 0,
                                    HoleLocationID = item.HoleLocationID,
                                    DrillBitID = item.DrillBitID ?? 0,
                                    SettingAccessoryID = item.SettingAccessoryID ?? 0,
                                    MaterialID = item.MaterialID,
                                    MaterialSteelID = item.MaterialSteelID ?? 0,
                                    IsDuctile = item.IsDuctile,
                                    AseN = item.AseN,
                                    AseV = item.AseV,
                                    PsiCN = item.PsiCN,
                                    PsiCP = item.PsiCP,
                                    Abrg = item.Abrg,
                                    AlphaSeismicV = item.AlphaSeismicV,
                                    MaterialClassID = item.MaterialClassID ?? 0,
                                    SpecificationID = item.SpecificationID ?? 0,
                                    MaterialYield = item.MaterialYield,
                                    MaterialUltimate = item.MaterialUltimate,
                                    IsBrittle = item.IsBrittle,
                                    MaterialGrade = item.MaterialGradeEnglish,
                                    InsertGeometryID = item.InsertGeometryID,
                                    InsertFamilyID = item.InsertFamilyID,
                                    DisplayNominalDiameter = item.DisplayNominalDiameter,
                                    NominalDiameter = item.NominalDiameter ?? 0,
                                    ThreadsPerInch = item.ThreadsPerInch ?? 0,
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
                                    AnchorBrandId = item.AnchorBrandId,
                                    AnchorBrandName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrandName"),
                                    ApprovalReportNumber = item.ApprovalReportNumber,
                                    IssuedDate = item.IssuedDate,
                                    ApprovalEndDate = item.ApprovalEndDate,
                                    ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                    ImageId = item.ImageId,
                                    OrganizationAbbreviation = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "OrganizationAbbreviation"),
                                    MaterialType = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialType"),
                                    MaterialClassName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialClassName"),
                                }));

                                // When this check passes, the list may still be empty. In that
                                // case the location loop adds nothing and the item keeps its
                                // earlier Hef, Hmin, Cmin, Smin, A_Hmin and DrillBitId.
                                if (additionalPropertiesForCIPAnchors is not null)
                                {
                                    // The location list is rebuilt for each qualifying item and
                                    // stored in the shared LocationList property.
                                    LocationList = Location.GetLocations(DesignPresets.SoffitOfConcrOnMetalDeck);

                                    // A fresh collection replaces whatever list the item held
                                    // before. Rows from an earlier call are not kept, even when
                                    // this lookup finds no matching location.
                                    item.CIPAdditionalPropertiesList = new ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();

                                    // The order of LocationList sets the order of
                                    // CIPAdditionalPropertiesList. Because every match overwrites
                                    // the item's values, it also decides which row supplies them.
                                    foreach (Location _location in LocationList)
                                    {
                                        var result2 = new ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
                                        // A row matches when its HoleLocationID equals the
                                        // location's Value converted to an integer. A row whose
                                        // location is not in the soffit list is never added.
                                        result2 = (from x in additionalPropertiesForCIPAnchors where x.HoleLocationID == Convert.ToInt32(_location.Value) select x).ToObservableCollection();
                                        if (result2.Count > 0)
                                        {
                                            foreach (BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors item2 in result2)
                                            {
                                                if (item2 is not null)
                                                {
                                                    // Each added row overwrites the item's values in
                                                    // turn. Example: location A matches one row with
                                                    // EmbedmentEffective 3.0 and location B matches one
                                                    // with 4.5. The list then holds both rows, and Hef
                                                    // and A_Hmin both end at 4.5.
                                                    additionalPropertyForCastInPlace = item2;
                                                    item.CIPAdditionalPropertiesList.Add(additionalPropertyForCastInPlace);
                                                    item.Hef = additionalPropertyForCastInPlace.EmbedmentEffective;
                                                    item.Hmin = additionalPropertyForCastInPlace.Hmin;
                                                    item.Cmin = additionalPropertyForCastInPlace.Cmin;
                                                    item.Smin = additionalPropertyForCastInPlace.SminC;
                                                    // A_Hmin takes EmbedmentEffective, the same source
                                                    // as Hef, not the row's Hmin.
                                                    item.A_Hmin = additionalPropertyForCastInPlace.EmbedmentEffective;
                                                    item.DrillBitId = additionalPropertyForCastInPlace.DrillBitID;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is not awaited, so the method returns at once after the call. Callers
                // get no signal that the pass stopped early.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForCIP():", ex);
            }
        }

        /// <summary>
        /// Chooses a business object from the selected design preset and stores its reference in
        /// the matching Copy field. For four presets it then builds a CalculationSetup from that
        /// object, takes its design, and constructs a Force from that design. A preset not named
        /// here changes none of these fields.
        /// </summary>
        private void ResetAnchorForce()
        {
            try
            {
                // The branches compare the same global preset in turn, so at most one runs per
                // call.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.TopOfDeckMember)
                {
                    // Top-of-deck uses the slab business object held by the RectangularSlab
                    // singleton. The soft-concrete anchor bolt branch reads from the same
                    // singleton.
                    _rectangularSlabBusinessObjectCopy = RectangularSlab.Instance._rectangularSlabBusinessObject;
                    // The steps depend on each other in order: the setup needs the business
                    // object, _design comes from the setup, and _force is built from _design.
                    var _calcSetup = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup(_rectangularSlabBusinessObjectCopy);
                    _design = _calcSetup.design;
                    _force = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force(_design);
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfConcrOnMetalDeck)
                {
                    // The soffit preset reads the business object from the SoffitOfDeckMember
                    // singleton. This is the same object GetAdditionalValuesForCIPSoffit reads
                    // BaseMaterialThickness from.
                    _soffitOfDeckMemberBusinessObjectCopy = BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject;
                    var _calcSetup = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup(_soffitOfDeckMemberBusinessObjectCopy);
                    _design = _calcSetup.design;
                    _force = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force(_design);
                }
                else if(Globals.Default.SelectedDesignPreset == DesignPresets.ConcreteSoftRectAnchorBolt)
                {
                    _rectangularSlabBusinessObjectCopy = RectangularSlab.Instance._rectangularSlabBusinessObject;
                    var _calcSetup = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup(_rectangularSlabBusinessObjectCopy);
                    _design = _calcSetup.design;
                    _force = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force(_design);
                }
                else if(Globals.Default.SelectedDesignPreset == DesignPresets.ConcreteHardRectAnchorBolt)
                {
                    // Hard-concrete anchor bolts take the object from the BaseMounted singleton
                    // rather than the slab.
                    _baseMountedBusinessObjectCopy = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject;
                    var _calcSetup = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup(_baseMountedBusinessObjectCopy);
                    _design = _calcSetup.design;
                    _force = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force(_design);
                }
                else if(Globals.Default.SelectedDesignPreset == DesignPresets.MasonaryRectAnchorBolt)
                {
                    // The masonry branch only stores the CMU wall object. _design and _force keep
                    // whatever an earlier call or preset left in them.
                    _CMUWallBusinessObjectCopy = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject;
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged and swallowed. Copy fields set before the exception
                // stay assigned while _design or _force may still hold the previous preset's
                // values.
                applicationLogger.ErrorAsync("Error occured in ResetAnchorForce : ", ex);
            }
        }

        /// <summary>
        /// Works on the shared AnchorSize collection and does nothing when it is null. The
        /// IsSetActiveAnchor flag picks one of two paths and is reset to false on the first path. A
        /// call with the flag set therefore only touches selection, and the next call clears
        /// outputs.
        /// </summary>
        private void ResetAnchorCalculateData(RectangularSlabBusinessObject obj)
        {
            try
            {
                if (AnchorSize is not null)
                {
                    // IsChecked == true only counts sizes that are explicitly checked.
                    var selecedAnchorSize = AnchorSize.Where(t => t.IsChecked == true).ToList();
                    var count = 0;
                    if (selecedAnchorSize is not null)
                    {
                        count = selecedAnchorSize.Count;
                    }
                    // On this path no output fields are cleared and the Compare button is left
                    // unchanged. Only the unchecking runs, and only when no size is checked.
                    if (IsSetActiveAnchor)
                    {
                        if (count < 1)
                        {
                            // ToList takes a snapshot so ForEach can run over a List while setting
                            // each element's IsChecked.
                            AnchorSize.ToList().ForEach(t =>
                            {
                                t.IsChecked = false;
                            });
                        }
                        // Clearing the flag here makes it last for one call only.
                        IsSetActiveAnchor = false;
                    }
                    else
                    {
                        // With no size checked, every size is set to unchecked and the Compare
                        // button is disabled. With one or more checked, the selection and the
                        // button stay as they are.
                        if (count < 1)
                        {
                            AnchorSize.ToList().ForEach(t =>
                            {
                                t.IsChecked = false;
                            });
                            CompareButtonIsEnable = false;
                        }

                        // This clearing runs for every size on the non-flag path, whether or not
                        // it is checked. Example: three sizes with one checked leaves that one
                        // checked, leaves Compare as it was, and empties Image, IsValidAnchor and
                        // the three output values on all three.
                        AnchorSize.ToList().ForEach(t =>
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
                // An exception partway through the ForEach leaves the earlier sizes cleared and
                // the later ones unchanged. The failure is only logged.
                applicationLogger.ErrorAsync("Error occured in ResetAnchorCalculateData : ", ex);
            }
        }

        #endregion
    }
}
