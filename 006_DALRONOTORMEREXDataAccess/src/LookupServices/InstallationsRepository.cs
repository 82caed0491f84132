/*
 * Serves installation-related lookup lists (directions, base conditions and materials, drill bits,
 * edges, locations, spacing, hole conditions, temperatures and fixture attributes) from database
 * views, one query per method. Every method shares the single AppDbContext built in the
 * constructor, so results come from one context for the repository's lifetime. Several methods
 * choose their query by a design method number, a design preset or a fixture type ID, and some
 * return an empty list for values they do not handle. Only the material-type lookup catches
 * exceptions: it logs them and returns null. The other methods let query errors reach the caller.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public class InstallationsRepository : IInstallationsRepository
    {
        private readonly AppDbContext _context;
        /// <summary>
        /// Resolved from the service locator at construction; only GetMaterialBaseTypes writes to
        /// it.
        /// </summary>
        protected readonly IApplicationLogger Logger;
        public InstallationsRepository()
        {
            _context = new AppDbContext(CommonDBHelper.ConnString);
            Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        public List<InstallationDirectionView> GetDirections()
        {
            return _context.InstallationDirectionViews.AsNoTracking().ToList();
        }

        public List<BaseConditionView> GetBaseConditions()
        {
            return _context.BaseConditionViews.AsNoTracking().ToList();
        }

        public List<MaterialSlectionDto> GetMaterialBaseTypes(int selectedDesignMethod)
        {
            try
            {
                // Design methods 3 and 38 read the CENAS material view and every other value reads
                // the default view. Both branches project the same fields into
                // MaterialSlectionDto, so callers get one shape whichever source is used.
                if (selectedDesignMethod == 3 || selectedDesignMethod == 38)
                {
                    return _context.MaterialSelectionCENASViews.AsNoTracking().Select(m => new MaterialSlectionDto
                    {
                        Value = m.Value,
                        English = m.English,
                        French = m.French,
                        Spanish = m.Spanish,
                        German = m.German,
                        DisplayOrder = m.DisplayOrder,
                        StrengthMinimum = m.StrengthMinimum,
                        StrengthMaximum = m.StrengthMaximum,
                        ImageID = m.ImageID,
                    })
                    .ToList();
                }
                else
                {
                    return _context.MaterialSelectionViews.AsNoTracking().Select(m => new MaterialSlectionDto
                    {
                        Value = m.Value,
                        English = m.English,
                        French = m.French,
                        Spanish = m.Spanish,
                        German = m.German,
                        DisplayOrder = m.DisplayOrder,
                        StrengthMinimum = m.StrengthMinimum,
                        StrengthMaximum = m.StrengthMaximum,
                        ImageID = m.ImageID,
                    })
                   .ToList();
                }
            }
            catch (Exception ex)
            {
                // The message includes the design method number that was requested. After logging,
                // the method returns null instead of an empty list, so callers must check for null
                // separately from checking for no rows.
                Logger.ErrorAsync($"Error while executing GetMaterialBaseTypes method {selectedDesignMethod}", ex, null);
                return null;
            }
        }

        public List<BaseMaterialStateView> GetStates()
        {
            return _context.BaseMaterialStateViews.AsNoTracking().ToList();
        }

        public List<DrillBitTypeView> GetDrillBitTypesForPIR()
        {
            return _context.DrillBitTypeViews.AsNoTracking().ToList();
        }

        public List<DrillBitTypeCBPView> GetDrillBitTypesForCBP(DesignPresets designPreset)
        {
            // Starts as an empty list, so any preset other than the three handled below returns no
            // drill bits instead of null.
            var designDrillbits = new List<DrillBitTypeCBPView>();
            if (designPreset == DesignPresets.CbpConcreteSpread)
            {
                designDrillbits = _context.DrillBitTypeCBPViews.Where(x => x.IsEnabled && x.IsCBP).OrderBy(x => x.DisplayOrder).ToList();
            }
            else if (designPreset == DesignPresets.CbpPostInstalledRebarSpread)
            {
                // CbpPostInstalledRebarSpread and SoffitConnection use the same IsSoffit filter,
                // so both presets get the same drill bits; only CbpConcreteSpread uses IsCBP.
                designDrillbits = _context.DrillBitTypeCBPViews.Where(x => x.IsEnabled && x.IsSoffit).OrderBy(x => x.DisplayOrder).ToList();
            }
            else if (designPreset == DesignPresets.SoffitConnection)
            {
                designDrillbits = _context.DrillBitTypeCBPViews.Where(x => x.IsEnabled && x.IsSoffit).OrderBy(x => x.DisplayOrder).ToList();
            }
            return designDrillbits;
        }

        public List<EdgeView> GetEdges(int selectedDesignMethod)
        {
            return _context.EdgeViews.Where(x => x.SpecificationID == selectedDesignMethod).ToList();
        }

        public List<LocationView> GetLocations(DesignPresets designPreset)
        {
            // Only this preset yields rows, those flagged as deck, not slab, and enabled; every
            // other preset gets an empty list.
            if (designPreset == DesignPresets.CbpPostInstalledRebarSpread)
            {
                return _context.LocationViews.Where(x => x.IsDeck && !x.IsSlab && x.IsEnabled).ToList();
            }
            return new List<LocationView>();
        }

        public List<LocationFactorView> GetLocationFactors()
        {
            // Returns only rows whose ID is 1, ordered for display.
            return _context.LocationFactorViews.Where(x => x.ID == 1).OrderBy(x => x.DisplayOrder).ToList();
        }

        public List<SpacingTensionView> GetSpacingTension(int selectedDesignMethod)
        {
            return _context.SpacingTensionViews.Where(x => x.SpecificationId == selectedDesignMethod).ToList();
        }

        public List<HoleConditionView> GetHoleConditions(int selectedDesignMethod)
        {
            return _context.HoleConditionViews.Where(x => x.SpecificationID == selectedDesignMethod).ToList();
        }

        public List<TemperatureRangeView> GetTemperatureRanges()
        {
            // Disabled temperature ranges are left out.
            return _context.TemperatureRangeViews.Where(x => x.IsEnabled == true).ToList();
        }

        public List<GetMinMaxStrengthView> GetMinMaxStrength(int load_Condition, int anchorFamilyID)
        {
            return _context.GetMinMaxStrengthViews.Where(x => x.AnchorFamilyId == anchorFamilyID).ToList();
        }
        public List<AnchorToView> GetAnchorToItems()
        {
            return _context.AnchorToViews.AsNoTracking().ToList();
        }

        public List<StructureView> GetStructureBondTypes()
        {
            return _context.StructureView.AsNoTracking().ToList();
        }

        public List<UnitFormView> GetUnitFormTypes()
        {
            // Sorted by English unit name in descending order, not by a display-order column.
            return _context.UnitFormView.AsNoTracking().OrderByDescending(val => val.UnitNameEnglish).ToList();
        }

        public List<UnitSizeView> GetUnitSizeTypes()
        {
            return _context.UnitSizeView.AsNoTracking().ToList();
        }

        public List<StrengthView> GetStrengthTypes()
        {
            return _context.StrengthView.AsNoTracking().ToList();
        }

        public List<FixtureLocationView> GetFixtureLocationTypes()
        {
            return _context.FixtureLocationView.AsNoTracking().ToList();
        }

        public List<FixtureTypeView> GetFixtureTypes()
        {
            return _context.FixtureTypeView.AsNoTracking().ToList();
        }

        public List<FixtureSizeView> GetFixtureSizes()
        {
            return _context.FixtureSizeView.AsNoTracking().ToList();
        }

        public List<FixtureOrientationView> GetFixtureOrientationTypes()
        {
            return _context.FixtureOrientationView.AsNoTracking().ToList();
        }

        public List<FixtureMaterialView> GetFixtureMaterialTypes()
        {
            return _context.FixtureMaterialView.AsNoTracking().ToList();
        }

        public List<InstallationLayoutView> GetInstallationLayoutTypes(int FixtureTypeId)
        {
            // Fixture type 1 returns every layout untracked. Any other ID returns only layouts
            // with that FixtureTypeId; for example, 2 returns just the rows tagged 2, and an ID
            // with no rows gives an empty list.
            if (FixtureTypeId == 1)
            {
                return _context.InstallationLayoutView.AsNoTracking().ToList();
            }
            else
            {
                return _context.InstallationLayoutView.Where(item => item.FixtureTypeId == FixtureTypeId).ToList();
            }
        }
        public List<MoistureLevelView> GetMoistureLevelTypes()
        {
            return _context.MoistureLevelView.AsNoTracking().ToList();
        }
    }
}
