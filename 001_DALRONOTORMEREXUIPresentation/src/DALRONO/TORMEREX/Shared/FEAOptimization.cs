namespace DALRONO.TORMEREX.Shared.Enums
{
    /// <summary>
    /// Messenger channels of the FEA plate optimisation, sent under their names.
    /// </summary>
    public enum FEAOptimization
    {
        OptimizedThickness,
    }
}
