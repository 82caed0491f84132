/*
 * Runs filtered, read-only lookups against database views exposed by `_context` and returns the
 * matching rows as a `List<T>`. Each generic method picks one view by checking numeric group and
 * family ids, or global design settings, and then comparing `typeof(T)` with that view's row type,
 * so the caller must ask for the view type that fits those inputs. When no branch matches, the
 * result is a new empty list. Three of the methods catch and log query exceptions and return an
 * empty list, while the CIPB and CBP lookups let exceptions reach the caller.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public partial class AnchorRepository : IAnchorRepository
    {
        /// <summary>
        /// A row matches when its BasematerialID equals either baseMaterialID or designType, and
        /// its drilling method and specification also match; for example, with baseMaterialID 5 and
        /// designType 2, rows with BasematerialID 2 or 5 qualify.
        /// </summary>
        public List<T> GetAnchorTreeDataForRectangularSlabAndTopOfDeck<T>(int selectedMethod, int specificationID, int designType, int baseMaterialID, bool isForTODM = false) where T : class
        {
            try
            {
                // The global design type name picks between the AOE view family and the BME view
                // family, and any name other than this exact string goes to the BME branch.
                if (Globals.Default.CurrentDesignTypeName == "Anchorage of Equipment")
                {
                    // Method values 3 and 38 allow the DM variant of the view; if T is the plain
                    // AOE view instead, control falls through to the next check, so the plain view
                    // is still served for these method values.
                    if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                    {
                        if (typeof(T) == typeof(GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView))
                        {
                            // ToList runs the query before Cast<T>, so the cast works on loaded
                            // rows, and AsNoTracking keeps the context from tracking them.
                            return _context.GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView.AsNoTracking().Where(x => (x.BasematerialID == baseMaterialID || x.BasematerialID == designType) && x.DrillingMethodID == selectedMethod && x.SpecificationID == specificationID).ToList().Cast<T>().ToList();
                        }
                    }
                    if (typeof(T) == typeof(GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView))
                    {
                        return _context.GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView.AsNoTracking().Where(x => (x.BasematerialID == baseMaterialID || x.BasematerialID == designType) && x.DrillingMethodID == selectedMethod && x.SpecificationID == specificationID).ToList()
                                                    .Cast<T>().ToList();
                    }
                }
                else
                {
                    // Mirrors the AOE branch: method 3 or 38 with the BME DM row type queries the
                    // DM view, and otherwise the plain BME view is checked next.
                    if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                    {
                        if (typeof(T) == typeof(GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView))
                        {
                            return _context.GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView.AsNoTracking().Where(x => (x.BasematerialID == baseMaterialID || x.BasematerialID == designType) && x.DrillingMethodID == selectedMethod && x.SpecificationID == specificationID).ToList().Cast<T>().ToList();
                        }
                    }
                    if (typeof(T) == typeof(GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView))
                    {
                        return _context.GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView.AsNoTracking().Where(x => (x.BasematerialID == baseMaterialID || x.BasematerialID == designType) && x.DrillingMethodID == selectedMethod && x.SpecificationID == specificationID).ToList().Cast<T>().ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets the same empty list it
                // would get for a lookup that found nothing.
                Logger.ErrorAsync("Error while executing the GetAnchorTreeDataForRectangularSlabAndTopOfDeck method ", ex, null);
            }
            // Reached when T matches no view for the current global settings, or after a logged
            // failure.
            return new List<T>();
        }

        /// <summary>
        /// Group 1 reads the mechanical view by family and display size, and group 3 reads a
        /// cast-in-place view; any other group id returns an empty list.
        /// </summary>
        public List<T> LoadAllInsertSizesForSODM<T>(int insertFamilyId, int anchorFamilyId, int anchorGroupId, int anchorTypeID, string anchorDisplaySize) where T : class
        {
            try
            {

                if (anchorGroupId == 1)
                {
                    if (typeof(T) == typeof(LoadAllInsertSizesForSODMMechanicalView))
                    {
                        return _context.LoadAllInsertSizesForSODMMechanicalView.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorDisplaySize == anchorDisplaySize).ToList()
                                                .Cast<T>().ToList();
                    }
                }

                else if (anchorGroupId == 3)
                {

                    // Family 14 may use the family-specific cast-in-place view, but only when T is
                    // that view's type; a request for the general cast-in-place type falls through
                    // and is served for family 14 too.
                    if (anchorFamilyId == 14)
                    {
                        if (typeof(T) == typeof(LoadAllInsertSizesForSODMCastInPlaceFamilyIdView))
                        {
                            return _context.LoadAllInsertSizesForSODMCastInPlaceFamilyId.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.AnchorDisplaySize == anchorDisplaySize).ToList()
                                            .Cast<T>().ToList();
                        }
                    }

                    if (typeof(T) == typeof(LoadAllInsertSizesForSODMCastInPlaceView))
                    {
                        return _context.LoadAllInsertSizesForSODMCastInPlace.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.AnchorDisplaySize == anchorDisplaySize).ToList()
                                        .Cast<T>().ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                // The group id is appended to the log message, which shows which branch was taken
                // when the query failed.
                Logger.ErrorAsync("Error while executing the LoadAllInsertSizesForSODM method " + anchorGroupId, ex, null);
            }
            return new List<T>();
        }


        /// <summary>
        /// This method has no try/catch, so a failing query throws to the caller instead of
        /// returning an empty list.
        /// </summary>
        public List<T> LoadAllInsertInsertSizesForCIPB<T>(int insertFamilyId, int anchorFamilyID, int anchorGroupId) where T : class
        {
            if (anchorGroupId == 3)
            {
                // Families 20, 36, 37 and 38 use the bolt view, filtered by family, group and
                // insert family.
                if (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38)
                {
                    if (typeof(T) == typeof(LoadAllInsertInsertSizesForCIPBCastInPlaceBoltView))
                    {
                        return _context.LoadAllInsertInsertSizesForCIPBCastInPlaceBoltView.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyID && x.AnchorGroupId == anchorGroupId && x.InsertFamilyId == insertFamilyId).ToList()
                                        .Cast<T>().ToList();
                    }
                }
            }

            // Family 72 in group 3 uses a separate view; for example, group 3 with family 72 and
            // the bolt view type matches neither branch and returns an empty list.
            if (anchorGroupId == 3 && anchorFamilyID == 72)
            {
                if (typeof(T) == typeof(LoadAllInsertInsertSizesForCIPBCastInPlaceAnchorFamilyIdView))
                {
                    return _context.LoadAllInsertInsertSizesForCIPBCastInPlaceAnchorFamilyIdView.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyID && x.AnchorGroupId == anchorGroupId && x.InsertFamilyId == insertFamilyId).ToList()
                                    .Cast<T>().ToList();

                }
            }
            return new List<T>();
        }

        /// <summary>
        /// Rows must match the nominal diameter exactly through double equality against insertSize,
        /// together with the family and insert family ids.
        /// </summary>
        public List<T> LoadAllInsertMaterialTypesForSODM<T>(int insertFamilyId, int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, double insertSize, Cultures currentCulture) where T : class
        {
            try
            {
                if (anchorGroupId == 1)
                {
                    if (typeof(T) == typeof(LoadAllInsertMaterialTypesForSODMMechanicalView))
                    {
                        return _context.LoadAllInsertMaterialTypesForSODMMechanicalView.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyID && x.AnchorDisplaySize == anchorDisplaySize && x.NominalDiameter == insertSize && x.InsertFamilyId == insertFamilyId).ToList()
                                        .Cast<T>().ToList();
                    }
                }
                else if (anchorGroupId == 2)
                {
                    // The adhesive branch filters only on family, diameter and insert family, so
                    // unlike the other two groups, display size plays no part here.
                    if (typeof(T) == typeof(LoadAllInsertMaterialTypesForSODMAdhesiveView))
                    {
                        return _context.LoadAllInsertMaterialTypesForSODMAdhesiveView.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyID && x.NominalDiameter == insertSize && x.InsertFamilyId == insertFamilyId).ToList()
                                    .Cast<T>().ToList();
                    }
                }
                else if (anchorGroupId == 3)
                {
                    if (typeof(T) == typeof(LoadAllInsertMaterialTypesForSODMCastInPlaceView))
                    {
                        // The AnchorGroupId condition is always compared with 3 in this branch,
                        // because this branch only runs for group 3.
                        return _context.LoadAllInsertMaterialTypesForSODMCastInPlaceView.AsNoTracking().Where(x => x.AnchorFamilyId == anchorFamilyID && x.AnchorGroupId == anchorGroupId && x.AnchorDisplaySize == anchorDisplaySize && x.NominalDiameter == insertSize && x.InsertFamilyId == insertFamilyId).ToList()
                                    .Cast<T>().ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while executing the LoadAllInsertMaterialTypesForSODM method " + anchorGroupId, ex, null);
            }
            return new List<T>();
        }

        /// <summary>
        /// Without a try/catch, query errors propagate to the caller; group 1 filters on family and
        /// display size, group 2 on family alone, and group 3 on family, group and display size.
        /// </summary>
        public List<T> LoadInsertFamilyTypesForCBP<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, Cultures currentCulture) where T : class
        {
            if (anchorGroupId == 1)
            {
                if (typeof(T) == typeof(LoadInsertFamilyTypesForCBPMechanicalView))
                {
                    return _context.LoadInsertFamilyTypesForCBPMechanicalView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.AnchorDisplaySize == anchorDisplaySize).ToList()
                                                .Cast<T>().ToList();
                }
            }
            else if (anchorGroupId == 2)
            {
                if (typeof(T) == typeof(LoadInsertFamilyTypesForCBPAdhesiveView))
                {
                    return _context.LoadInsertFamilyTypesForCBPAdhesiveView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID).ToList()
                                .Cast<T>().ToList();
                }
            }
            else if (anchorGroupId == 3)
            {
                if (typeof(T) == typeof(LoadInsertFamilyTypesForCBPCastInPlaceView))
                {
                    return _context.LoadInsertFamilyTypesForCBPCastInPlaceView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.AnchorGroupId == anchorGroupId && x.AnchorDisplaySize == anchorDisplaySize).ToList()
                                                .Cast<T>().ToList();
                }
            }
            // Returned for group ids other than 1, 2 or 3, or when T does not match the view type
            // for the group.
            return new List<T>();
        }

    }
}
