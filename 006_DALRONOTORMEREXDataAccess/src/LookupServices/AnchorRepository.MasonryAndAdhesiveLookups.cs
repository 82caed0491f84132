/*
 * Looks up anchor reference data for cast-in-place, adhesive and mechanical anchors in concrete
 * and masonry, reading database views through the shared `_context`. Most methods are generic:
 * they compare `typeof(T)` (and often the anchor group and family ids) against one specific view
 * entity, run a filtered query on that view, load the rows into memory and cast them to `T`. Any
 * combination they don't recognise returns an empty list rather than throwing. Most methods catch
 * exceptions, report them through `Logger.ErrorAsync` and also return an empty list, so callers
 * see a failure the same way as "no rows". The two masonry adhesive calculation lookups share a
 * private helper that takes an extra expression filter.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using Newtonsoft.Json;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public partial class AnchorRepository : IAnchorRepository
    {
        /// <summary>
        /// Returns rows only for anchor group 3, and only when `T` names one of the two
        /// cast-in-place SODM views; every other case yields an empty list.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAll<T>(int anchorFamilyID,
            int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int holeLocationId = 0) where T : class
        {
            // Families 20, 36, 37 and 38 are left out here.
            // `GetAnchorMaterialsForSelectedAnchorCBP` sends exactly those group 3 families to the
            // bolt view.
            if (anchorGroupId == 3 && anchorFamilyID != 20 && anchorFamilyID != 36 && anchorFamilyID != 37 && anchorFamilyID != 38)
            {
                // The unit view is chosen only when `unit` is 2 and `T` is the unit view type. For
                // example, `unit` 2 with `T` set to the plain view fails this test, passes the
                // else-if, and queries the plain view.
                if (unit == 2 && typeof(T) == typeof(Entities.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllUnitView))
                {
                    // `ToList` loads the rows before `Cast<T>`. The cast succeeds because the type
                    // check has already shown that the element type is `T`.
                    return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllUnitView.AsNoTracking().Where(
                            x => x.AnchorGroupID == anchorGroupId &&
                                 x.AnchorFamilyID == anchorFamilyID &&
                                 x.AnchorDisplaySize == anchorDisplaySize &&
                                 x.MaterialID == materialID).ToList()
                        .Cast<T>().ToList();
                }
                else if (typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView))
                {
                    return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView.AsNoTracking().Where(
                            x => x.AnchorGroupID == anchorGroupId &&
                                 x.AnchorFamilyID == anchorFamilyID &&
                                 x.AnchorDisplaySize == anchorDisplaySize &&
                                 x.MaterialID == materialID).ToList()
                        .Cast<T>().ToList();
                }
            }
            // Reached for any group other than 3, for the excluded families, or when `T` matches
            // neither view.
            return new List<T>();
        }

        /// <summary>
        /// There is no try/catch here, so database errors reach the caller, unlike in the masonry
        /// variant below.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll<T>(int anchorFamilyId, int anchorGroupId,
            int materialID, string anchorDisplaySize, int anchorBrandID, double embedment, int unit, int specificationID) where T : class
        {
            if (typeof(T) == typeof(LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView))
            {
                // The display size may match either `AnchorDisplaySize` or
                // `DisplayNominalDiameter`, so a caller can pass a value in either form.
                return _context.LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView.AsNoTracking().Where(
                        x => x.AnchorGroupId == anchorGroupId &&
                             x.AnchorFamilyID == anchorFamilyId &&
                             (x.AnchorDisplaySize == anchorDisplaySize || x.DisplayNominalDiameter == anchorDisplaySize) &&
                             x.MaterialID == materialID && x.AnchorBrandID == anchorBrandID).ToList()
                    .Cast<T>().ToList();
            }

            return new List<T>();
        }

        /// <summary>
        /// Queries the same kind of data as the concrete method, but from the masonry view and
        /// without a material condition. On error it logs and returns an empty list.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll_Masonry<T>(int anchorFamilyId, int anchorGroupId,
            int materialID, string anchorDisplaySize, int anchorBrandID, double embedment, int unit, int specificationID) where T : class
        {
            try
            {
                if (typeof(T) == typeof(LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView_Masonry))
                {
                    // Filters on group, family, brand and the two-way display-size match;
                    // `MaterialID` plays no part here.
                    return _context.LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView_Masonry.AsNoTracking().Where(x => x.AnchorGroupId == anchorGroupId && x.AnchorFamilyID == anchorFamilyId && (x.AnchorDisplaySize == anchorDisplaySize || x.DisplayNominalDiameter == anchorDisplaySize) && x.AnchorBrandID == anchorBrandID).ToList().Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while executing the LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll_Masonry method "+ anchorGroupId, ex);

            }
            return new List<T>();
        }

        /// <summary>
        /// Routes on anchor group: 1 is mechanical, 2 is adhesive, and 3 is cast-in-place, split
        /// further into bolt, bolts and general views by family. Each branch applies only when `T`
        /// is the matching view type.
        /// </summary>
        public List<T> GetAnchorMaterialsForSelectedAnchorCBP<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int designType = 1,
             int specificationID = 1, Cultures currentCulture = Cultures.DefaultCulture)
            where T : class
        {

            try
            {
                if (anchorGroupId == 1)
                {
                    // The mechanical rows are loaded first and used for every group 1 call except
                    // family 55 with the F view type.
                    var mechanicalData = _context.GetAnchorMaterialsForSelectedAnchorCBPMechanicalView
                        .AsNoTracking()
                        .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID).ToList();

                    // Family 55 reads its materials from the separate F view. This applies only
                    // when the caller asks for that type.
                    if (anchorFamilyID == 55 && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorCBPMechanicalFView))
                    {
                        return _context.GetAnchorMaterialsForSelectedAnchorCBPMechanicalFView
                        .AsNoTracking()
                        .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID).ToList()
                        .Cast<T>().ToList();
                    }

                    // `T` is expected to be the mechanical view type here. If it is not, the cast
                    // fails on the first row, the catch logs the error and an empty list comes
                    // back.
                    return mechanicalData.Cast<T>().ToList();
                }
                else if (anchorGroupId == 2 && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorCBPAdhesiveView))
                {
                    return _context.GetAnchorMaterialsForSelectedAnchorCBPAdhesiveView
                        .AsNoTracking()
                        .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID && x.DesignTypeId == designType).ToList()
                        .Cast<T>().ToList();
                }
                else if (anchorGroupId == 3)
                {
                    // Bolt families of group 3. If `T` is not the bolt view type, control falls
                    // through to the checks below.
                    if (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38)
                    {
                        if (typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView))
                        {
                            return _context.GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView
                            .AsNoTracking()
                            .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID && x.DesignTypeID == designType && x.AnchorGroupId == anchorGroupId)
                            .ToList()
                            .Cast<T>().ToList();
                        }
                    }
                }
                // This check runs after the group branches, so group 3 calls that did not return
                // above end up here. For example, group 3, family 20 with `T` as the general
                // cast-in-place view passes the family test, fails the bolt type test, is not
                // family 72, and is served by the general view below.
                if (anchorGroupId == 3 && anchorFamilyID == 72 && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView))
                {
                    return _context.GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView
                    .AsNoTracking()
                    .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID && x.DesignTypeID == designType && x.AnchorGroupId == anchorGroupId)
                    .ToList()
                    .Cast<T>().ToList();
                }
                else if (anchorGroupId == 3 && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView))
                {
                    return _context.GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView
                        .AsNoTracking()
                        .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID && x.AnchorGroupId == anchorGroupId).ToList()
                        .Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while executing the GetAnchorMaterialsForSelectedAnchorCBP method " + anchorGroupId, ex);
            }

            // An empty list means one of two things: no branch matched the group, family and type,
            // or the query threw and was logged.
            return new List<T>();
        }

        /// <summary>
        /// A row must have both `SpecificationID` and `SpecificationIDLink` equal to
        /// `specificationID`, plus the requested design type.
        /// </summary>
        public List<T> GetAdhesiveAnchorsForMasonry<T>(AnchorTypes anchorType, int selectedMethod, int specificationID,
            int designType = 5,
            int baseMaterialID = 1, Cultures currentCulture = Cultures.DefaultCulture)
            where T : class
        {
            try
            {
                if (typeof(T) == typeof(GetAdhesiveAnchorsForMasonryView))
                {
                    // This query is built without `AsNoTracking`, so the context's default
                    // tracking behaviour applies to these rows.
                    return _context.GetAdhesiveAnchorsForMasonryView
                        .Where(x => x.DesignType == designType && x.SpecificationID==specificationID && x.SpecificationIDLink==specificationID )
                        .ToList()
                        .Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while executing the GetAdhesiveAnchorsForMasonry method " + typeof(T), ex);
            }

            return new List<T>();
        }



        /// <summary>
        /// Returns mechanical masonry anchors for one specification. Rows with a null drilling
        /// method are included for every selected method. Results are ordered by `DisplayOrder`.
        /// </summary>
        public List<GetMechanicalAnchorsForMasonryView> GetMechanicalAnchorsForMasonry(int selectedMethod, int specificationID, 
            Cultures currentCulture = Cultures.DefaultCulture)
        {
            try
            {
                return _context.GetMechanicalAnchorsForMasonryView.AsNoTracking().Where(x=>(x.DrillingMethodID == selectedMethod || x.DrillingMethodID ==null) && (x.SpecificationID == specificationID))
                    .OrderBy(x=>x.DisplayOrder).ToList();
            }
            catch (Exception ex)
            {
                // The log message records both inputs, so a failed lookup can be reproduced.
                Logger.ErrorAsync($"Error while executing the GetMechanicalAnchorsForMasonry method. Selected method {selectedMethod}; specification id {specificationID}", ex);
            }
            return new List<GetMechanicalAnchorsForMasonryView>();
        }

        /// <summary>
        /// Group 1 reads the mechanical view and group 2 the adhesive view; only the adhesive query
        /// also filters on design type. Any other group, or a non-matching `T`, returns an empty
        /// list.
        /// </summary>
        public List<T> GetAnchorMaterialsForSelectedAnchorMasonry<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int designType = 1,
            int specificationID = 1, Cultures currentCulture = Cultures.DefaultCulture)
           where T : class
        {
            try
            {
                if (anchorGroupId == 1 && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorMasonryMechanicalView))
                {
                    return _context.GetAnchorMaterialsForSelectedAnchorMasonryMechanicalView
                        .AsNoTracking()
                        .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID).ToList()
                        .Cast<T>().ToList();
                }
                else if (anchorGroupId == 2 && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorMasonryAdhesiveView))
                {
                    return _context.GetAnchorMaterialsForSelectedAnchorMasonryAdhesiveView
                        .AsNoTracking()
                        .Where(x => x.AnchorTypeID == anchorTypeID && x.AnchorFamilyID == anchorFamilyID && x.SpecificationID == specificationID && x.DesignTypeId == designType).ToList()
                        .Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while executing the GetAnchorMaterialsForSelectedAnchorMasonry method " + anchorGroupId, ex);
            }
            return new List<T>();
        }



        /// <summary>
        /// Serves only group 2 adhesive inserts. `insertSize` is compared to `NominalDiameter` by
        /// exact double equality, so it must equal the stored value. Rows are sorted by the English
        /// material name.
        /// </summary>
        public List<T> LoadAllInsertMaterialTypesForMasonry<T>(int insertFamilyId, int anchorFamilyID,
            int anchorGroupId, int anchorTypeID, string anchorDisplaySize, double insertSize, 
            int drillingMethod, int dMProSpecID = 0,
            Cultures currentCulture = Cultures.DefaultCulture) where T : class
        {
            try
            {
                if (anchorGroupId == 2 && typeof(T) == typeof(LoadAllInsertMaterialTypesForMasonryAdhesiveView))
                {
                    return _context.LoadAllInsertMaterialTypesForMasonryAdhesiveView
                        .AsNoTracking()
                        .Where(x => x.AnchorFamilyId == anchorFamilyID && x.NominalDiameter == insertSize && x.InsertFamilyId == insertFamilyId && x.DrillingMethodID == drillingMethod)
                        .OrderBy(x => x.ProductMaterialEnglish)
                        .ToList()
                        .Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while executing the LoadAllInsertMaterialTypesForMasonry method " + anchorGroupId, ex);
            }
            return new List<T>();
        }

        /// <summary>
        /// Only group 2 is served, and the group id is checked again inside the query alongside
        /// family, insert family and drilling method.
        /// </summary>
        public List<T> LoadAllInsertSizesForMasonryAdhesiveView<T>(int insertFamilyId, int anchorFamilyId, int anchorGroupId, int anchorTypeID,
            string anchorDisplaySize, int drillingMethod, int selectedDesignMethod) where T : class
        {
            try
            {
                if (anchorGroupId == 2 && typeof(T) == typeof(LoadAllInsertSizesForMasonryAdhesiveView))
                {
                    return _context.LoadAllInsertSizesForMasonryAdhesiveView
                        .AsNoTracking()
                        .Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.InsertFamilyId == insertFamilyId && x.DrillingMethodID == drillingMethod)
                        .ToList()
                        .Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while executing the LoadAllInsertSizesForMasonryAdhesiveView method " + anchorGroupId, ex);
            }
            return new List<T>();
        }

        /// <summary>
        /// The embedment bounds are inclusive. An embedment of 4.0 matches a row with `HefMin` 2.0
        /// and `HefMax` 4.0, and also a row starting at 4.0, so both are returned.
        /// </summary>
        public List<T> GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations<T>(int AnchorGroupId, double Embedement, double NominalDiameter, int selectedHoleConditionId, string ProductMaterial, int holeLocationId, bool IsGrouting) where T : class
        {
            // Rows of the size, material, hole condition and hole location whose embedment range
            // holds the given embedment.
            return GetMasonryAdhesiveCalculationRows<T>(AnchorGroupId, NominalDiameter, selectedHoleConditionId, ProductMaterial,
                x => x.HoleLocationID == holeLocationId && x.HefMin <= Embedement && Embedement <= x.HefMax);
        }

        public List<T> GetAdditionalPropertiesForMasonryAdhesiveAnchorsForRowCalculations<T>(int AnchorGroupId, double Embedement, double NominalDiameter, int selectedHoleConditionId, string ProductMaterial, int holeLocationId, bool IsGrouting) where T : class
        {
            // Fallback when no row fits the embedment and hole location: every row of the size,
            // material and hole condition, from which the caller picks by embedment.
            return GetMasonryAdhesiveCalculationRows<T>(AnchorGroupId, NominalDiameter, selectedHoleConditionId, ProductMaterial, x => true);
        }

        /// <summary>
        /// Shared query for both masonry adhesive calculation lookups. It applies the fixed size,
        /// material, hole-condition and group conditions, then the caller's extra filter. Because
        /// the filter is an expression rather than a delegate, it becomes part of the database
        /// query instead of running in memory.
        /// </summary>
        private List<T> GetMasonryAdhesiveCalculationRows<T>(int anchorGroupId, double nominalDiameter, int holeConditionId, string productMaterial,
            System.Linq.Expressions.Expression<Func<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView, bool>> filter) where T : class
        {
            try
            {
                if (typeof(T) == typeof(GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView))
                {
                    // Chaining a second `Where` ANDs the caller's filter with the fixed
                    // conditions. Passing `x => true` leaves only the fixed ones.
                    return _context.GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView.AsNoTracking()
                        .Where(x => x.AnchorGroupId == anchorGroupId && x.NominalDiameter == nominalDiameter && x.HoleConditionID == holeConditionId && x.ProductMaterialEnglish == productMaterial)
                        .Where(filter)
                        .ToList()
                        .Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                // Both public callers log under this one message, so the group id is the only
                // input recorded.
                Logger.ErrorAsync("Error while executing the GetAdditionalPropertiesForMasonryAdhesiveAnchors query " + anchorGroupId, ex);
            }
            return new List<T>();
        }
    }
}
