namespace DALRONO.TORMEREX.Core.ExceptionHandling
{
    /// <summary>
    /// Which result bar a result-section converter colours; the converter parameter names one.
    /// </summary>
    public enum ProgressBarParameters { Ratio, Actions, Displacement }
}
