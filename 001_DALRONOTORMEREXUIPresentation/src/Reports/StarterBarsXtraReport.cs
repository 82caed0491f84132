namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// Design report for post-installed starter bars.
    /// </summary>
    public class StarterBarsXtraReport : PIRXtraReport
    {
        public StarterBarsXtraReport() : base("[PIRRebarSize]", "[DevelopLength]")
        {
        }
    }
}
