namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// Design report for lap splices: the length printed is the splice length.
    /// </summary>
    public class LapSpliceXtraReport : PIRXtraReport
    {
        public LapSpliceXtraReport() : base("[PIRRebarSize]", "[SpliceLength]")
        {
        }
    }
}
