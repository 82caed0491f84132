namespace DALRONO.TORMEREX.Shared.Enums
{
    /// <summary>
    /// Design method ids (DesignMethod.Value) whose lookup values are copied without unit
    /// conversion in ExtensionMethods.
    /// </summary>
    public enum DesignMethod
    {
        TORMEREX = 57,
        LTA40FrpRecommendations = 58,
    }
}
