/*
 * Reads load-related lookup lists from the common database through one context built from
 * CommonDBHelper.ConnString, with one query per method. Several methods filter by a specification
 * or design method id and sort by DisplayOrder. The shape, surface, exposure, working life and
 * TTypes lists are read untracked with no filter or order. LoadCombinationset picks its filter
 * from the culture.
 */
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess.Repository
{
    public class LoadRepository : ILoadRepository
    {
        private readonly AppDbContext _context;

        public LoadRepository()
        {
            _context = new AppDbContext(CommonDBHelper.ConnString);
        }
        /// <summary>
        /// For any culture other than English, combinationSet is ignored and rows whose English
        /// column is "User Defined Loads" are returned. Only under English is combinationSet
        /// matched against the English column. For example, Cultures.French with "Custom" returns
        /// the User Defined Loads rows.
        /// </summary>
        public List<CombinationSetView> LoadCombinationset(Cultures currentCulture, string combinationSet)
        {
            string combinationSetEng = "User Defined Loads";
            if (currentCulture != Cultures.English)
            {
                return _context.CombinationSetViews.Where(c => c.English == combinationSetEng).ToList();
            }
            else
            {
                return _context.CombinationSetViews.Where(c => c.English == combinationSet).ToList();
            }
        }

        public List<EngLoadCombinationSetView> EngLoadCombinationset(string combinationSet)
        {
            int combinationSetEng = 494;
            // A row needs both Value equal to the fixed number above and a Chinese column equal to
            // combinationSet.
            return _context.EngLoadCombinationSetViews.Where(c => c.Value == combinationSetEng && c.Chinese == combinationSet).ToList();
        }

        public List<LoadCombinationView> GetLoadCombinations(int specificationID)
        {
            // Tracked query ordered by DisplayOrder; an unknown specificationID gives an empty
            // list.
            return _context.LoadCombinationViews.Where(x => x.SpecificationID == specificationID).OrderBy(x => x.DisplayOrder).ToList();
        }

        public List<SeismicConditionsVView> GetSeismicConditionsV(int selectedDesignMethod)
        {
            return _context.SeismicConditionsVViews.Where(x => x.SpecificationId == selectedDesignMethod).OrderBy(x => x.DisplayOrder).ToList();
        }

        public List<SeismicConditionsNView> GetSeismicConditionsN(int selectedDesignMethod)
        {
            return _context.SeismicConditionsNViews.Where(x => x.SpecificationId == selectedDesignMethod).OrderBy(x => x.DisplayOrder).ToList();
        }

        public List<DesignClass1View> GetDesignClass1()
        {
            return _context.DesignClass1Views.OrderBy(x => x.DisplayOrder).ToList();
        }

        public List<DesignClass2View> GetDesignClass2()
        {
            return _context.DesignClass2Views.OrderBy(x => x.DisplayOrder).ToList();
        }

        public List<LoadConditionView> GetLoadConditions(int designMethod)
        {
            return _context.LoadConditionViews.Where(x => x.SpecificationID == designMethod).OrderBy(x => x.DisplayOrder).ToList();
        }

        /// <summary>
        /// These full-table reads return rows the context does not track.
        /// </summary>
        public List<EquipmentShapeView> LoadEquipmentShapes()
        {
            return _context.EquipmentShapeViews.AsNoTracking().ToList();
        }

        public List<LoadSurfaceTypesView> LoadSurfaceTypes()
        {
            return _context.LoadSurfaceTypesViews.AsNoTracking().ToList();
        }

        public List<ExposureClassesView> LoadWindExposures()
        {
            return _context.ExposureClassesViews.AsNoTracking().ToList();
        }

        public List<GetWorkingLifeView> GetWorkingLife()
        {
            return _context.GetWorkingLifeViews.AsNoTracking().ToList();
        }

        public List<LoadTTypesView> LoadTTypes()
        {
            return _context.LoadTTypesViews.AsNoTracking().ToList();
        }
    }
}
