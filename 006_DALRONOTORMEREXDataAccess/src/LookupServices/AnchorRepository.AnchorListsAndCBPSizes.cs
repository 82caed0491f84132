/*
 * Read-only lookups that load anchor lists, bolt lists and anchor or insert sizes from database
 * views through `_context`. Each query uses AsNoTracking and loads the rows into a list. The
 * generic methods pick a view from the anchor group or type and the requested row type `T`, then
 * cast the loaded rows to `T`. Several methods catch any exception, log it with the group or type,
 * and return an empty list, so callers can't tell a failure from a search that found no rows.
 */
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data.Entity;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public partial class AnchorRepository : IAnchorRepository
    {       
        /// <summary>
        /// A view is queried only when both `anchorGroupId` and `T` match one of the three
        /// branches, so the `typeof` test guarantees the `Cast&lt;T&gt;` succeeds. A mismatch, such
        /// as the Adhesive group with the Mechanical view type, finds no branch and falls through
        /// to the empty list. Only family, base material, material, anchor type and group enter the
        /// filters.
        /// </summary>
        public List<T> GetAnchorsizesForSelectedAnchorCBP<T>(int anchorFamilyId, int anchorGroupId, int anchorTypeID, int materialID, int designType = 1,
            int specificationID = 1, int baseMaterialID = 1) where T : class
        {
            try
            {
                if (anchorGroupId == (int)AnchorTypes.Mechanical && typeof(T) == typeof(GetAnchorsizesForSelectedAnchorCBPMechanicalView))
                {
                    // A `materialID` of 0 leaves out the material filter, so every material for
                    // the family and base material comes back; any other value also has to match
                    // `MaterialID`.
                    if(materialID == 0)
                    {
                        return _context.GetGetAnchorsizesForSelectedAnchorCBPMechanicalViews
                        .AsNoTracking()
                        .Where(x => x.AnchorFamilyID == anchorFamilyId && x.BaseMaterialID == baseMaterialID)
                        .ToList()
                        .Cast<T>()
                        .ToList();
                    }
                    // The first ToList loads the rows, so `Cast<T>` runs on objects in memory and
                    // not on the database query.
                    return _context.GetGetAnchorsizesForSelectedAnchorCBPMechanicalViews
                    .AsNoTracking()
                    .Where(x => x.AnchorFamilyID == anchorFamilyId && x.BaseMaterialID == baseMaterialID && x.MaterialID == materialID)
                    .ToList()
                    .Cast<T>()
                    .ToList();
                }

                if (anchorGroupId == (int)AnchorTypes.Adhesive && typeof(T) == typeof(GetAnchorsizesForSelectedAnchorCBPAdhesiveView))
                {
                    // The adhesive rows are narrowed by family and `anchorTypeID`;
                    // `baseMaterialID` and `materialID` play no part here.
                    return _context.GetGetAnchorsizesForSelectedAnchorCBPAdhesiveViews
                    .AsNoTracking()
                    .Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorTypeID == anchorTypeID)
                    .ToList()
                    .Cast<T>()
                    .ToList();
                }

                if (anchorGroupId == (int)AnchorTypes.CastInPlace && typeof(T) == typeof(GetAnchorsizesForSelectedAnchorCBPCastInPlaceView))
                {
                    // The passed `anchorGroupId` is compared to the row's `AnchorGroupID`, so only
                    // rows tagged CastInPlace match.
                    return _context.GetAnchorsizesForSelectedAnchorCBPCastInPlaceView
                    .AsNoTracking()
                    .Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupID == anchorGroupId)
                    .ToList()
                    .Cast<T>()
                    .ToList();
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error while executing the GetAnchorsizesForSelectedAnchorCBP method {anchorGroupId.ToString()}", ex, null);
            }               
            // This is reached after a logged exception, or when no group and type pair matched.
            return new List<T>();
        }
        #region GetCIPBoltsForCBP
        public List<GetCIPBoltsForCBPView> GetCIPBoltsForCBP(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.English)
        {
            // Only `specificationID` narrows the rows; the other arguments don't enter the query,
            // and the order is whatever the view returns.
            return _context.GetCIPBoltsForCBPViews
            .AsNoTracking()
            .Where(x=> x.SpecificationID == specificationID)
            .ToList();
        }
        #endregion GetCIPBoltsForCBP
        #region GetMechanicalAnchorsForSODM
        public List<GetMechanicalAnchorsForSODMView> GetMechanicalAnchorsForSODM(AnchorTypes anchorType, int baseMaterialID, int specificationID, Cultures currentCulture)
        {
            // The group is fixed to Mechanical whatever `anchorType` holds, and the rows come back
            // in `DisplayOrder` order.
            return _context.GetMechanicalAnchorsForSODMView.AsNoTracking().Where(x => x.AnchorGroupID == (int)AnchorTypes.Mechanical && x.SpecificationID == specificationID).OrderBy(x=> x.DisplayOrder).ToList();
        }
        #endregion GetMechanicalAnchorsForSODM
        #region GetCastInPlaceAnchorsForSODM
        public List<GetCastInPlaceAnchorsForSODMView> GetCastInPlaceAnchorsForSODM(AnchorTypes anchorType, int baseMaterialID, Cultures currentCulture)
        {
            // Returns the whole view with no filter and no explicit ordering; none of the
            // arguments is used.
            return _context.GetCastInPlaceAnchorsForSODMView
                                     .AsNoTracking()
                                     .ToList();
        }
        #endregion GetCastInPlaceAnchorsForSODM
        #region GetCastInPlaceAnchorsForCBP
        public List<GetCastInPlaceAnchorsForCBPView> GetCastInPlaceAnchorsForCBP(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.English)
        {
            // As with the bolts query, `specificationID` is the only filter.
            return _context.GetCastInPlaceAnchorsForCBPViews
            .AsNoTracking()
            .Where(x=> x.SpecificationID == specificationID)
            .ToList();
        }
        #endregion GetCastInPlaceAnchorsForCBP
        #region GetAnchorsForPIRAnchorSelector
        /// <summary>
        /// Picks a view by `anchorType` alone and applies no filter. Unlike the size lookups, `T`
        /// is not checked first, so a `T` that doesn't match the chosen view's row type makes
        /// `Cast&lt;T&gt;` throw; the catch logs that, and the method returns an empty list.
        /// </summary>
        public List<T> GetAnchorsForPIRAnchorSelector<T>(AnchorTypes anchorType, Cultures currentCulture) where T : class
        {
            try
            {
                switch (anchorType)
                {
                    case AnchorTypes.Mechanical:
                        return _context.GetAnchorsForPIRAnchorSelectorMechancialViews
                                     .AsNoTracking()
                                     .ToList()
                                     .Cast<T>()
                                     .ToList();
                    case AnchorTypes.Adhesive:
                        return _context.GetAnchorForPIRAnchorSelectorChemicalViews
                                     .AsNoTracking()
                                     .ToList()
                                     .Cast<T>()
                                     .ToList();
                    case AnchorTypes.CastInPlace:
                        return _context.GetAnchorForPIRAnchorSelectorCastInPlaceViews
                                     .AsNoTracking()
                                     .ToList()
                                     .Cast<T>()
                                     .ToList();
                    // Of the four cases, only the All list is sorted by `DisplayOrder`.
                    case AnchorTypes.All:
                        return _context.GetAnchorForPIRAnchorSelectorAllViews
                                     .AsNoTracking().OrderBy(x=> x.DisplayOrder).ToList()
                                     .Cast<T>()
                                     .ToList();
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error while executing the GetAnchorsForPIRAnchorSelector method {anchorType.ToString()}", ex, null);
            }
            // Any `anchorType` without a case, and any caught exception, ends here with an empty
            // list.
            return new List<T>();
        }
        #endregion GetAnchorsForPIRAnchorSelector

        public List<GetMechanicalAnchorsForCBPView> GetMechanicalAnchorsForCBP(AnchorTypes anchorTypes, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.English)
        {
            // Both the drilling method and the specification must match. The `anchorTypes`
            // argument is not used because the view is the mechanical one.
            return _context.GetMechanicalAnchorsForCBPViews
            .AsNoTracking().Where(x => x.DrillingMethodID == selectedMethod && x.SpecificationId == specificationID).ToList();
        }

        /// <summary>
        /// Chooses an insert size view from the anchor group, from some fixed family and design
        /// method ids, and from `T`. The tests run in order and the first match wins. A branch
        /// whose `T` test fails lets control go on to the next test, so the type the caller asks
        /// for selects the view when several tests could apply.
        /// </summary>
        public List<T> LoadAllInsertSizesForCBP<T>(int insertFamilyId, int anchorFamilyId, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, int drillingMethod, int selectedDesignMethod) where T : class
        {
            try
            {
                // Mechanical inserts are matched on family and the display size string only; the
                // insert family, anchor type and drilling method are not used.
                if (anchorGroupId == (int)AnchorTypes.Mechanical && typeof(T) == typeof(LoadAllInsertSizesForCBPMechanicalView))
                {
                    return _context.LoadAllInsertSizesForCBPMechanicalView
                    .AsNoTracking()
                    .Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorDisplaySize== anchorDisplaySize)
                    .ToList()
                    .Cast<T>()
                    .ToList();
                }

                if (anchorGroupId == (int)AnchorTypes.Adhesive)
                {
                    // For example, with design method 38 and `T` set to
                    // `LoadAllInsertSizesForCBPAdhesiveView`, this test fails and the next one
                    // returns rows from the AdhesiveView. With design method 5 and `T` set to the
                    // NotView type, this branch returns rows.
                    if (selectedDesignMethod != 3 && selectedDesignMethod != 38 && typeof(T) == typeof(LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView))
                    {
                        // Both adhesive views use the same four filters. This one sorts by
                        // `InsertFamilyId` in memory after loading.
                        return _context.LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView
                           .AsNoTracking()
                           .Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.InsertFamilyId == insertFamilyId && x.DrillingMethodID == drillingMethod).ToList()
                           .OrderBy(x => x.InsertFamilyId)
                           .Cast<T>()
                           .ToList();
                    }
                    if (typeof(T) == typeof(LoadAllInsertSizesForCBPAdhesiveView))
                    {
                        return _context.LoadAllInsertSizesForCBPAdhesiveView
                        .AsNoTracking()
                        .Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.InsertFamilyId == insertFamilyId && x.DrillingMethodID == drillingMethod)
                        .ToList()
                        .Cast<T>()
                        .ToList();
                    }
                }
                else if (anchorGroupId == (int)AnchorTypes.CastInPlace)
                {
                    // Families 20, 36, 37 and 38 read from the bolts view, but only when `T` is
                    // that view's type; otherwise control goes on to the checks below.
                    if (anchorFamilyId == 20 || anchorFamilyId == 36 || anchorFamilyId == 37 || anchorFamilyId == 38)
                    {
                        if (typeof(T) == typeof(LoadAllInsertSizesForCBPCastInPlaceBoltsView))
                        {
                            return _context.LoadAllInsertSizesForCBPCastInPlaceBoltsView.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyId)
                        .ToList()
                        .Cast<T>()
                        .ToList();
                        }
                    }
                    // Family 72 has its own view, filtered by family alone.
                    if (anchorGroupId == (int)AnchorTypes.CastInPlace && anchorFamilyId == 72 && typeof(T) == typeof(LoadAllInsertSizesForCBPCastInPlaceAnchorFamilyIdView))
                    {
                        return _context.LoadAllInsertSizesForCBPCastInPlaceAnchorFamilyIdView
                        .AsNoTracking()
                        .Where(x => x.AnchorFamilyId == anchorFamilyId)
                        .ToList()
                        .Cast<T>()
                        .ToList();
                    }
                    // This covers every other cast-in-place family. It filters on family, group
                    // and display size, so an unmatched display size gives an empty list.
                    if (anchorGroupId == (int)AnchorTypes.CastInPlace && typeof(T) == typeof(LoadAllInsertSizesForCBPCastInPlaceView))
                    {
                        return _context.LoadAllInsertSizesForCBPCastInPlaceView
                        .AsNoTracking()
                        .Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.AnchorDisplaySize == anchorDisplaySize)
                        .ToList()
                        .Cast<T>()
                        .ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error while executing the LoadAllInsertSizesForCBP method {anchorGroupId.ToString()}", ex, null);
            }
            // The empty list covers an unmatched group, an unmatched `T` in every branch, and a
            // logged exception.
            return new List<T>();
        }
    }
}
