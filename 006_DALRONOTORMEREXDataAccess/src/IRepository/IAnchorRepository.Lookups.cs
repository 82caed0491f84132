/*
 * Declares the anchor lookup queries. Each member takes IDs, culture, unit or size values and
 * returns a list of view rows, and the signatures express no shared state or call order. Many
 * queries come in parallel sets that differ by suffix (SODM, CBP, CIPB, Masonry, BME, TODM, CEN).
 * Narrower queries take more of the same keys: size and material queries add family, group and
 * type IDs, and insert and property queries add a display size, insert family, embedment or unit.
 * Generic members let the caller choose the row type, which must be a reference type.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public partial interface IAnchorRepository
    {
        /// <summary>
        /// drillingMethodType defaults to 1 here and in the two tree queries below. A call made
        /// through IAnchorRepository takes its default values from this declaration at compile
        /// time, so it gets 1 even if an implementing class declares another default. A change here
        /// reaches callers only when they are recompiled.
        /// </summary>
        List<AnchorTreeDataView> GetAnchorTreeData(int specificationID, Cultures cultures, int drillingMethodType = 1);
        List<AnchorTreeDataMasonryView> GetAnchorTreeDataMasonry(int specificationID, Cultures cultures, int drillingMethodType = 1);
        /// <summary>
        /// Unlike the two tree queries above it, this one takes no Cultures argument.
        /// </summary>
        List<AnchorTreeDataCENView> GetAnchorTreeDataCEN(int specificationID, int drillingMethodType = 1);
        /// <summary>
        /// The material filter is a string, unlike the int materialID keys used by the other
        /// queries here.
        /// </summary>
        List<InsertSizeAnchorFamilyView> LoadAllInsertSizesOnFamilyIdSpecificationID(int familyID, string productMaterial);
        /// <summary>
        /// The three ACI mechanical queries each take one int. It is named competitorId here and in
        /// the size query, but aCIMechanicalEmbedmentID in between; the names matter only to
        /// callers passing named arguments.
        /// </summary>
        List<GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(int competitorId);
        List<GetACIMechanicalAnchorOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(int aCIMechanicalEmbedmentID);
        List<GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(int competitorId);
        /// <summary>
        /// The three ACI chemical queries share the key pair aciChemicalId, insertId in that order.
        /// Both are int, so swapped arguments still compile.
        /// </summary>
        List<GetACIChemicalAnchorOnACIChemicalIdInsertIdView> GetACIChemicalAnchorOnACIChemicalIdInsertId(int aciChemicalId, int insertId);
        List<GetACIChemicalAnchorMaterialOnACIChemicalIdInsertIdView> GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(int aciChemicalId, int insertId);
        List<GetACIChemicalAnchorSizeOnACIChemicalIdInsertIdView> GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(int aciChemicalID, int insertId);
        List<AnchorGroupView> LoadAllAnchorGroups();
        /// <summary>
        /// The two SODM anchor lists have no optional parameters, and the cast-in-place one takes
        /// no specification ID.
        /// </summary>
        List<GetMechanicalAnchorsForSODMView> GetMechanicalAnchorsForSODM(AnchorTypes anchorType, int baseMaterialID, int specificationID, Cultures currentCulture);
        List<GetCastInPlaceAnchorsForSODMView> GetCastInPlaceAnchorsForSODM(AnchorTypes anchorType, int baseMaterialID, Cultures currentCulture);
        /// <summary>
        /// The caller picks T, which must be a reference type, and receives the rows as
        /// List&lt;T&gt;. Matching T to the query's columns is up to the implementation.
        /// </summary>
        List<T> GetAnchorsForPIRAnchorSelector<T>(AnchorTypes anchorType, Cultures currentCulture) where T : class;
        /// <summary>
        /// The BME, CBP and CBPTODM anchor lists share this parameter shape, with designType
        /// defaulting to 2 and currentCulture to Cultures.USEnglish.
        /// </summary>
        List<GetMechanicalAnchorsForBMEView> GetMechanicalAnchorsForBME(AnchorTypes anchorTypes, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.USEnglish);
        /// <summary>
        /// baseMaterialID defaults to 3 on both TODM queries but to 1 on the BME and CBP ones, so
        /// omitting it passes a different base material ID depending on the method called.
        /// </summary>
        List<GETCIPBoltsForCBPTODMView> GETCIPBoltsForCBPTODM(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 3, Cultures currentCulture = Cultures.USEnglish);
        List<GetMechanicalAnchorsForCBPTODMView> GetMechanicalAnchorsForCBPTODM(AnchorTypes anchorTypes, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 3, Cultures currentCulture = Cultures.USEnglish);
        List<T> GetAnchorsizesForSelectedAnchorSODM<T>(int anchorFamilyId, int anchorGroupId, int anchorTypeID, int materialID, int holeLocationId) where T : class;
        /// <summary>
        /// designType defaults to 1 here, as in the CBP and Masonry material queries below, not the
        /// 2 used by the anchor-list queries.
        /// </summary>
        List<T> GetAnchorsizesForSelectedAnchorCBP<T>(int anchorFamilyId, int anchorGroupId, int anchorTypeID, int materialID, int designType = 1, int specificationID = 1, int baseMaterialID = 1) where T : class;

        List<GetMechanicalAnchorsForCBPView> GetMechanicalAnchorsForCBP(AnchorTypes anchorTypes, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.USEnglish);
        List<GetCIPBoltsForCBPView> GetCIPBoltsForCBP(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.USEnglish);
        List<GetSoffitAnchorDataAllView> GetSoffitAnchorData(int specificationID);
        /// <summary>
        /// The CBP and Masonry adhesive lists have identical parameters and defaults, so only the
        /// method name selects the query.
        /// </summary>
        List<T> GetAdhesiveAnchorsForCBP<T>(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.USEnglish) where T : class;
        List<T> GetAdhesiveAnchorsForMasonry<T>(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.USEnglish) where T : class;
        List<GetMechanicalAnchorsForMasonryView> GetMechanicalAnchorsForMasonry(int selectedMethod, int specificationID, Cultures currentCulture = Cultures.USEnglish);
        List<GetCastInPlaceAnchorsForCBPView> GetCastInPlaceAnchorsForCBP(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1, Cultures currentCulture = Cultures.USEnglish);
        /// <summary>
        /// The ACI property loaders take an int unit code from the caller, and the chemical one
        /// adds insertId and holeConditionId.
        /// </summary>
        List<T> LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID<T>(int aCIMechanicalEmbedmentID, int anchorBrandID, int unit) where T : class;
        List<T> LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID<T>(int aciChemicalId, int insertId, int holeConditionId, int unit) where T : class;
        /// <summary>
        /// Takes ten arguments: mostly adjacent int keys, with two doubles, embedement and
        /// diameter. Swapped int arguments compile without error, so named arguments help catch
        /// order mistakes.
        /// </summary>
        List<T> LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID, double embedement, double diameter, int baseMaterialID, int unit) where T : class;

        /// <summary>
        /// Same as the mechanical calculate-all loader without diameter. The base material
        /// parameter is spelled baseMaterialId here, which only named-argument callers notice.
        /// </summary>
        List<T> LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID, double embedement, int baseMaterialId, int unit) where T : class;
        List<T> LoadAdditionalPropertiesForMechanicalAnchorsSODM<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int anchorBrandID = 1) where T : class;
        List<T> GetAnchorMaterialsForSelectedAnchorSODM<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, Cultures currentCulture) where T : class;
        List<T> LoadAdditionalPropertiesForCastInPlaceAnchors<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int baseMaterialID, int unit) where T : class;
        /// <summary>
        /// The optional tail runs anchorBrandID 1, designType 2, baseMaterialID 1, materialGrade,
        /// then currentCulture USEnglish. To change a late one, a caller must supply the earlier
        /// ones or use a named argument.
        /// </summary>
        List<T> LoadAdditionalPropertiesForMechanicalAnchors<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int anchorBrandID = 1, int designType = 2, int baseMaterialID = 1, string materialGrade = "", Cultures currentCulture = Cultures.USEnglish) where T : class;
        List<T> LoadAdditionalPropertiesForMechanicalAnchorsMasonry<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int baseMaterialID = 1, string materialGrade = "") where T : class;

        List<T> LoadAllInsertMaterialTypesForSODM<T>(int insertFamilyId, int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, double insertSize, Cultures currentCulture) where T : class;
        List<T> LoadAllInsertMaterialTypeForCIPB<T>(int insertFamilyId, double nominalDiameter, int anchorGroupId, int anchorFamilyId) where T : class;
        /// <summary>
        /// Takes fourteen arguments, with insertFamilyId1 first and insertFamilyId2 eighth. All are
        /// int except originalDiameter, so a misordered call still compiles.
        /// </summary>
        List<T> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<T>(int insertFamilyId1, int anchorFamilyId, int anchorGroupId, int anchorTypeID, double originalDiameter, int selectedHoleConditionId, int selectedDrillingMethodId, int insertFamilyId2, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID, int toCurrentDesignUnit, int value) where T : class;
        /// <summary>
        /// Matches the loader above position for position, except that the fifth argument is a
        /// string v in place of the double originalDiameter.
        /// </summary>
        List<T> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<T>(int insertFamilyId1, int anchorFamilyId, int anchorGroupId, int anchorTypeID, string v, int selectedHoleConditionId, int selectedDrillingMethodId, int insertFamilyId2, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID, int toCurrentDesignUnit, int value) where T : class;
        /// <summary>
        /// Keeps the adhesive loader's order but drops hole condition, drilling method, unit and
        /// value, leaving ten arguments.
        /// </summary>
        List<T> LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt<T>(int insertFamilyId1, int anchorFamilyId, int anchorGroupId, int anchorTypeID, double originalDiameter, int insertFamilyId2, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID) where T : class;
        /// <summary>
        /// The CBP and Masonry size queries take drilling method and value. The SODM one takes
        /// neither, and the CIPB one also drops anchor type and display size.
        /// </summary>
        List<T> LoadAllInsertSizesForCBP<T>(int insertFamilyID, int anchorFamilyId, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, int selectedDrillingMethod, int value) where T : class;
        List<T> LoadAllInsertSizesForSODM<T>(int insertFamilyID, int anchorFamilyId, int anchorGroupId, int anchorTypeID, string anchorDisplaySize) where T : class;
        List<T> LoadAllInsertInsertSizesForCIPB<T>(int insertFamilyId, int anchorFamilyID, int anchorGroupId) where T : class;
        /// <summary>
        /// The CIPBSODM and CIPB insert family loaders key on family, group, type and culture. The
        /// SODM, CBP and Masonry ones add anchorDisplaySize.
        /// </summary>
        List<T> LoadInsertFamilyTypesForCIPBSODM<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, Cultures currentCulture) where T : class;
        List<T> LoadInsertFamilyTypesForSODM<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, Cultures currentCulture) where T : class;
        List<T> LoadInsertFamilyTypesForCBP<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, Cultures currentCulture) where T : class;
        List<T> LoadInsertFamilyTypesForCIPB<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, Cultures currentCulture) where T : class;
        /// <summary>
        /// Both SODM cast-in-place loaders share this signature, with holeLocationId defaulting to
        /// 0.
        /// </summary>
        List<T> LoadAdditionalPropertiesForCastInPlaceAnchorsSODM<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int holeLocationId = 0) where T : class;
        List<T> LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAll<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int unit, int holeLocationId = 0) where T : class;
        List<T> GetAnchorMaterialsForSelectedAnchorCBP<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int designType = 1, int specificationID = 1, Cultures currentCulture = Cultures.USEnglish) where T : class;
        List<T> GetAnchorMaterialsForSelectedAnchorMasonry<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int designType = 1, int specificationID = 1, Cultures currentCulture = Cultures.USEnglish) where T : class;
        /// <summary>
        /// dMProSpecID defaults to 0 and currentCulture to USEnglish. The Masonry insert material
        /// query has the same parameters.
        /// </summary>
        List<T> LoadAllInsertMaterialTypesForCBP<T>(int insertFamilyId, int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, double insertSize, int drillingMethod, int dMProSpecID = 0, Cultures currentCulture = Cultures.USEnglish) where T : class;
        /// <summary>
        /// The adhesive calculate-all loader and its _Masonry twin share one signature and take no
        /// anchorTypeID.
        /// </summary>
        List<T> LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll<T>(int anchorFamilyId, int anchorGroupId, int materialID, string anchorDisplaySize, int anchorBrandId, double embedement, int currentDesignUnit, int value) where T : class;
        List<T> LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll_Masonry<T>(int anchorFamilyId, int anchorGroupId, int materialID, string anchorDisplaySize, int anchorBrandId, double embedement, int currentDesignUnit, int value) where T : class;
        List<T> GetAnchorTreeDataForRectangularSlabAndTopOfDeck<T>(int selectedMethod, int specificationID, int designType, int baseMaterialID, bool isForTODM = false) where T : class;

        List<T> LoadAllInsertMaterialTypesForMasonry<T>(int insertFamilyId, int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, double insertSize, int drillingMethod, int dMProSpecID = 0, Cultures currentCulture = Cultures.USEnglish) where T : class;
        List<T> LoadAllInsertSizesForMasonryAdhesiveView<T>(int insertFamilyID, int anchorFamilyId, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, int selectedDrillingMethod, int value) where T : class;
        List<T> GetAnchorsizesForSelectedAnchorMasonry<T>(int anchorFamilyId, int anchorGroupId, int anchorTypeID, int materialID, int specificationID = 1, int baseMaterialID = 1) where T : class;
        List<T> LoadInsertFamilyTypesForMasonry<T>(int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, Cultures currentCulture) where T : class;
        /// <summary>
        /// Same as the adhesive insert-size loader, with holeLocationId inserted before value,
        /// giving fifteen arguments.
        /// </summary>
        List<T> LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors<T>(int insertFamilyId1, int anchorFamilyId, int anchorGroupId, int anchorTypeID, double originalDiameter, int selectedHoleConditionId, int selectedDrillingMethodId, int insertFamilyId2, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID, int toCurrentDesignUnit, int holeLocationId, int value) where T : class;
        /// <summary>
        /// This and the row-calculation query below have identical signatures, with PascalCase
        /// parameter names and an IsGrouting flag after the hole location.
        /// </summary>
        List<T> GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations<T>(int AnchorGroupId, double Embedement, double NominalDiameter, int selectedHoleConditionId, string ProductMaterial,int holeLocationId, bool IsGrouting) where T : class;
        List<T> GetAdditionalPropertiesForMasonryAdhesiveAnchorsForRowCalculations<T>(int AnchorGroupId, double Embedement, double NominalDiameter, int selectedHoleConditionId, string ProductMaterial,int holeLocationId, bool IsGrouting) where T : class;
    }
}
