/*
 * Gives Entity Framework 6 access to a SQLite database through one DbContext subclass whose many
 * DbSet properties each register one entity type. A caller passes a connection string, and the
 * constructor turns it into a new SQLiteConnection that the context owns and disposes along with
 * itself. When the context is constructed, EF assigns each public settable DbSet property. On
 * first use EF builds a single model from all their entity types and caches it for later instances
 * of this class in the process. No fluent mapping is added, so every table, key and column mapping
 * comes from EF conventions and any attributes on the entity classes.
 */
using System.Data.Common;
using global::DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.DBEntities;

namespace DALRONO.TORMEREX.DataAccess.Model
{
    using global::System.Data.Entity;
    using System.Data.SQLite;

    /// <summary>
    /// EF6 reads this attribute to choose the DbConfiguration-derived type that supplies provider
    /// services for this context, before any model or connection work. EF6 allows one
    /// DbConfiguration per application domain, so EF raises an error if another context in the same
    /// process names a different configuration type. A DbContext instance is not thread-safe, so
    /// each thread or unit of work needs its own instance.
    /// </summary>
    [DbConfigurationType(typeof(SQLiteConfiguration))]
    public class AppDbContext : DbContext
    {

        /// <summary>
        /// Passes the base constructor a SQLiteConnection built from the caller's string, not yet
        /// opened, with contextOwnsConnection set to true. Disposing the context therefore disposes
        /// that connection too. Each call creates a fresh connection, so instances never share one.
        /// EF opens the connection when a query or SaveChanges needs it and closes it afterwards.
        /// If code opens it explicitly through Database.Connection, it stays open until closed or
        /// until the context is disposed. The string is not validated here.
        /// </summary>
        public AppDbContext(string connectionString)
       : base(new SQLiteConnection(connectionString), true)
        { }
        /// <summary>
        /// EF6 fills this and every other DbSet property during construction, so callers can use
        /// them without null checks. In EF6 Code First, the table a type maps to follows the entity
        /// type name, pluralized by convention unless a Table attribute says otherwise. It does not
        /// follow the property name, so renaming a property breaks callers but leaves the mapping
        /// unchanged.
        /// </summary>
        public DbSet<DesignTypeView> DesignTypeViews { get; set; }
        public DbSet<DesignUnitsView> DesignUnitsViews { get; set; }
        /// <summary>
        /// Every type registered here, including those shaped like query results, needs a key EF
        /// can find. That is either a property named Id or the type name plus Id by convention, or
        /// a Key attribute. If any single type lacks one, building the model fails on the first use
        /// of the context, and then every set fails, not only the one without a key.
        /// </summary>
        public DbSet<DesignMethodView> DesignMethodViews { get; set; }
        public DbSet<DesignPresetView> DesignPresetViews { get; set; }
        public DbSet<InstallationDirectionView> InstallationDirectionViews { get; set; }
        public DbSet<BaseConditionView> BaseConditionViews { get; set; }
        public DbSet<MaterialSelectionView> MaterialSelectionViews { get; set; }
        public DbSet<MaterialSelectionCENASView> MaterialSelectionCENASViews { get; set; }
        public DbSet<BaseMaterialStateView> BaseMaterialStateViews { get; set; }
        public DbSet<DrillBitTypeView> DrillBitTypeViews { get; set; }
        public DbSet<DrillBitTypeCBPView> DrillBitTypeCBPViews { get; set; }
        /// <summary>
        /// Enumerating a query on a set sends SQL to the database each time. Results are not cached
        /// between queries, so enumerating the same IQueryable twice runs it twice. Find and the
        /// Local collection look first at entities this context already tracks, and only Find falls
        /// back to the database when nothing tracked matches.
        /// </summary>
        public DbSet<LocationView> LocationViews { get; set; }
        public DbSet<LocationFactorView> LocationFactorViews { get; set; }
        public DbSet<EdgeView> EdgeViews { get; set; }
        public DbSet<SpacingTensionView> SpacingTensionViews { get; set; }
        public DbSet<HoleConditionView> HoleConditionViews { get; set; }
        public DbSet<TemperatureRangeView> TemperatureRangeViews { get; set; }
        public DbSet<StandOffTypeView> StandOffTypeViews { get; set; }
        public DbSet<ProfileTypeView> ProfileTypeViews { get; set; }
        public DbSet<PlateShapeView> PlateShapeViews { get; set; }
        public DbSet<PatternTypeView> PatternTypeViews { get; set; }
        public DbSet<PlateMaterialView> PlateMaterialViews { get; set; }
        /// <summary>
        /// LINQ over a set is translated to SQL, so calls EF6 cannot translate, such as most custom
        /// methods inside a Where, throw NotSupportedException when the query runs rather than when
        /// it is written. Filtering with such methods works only after ToList or AsEnumerable has
        /// pulled the rows into memory.
        /// </summary>
        public DbSet<ProfileMemberView> ProfileMemberViews { get; set; }
        public DbSet<MaterialBaseFormView> MaterialBaseFormViews { get; set; }
        public DbSet<CombinationSetView> CombinationSetViews { get; set; }
        public DbSet<EngLoadCombinationSetView> EngLoadCombinationSetViews { get; set; }
        public DbSet<LoadCombinationView> LoadCombinationViews { get; set; }
        public DbSet<SeismicConditionsVView> SeismicConditionsVViews { get; set; }
        public DbSet<SeismicConditionsNView> SeismicConditionsNViews { get; set; }
        public DbSet<DesignClass1View> DesignClass1Views { get; set; }
        public DbSet<DesignClass2View> DesignClass2Views { get; set; }
        public DbSet<LoadConditionView> LoadConditionViews { get; set; }
        public DbSet<AnchorTreeDataView> AnchorTreeDataViews { get; set; }
        /// <summary>
        /// This property name is singular while its neighbours end in Views, so callers must use
        /// the name exactly as declared.
        /// </summary>
        public DbSet<AnchorTreeDataMasonryView> AnchorTreeDataMasonryView { get; set; }
        public DbSet<AnchorTreeDataCENView> AnchorTreeDataCENViews { get; set; }
        /// <summary>
        /// The property name differs from its entity type's name, so searching for the type name
        /// alone will not show how callers reach it. Several sets below, such as the
        /// GetGet-prefixed ones and the Approval set named AnchorApprovals, differ in the same way.
        /// </summary>
        public DbSet<InsertSizeAnchorFamilyView> LoadInsertSizeAnchorFamilyViews { get; set; }
        public DbSet<GetACIMechanicalAnchorOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorOnACIMechanicalEmbedmentIDs { get; set; }
        public DbSet<GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentIDViews { get; set; }
        public DbSet<GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentIDViews { get; set; }
        public DbSet<GetACIChemicalAnchorOnACIChemicalIdInsertIdView> GetACIChemicalAnchorOnACIChemicalIdInsertIdViews { get; set; }
        public DbSet<GetACIChemicalAnchorMaterialOnACIChemicalIdInsertIdView> GetACIChemicalAnchorMaterialOnACIChemicalIdInsertIdViews { get; set; }
        public DbSet<GetACIChemicalAnchorSizeOnACIChemicalIdInsertIdView> GetACIChemicalAnchorSizeOnACIChemicalIdInsertIdViews { get; set; }
        public DbSet<GetDesignAnalyticsDataView> GetDesignAnalyticsDataViews { get; set; }
        public DbSet<LocalizedLabelView> GetLocalizedLabelViews { get; set; }
        public DbSet<LocalizedErrorMessageView> GetLocalizedErrorMessageViews { get; set; }
        public DbSet<GetLatestNewsImagesView> GetLatestNewsImagesViews { get; set; }
        public DbSet<GetAnchorsForPIRAnchorSelectorMechancialView> GetAnchorsForPIRAnchorSelectorMechancialViews { get; set; }
        public DbSet<GetAnchorForPIRAnchorSelectorChemicalView> GetAnchorForPIRAnchorSelectorChemicalViews { get; set; }
        public DbSet<GetAnchorForPIRAnchorSelectorCastInPlaceView> GetAnchorForPIRAnchorSelectorCastInPlaceViews { get; set; }
        public DbSet<GetAnchorForPIRAnchorSelectorAllView> GetAnchorForPIRAnchorSelectorAllViews { get; set; }
        public DbSet<GetMechanicalAnchorsForBMEView> GetMechanicalAnchorsForBMEViews { get; set; }
        /// <summary>
        /// Here the property shares the name of its type, which C# permits. Inside this class the
        /// bare name resolves to the property in expressions and to the type where only a type can
        /// appear.
        /// </summary>
        public DbSet<GetAdhesiveAnchorsForCBPView> GetAdhesiveAnchorsForCBPView { get; set; }
        public DbSet<GetAdhesiveAnchorsForCBPNotDesignTypeView> GetAdhesiveAnchorsForCBPNotDesignTypeView { get; set; }
        public DbSet<GETCIPBoltsForCBPTODMView> GETCIPBoltsForCBPTODMViews { get; set; }
        public DbSet<GetMechanicalAnchorsForCBPTODMView> GetMechanicalAnchorsForCBPTODMViews { get; set; }
        public DbSet<GetAnchorsizesForSelectedAnchorSODM_MechanicalViews> GetAnchorsizesForSelectedAnchorSODM_MechanicalViews { get; set; }
        public DbSet<GetAnchorsizesForSelectedAnchorSODM_CastInPlaceView> GetGetAnchorsizesForSelectedAnchorSODM_CastInPlacesViews { get; set; }
        public DbSet<GetAnchorsizesForSelectedAnchorCBPMechanicalView> GetGetAnchorsizesForSelectedAnchorCBPMechanicalViews { get; set; }
        public DbSet<GetAnchorsizesForSelectedAnchorCBPAdhesiveView> GetGetAnchorsizesForSelectedAnchorCBPAdhesiveViews { get; set; }
        public DbSet<GetAnchorsizesForSelectedAnchorCBPCastInPlaceView> GetAnchorsizesForSelectedAnchorCBPCastInPlaceView { get; set; }
        public DbSet<GetMechanicalAnchorsForCBPView> GetMechanicalAnchorsForCBPViews { get; set; }
        public DbSet<GetCIPBoltsForCBPView> GetCIPBoltsForCBPViews { get; set; }
        public DbSet<GetCastInPlaceAnchorsForCBPView> GetCastInPlaceAnchorsForCBPViews { get; set; }
        public DbSet<GetSoffitAnchorDataAllView> GetSoffitAnchorDataAllViews { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForCBPMechanicalView> LoadAllInsertMaterialTypesForCBPMechanicalView { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForCBPAdhesiveView> LoadAllInsertMaterialTypesForCBPAdhesiveView { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView> LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForCBPCastInPlaceView> LoadAllInsertMaterialTypesForCBPCastInPlaceView { get; set; }
        public DbSet<AnchorGroupView> AnchorGroupViews { get; set; }
        public DbSet<SecretQuestionView> SecretQuestionViews { get; set; }
        public DbSet<UserProfessionView> UserProfessionViews { get; set; }
        public DbSet<CountryView> CountryViews { get; set; }
        public DbSet<LanguageSelectionView> LanguageSelections { get; set; }
        public DbSet<TitleView> TitleViews { get; set; }
        public DbSet<EquipmentShapeView> EquipmentShapeViews { get; set; }
        public DbSet<LoadSurfaceTypesView> LoadSurfaceTypesViews { get; set; }
        public DbSet<ExposureClassesView> ExposureClassesViews { get; set; }
        public DbSet<GetWorkingLifeView> GetWorkingLifeViews { get; set; }
        public DbSet<GetPlateShapeForBMEView> GetPlateShapeBMEViews { get; set; }
        public DbSet<GetMinMaxStrengthView> GetMinMaxStrengthViews { get; set; }
        public DbSet<LoadDataToTraslateToCultureView> LoadDataToTraslateToCultureViews { get; set; }
        public DbSet<LoadDataToTraslateView> LoadDataToTraslateViews { get; set; }
        public DbSet<LoadTTypesView> LoadTTypesViews { get; set; }
        public DbSet<LoadSelectedLocalizedErrorMessagesView> LoadSelectedLocalizedErrorMessagesViews { get; set; }
        public DbSet<GetVersionView> GetVersionViews { get; set; }
        public DbSet<AnchorToView> AnchorToViews { get; set; }
        public DbSet<LoadAllInsertMaterialForPIRView> LoadAllInsertMaterialForPIRViews { get; set; }
        public DbSet<GetACIChemicalIdForCompetitorView> GetACIChemicalIdForCompetitorViews { get; set; }
        public DbSet<GetACIMechanicalEmbedmentIdForCompetitorView> GetACIMechanicalEmbedmentIdForCompetitorViews { get; set; }
        public DbSet<LoadApplicationTypesView> LoadApplicationTypesViews { get; set; }
        public DbSet<LoadDrillBitNominalDiameterOnDrillBitIdView> LoadDrillBitNominalDiameterOnDrillBitIdViews { get; set; }
        public DbSet<LoadImages> LoadImageViews { get; set; }

        /// <summary>
        /// Entities read through any set here are tracked by default. Edits to their properties are
        /// detected and written by a later SaveChanges on the same instance. Queries meant only for
        /// reading can call AsNoTracking to skip change tracking, but entities returned that way
        /// are not saved by SaveChanges.
        /// </summary>
        public DbSet<ACICastInPlace> ACICastInPlaces { get; set; }
        public DbSet<ACIChemicalBond> ACIChemicalBonds { get; set; }
        public DbSet<ACICastInPlaceInsertLink> ACICastInPlaceInsertLinks { get; set; }
        public DbSet<ACIChemical> ACIChemicals { get; set; }
        public DbSet<ACIChemicalPIR> ACIChemicalPirs { get; set; }
        public DbSet<ACIChemicalPIRInsertLink> ACIChemicalPIRInsertLinks { get; set; }
        public DbSet<ACIMechanical> ACIMechanicals { get; set; }
        public DbSet<ACIMechanicalDeck> ACIMechanicalDecks { get; set; }
        public DbSet<ACIMechanicalEmbedment> ACIMechanicalEmbedments { get; set; }
        public DbSet<ACIMechanicalInsertLink> ACIMechanicalInsertLinks { get; set; }
        public DbSet<ACIMechanicalMaterial> ACIMechanicalMaterials { get; set; }
        /// <summary>
        /// Add, Remove or edits through these sets only stage changes in this context. Nothing
        /// reaches the SQLite file until SaveChanges, which by default runs all staged statements
        /// in one transaction. When one statement fails, none of them stay applied.
        /// </summary>
        public DbSet<Anchor> Anchors { get; set; }
        public DbSet<AnchorApprovalLink> AnchorApprovalLinks { get; set; }
        public DbSet<AnchorBrand> AnchorBrands { get; set; }
        public DbSet<AnchorFamily> AnchorFamilies { get; set; }
        public DbSet<AnchorFamilyBaseMaterialStrength> AnchorFamilyBaseMaterialStrengths { get; set; }
        public DbSet<AnchorGroup> AnchorGroups { get; set; }
        public DbSet<AnchorType> AnchorTypes { get; set; }
        public DbSet<Approval> AnchorApprovals { get; set; }
        public DbSet<ApprovalSpecificationLink> ApprovalSpecificationLinks { get; set; }
        public DbSet<BaseMaterial> BaseMaterials { get; set; }
        public DbSet<BaseMaterialState> BaseMaterialStates { get; set; }
        public DbSet<DesignPreset> DesignPreset { get; set; }
        public DbSet<DesignType> DesignTypes { get; set; }
        public DbSet<DesignUnit> DesignUnit { get; set; }
        public DbSet<DrillBit> DrillBits { get; set; }
        public DbSet<DrillingMethod> DrillingMethods { get; set; }
        public DbSet<Edge> Edges { get; set; }
        public DbSet<HoleCondition> HoleConditions { get; set; }
        public DbSet<HoleLocation> HoleLocations { get; set; }
        public DbSet<Image> Images { get; set; }
        public DbSet<InsertFamily> InsertFamilies { get; set; }
        public DbSet<InsertGeometry> InsertGeometries { get; set; }
        public DbSet<InstallationDirection> InstallationDirections { get; set; }
        public DbSet<Material> Materials { get; set; }
        public DbSet<MaterialCategory> MaterialCategories { get; set; }
        public DbSet<MaterialClass> MaterialClasses { get; set; }
        public DbSet<MaterialSteel> MaterialSteels { get; set; }
        public DbSet<Organization> Organization { get; set; }
        public DbSet<Profile> Profiles { get; set; }
        public DbSet<ProfileFamily> ProfileFamilies { get; set; }
        public DbSet<SeismicConditionN> SeismicConditionNs { get; set; }
        public DbSet<SeismicConditionV> SeismicConditionVs { get; set; }
        public DbSet<SettingAccessory> SettingAccessories { get; set; }
        public DbSet<Specification> Specification { get; set; }
        public DbSet<Standoff> Standoffs { get; set; }
        public DbSet<StrtupDesignType> StrtupDesignTypes { get; set; }
        public DbSet<TranslationMenu> TranslationMenu { get; set; }
        public DbSet<ACIChemicalComparision> ACIChemicalComparisions { get; set; }
        public DbSet<ACITauTempRange> ACITauTempRanges { get; set; }
        public DbSet<AnchorPattern> AnchorPatterns { get; set; }
        public DbSet<AnchorStatu> AnchorStatus { get; set; }
        public DbSet<AnchorTo> AnchorTo { get; set; }
        public DbSet<BaseCondition> BaseConditions { get; set; }
        public DbSet<BaseMaterialForm> BaseMaterialForms { get; set; }
        public DbSet<Coating> Coatings { get; set; }
        public DbSet<ConnectionStyle> ConnectionStyles { get; set; }
        public DbSet<Country> Countries { get; set; }
        public DbSet<DesignApplication> DesignApplications { get; set; }
        public DbSet<DesignClass1> DesignClass1 { get; set; }
        public DbSet<DesignClass2> DesignClass2 { get; set; }
        public DbSet<DesignTypeSpecificationLink> DesignTypeSpecificationLinks { get; set; }
        public DbSet<EdgeSpecificationLink> EdgeSpecificationLinks { get; set; }
        public DbSet<EquipmentShape> EquipmentShapes { get; set; }
        public DbSet<ErrorMessage> ErrorMessages { get; set; }
        public DbSet<ExposureClass> ExposureClasses { get; set; }
        public DbSet<HeadNut> HeadNuts { get; set; }
        public DbSet<HeadNutFamily> HeadNutFamilies { get; set; }
        public DbSet<HeadNutGeometry> HeadNutGeometries { get; set; }
        public DbSet<HoleConditionSpecificationLink> HoleConditionSpecificationLinks { get; set; }
        public DbSet<Insert> Inserts { get; set; }
        public DbSet<Label> Labels { get; set; }
        public DbSet<Language> Languages { get; set; }
        public DbSet<LoadCombination> LoadCombinations { get; set; }
        public DbSet<InsertNutWasherLink> InsertNutWasherLinks { get; set; }
        public DbSet<LoadCombinationSpecificationLink> LoadCombinationSpecificationLinks { get; set; }
        public DbSet<LoadCondition> LoadConditions { get; set; }
        public DbSet<MechanicalNutWasherLink> MechanicalNutWasherLinks { get; set; }
        public DbSet<News> News { get; set; }
        public DbSet<PlateShape> PlateShapes { get; set; }
        public DbSet<ReinforcementLocationFactor> ReinforcementLocationFactors { get; set; }
        public DbSet<Revision> Revisions { get; set; }
        public DbSet<SpacingTensionShear> SpacingTensionShears { get; set; }
        public DbSet<SpacingTensionShearSpecificationLink> SpacingTensionShearSpecificationLinks { get; set; }
        public DbSet<SQQuestion> SQQuestions { get; set; }
        public DbSet<SurfaceType> SurfaceTypes { get; set; }
        public DbSet<TemperatureRange> TemperatureRanges { get; set; }
        public DbSet<TempMaterialSteel> TempMaterialSteels { get; set; }
        public DbSet<Title> Titles { get; set; }
        public DbSet<TopographyType> TopographyTypes { get; set; }
        public DbSet<Translation> Translations { get; set; }
        public DbSet<TranslationLookup> TranslationLookups { get; set; }
        public DbSet<Usage> Usages { get; set; }
        public DbSet<Washer> Washers { get; set; }
        public DbSet<WasherGeometry> WasherGeometries { get; set; }
        /// <summary>
        /// Declaration order and grouping have no effect on the model. EF collects the entity types
        /// from all DbSet properties, so these later sets map in the same way as the ones declared
        /// above.
        /// </summary>
        public DbSet<LoadInsertFamilyTypesForCBPMechanicalView> LoadInsertFamilyTypesForCBPMechanicalView { get; set; }
        public DbSet<LoadInsertFamilyTypesForCBPAdhesiveView> LoadInsertFamilyTypesForCBPAdhesiveView { get; set; }
        public DbSet<LoadInsertFamilyTypesForCBPCastInPlaceView> LoadInsertFamilyTypesForCBPCastInPlaceView { get; set; }
        public DbSet<LoadInsertFamilyTypesForCIPBCastInPlaceBoltView> LoadInsertFamilyTypesForCIPBCastInPlaceBoltView { get; set; }
        public DbSet<LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView> LoadInsertFamilyTypesForCIPBCastInPlaceAnchorFamilyView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView> GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceBoltView> GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceBoltView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorSODMMechanicalView> GetAnchorMaterialsForSelectedAnchorSODMMechanicalView { get; set; }
        public DbSet<LoadInsertFamilyTypesForCIPBSODMView> LoadInsertFamilyTypesForCIPBSODMView { get; set; }
        public DbSet<LoadAllInsertSizesForCBPMechanicalView> LoadAllInsertSizesForCBPMechanicalView { get; set; }
        public DbSet<LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView> LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView { get; set; }
        public DbSet<LoadAllInsertSizesForCBPCastInPlaceBoltsView> LoadAllInsertSizesForCBPCastInPlaceBoltsView { get; set; }
        public DbSet<LoadAllInsertSizesForCBPCastInPlaceAnchorFamilyIdView> LoadAllInsertSizesForCBPCastInPlaceAnchorFamilyIdView { get; set; }
        public DbSet<LoadAllInsertSizesForCBPCastInPlaceView> LoadAllInsertSizesForCBPCastInPlaceView { get; set; }
        public DbSet<LoadAllInsertSizesForCBPAdhesiveView> LoadAllInsertSizesForCBPAdhesiveView { get; set; }
        public DbSet<LoadAllInsertSizesForSODMMechanicalView> LoadAllInsertSizesForSODMMechanicalView { get; set; }
        public DbSet<LoadAllInsertSizesForSODMCastInPlaceFamilyIdView> LoadAllInsertSizesForSODMCastInPlaceFamilyId { get; set; }
        public DbSet<LoadAllInsertSizesForSODMCastInPlaceView> LoadAllInsertSizesForSODMCastInPlace { get; set; }
        public DbSet<LoadAllInsertInsertSizesForCIPBCastInPlaceBoltView> LoadAllInsertInsertSizesForCIPBCastInPlaceBoltView { get; set; }
        public DbSet<LoadAllInsertInsertSizesForCIPBCastInPlaceAnchorFamilyIdView> LoadAllInsertInsertSizesForCIPBCastInPlaceAnchorFamilyIdView { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForSODMMechanicalView> LoadAllInsertMaterialTypesForSODMMechanicalView { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForSODMAdhesiveView> LoadAllInsertMaterialTypesForSODMAdhesiveView { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForSODMCastInPlaceView> LoadAllInsertMaterialTypesForSODMCastInPlaceView { get; set; }
        public DbSet<LoadAllInsertMaterialTypeForCIPBCastInPlaceBoltView> LoadAllInsertMaterialTypeForCIPBCastInPlaceBoltView { get; set; }
        public DbSet<LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyIdView> LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyIdView { get; set; }
        public DbSet<LoadInsertFamilyTypesForSODMMechanicalView> LoadInsertFamilyTypesForSODMMechanicalView { get; set; }
        public DbSet<LoadInsertFamilyTypesForSODMCastInPlaceView> LoadInsertFamilyTypesForSODMCastInPlaceView { get; set; }
        /// <summary>
        /// Each Unit-suffixed type is a separate entity with its own mapping and key. Nothing in
        /// this class links it to the unsuffixed type declared next to it, so a caller that needs
        /// both must query each set.
        /// </summary>
        public DbSet<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView> LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltCIPBoltView> LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltCIPBoltView { get; set; }
        public DbSet<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView> LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView { get; set; }
        public DbSet<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView> LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView> LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceAnchorsView> LoadAdditionalPropertiesForCastInPlaceAnchorsView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView> LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsSODMView> LoadAdditionalPropertiesForMechanicalAnchorsSODMView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsUnitView> LoadAdditionalPropertiesForMechanicalAnchorsUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsView> LoadAdditionalPropertiesForMechanicalAnchorsView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView> LoadAdditionalPropertiesForMechanicalAnchorsMasonryView { get; set; }
        public DbSet<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView> LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView { get; set; }
        public DbSet<LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView_Masonry> LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView_Masonry { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView> LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView> LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView> LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView> LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView> LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllUnitView> LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView> LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView> LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMView> LoadAdditionalPropertiesForCastInPlaceAnchorsSODMView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllUnitView> LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllUnitView { get; set; }
        public DbSet<LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView> LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView { get; set; }
        public DbSet<LoadApprovalsOnAnchorGroupandAnchorTypeIDView> LoadApprovalsOnAnchorGroupandAnchorTypeIDView { get; set; }
        public DbSet<LoadApprovalOnAnchorApprovalByAnchorView> LoadApprovalOnAnchorApprovalByAnchorView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorCBPAdhesiveView> GetAnchorMaterialsForSelectedAnchorCBPAdhesiveView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorMasonryAdhesiveView> GetAnchorMaterialsForSelectedAnchorMasonryAdhesiveView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView> GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView> GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView> GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorCBPMechanicalFView> GetAnchorMaterialsForSelectedAnchorCBPMechanicalFView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorCBPMechanicalView> GetAnchorMaterialsForSelectedAnchorCBPMechanicalView { get; set; }
        public DbSet<GetAnchorMaterialsForSelectedAnchorMasonryMechanicalView> GetAnchorMaterialsForSelectedAnchorMasonryMechanicalView { get; set; }
        public DbSet<LoadAnchorTypesOnAnchorGroupIdView> LoadAnchorTypesOnAnchorGroupIdView { get; set; }
        public DbSet<GetMechanicalAnchorsForSODMView> GetMechanicalAnchorsForSODMView { get; set; }
        public DbSet<GetCastInPlaceAnchorsForSODMView> GetCastInPlaceAnchorsForSODMView { get; set; }
        public DbSet<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView> GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView { get; set; }
        public DbSet<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView> GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView { get; set; }
        public DbSet<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView> GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView { get; set; }
        public DbSet<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView> GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView { get; set; }
        /// <summary>
        /// Every set here is read through the one connection this context owns. While a query's
        /// results are being enumerated, EF keeps that connection open until the results are fully
        /// read or the enumerator is disposed.
        /// </summary>
        public DbSet<JsonData> Jsondata { get; set; }
        public DbSet<StructureView> StructureView { get; set; }
        public DbSet<UnitFormView> UnitFormView { get; set; }
        public DbSet<UnitSizeView> UnitSizeView { get; set; }
        public DbSet<StrengthView> StrengthView { get; set; }
        public DbSet<FixtureTypeView> FixtureTypeView { get; set; }
        public DbSet<FixtureLocationView> FixtureLocationView { get; set; }
        public DbSet<FixtureSizeView> FixtureSizeView { get; set; }
        public DbSet<FixtureOrientationView> FixtureOrientationView { get; set; }
        public DbSet<FixtureMaterialView> FixtureMaterialView { get; set; }
        public DbSet<InstallationLayoutView> InstallationLayoutView { get; set; }
        public DbSet<MoistureLevelView> MoistureLevelView { get; set; }

        /// <summary>
        /// Adding sets such as these extends the one model that every instance of this context
        /// shares. The model is built once and cached per context type in the process, so the whole
        /// type list is validated together. A mapping error in any newly added type stops queries
        /// on all sets, including ones that worked before.
        /// </summary>
        public DbSet<GetAdhesiveAnchorsForMasonryView> GetAdhesiveAnchorsForMasonryView { get; set; }
        public DbSet<GetAnchorsizesForSelectedAnchorMasonryAdhesiveView> GetAnchorsizesForSelectedAnchorMasonryAdhesiveView { get; set; }
        public DbSet<GetMechanicalAnchorsForMasonryView> GetMechanicalAnchorsForMasonryView { get; set; }
        public DbSet<GetAnchorsizesForSelectedAnchorMasonryMechanicalView> GetAnchorsizesForSelectedAnchorMasonryMechanicalView { get; set; }
        public DbSet<LoadAllInsertMaterialTypesForMasonryAdhesiveView> LoadAllInsertMaterialTypesForMasonryAdhesiveView { get; set; }
        public DbSet<LoadAllInsertSizesForMasonryAdhesiveView> LoadAllInsertSizesForMasonryAdhesiveView { get; set; }
        public DbSet<LoadInsertFamilyTypesForMasonryAdhesiveView> LoadInsertFamilyTypesForMasonryAdhesiveView { get; set; }
        public DbSet<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView> LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView { get; set; }
        public DbSet<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView> GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView { get; set; }
        /// <summary>
        /// EF6 calls this once, when the model for this context type is first built, not once per
        /// instance, because the built model is cached. A change here therefore takes effect only
        /// for contexts created in a new process. Nothing is configured on modelBuilder and no
        /// convention is removed, so pluralized table names, Id-based keys and column names taken
        /// from property names all apply. Lazy loading and proxy creation also keep their EF6
        /// defaults, since this class changes no Configuration setting.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The DbContext base implementation configures nothing, so this call leaves the model
            // exactly as the conventions and entity attributes define it.
            base.OnModelCreating(modelBuilder);
        }
    }
}
