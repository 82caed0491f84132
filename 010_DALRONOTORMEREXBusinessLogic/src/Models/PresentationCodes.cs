namespace DALRONO.TORMEREX.BusinessLogic.Results
{
    /// <summary>
    /// Design method values (Specification IDs) that pick the document folders of an anchor's
    /// approval report and technical literature: AS 5216 (38) and EN 1992-4 (3).
    /// </summary>
    public enum DesignMethod
    {
        CEN_205 = 3, EurocodeCen = 3,
        AS_4540 = 38, CheckACI = 38
    }
}

namespace DALRONO.TORMEREX.BusinessLogic.Codes
{
    /// <summary>
    /// Anchor families whose ESR number covers several product lines, so that their documents
    /// are picked by family. Lookups.db lists none of them, so their ids match no shipped family.
    /// </summary>
    public enum AnchorFamilyEnum
    {
        Bang_It_Plus = -1, R_WOOD_KNOCKER = -2,
        Wood_Knocker_1_4 = -3, Wood_Knocker_3_8 = -4, Wood_Knocker_1_2 = -5, Wood_Knocker_5_8 = -6, Wood_Knocker_3_4 = -7, Wood_Knocker_7_8 = -8,
        D_PSUD_SD2 = -9, E_PSUD_SD4 = -10, E_PSUD_SD6 = -11, Stainless_E_PSUD_SD4 = -12, Stainless_E_PSUD_SD6 = -13,
        R_TITEN_BOLT_36 = -14, R_TITEN_BOLT_39 = -15, Hangermate_PostInstallable = -16, Hangermate_PreInstalled = -17,
        CCU_Post_Impact = -18, CCU_Pre_Impact = -19, R_PURE220_CARBON_EN = -20
    }
}

namespace DALRONO.TORMEREX.BusinessLogic.PresentationErrors
{
    // Families the 3D layout's anchor-to-profile check sizes by nut or washer. Lookups.db lists
    // none of them, so their ids match no shipped family.
    public enum InsertFamilyType { Shearlugs = -1 }

    public enum AnchorFamilyType { Hex_Head_Bolts_CastinPlace = -1, Hex_Head_Bolts_post_installed = -2 }
}
