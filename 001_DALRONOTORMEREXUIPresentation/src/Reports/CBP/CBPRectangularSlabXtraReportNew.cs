/*
 * Builds a two-section body under Detail: an anchor block with two rows and a results block with
 * four. Not only the values but also the headings and row captions are bound to fields of the data
 * object. Their wording therefore comes from that object at BeforePrint, just like the values
 * beside them.
 */
using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports.CBP
{
    /// <summary>
    /// Design report for a rectangular concrete slab with a base plate (ACI and CSA methods), bound
    /// to the slab's RectangularSlabBusinessObject: the selected anchor and the calculated demand to
    /// capacity ratios, the base plate utilization the caller sets when FEA ran, and the warnings
    /// and remarks.
    /// </summary>
    public class CBPRectangularSlabXtraReportNew : DesignXtraReport
    {
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.SubBand SubBand2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLine xrLine8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;

        public CBPRectangularSlabXtraReportNew() : base("[ProductVersion]", "[DesignName]", "[DesignDate]", "WarningsandRemarksforReport")
        {
            InitializeComponent();
        }

        /// <summary>
        /// SubBand2 holds four rows with tops at 26, 46, 66 and 86, so its height of 114 is 86 + 18
        /// + 10. All four value labels use {0:0.00}, so a base plate utilization of 0.734 prints as
        /// 0.73.
        /// </summary>
        private void InitializeComponent()
        {
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            SubBand2 = new DevExpress.XtraReports.UI.SubBand();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine8 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            // 
            // Detail
            // 
            Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand1,
            SubBand2});
            // 
            // SubBand1
            // 
            SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel1,
            xrLine2,
            xrLabel3,
            xrLabel4,
            xrLabel5,
            xrLabel6});
            SubBand1.HeightF = 74F;
            SubBand1.Name = "SubBand1";
            // 
            // SubBand2
            // 
            SubBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel7,
            xrLine8,
            xrLabel9,
            xrLabel10,
            xrLabel11,
            xrLabel12,
            xrLabel13,
            xrLabel14,
            xrLabel15,
            xrLabel16});
            SubBand2.HeightF = 114F;
            SubBand2.Name = "SubBand2";
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchorInformation]")});
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel1.StylePriority.UseFont = false;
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
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchorReportsLabel]")});
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel4
            // 
            xrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchor.AnchorFamilyName]")});
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel5
            // 
            xrLabel5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchorApprovalLabel]")});
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(15F, 46F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel6
            // 
            xrLabel6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchor.ApprovalReportNumber]")});
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(300F, 46F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel7
            // 
            xrLabel7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SummaryResultsReports]")});
            xrLabel7.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel7.StylePriority.UseFont = false;
            // 
            // xrLine8
            // 
            xrLine8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine8.Name = "xrLine8";
            xrLine8.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel9
            // 
            xrLabel9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignProofTensionLoadingReports]")});
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel10
            // 
            xrLabel10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[result.Tension.DCR]")});
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            xrLabel10.TextFormatString = "{0:0.00}";
            // 
            // xrLabel11
            // 
            xrLabel11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignProofShearLoadingReports]")});
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(15F, 46F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel12
            // 
            xrLabel12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[result.Shear.DCR]")});
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(300F, 46F);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            xrLabel12.TextFormatString = "{0:0.00}";
            // 
            // xrLabel13
            // 
            xrLabel13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InteractionofTensionReports]")});
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(15F, 66F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel14
            // 
            xrLabel14.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[result.Interaction.Interact]")});
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(300F, 66F);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            xrLabel14.TextFormatString = "{0:0.00}";
            // 
            // xrLabel15
            // 
            xrLabel15.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[BasePlateUtilization]")});
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(15F, 86F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel16
            // 
            xrLabel16.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[BasePlateUtilizationValue]")});
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(300F, 86F);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            xrLabel16.TextFormatString = "{0:0.00}";
        }
    }
}
