/*
 * Looks up rows from database views used when choosing anchor sizes and insert families for
 * masonry, returning them as a list of the caller's requested row type. Each method queries a view
 * only when the anchor group id and the generic type agree, reading through the shared _context
 * without change tracking; otherwise it returns an empty list. Exceptions are logged through
 * Logger and also produce an empty list, so callers cannot tell a failed query from one with no
 * matches.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.LookupServices;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.SplitResults;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public partial class AnchorRepository : IAnchorRepository
    {
        /// <summary>
        /// The typeof(T) check matters because the query materializes view rows and Cast&lt;T&gt;
        /// converts them, which only succeeds when T is exactly that view type. For example, asking
        /// for the adhesive view with the mechanical group id matches neither branch and falls
        /// through to the empty list.
        /// </summary>
        public List<T> GetAnchorsizesForSelectedAnchorMasonry<T>(int anchorFamilyId, int anchorGroupId, int anchorTypeID, int materialID, int specificationID = 1, int baseMaterialID = 1) where T : class
        {
            try
            {
                if (anchorGroupId == (int)GroupName.Mechanical && typeof(T) == typeof(GetAnchorsizesForSelectedAnchorMasonryMechanicalView))
                {
                    // A materialID of 0 means any material: rows are filtered by family, type and
                    // base material only.
                    if (materialID == 0)
                    {
                        return _context.GetAnchorsizesForSelectedAnchorMasonryMechanicalView.AsNoTracking()
                                         .Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorTypeID == anchorTypeID && x.BaseMaterialID == baseMaterialID).ToList().Cast<T>().ToList();
                    }
                    else
                    {
                        return _context.GetAnchorsizesForSelectedAnchorMasonryMechanicalView.AsNoTracking()
                                .Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorTypeID == anchorTypeID && x.BaseMaterialID == baseMaterialID && x.MaterialID == materialID).ToList().Cast<T>().ToList();
                    }
                }
                else if (anchorGroupId == (int)GroupName.Adhesive && typeof(T) == typeof(GetAnchorsizesForSelectedAnchorMasonryAdhesiveView))
                {
                    // Adhesive rows are filtered by family and type only; materialID,
                    // specificationID and baseMaterialID do not narrow this query.
                    return _context.GetAnchorsizesForSelectedAnchorMasonryAdhesiveView.AsNoTracking()
                             .Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorTypeID == anchorTypeID).ToList().Cast<T>().ToList();
                }

            }
            catch (Exception ex)
            {
                // The log message records the family, group and type ids but not the material,
                // specification or base material ids.
                Logger.ErrorAsync("Error while executing the GetAnchorsizesForSelectedAnchorMasonry method. AnchorFamilyID: " + anchorFamilyId + ", AnchorGroupID: " + anchorGroupId + ", AnchorTypeID: " + anchorTypeID, ex);

            }
            // Reached when no branch matched the group and type pair, or after an exception was
            // logged.
            return new List<T>();
        }

        public List<T> LoadInsertFamilyTypesForMasonry<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, Cultures currentCulture) where T : class
        {
            try
            {
                // Only the adhesive group has a view here; any other group returns an empty list.
                if (anchorGroupId == (int)GroupName.Adhesive && typeof(T) == typeof(LoadInsertFamilyTypesForMasonryAdhesiveView))
                {
                    // Rows are selected by anchor family alone.
                    return _context.LoadInsertFamilyTypesForMasonryAdhesiveView.AsNoTracking()
                       .Where(x => x.AnchorFamilyID == anchorFamilyID).ToList().Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {

                Logger.ErrorAsync("Error while executing the LoadInsertFamilyTypesForMasonry method " + anchorGroupId, ex);
            }
            return new List<T>();
        }


        public List<T> LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors<T>(int insertFamilyId, int anchorFamilyId, int anchorGroupId, int anchorTypeID, double nominalDiameter,
                    int selectedHoleConditionId, int selectedDrillingMethodId, int insertFamilyID, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID, int unit, int holeLocationId, int designMethod) where T : class
        {
            try
            {
                // Rows must match family, group, hole condition, hole location, nominal diameter,
                // insert family, steel organization, specification and steel material together.
                // NominalDiameter is compared with exact double equality, so the value passed must
                // equal the stored value exactly.
                if (anchorGroupId == (int)GroupName.Adhesive && typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView))
                {
                    return _context.LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView.AsNoTracking()
                            .Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId
                            && x.HoleConditionID == selectedHoleConditionId && x.HoleLocationID == holeLocationId && x.NominalDiameter == nominalDiameter
                            && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID
                            && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                }
            }
            catch (Exception ex)
            {

                Logger.ErrorAsync("Error while executing the LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors method " + anchorGroupId, ex);
            }
            // Reached for any group other than adhesive, when T is not the adhesive properties
            // view, or after an exception was logged.
            return new List<T>();
        }
    }
}
