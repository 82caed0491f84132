namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    /// <summary>
    /// Temperature range IDs (vw_TemperatureRanges) the CMU wall construction compares with: 4 is
    /// the range whose short- and long-term temperatures the user enters, as in the CBP installation.
    /// </summary>
    public enum TemperatureRangeOptions
    {
        VeryHot = 4
    }
}
