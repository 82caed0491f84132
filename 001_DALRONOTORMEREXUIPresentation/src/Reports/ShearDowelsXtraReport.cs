namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// Design report for shear dowels.
    /// </summary>
    public class ShearDowelsXtraReport : PIRXtraReport
    {
        public ShearDowelsXtraReport() : base("[RebarSize]", "[DevelopLength]")
        {
        }
    }
}
