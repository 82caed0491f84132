namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Load states of the soffit-of-deck-member actions panel (LoadState values). Operating load is
    /// the static state of Lookups.db; the bridge-deck states it does not list are negative.
    /// </summary>
    public enum LoadStates
    {
        OperatingLoad = 1,
        FabricationTransportationAndErectionLoad = -1,
        SafeLoad = -2,
        FactoredLoad = -3,
        FatigueOverload = -4
    }
}
