/*
 * Read-only lookups that fetch rows of additional anchor properties from database views on
 * _context, filtered by IDs and sizes the caller supplies. Each generic method first checks the
 * anchor group, and for adhesive anchors the design method. It then picks a view by comparing T
 * with the view entity types, preferring the unit-specific view when unit is 2. The query runs
 * without change tracking, is loaded into a list and is cast to T. Any gate or type mismatch
 * yields a new empty list, never null.
 */
using DALRONO.TORMEREX.DataAccess.Common;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public partial class AnchorRepository : IAnchorRepository
    {
        /// <summary>
        /// The type check is what picks the view. With unit 2 but T set to the plain view type, the
        /// first test fails and the second branch queries the plain view. The filter needs insert,
        /// chemical and hole-condition IDs all to match.
        /// </summary>
        public List<T> LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID<T>(int aciChemicalId, int insertId, int holeConditionId, int unit) where T : class
        {
            if (unit == 2 && typeof(T) == typeof(LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView))
            {
                // ToList runs the query before Cast<T>, so the cast happens in memory on loaded
                // entities. Because typeof(T) was just checked against this view's entity type,
                // every element casts cleanly.
                return _context.LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView.AsNoTracking().Where(x => x.InsertID == insertId && x.ACIChemicalID == aciChemicalId && x.HoleConditionID == holeConditionId).ToList().Cast<T>().ToList();
            }
            else if (typeof(T) == typeof(LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView))
            {
                return _context.LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView.AsNoTracking().Where(x => x.InsertID == insertId && x.ACIChemicalID == aciChemicalId && x.HoleConditionID == holeConditionId).ToList().Cast<T>().ToList();
            }
            else
            {
                // Any other T, including the unit view type when unit is not 2, returns an empty
                // list rather than throwing.
                return new List<T>();
            }
        }

        /// <summary>
        /// LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN
        /// </summary>
        public List<T> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<T>(int insertFamilyId, int anchorFamilyId, int anchorGroupId, int anchorTypeID, string nominalDiameter, int selectedHoleConditionId, int selectedDrillingMethodId, int insertFamilyID, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID, int unit, int designMethod) where T : class
        {
            // Only the adhesive anchor group reaches the queries. Every other group skips the
            // switch and falls through to the empty result at the end.
            if (anchorGroupId == (int)EnumAnchorGroup.AdhesiveAnchors)
            {
                switch (designMethod)
                {
                    // CEN and MCR share one branch. It filters by drilling method, and hole
                    // condition is not part of the filter.
                    case (int)EnumDesignMethod.CEN: case (int)EnumDesignMethod.MCR:
                        if (unit == 2 && typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView))
                        {
                            // The diameter is matched as a string against DisplayNominalDiameter,
                            // so it must equal the stored text exactly. For example, "12" does not
                            // match a row holding "12.0".
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.DrillingMethodID == selectedDrillingMethodId && x.DisplayNominalDiameter == nominalDiameter 
                           && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        else if (typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView))
                        {
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.DrillingMethodID == selectedDrillingMethodId && x.DisplayNominalDiameter == nominalDiameter 
                           && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        // Breaking here when T matches neither view leaves the switch and reaches
                        // the empty return below.
                        break;
                    // Other design methods use the DMN views. These filter by hole condition
                    // instead of drilling method and compare the numeric NominalDiameter,
                    // converted to text inside the query, with the string argument.
                    default:
                        if (unit == 2 && typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView))
                        {
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.HoleConditionID == selectedHoleConditionId && x.NominalDiameter.ToString() == nominalDiameter
                           && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        else if (typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView))
                        {
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.HoleConditionID == selectedHoleConditionId && x.NominalDiameter.ToString() == nominalDiameter
                           && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        // As in the CEN branch, an unmatched T exits the switch to the empty
                        // return.
                        break;
                }
                
            }
            // Reached when the group is not adhesive or T matched none of the four views for the
            // chosen design method.
            return new List<T>();
        }

        /// <summary>
        /// LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors
        /// </summary>
        public List<T> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<T>(int insertFamilyId, int anchorFamilyId, int anchorGroupId, int anchorTypeID, double nominalDiameter,int selectedHoleConditionId, int selectedDrillingMethodId, int insertFamilyID, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID, int unit, int designMethod) where T : class
        {
            // The gate and the view choice follow the string-diameter overload above, but
            // nominalDiameter is a double compared by exact equality.
            if (anchorGroupId == (int)EnumAnchorGroup.AdhesiveAnchors)
            {
                switch (designMethod)
                {
                    // In this overload CEN and MCR filter by hole condition and leave drilling
                    // method out.
                    case (int)EnumDesignMethod.CEN: case (int)EnumDesignMethod.MCR:
                        if (unit == 2 && typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView))
                        {
                            // Exact double equality means 12.0 matches a stored 12, but a computed
                            // value such as 12.000001 returns no rows.
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.HoleConditionID == selectedHoleConditionId && x.NominalDiameter == nominalDiameter && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        else if (typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView))
                        {
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.HoleConditionID == selectedHoleConditionId && x.NominalDiameter == nominalDiameter && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        break;
                    // Other design methods use the DMN views and filter by both hole condition and
                    // drilling method.
                    default:
                        if (unit == 2 && typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView))
                        {
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.HoleConditionID == selectedHoleConditionId && x.DrillingMethodID == selectedDrillingMethodId && x.NominalDiameter == nominalDiameter && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        else if (typeof(T) == typeof(LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView))
                        {
                            return _context.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupId == anchorGroupId && x.HoleConditionID == selectedHoleConditionId && x.DrillingMethodID == selectedDrillingMethodId && x.NominalDiameter == nominalDiameter && x.InsertFamilyID == insertFamilyId && x.OrganizationID == materialSteelOrganizationID && x.SpecificationID == materialSteelSpecificationID && (x.CoatingID == coatingID || true) && x.MaterialSteelID == materialSteelID).ToList().Cast<T>().ToList();
                        }
                        // An unmatched T leaves the switch and ends at the empty return.
                        break;
                }
            }
            // Returned for non-adhesive groups or when T matched no view.
            return new List<T>();
        }

        /// <summary>
        /// LoadAdditionalPropertiesForCastInPlaceAnchors
        /// </summary>
        public List<T> LoadAdditionalPropertiesForCastInPlaceAnchors<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int baseMaterialID, int unit) where T : class
        {
            // Besides the group check, four anchor family IDs are excluded here, so those families
            // always get an empty list from this method.
            if (anchorGroupId == (int)EnumAnchorGroup.CastInPlaceAnchors && anchorFamilyID != 20 && anchorFamilyID != 36 && anchorFamilyID != 37 && anchorFamilyID != 38)//CastInPlaceAnchors
            {
                // The unit view is used only when unit is 2 and T is that view's type. Otherwise
                // the plain view is tried.
                if (unit == 2 && typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView))
                {
                    // Rows must match family, group, base material, material and the display size
                    // string exactly.
                    return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.AnchorGroupID == anchorGroupId && x.BaseMaterialID == baseMaterialID
                    && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize).ToList().Cast<T>().ToList();
                }
                else if (typeof(T) == typeof(LoadAdditionalPropertiesForCastInPlaceAnchorsView))
                {
                    return _context.LoadAdditionalPropertiesForCastInPlaceAnchorsView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.AnchorGroupID == anchorGroupId && x.BaseMaterialID == baseMaterialID
                    && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize).ToList().Cast<T>().ToList();
                }
            }
            // Reached for other groups, the excluded families, or a T that matches neither view.
            return new List<T>();
        }

        /// <summary>
        /// LoadAdditionalPropertiesForMechanicalAnchorsSODM
        /// </summary>
        public List<T> LoadAdditionalPropertiesForMechanicalAnchorsSODM<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int anchorBrandID = 1) where T : class
        {
            // This is the only lookup here that catches exceptions. A failing query is logged and
            // turned into an empty list instead of reaching the caller.
            try
            {
                // The group is only a gate. The queries below do not filter on it and match only
                // family, material, display size and brand.
                if (anchorGroupId == (int)EnumAnchorGroup.MechanicalAnchors)
                {
                    if (unit == 2 && typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView))
                    {
                        // anchorBrandID defaults to 1, so callers that omit it match only rows
                        // whose AnchorBrandId is 1.
                        return _context.LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.AnchorBrandId == anchorBrandID).ToList().Cast<T>().ToList();
                    }
                    else if (typeof(T) == typeof(LoadAdditionalPropertiesForMechanicalAnchorsSODMView))
                    {
                        return _context.LoadAdditionalPropertiesForMechanicalAnchorsSODMView.AsNoTracking().Where(x => x.AnchorFamilyID == anchorFamilyID && x.MaterialID == materialID && x.AnchorDisplaySize == anchorDisplaySize && x.AnchorBrandId == anchorBrandID).ToList().Cast<T>().ToList();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The message appends the group ID to help tell calls apart, and the exception
                // itself goes to the logger.
                Logger.ErrorAsync("Error while executing the LoadAdditionalPropertiesForMechanicalAnchorsSODM method " + anchorGroupId, ex);
            }
            // An empty list here can mean no matching group or type, or a logged failure, so
            // callers cannot tell these cases apart from the result.
            return new List<T>();
        }
    }
}
