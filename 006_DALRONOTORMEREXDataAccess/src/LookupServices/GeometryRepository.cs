/*
 * Serves geometry lookup lists (standoff types, profile types, plate shapes, pattern types, plate
 * materials, profile members, base forms) by running one filtered or ordered query per method
 * against database views and returning the results as a list. All methods share a single
 * AppDbContext created in the constructor, so one repository instance reuses one context for every
 * call. Pattern-type selection also depends on the globally selected design preset, not only on
 * its arguments.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public class GeometryRepository : IGeometryRepository
    {
        /// <summary>
        /// Created once per repository from the shared connection string and used by every method;
        /// it is never replaced.
        /// </summary>
        private readonly AppDbContext _context;
        public GeometryRepository()
        {
            _context = new AppDbContext(CommonDBHelper.ConnString);
        }
        public List<StandOffTypeView> GetStandoffTypes()
        {
            return _context.StandOffTypeViews.OrderBy(s => s.DisplayOrder).ToList();
        }

        public List<ProfileTypeView> GetProfileTypes(int selectedDesignMethod)
        {
            // Keeps only active rows for the given specification and drops the families named C, L
            // and 2L, so a specification whose only families are those gives an empty list.
            return _context.ProfileTypeViews
                              .Where(p => p.IsActive && p.SpecificationID == selectedDesignMethod && p.ProfileFamilyName != "C" && p.ProfileFamilyName != "L" && p.ProfileFamilyName != "2L")
                              .OrderBy(p => p.DisplayOrder).ToList();
        }

        public List<PlateShapeView> GetPlateShapes()
        {
            return _context.PlateShapeViews.OrderBy(p => p.DisplayOrder).ToList();
        }
        public List<PatternTypeView> GetPatternTypes()
        {
            // Both branches keep rows with Value 20, so that pattern appears whichever preset is
            // active; only the IsBME filter differs.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Anchorpack)
            {
                return _context.PatternTypeViews.AsNoTracking().Where(p => p.IsBME == true || p.Value == 20).ToList();
            }
            else
            {
                return _context.PatternTypeViews.AsNoTracking().Where(p => p.IsBME == false || p.Value == 20).ToList();
            }
        }
        public List<PlateMaterialView> GetPlateMaterials(int specificationID, int designUnit)
        {
            // Both the specification and the design unit must match; a design unit with no rows
            // for that specification returns an empty list.
            return _context.PlateMaterialViews.AsNoTracking().Where(pm => pm.SpecificationID == specificationID && pm.DesignUnit == designUnit)
                                    .OrderBy(pm => pm.DisplayOrder).ToList();
        }

        public List<ProfileMemberView> GetProfileMembers(int profileFamilyID)
        {
            return _context.ProfileMemberViews.Where(p => p.ProfileFamilyID == profileFamilyID).OrderBy(p => p.DisplayOrder).ToList();
        }

        public List<MaterialBaseFormView> GetMaterialBaseForms()
        {
            return _context.MaterialBaseFormViews.Where(m => m.IsEnabled).ToList();
        }

        public List<GetPlateShapeForBMEView> GetPlateShapeForBME()
        {
            return _context.GetPlateShapeBMEViews.AsNoTracking().ToList();
        }
    }
}
