namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// Design report for special structural walls.
    /// </summary>
    public class SpecialStructuralWallXtraReport : PIRXtraReport
    {
        public SpecialStructuralWallXtraReport() : base("[RebarSize]", "[DevelopLength]")
        {
        }
    }
}
