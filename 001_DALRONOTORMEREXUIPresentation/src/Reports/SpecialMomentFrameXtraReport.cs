namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// Design report for special moment frames.
    /// </summary>
    public class SpecialMomentFrameXtraReport : PIRXtraReport
    {
        public SpecialMomentFrameXtraReport() : base("[RebarSize]", "[DevelopLength]")
        {
        }
    }
}
