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
    }
}
