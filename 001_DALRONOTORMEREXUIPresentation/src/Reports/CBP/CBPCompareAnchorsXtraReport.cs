/*
 * Builds a comparison body of six sub-bands that print in order under Detail. The first five are
 * identical blocks, each with a bold heading, a rule and one row that pairs the own value at the
 * left with the competitor's value at the right. The sixth is an empty band of height 200 for a
 * table the caller supplies. Every value comes from a bound field name evaluated at BeforePrint.
 */
using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports.CBP
{
    /// <summary>
    /// Compares the design's anchor with the competitor's equivalent anchor, bound to a
    /// CompetitorResultObject: names, utilizations and design states side by side.
    /// </summary>
    public class CBPCompareAnchorsXtraReport : DesignXtraReport
    {
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.SubBand SubBand2;
        private DevExpress.XtraReports.UI.SubBand SubBand3;
        private DevExpress.XtraReports.UI.SubBand SubBand4;
        private DevExpress.XtraReports.UI.SubBand SubBand5;
        private DevExpress.XtraReports.UI.SubBand SubBand6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLine xrLine6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLine xrLine10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLine xrLine14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLine xrLine18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;

        /// <summary>
        /// With this constructor SubBand6 stays without controls, so it prints as blank space of
        /// height 200.
        /// </summary>
        public CBPCompareAnchorsXtraReport() : base("[ProductVersion]", "[DesignName]", "[DesignDate]")
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the caller's table of tension and shear charts under the comparison rows.
        /// </summary>
        public CBPCompareAnchorsXtraReport(XRTable graphTable) : this()
        {
            // This runs only after this() has built SubBand6. Nothing here moves or sizes the
            // table, so its position is whatever the caller gave it.
            SubBand6.Controls.Add(graphTable);
        }

        /// <summary>
        /// Each block is 54 tall: the value row starts at 26 and is 18 high, which leaves 10 below
        /// it. No value label has a format string, so utilizations print as the plain text of the
        /// bound field.
        /// </summary>
        private void InitializeComponent()
        {
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            SubBand2 = new DevExpress.XtraReports.UI.SubBand();
            SubBand3 = new DevExpress.XtraReports.UI.SubBand();
            SubBand4 = new DevExpress.XtraReports.UI.SubBand();
            SubBand5 = new DevExpress.XtraReports.UI.SubBand();
            SubBand6 = new DevExpress.XtraReports.UI.SubBand();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine6 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine10 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine14 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine18 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            // 
            // Detail
            // 
            Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand1,
            SubBand2,
            SubBand3,
            SubBand4,
            SubBand5,
            SubBand6});
            // 
            // SubBand1
            // 
            SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel1,
            xrLine2,
            xrLabel3,
            xrLabel4});
            SubBand1.HeightF = 54F;
            SubBand1.Name = "SubBand1";
            // 
            // SubBand2
            // 
            SubBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel5,
            xrLine6,
            xrLabel7,
            xrLabel8});
            SubBand2.HeightF = 54F;
            SubBand2.Name = "SubBand2";
            // 
            // SubBand3
            // 
            SubBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel9,
            xrLine10,
            xrLabel11,
            xrLabel12});
            SubBand3.HeightF = 54F;
            SubBand3.Name = "SubBand3";
            // 
            // SubBand4
            // 
            SubBand4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel13,
            xrLine14,
            xrLabel15,
            xrLabel16});
            SubBand4.HeightF = 54F;
            SubBand4.Name = "SubBand4";
            // 
            // SubBand5
            // 
            SubBand5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel17,
            xrLine18,
            xrLabel19,
            xrLabel20});
            SubBand5.HeightF = 54F;
            SubBand5.Name = "SubBand5";
            // 
            // SubBand6
            // 
            SubBand6.HeightF = 200F;
            SubBand6.Name = "SubBand6";
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.Text = "Anchor";
            // 
            // xrLine2
            // 
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel3
            // 
            xrLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[AnchorName]")});
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel4
            // 
            xrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CompetitorAnchorName]")});
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.Text = "Tension utilization";
            // 
            // xrLine6
            // 
            xrLine6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine6.Name = "xrLine6";
            xrLine6.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel7
            // 
            xrLabel7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TensionUtilizitaion]")});
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel8
            // 
            xrLabel8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CompetitorTensionUtilizitaion]")});
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.Text = "Shear utilization";
            // 
            // xrLine10
            // 
            xrLine10.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine10.Name = "xrLine10";
            xrLine10.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel11
            // 
            xrLabel11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ShearUtilizitaion]")});
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel12
            // 
            xrLabel12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CompetitorShearUtilizitaion]")});
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel13
            // 
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.Text = "Combined utilization";
            // 
            // xrLine14
            // 
            xrLine14.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine14.Name = "xrLine14";
            xrLine14.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel15
            // 
            xrLabel15.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CombinationUtilizitaion]")});
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel16
            // 
            xrLabel16.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CompetitorCombinationUtilizitaion]")});
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel17
            // 
            xrLabel17.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.Text = "Design state";
            // 
            // xrLine18
            // 
            xrLine18.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine18.Name = "xrLine18";
            xrLine18.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel19
            // 
            xrLabel19.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignState]")});
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel20
            // 
            xrLabel20.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CompetitorDesignState]")});
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
        }
    }
}
