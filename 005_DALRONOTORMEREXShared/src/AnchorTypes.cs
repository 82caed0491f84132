namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Anchor kinds the selectors and the lookup queries switch on. The first three are the
    /// AnchorGroup IDs of Lookups.db (1 mechanical, 2 adhesive, 3 cast-in-place).
    /// </summary>
    public enum AnchorTypes
    {
        Undefined = 0,
        Mechanical = 1,
        Adhesive = 2,
        CastInPlace = 3,
        All,
        Both,
        Unknown,
        ScrewAnchors,
        SdsAnchorPIR,
        AciChemAnchorPIR,
        TormerexChemAnchorPIR,
        Concrete,
        Masonry,
        Timber,
        Anchor,
        TenerX,
        CIPBolts,
        CIPConcreteBolt,
        Chemical,
        ALL = All,
        MECHANICAL = Mechanical,
        CHEMICAL = Adhesive,
        CASTINPLACE = CastInPlace,
        CastIn = CastInPlace,
        CIP = CastInPlace
    }
}
