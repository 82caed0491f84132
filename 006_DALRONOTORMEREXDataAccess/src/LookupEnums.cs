namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    /// <summary>
    /// Lookup IDs the repositories compare with: AnchorGroup IDs (1 mechanical, 2 adhesive,
    /// 3 cast-in-place) and AnchorFamily IDs of the families with views of their own.
    /// </summary>
    public enum Group
    {
        Mechanical = 1,
        Adhesive = 2,
        Screw = 3
    }

    public enum AnchorGroups
    {
        Mechanical = 1,
        Cast_in_place = 3
    }

    public enum AnchorFamily
    {
        CAMISTransitBoltNTGRTKB = 20,
        EscoFormanningScrewNTGRTKB = 902,
        ITWTapperNTGRTKB = 903,
        EurotecFormanningScrewNTGRTKB = 904,
        AKAScrewAnchorAKATractionII = 905
    }

    /// <summary>
    /// The approval condition values ApprovalCondition.LoadApprovalConditions lists.
    /// </summary>
    public enum eApprovalCondition
    {
        OR = 1,
        AND = 2
    }
}

namespace DALRONO.TORMEREX.DataAccess.Common
{
    public enum EnumAnchorGroup
    {
        MechanicalAnchors = 1,
        AdhesiveAnchors = 2,
        CastInPlaceAnchors = 3
    }

    /// <summary>
    /// The design methods (Specification IDs) that read the CEN views: EN 1992-4 and AS 5216.
    /// </summary>
    public enum EnumDesignMethod
    {
        CEN = 3,
        MCR = 38
    }
}

namespace DALRONO.TORMEREX.Shared.SplitResults
{
    public enum GroupName
    {
        Mechanical = 1,
        Adhesive = 2
    }
}

namespace DALRONO.TORMEREX.DataAccess
{
    /// <summary>
    /// The same IDs under the names the older lookup path (LoadLookupValues) uses.
    /// </summary>
    public enum AnchorGroupEnum
    {
        MECHANICAL_ANCHOR = 1
    }

    public static class Global
    {
        public enum AnchorGroup
        {
            Adhesives = 2,
            CastInPlaceBolt = 3
        }
    }

    public static class TORMEREXConstants
    {
        public enum AnchorGroup
        {
            CastInPlace = 3
        }
    }

    public static class TORMEREXTypes
    {
        public enum AnchorFamilies
        {
            ACIEleSlab = 906,
            ACIEleSlabSladloc = 907,
            ACIEleSlabSlab = 908,
            ACIEleSlabSoloHD = 909
        }
    }
}
