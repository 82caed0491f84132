// The masonry files name each masonry lookup under several type names. These aliases point every
// such name at the one enum of that lookup (010 Models/LookupTableColumns.cs, valued by the
// Lookups.db ids), so one mapping serves the construction, loads and 3D views alike.
global using CMUWallLookupTableColumns = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns;

global using FixtureTypesEnum = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using FixtureTypeEnum = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using EnumFixtureType = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using fixtureType = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using FixtureTypeOptions = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using FixturedElementTypes = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using StructureType = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using StructureSystemType = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;
global using MasonryType = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType;

global using FixtureLocationEnum = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation;
global using FixtureLocationsEnum = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation;
global using EnumFixtureLocation = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation;
global using fixtureLocation = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation;
global using FixtureLocations = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation;
global using FixtureLocationOptions = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation;
global using LocationType = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation;

global using MasonryUnitSizeEnum = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryUnitSize;
global using UnitSizes = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryUnitSize;
global using MasonryUnitFormEnum = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryUnitForm;

global using MasonryStructureEnum = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryStructure;
global using MasonryStructureOptions = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryStructure;
global using MasonryStructures = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryStructure;
global using ConstructionSeries = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryStructure;
global using BlockStructure = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryStructure;

global using InstallationLayout = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.InstallationLayout;

// Plate shapes (1 rectangular, 2 circular, 4 no plate) and the masonry design methods.
global using PlateShapeOptions = DALRONO.TORMEREX.BusinessLogic.PlateShapeEnumn;
global using AnchorPlateShape = DALRONO.TORMEREX.BusinessLogic.PlateShapeEnumn;
global using MethodTypes = DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod;

// Design unit codes (1 US customary, 2 metric): UnitTypeEnum is compared with the int unit directly.
global using UnitType = DALRONO.TORMEREX.BusinessLogic.UnitType;
global using UnitTypeEnum = DALRONO.TORMEREX.BusinessLogic.Units;
