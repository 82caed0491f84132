namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintDesignReport
    {
        /// <summary>The design methods that get a masonry report: ACI 318-19 (40) and CSA A23.3-19 (57).</summary>
        private enum Method { ACI = 40, CSA = 57 }

        /// <summary>The program's own anchor brands (AnchorBrandId 1 and 2), whose documents ship with it.</summary>
        private enum AnchorBrand { HILTI_AB = 1, HILTI_CB = 2 }

        /// <summary>The anchor family whose documents go by culture alone (the DDI family, 15).</summary>
        private enum AnchorFamilyID { DDI = 15 }
    }
}
