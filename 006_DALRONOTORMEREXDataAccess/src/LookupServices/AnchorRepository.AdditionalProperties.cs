/*
 * Fetches rows of extra anchor properties from database views through the shared `_context`, as a
 * partial part of AnchorRepository. Each generic method picks one view by comparing `T` with that
 * view's row type and by the given anchor group, family and `unit` values. It filters that view on
 * the arguments and returns the rows as `List<T>`. A call whose `T`, group or family matches no
 * branch gets an empty list rather than null or an exception. Queries use AsNoTracking, so the
 * context does not track the returned rows, and ToList runs the query before Cast converts the
 * rows in memory.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public partial class AnchorRepository : IAnchorRepository
    {
        /// <summary>
        /// Only anchor group 1 is served, and `T` must be one of the two mechanical anchor view
        /// types. With `unit` 2 and `T` as the unit view, the unit view is read; with `unit` 2 but
        /// `T` as the plain view, the first test fails and the plain view is read instead.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForMechanicalAnchors<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int anchorBrandID = 1, int designType = 2, int baseMaterialID = 1, string materialGrade = "", Cultures currentCulture = Cultures.English) where T : class
        {
            // A zero base material ID is replaced with 1 before filtering, so 0 and 1 give the
            // same rows.
            if ((baseMaterialID == 0)) baseMaterialID = 1;
            // Any group other than 1 falls through to the empty list at the end.
            switch ((anchorGroupId))
            {
                case 1:
                    if ((unit == 2) && (typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsUnitView)))
                    {
                        // The grade filter applies only for a non-blank `materialGrade` and
                        // compares it with MaterialGradeEnglish whatever `currentCulture` is
                        // passed; the default "" skips it.
                        if (!string.IsNullOrWhiteSpace(materialGrade))
                            return _context.LoadAdditionalPropertiesForMechanicalAnchorsUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.BaseMaterialID == baseMaterialID && materialGrade == x.MaterialGradeEnglish).ToList().Cast<T>().ToList();
                        else
                            return _context.LoadAdditionalPropertiesForMechanicalAnchorsUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.BaseMaterialID == baseMaterialID).ToList().Cast<T>().ToList();
                    }
                    else if ((typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsView)))
                    {
                        if (!string.IsNullOrWhiteSpace(materialGrade))
                            return _context.LoadAdditionalPropertiesForMechanicalAnchorsView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.BaseMaterialID == baseMaterialID && materialGrade == x.MaterialGradeEnglish).ToList().Cast<T>().ToList();
                        else
                            return _context.LoadAdditionalPropertiesForMechanicalAnchorsView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.BaseMaterialID == baseMaterialID).ToList().Cast<T>().ToList();
                    }
                    // Reached when `T` is neither view type, which gives the empty list below.
                    break;
            }
            // Callers get an empty list, not null, for every case with no matching view.
            return new List<T>();
        }

        /// <summary>
        /// Works like the mechanical loader above but reads only the masonry view and has no unit
        /// view branch.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForMechanicalAnchorsMasonry<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int baseMaterialID = 1, string materialGrade = "") where T : class
        {

            // A zero base material ID becomes 6 here, not 1 as in the non-masonry loader.
            if ((baseMaterialID == 0)) baseMaterialID = 6;
            switch ((anchorGroupId))
            {
                case 1:
                    // For a `T` other than the masonry view type, control reaches the break and
                    // the method returns an empty list.
                    if (typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsMasonryView))
                    {
                        if (!string.IsNullOrWhiteSpace(materialGrade))
                            return _context.LoadAdditionalPropertiesForMechanicalAnchorsMasonryView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.BaseMaterialID == baseMaterialID && materialGrade == x.MaterialGradeEnglish).ToList().Cast<T>().ToList();
                        else
                            return _context.LoadAdditionalPropertiesForMechanicalAnchorsMasonryView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.BaseMaterialID == baseMaterialID).ToList().Cast<T>().ToList();
                    }
                    break;
            }
            return new List<T>();
        }

        /// <summary>
        /// Filters only on the embedment ID; the brand argument is not part of either query.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID<T>(int aCIMechanicalEmbedmentID, int anchorBrandID, int unit) where T : class
        {
            // With `unit` 2 and the unit view type, the unit view is read; a `T` that is the plain
            // view type reads the plain view for any `unit`.
            if ((unit == 2) && (typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView)))
            {
                return _context.LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView.AsNoTracking().Where(x => x.ACIMechanicalEmbedmentID == aCIMechanicalEmbedmentID).ToList().Cast<T>().ToList();
            }
            else if ((typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView)))
            {
                return _context.LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView.AsNoTracking().Where(x => x.ACIMechanicalEmbedmentID == aCIMechanicalEmbedmentID).ToList().Cast<T>().ToList();
            }
            return new List<T>();
        }

        /// <summary>
        /// Group 3 requests are split by anchor family into the CIP view and the general
        /// cast-in-place views, which use different filter columns.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID, double embedement, int baseMaterialId, int unit) where T : class
        {
            // Families 20, 36, 37, 38 and 72 in group 3 read the CIP view, matched on family,
            // brand, nominal diameter, anchor type and material but not base material.
            if ((anchorGroupId == 3) && (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38 || anchorFamilyID == 72) && (typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView)))
            {
                return _context.LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.AnchorBrandId == anchorBrandID && x.DisplayNominalDiameter == anchorDisplaySize && x.AnchorTypeID == anchorTypeID && x.MaterialID == materialID).ToList().Cast<T>().ToList();
            }

            // All other group 3 families use the general views, filtered on group, base material,
            // family, nominal diameter and material. For example, family 36 with `T` as the
            // general view fails the first test on type and this one on family, so it returns an
            // empty list.
            if ((anchorFamilyID != 20 && anchorFamilyID != 36 && anchorFamilyID != 37 && anchorFamilyID != 38 && anchorFamilyID != 72) && (anchorGroupId == 3))
            {
                if (unit == 2 && typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView))
                {
                    return _context.LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView.AsNoTracking().Where(x => x.AnchorGroupID == anchorGroupId && x.BaseMaterialID == baseMaterialId && x.AnchorFamilyID == anchorFamilyID && x.DisplayNominalDiameter == anchorDisplaySize && x.MaterialID == materialID).ToList().Cast<T>().ToList();
                }
                else if (typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView))
                {
                    return _context.LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView.AsNoTracking().Where(x => x.AnchorGroupID == anchorGroupId && x.BaseMaterialID == baseMaterialId && x.AnchorFamilyID == anchorFamilyID && x.DisplayNominalDiameter == anchorDisplaySize && x.MaterialID == materialID).ToList().Cast<T>().ToList();
                }
            }

            // Groups other than 3, or a `T` that fits neither branch, end here with an empty list.
            return new List<T>();
        }

        /// <summary>
        /// Serves only group 1 and has no unit view branch, so `unit` does not change the result.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID, double embedement, double diameter, int baseMaterialID, int unit) where T : class
        {
            if ((anchorGroupId == 1) && (typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView)))
            {
                // The size string matches a row if it equals either AnchorDisplaySize or
                // DisplayNominalDiameter, so both size spellings find the same record.
                return _context.LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView.AsNoTracking().Where(x => x.BaseMaterialID == baseMaterialID && x.AnchorFamilyID == anchorFamilyID && (x.AnchorDisplaySize == anchorDisplaySize || x.DisplayNominalDiameter == anchorDisplaySize) && x.MaterialID == materialID).ToList().Cast<T>().ToList();
            }
            return new List<T>();
        }

        /// <summary>
        /// Rows come back sorted by MaterialGrade, and an optional hole location narrows them
        /// further.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForCastInPlaceAnchorsSODM<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int holeLocationId = 0) where T : class
        {
            // Group 3 passes except families 20, 36, 37 and 38; family 72 is not in this list.
            if ((anchorGroupId == 3 && anchorFamilyID != 20 && anchorFamilyID != 36 && anchorFamilyID != 37 && anchorFamilyID != 38))
            {
                // The copy keeps the value of `holeLocationId`, so the lambda compares against
                // that number.
                int holeLocationIdnew = 0;
                if (holeLocationId != 0) holeLocationIdnew = holeLocationId;
                if (unit == 2 && typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView))
                {
                    // A nonzero hole location adds a HoleLocationID match; with the default 0,
                    // rows for every hole location are returned.
                    if (holeLocationId != 0)
                        return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView.AsNoTracking().Where(x => x.AnchorGroupID == anchorGroupId && x.AnchorFamilyID == anchorFamilyID && x.AnchorDisplaySize == anchorDisplaySize && x.HoleLocationID == holeLocationIdnew && x.MaterialID == materialID).OrderBy(x => x.MaterialGrade).ToList().Cast<T>().ToList();
                    else
                        return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView.AsNoTracking().Where(x => x.AnchorGroupID == anchorGroupId && x.AnchorFamilyID == anchorFamilyID && x.AnchorDisplaySize == anchorDisplaySize && x.MaterialID == materialID).OrderBy(x => x.MaterialGrade).ToList().Cast<T>().ToList();
                }
                else if (typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceAnchorsSODMView))
                {
                    if (holeLocationId != 0)
                        return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMView.AsNoTracking().Where(x => x.AnchorGroupID == anchorGroupId && x.AnchorFamilyID == anchorFamilyID && x.AnchorDisplaySize == anchorDisplaySize && x.HoleLocationID == holeLocationIdnew && x.MaterialID == materialID).OrderBy(x => x.MaterialGrade).ToList().Cast<T>().ToList();
                    else
                        return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsSODMView.AsNoTracking().Where(x => x.AnchorGroupID == anchorGroupId && x.AnchorFamilyID == anchorFamilyID && x.AnchorDisplaySize == anchorDisplaySize && x.MaterialID == materialID).OrderBy(x => x.MaterialGrade).ToList().Cast<T>().ToList();
                }
            }
            // Other groups, the four listed families and unmatched `T` types all return an empty
            // list.
            return new List<T>();
        }
    }
}
