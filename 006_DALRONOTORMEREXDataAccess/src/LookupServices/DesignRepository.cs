/*
 * Returns the design lookup lists (types, units, methods and presets) by reading four views in
 * full through one AppDbContext that each repository instance builds from
 * CommonDBHelper.ConnString.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public class DesignRepository : IDesignRepository
    {
        private readonly AppDbContext _context;
        public DesignRepository()
        {
            _context = new AppDbContext(CommonDBHelper.ConnString);
        }


        /// <summary>
        /// AsNoTracking makes the context skip change tracking, so the returned rows are read-only
        /// snapshots and edits to them are not picked up by this context.
        /// </summary>
        public List<DesignTypeView> LoadDesignTypes()
        {
            return _context.DesignTypeViews.AsNoTracking().ToList();
        }

        public List<DesignUnitsView> LoadDesignUnits()
        {
            return _context.DesignUnitsViews.AsNoTracking().ToList();
        }

        public List<DesignMethodView> LoadDesignMethods()
        {
            return _context.DesignMethodViews.AsNoTracking().ToList();
        }

        public List<DesignPresetView> LoadDesignPresets()
        {
            return _context.DesignPresetViews.AsNoTracking().ToList();
        }
    }
}
