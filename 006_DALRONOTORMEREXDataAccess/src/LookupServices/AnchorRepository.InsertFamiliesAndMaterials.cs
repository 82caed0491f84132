/*
 * Looks up insert families, insert materials, anchor materials and insert-size properties from
 * database views. Each method picks the view from the anchor group id, sometimes the anchor family
 * id, and the requested result type T. A branch runs only when the group (and the family, where
 * listed) matches and T is exactly that branch's view type. It then reads the view without change
 * tracking, filters on the given ids and sizes, and returns the rows cast to T. When no branch
 * matches, the caller gets a new empty list rather than null. Two of the methods also catch any
 * exception, log it through Logger and return an empty list, while the rest let exceptions reach
 * the caller.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;


namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public partial class AnchorRepository : IAnchorRepository
    {
        /// <summary>
        /// Loads all insert material types for anchor.
        /// </summary>
        /// <param name="anchorFamilyID">The anchor family identifier.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorTypeID">The anchor type identifier.</param>
        /// <param name="anchorDisplaySize">Display size of the anchor.</param>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="insertSize">The nominal diameter</param>
        /// <param name="drillingMethod">The drilling method</param>
        #region Load All Insert Material Types For Anchor
        public List<T> LoadAllInsertMaterialTypesForCBP<T>(int insertFamilyId,
            int anchorFamilyID,
            int anchorGroupId,
            int anchorTypeID,
            string anchorDisplaySize,
            double insertSize,
            int drillingMethod,
            int dMProSpecID = 0,
            Cultures currentCulture = 0)
            where T : class
        {
            // Picks one of four views, and the typeof(T) test in each branch is what really
            // decides. For the Screw group, asking for the cast-in-place bolt view succeeds only
            // for the four listed families, while asking for the general cast-in-place view
            // succeeds for any family. So the same family can reach either branch depending on T.
            // A group that does not fit T, such as Mechanical with the adhesive view type, matches
            // nothing and yields an empty list. Every branch returns rows sorted by MaterialYield,
            // ascending.
            try
            {
                // Mechanical rows are matched on display size as well as family, nominal diameter
                // and insert family, but not on drilling method.
                if (anchorGroupId == (int)Group.Mechanical && typeof(T) == typeof(LoadAllInsertMaterialTypesForCBPMechanicalView))
                {
                    // OrderBy comes before the inner ToList, so the sort is part of the database
                    // query; the surrounding query expression and outer ToList only copy the
                    // already materialized rows into a new list. NominalDiameter is compared for
                    // exact equality with insertSize, so 12.0 matches a stored 12.0 but not a
                    // stored 12.0001.
                    List<LoadAllInsertMaterialTypesForCBPMechanicalView> query = (from x in _context.LoadAllInsertMaterialTypesForCBPMechanicalView.AsNoTracking()
                                                                                  .Where(x => x.AnchorFamilyId == anchorFamilyID
                                                                                  && x.AnchorDisplaySize == anchorDisplaySize
                                                                                  && x.NominalDiameter == insertSize
                                                                                  && x.InsertFamilyId == insertFamilyId)
                                                                                  .OrderBy(x => x.MaterialYield)
                                                                                  .ToList()
                                                                                  select x).ToList();
                    // Cast<T> cannot fail here because the branch condition already proved that T
                    // is this view type; it only changes the element type of the returned list.
                    return query.Cast<T>().ToList();
                }
                else if (anchorGroupId == (int)Group.Adhesive && typeof(T) == typeof(LoadAllInsertMaterialTypesForCBPAdhesiveView))
                {
                    // Adhesive rows are filtered by drillingMethod instead of display size, so the
                    // same family, diameter and insert family can give different materials for
                    // each drilling method.
                    List<LoadAllInsertMaterialTypesForCBPAdhesiveView> query = (from x in _context.
                                                                                LoadAllInsertMaterialTypesForCBPAdhesiveView
                                                                                .AsNoTracking()
                                                                                .Where(x => x.AnchorFamilyId == anchorFamilyID
                                                                                && x.NominalDiameter == insertSize
                                                                                && x.InsertFamilyId == insertFamilyId
                                                                                && x.DrillingMethodID == drillingMethod)
                                                                                .OrderBy(x => x.MaterialYield)
                                                                                .ToList()
                                                                                select x).ToList();

                    return query.Cast<T>().ToList();
                }
                else if (anchorGroupId == (int)Group.Screw
                    && (anchorFamilyID == (int)AnchorFamily.CAMISTransitBoltNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EscoFormanningScrewNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.ITWTapperNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EurotecFormanningScrewNTGRTKB)
                   && typeof(T) == typeof(LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView))
                {
                    // Only the four bolt families named in the condition reach this view. The
                    // query itself does not test AnchorGroupId and relies on the branch condition
                    // having fixed the group to Screw.
                    List<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView> query = (from x in _context.
                                                                                       LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView
                                                                                       .AsNoTracking()
                                                                                       .Where(x => x.AnchorFamilyId == anchorFamilyID
                                                                                        && x.NominalDiameter == insertSize
                                                                                        && x.InsertFamilyId == insertFamilyId)
                                                                                       .OrderBy(x => x.MaterialYield)
                                                                                       .ToList()
                                                                                       select x).ToList();
                    return query.Cast<T>().ToList();
                }
                else if (anchorGroupId == (int)Group.Screw
                    && typeof(T) == typeof(LoadAllInsertMaterialTypesForCBPCastInPlaceView))
                {
                    // Unlike the bolt branch, this one filters on AnchorGroupId inside the query
                    // and has no family restriction. A Screw call with one of the four bolt
                    // families and T set to this view type lands here.
                    List<LoadAllInsertMaterialTypesForCBPCastInPlaceView> query = (from x in _context.
                                                                                   LoadAllInsertMaterialTypesForCBPCastInPlaceView
                                                                                   .AsNoTracking()
                                                                                   .Where(x =>
                                                                                    x.AnchorFamilyId == anchorFamilyID
                                                                                    && x.AnchorGroupId == anchorGroupId
                                                                                    && x.NominalDiameter == insertSize
                                                                                    && x.InsertFamilyId == insertFamilyId)
                                                                                   .OrderBy(x => x.MaterialYield)
                                                                                   .ToList()
                                                                                   select x).ToList();
                    return query.Cast<T>().ToList();
                }

            }
            catch (Exception ex)
            {
                // Any failure in the branches above, including a database error, is logged with
                // the group id and not rethrown. Control then falls to the empty-list return, so
                // callers cannot tell a failure from a lookup that found no rows.
                Logger.ErrorAsync($"Error while executing the LoadAllInsertMaterialTypesForCBP method {anchorGroupId.ToString()}", ex);
            }

            // Reached when no branch matched, or after a logged exception.
            return new List<T>();
        }
        #endregion

        #region Load Insert Family For Cast In Place And Screw Bolt
        /// <summary>
        /// Loads the insert family types for CIPB.
        /// </summary>
        /// <param name="anchorFamilyID">The anchor family identifier.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorTypeID">The anchor type identifier.</param>
        /// <param name="currentCulture">The current culture.</param>
        public List<T> LoadInsertFamilyTypesForCIPB<T>(int anchorFamilyID,
            int anchorGroupId,
            int anchorTypeID,
            Cultures currentCulture)
            where T : class
        {
            // Returns insert families only within the Screw group. The four bolt families use one
            // view and AnchorFamily.AKAScrewAnchorAKATractionII uses another. Any other Screw
            // family, any other group, or a T that is not the matching view type returns an empty
            // list. There is no exception handling here, so a query failure propagates to the
            // caller. No OrderBy is applied, so rows come back in whatever order the view yields.
            if (anchorGroupId == (int)Group.Screw
                    && (anchorFamilyID == (int)AnchorFamily.CAMISTransitBoltNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EscoFormanningScrewNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.ITWTapperNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EurotecFormanningScrewNTGRTKB)
                 && typeof(T) == typeof(LoadInsertFamilyTypesForCIPBCastInPlaceBoltView))
            {
                // Filters on both family and group even though the branch already fixed the group
                // to Screw. As a result, rows in the view that carry another group id for the same
                // family are excluded.
                List<LoadInsertFamilyTypesForCIPBCastInPlaceBoltView> query = (from x in _context.LoadInsertFamilyTypesForCIPBCastInPlaceBoltView
                                                                               .AsNoTracking()
                                                                               .Where(x => x.AnchorFamilyID == anchorFamilyID
                                                                               && x.AnchorGroupId == anchorGroupId)
                                                                               select x).ToList();
                return query.Cast<T>().ToList();
            }
            // This is a separate if rather than an else-if. The two branches still cannot both
            // apply, because they require different T types.
            if (anchorGroupId == (int)Group.Screw
                && anchorFamilyID == (int)AnchorFamily.AKAScrewAnchorAKATractionII
                && typeof(T) == typeof(LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView))
            {
                List<LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView> query = (from x in _context.LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView
                                                                                       .AsNoTracking()
                                                                                       .Where(x => x.AnchorFamilyID == anchorFamilyID
                                                                                       && x.AnchorGroupId == anchorGroupId)
                                                                                       select x).ToList();
                return query.Cast<T>().ToList();
            }
            // Fallback for every combination of group, family and T that the two branches above do
            // not match.
            return new List<T>();
        }
        #endregion
        #region Load Insert Family For Cast In Place Bolt SOdM
        /// <summary>
        /// Loads the insert family types for CIPBSODM.
        /// </summary>
        /// <param name="anchorFamilyID">The anchor family identifier.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorTypeID">The anchor type identifier.</param>
        /// <param name="currentCulture">The current culture.</param>
        public List<T> LoadInsertFamilyTypesForCIPBSODM<T>(int anchorFamilyID,
            int anchorGroupId,
            int anchorTypeID,
            Cultures currentCulture)
            where T : class
        {
            // Serves a single case: the Screw group, one of the four bolt families, and T equal to
            // the SODM view type. Everything else returns an empty list, and query failures are
            // not caught.
            if (anchorGroupId == (int)Group.Screw
                    && (anchorFamilyID == (int)AnchorFamily.CAMISTransitBoltNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EscoFormanningScrewNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.ITWTapperNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EurotecFormanningScrewNTGRTKB)
                 && typeof(T) == typeof(LoadInsertFamilyTypesForCIPBSODMView))
            {
                // This view's group column is spelled AnchorGroupID, while most other views here
                // use AnchorGroupId. Each filter must use the property name as it appears on its
                // own entity.
                List<LoadInsertFamilyTypesForCIPBSODMView> query = (from x in _context.LoadInsertFamilyTypesForCIPBSODMView
                                                                    .AsNoTracking()
                                                                    .Where(x => x.AnchorFamilyID == anchorFamilyID
                                                                    && x.AnchorGroupID == anchorGroupId)
                                                                    select x).ToList();
                return query.Cast<T>().ToList();
            }
            return new List<T>();
        }
        #endregion
        #region Load Insert Family For SODM
        /// <summary>
        /// Loads the insert family types for SODM.
        /// </summary>
        /// <param name="anchorFamilyID">The anchor family identifier.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorTypeID">The anchor type identifier.</param>
        /// <param name="anchorDisplaySize">Display size of the anchor.</param>
        /// <param name="currentCulture">The current culture.</param>
        public List<T> LoadInsertFamilyTypesForSODM<T>(int anchorFamilyID,
            int anchorGroupId,
            int anchorTypeID,
            string anchorDisplaySize,
            Cultures currentCulture)
            where T : class
        {
            // Chooses between a mechanical view filtered by family and display size, and a
            // Screw-group cast-in-place view that also checks the group column. anchorDisplaySize
            // is compared by equality inside the database query. Neither branch sorts its rows,
            // and there is no exception handling.
            if (anchorGroupId == (int)Group.Mechanical && typeof(T) == typeof(LoadInsertFamilyTypesForSODMMechanicalView))
            {
                List<LoadInsertFamilyTypesForSODMMechanicalView> query = (from x in _context.
                                                                          LoadInsertFamilyTypesForSODMMechanicalView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID
                                                                         && x.AnchorDisplaySize == anchorDisplaySize)
                                                                          select x).ToList();
                return query.Cast<T>().ToList();
            }
            // Any Screw family, including the four bolt families, uses this view when T matches,
            // because this lookup has no separate bolt view.
            if (anchorGroupId == (int)Group.Screw
                 && typeof(T) == typeof(LoadInsertFamilyTypesForSODMCastInPlaceView))
            {
                List<LoadInsertFamilyTypesForSODMCastInPlaceView> query = (from x in _context.
                                                                           LoadInsertFamilyTypesForSODMCastInPlaceView
                                                                           .AsNoTracking()
                                                                           .Where(x => x.AnchorFamilyID == anchorFamilyID
                                                                           && x.AnchorGroupId == anchorGroupId
                                                                           && x.AnchorDisplaySize == anchorDisplaySize)
                                                                           select x).ToList();
                return query.Cast<T>().ToList();
            }
            return new List<T>();
        }
        #endregion
        #region Load Insert Material Types For Cast In Place And Screw Bolt
        /// <summary>
        /// Loads all insert material type for CIPB.
        /// </summary>
        /// <param name="insertFamilyId">The insert family identifier.</param>
        /// <param name="insertSize">Size of the insert.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorFamilyID">The anchor family identifier.</param>
        public List<T> LoadAllInsertMaterialTypeForCIPB<T>(int insertFamilyId,
            double insertSize,
            int anchorGroupId, int anchorFamilyID)
            where T : class
        {
            // Uses the same family split as LoadInsertFamilyTypesForCIPB: the four bolt families,
            // or the single AnchorFamily.AKAScrewAnchorAKATractionII family, each with its own
            // view. Both are narrowed by group, family, exact nominal diameter and insert family.
            // Unlike LoadAllInsertMaterialTypesForCBP, these rows are not sorted by MaterialYield
            // and errors are not caught.
            if (anchorGroupId == (int)Group.Screw
                    && (anchorFamilyID == (int)AnchorFamily.CAMISTransitBoltNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EscoFormanningScrewNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.ITWTapperNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EurotecFormanningScrewNTGRTKB)
                 && typeof(T) == typeof(LoadAllInsertMaterialTypeForCIPBCastInPlaceBoltView))
            {
                // The predicate is part of the view query, so filtering happens in the database
                // before ToList materializes the rows. For example, insertFamilyId 3 with
                // insertSize 16.0 returns only rows whose InsertFamilyId is 3 and whose
                // NominalDiameter is exactly 16.0.
                List<LoadAllInsertMaterialTypeForCIPBCastInPlaceBoltView> query = (from x in _context.LoadAllInsertMaterialTypeForCIPBCastInPlaceBoltView.AsNoTracking()
                                                                                          .Where(x => x.AnchorFamilyId == anchorFamilyID
                                                                                           && x.AnchorGroupId == anchorGroupId
                                                                                           && x.NominalDiameter == insertSize
                                                                                           && x.InsertFamilyId == insertFamilyId)
                                                                                   select x).ToList();
                return query.Cast<T>().ToList();
            }
            // For the Screw group, this is reached only when the bolt branch did not return,
            // meaning either a different family or a different T.
            if (anchorGroupId == (int)Group.Screw
                && anchorFamilyID == (int)AnchorFamily.AKAScrewAnchorAKATractionII
                && typeof(T) == typeof(LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyIdView))
            {
                List<LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyIdView> query = (from x in _context.LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyIdView.AsNoTracking()
                                                                                          .Where(x => x.AnchorFamilyId == anchorFamilyID
                                                                                           && x.AnchorGroupId == anchorGroupId
                                                                                           && x.NominalDiameter == insertSize
                                                                                           && x.InsertFamilyId == insertFamilyId)
                                                                                              select x).ToList();
                return query.Cast<T>().ToList();
            }
            return new List<T>();
        }
        #endregion
        #region GetAnchorMaterialsForSelectedAnchorSODM
        /// <summary>
        /// Gets the anchor materials for selected anchor sodm.
        /// </summary>
        /// <param name="anchorFamilyID">The anchor family identifier.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorTypeID">The anchor type identifier.</param>
        /// <param name="currentCulture">The current culture.</param>
        public List<T> GetAnchorMaterialsForSelectedAnchorSODM<T>(int anchorFamilyID,
            int anchorGroupId,
            int anchorTypeID,
            Cultures currentCulture)
            where T : class
        {
            // Matches on anchor type as well as family, across three branches: Mechanical, the
            // four Screw bolt families, and any Screw family. Because each branch requires its own
            // T, a bolt family asking for the general cast-in-place view is served by the third
            // branch. Failures are logged and turned into an empty list, the same way as in
            // LoadAllInsertMaterialTypesForCBP.
            try
            {
                if (anchorGroupId == (int)Group.Mechanical && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorSODMMechanicalView))
                {
                    // The Mechanical branch filters only on family and type, not on a group
                    // column, since the branch condition already fixed the group.
                    List<GetAnchorMaterialsForSelectedAnchorSODMMechanicalView> query = (from x in _context.GetAnchorMaterialsForSelectedAnchorSODMMechanicalView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.AnchorTypeID == anchorTypeID)
                                                                                         select x).ToList();
                    return query.Cast<T>().ToList();
                }
                if (anchorGroupId == (int)Group.Screw
                    && (anchorFamilyID == (int)AnchorFamily.CAMISTransitBoltNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EscoFormanningScrewNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.ITWTapperNTGRTKB
                    || anchorFamilyID == (int)AnchorFamily.EurotecFormanningScrewNTGRTKB)
                 && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceBoltView))
                {
                    // Reached only for the four bolt families when T is the bolt view type, and it
                    // narrows by group, family and type together.
                    List<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceBoltView> query = (from x in _context.GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceBoltView
                                                                                              .AsNoTracking()
                                                                                              .Where(x => x.AnchorGroupId == anchorGroupId
                                                                                               && x.AnchorFamilyID == anchorFamilyID
                                                                                               && x.AnchorTypeID == anchorTypeID)
                                                                                              select x).ToList();
                    return query.Cast<T>().ToList();
                }
                if (anchorGroupId == (int)Group.Screw
                    && typeof(T) == typeof(GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView))
                {
                    // Uses the same three filters as the bolt branch; the rows differ only in
                    // which view they come from.
                    List<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView> query = (from x in _context.GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView
                                                                                          .AsNoTracking()
                                                                                          .Where(x => x.AnchorGroupId == anchorGroupId
                                                                                           && x.AnchorFamilyID == anchorFamilyID
                                                                                           && x.AnchorTypeID == anchorTypeID)
                                                                                          select x).ToList();
                    return query.Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the group id and not rethrown, and execution
                // continues to the empty-list return.
                Logger.ErrorAsync($"Error while executing the GetAnchorMaterialsForSelectedAnchorSODM method {anchorGroupId.ToString()}", ex);
            }
            return new List<T>();
        }
        #endregion

        #region Load Insert Size Additional Properties For Cast In Place And Screw Bolt
        /// <summary>
        /// Loads the insert size additional properties for cast in place bolt.
        /// </summary>
        /// <param name="insertFamilyId1">The insert family identifier1.</param>
        /// <param name="anchorFamilyId">The anchor family identifier.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorTypeID">The anchor type identifier.</param>
        /// <param name="nominalDiameter">The nominal diameter.</param>
        /// <param name="insertFamilyId">The insert family identifier.</param>
        /// <param name="materialSteelOrganizationID">The material steel organization identifier.</param>
        /// <param name="materialSteelSpecificationID">The material steel specification identifier.</param>
        /// <param name="coatingID">The coating identifier.</param>
        /// <param name="materialSteelID">The material steel identifier.</param>
        public List<T> LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt<T>(int insertFamilyId1,
            int anchorFamilyId,
            int anchorGroupId,
            int anchorTypeID,
            double nominalDiameter,
            int insertFamilyId,
            int materialSteelOrganizationID,
            int materialSteelSpecificationID,
            int coatingID, int materialSteelID)
            where T : class
        {
            // Reads the additional properties for one fully specified insert. Family, group, exact
            // nominal diameter, coating, steel material, insert family, organization and
            // specification must all match. insertFamilyId is the value compared with the view's
            // InsertFamilyId column in both branches. The four bolt families and
            // AnchorFamily.AKAScrewAnchorAKATractionII each have their own view. Other inputs
            // return an empty list, and query errors propagate to the caller.
            if (anchorGroupId == (int)Group.Screw
                    && (anchorFamilyId == (int)AnchorFamily.CAMISTransitBoltNTGRTKB
                    || anchorFamilyId == (int)AnchorFamily.EscoFormanningScrewNTGRTKB
                    || anchorFamilyId == (int)AnchorFamily.ITWTapperNTGRTKB
                    || anchorFamilyId == (int)AnchorFamily.EurotecFormanningScrewNTGRTKB)
                 && typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltCIPBoltView))
            {
                // materialSteelOrganizationID is matched against the view's OrganizationID column,
                // and materialSteelSpecificationID against MaterialSteelSpecificationID. Any
                // change to what these parameters carry must keep these column pairings in step.
                List<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltCIPBoltView> query = (from x in
                                                                                               _context.LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltCIPBoltView
                                                                                               .AsNoTracking()
                                                                                               .Where(x => x.AnchorFamilyID == anchorFamilyId
                                                                                                && x.AnchorGroupId == anchorGroupId
                                                                                                && x.NominalDiameter == nominalDiameter
                                                                                                && x.CoatingID == coatingID
                                                                                                && x.MaterialSteelID == materialSteelID
                                                                                                && x.InsertFamilyId == insertFamilyId
                                                                                                && x.OrganizationID == materialSteelOrganizationID
                                                                                                && x.MaterialSteelSpecificationID == materialSteelSpecificationID)
                                                                                               select x).ToList();
                return query.Cast<T>().ToList();
            }
            if (anchorGroupId == (int)Group.Screw
                && anchorFamilyId == (int)AnchorFamily.AKAScrewAnchorAKATractionII
                && typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView))
            {
                // Uses the same filter as the bolt branch, except that the specification id is
                // compared with this view's SpecificationID column.
                List<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView> query = (from x in
                                                                                               _context.LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView
                                                                                               .AsNoTracking()
                                                                                               .Where(x => x.AnchorFamilyID == anchorFamilyId
                                                                                                && x.AnchorGroupId == anchorGroupId
                                                                                                && x.NominalDiameter == nominalDiameter
                                                                                                && x.CoatingID == coatingID
                                                                                                && x.MaterialSteelID == materialSteelID
                                                                                                && x.InsertFamilyId == insertFamilyId
                                                                                                && x.OrganizationID == materialSteelOrganizationID
                                                                                                && x.SpecificationID == materialSteelSpecificationID)
                                                                                               select x).ToList();
                return query.Cast<T>().ToList();
            }
            // Returned for any group, family or T combination that neither branch above covers.
            return new List<T>();
        }
        #endregion
    }
}
