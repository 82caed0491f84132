namespace DALRONO.TORMEREX.Shared.Enums
{
    /// <summary>
    /// Design method ids (DesignMethod.Value) whose lookup values are copied without unit
    /// conversion in ExtensionMethods; their ids are apart from the other methods.
    /// </summary>
    public enum DesignMethod
    {
        TORMEREX = 60,
        LTA40FrpRecommendations = 61,
        // Specification IDs that DataAccess compares with: EN 1992-4 (3), AS 5216 (38); the CEN
        // cylinder-strength pair; and methods that the shipped Lookups.db does not list (the two ACI
        // methods whose hmin rules take metric data; the shipped ACI 318-19, 40, is in inches).
        E397_2018 = 3,
        E108_2021 = 38,
        ACI_318_19_Chapter_17_Edition529 = 65,
        KWU_CD_CN = 3,
        KWU_RD_CN = 38,
        E397_2022 = 62,
        E108_2022 = 63,
        ACI_368_1_19 = 64,
        // The metric pair (EN 1992-4, AS 5216) under the names the 3D layout and the project report use.
        CECBP = 3,
        ACI318 = 38,
        CRSI_Provisional_UploadANAFICTile = 3,
        Scalable_American_Institute_of_Steel_Construction_AISC_360 = 38,
        IMS_ICC_ES_3027_UploadTile = 3,
        UploadTile_HIT8 = 38,
        BolzaertEN = 3,
        BolzaertEN2043 = 38,
    }
}
