namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Anchor families the selectors single out by their AnchorFamilyID in Lookups.db: the five
    /// cast-in-place bolt families (20, 36, 37, 38, 72) and the adhesive with internal nuts (21),
    /// the IDs the CBP and base-mounted selectors compare against.
    /// </summary>
    public enum Anchors
    {
        HTHC_TONS_IT = 20,
        HY_270_Internal_Nuts = 21,
        BRTL_RBL = 36,
        BR_TL_RBL = 37,
        HWK_TONS_IT = 38,
        HAC_RE_500_V4 = 72
    }
}
