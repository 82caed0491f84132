using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports.Deck
{
    public partial class SoffitOfDeckMemberXtraReport : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Lays out the deck report on its declared bands: the page header, the selected anchor and
        /// the summary of the demand to capacity ratios and the warnings and remarks, bound to the
        /// SoffitOfDeckMemberBusinessObject the callers hand in.
        /// </summary>
        public SoffitOfDeckMemberXtraReport()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            SubBand3 = new DevExpress.XtraReports.UI.SubBand();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            xrLabel479 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel98 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine27 = new DevExpress.XtraReports.UI.XRLine();
            xrLine28 = new DevExpress.XtraReports.UI.XRLine();
            xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine7 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel58 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            DetailReport5 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail6 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel419 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.Name = "Detail";
            Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand1,
            SubBand3});
            // 
            // SubBand1
            // 
            SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel2,
            xrLine4,
            xrLabel15,
            xrLabel20,
            xrLabel30,
            xrLabel51});
            SubBand1.HeightF = 94F;
            SubBand1.Name = "SubBand1";
            // 
            // SubBand3
            // 
            SubBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel53,
            xrLine7,
            xrLabel56,
            xrLabel57,
            xrLabel58,
            xrLabel19,
            xrLabel36,
            xrLabel1});
            SubBand3.HeightF = 94F;
            SubBand3.Name = "SubBand3";
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 24F;
            BottomMargin.Name = "BottomMargin";
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel479,
            xrLabel94,
            xrLabel98,
            xrLabel4,
            xrLine27,
            xrLine28,
            xrPageInfo3});
            PageHeader.HeightF = 87.1041F;
            PageHeader.Name = "PageHeader";
            // 
            // xrLabel479
            // 
            xrLabel479.LocationFloat = new DevExpress.Utils.PointFloat(213.4634F, 10F);
            xrLabel479.Name = "xrLabel479";
            xrLabel479.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel479.SizeF = new System.Drawing.SizeF(50.6654F, 19.9583F);
            xrLabel479.Text = "TORMEREX v";
            xrLabel479.StylePriority.UseTextAlignment = false;
            xrLabel479.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel94
            // 
            xrLabel94.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProductVersion]")});
            xrLabel94.LocationFloat = new DevExpress.Utils.PointFloat(264.1288F, 10F);
            xrLabel94.Name = "xrLabel94";
            xrLabel94.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel94.SizeF = new System.Drawing.SizeF(100F, 19.9583F);
            xrLabel94.StylePriority.UseTextAlignment = false;
            xrLabel94.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel98
            // 
            xrLabel98.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignName]")});
            xrLabel98.LocationFloat = new DevExpress.Utils.PointFloat(214.5051F, 60.3125F);
            xrLabel98.Name = "xrLabel98";
            xrLabel98.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel98.SizeF = new System.Drawing.SizeF(241.1147F, 20.9167F);
            // 
            // xrLabel4
            // 
            xrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignDate]")});
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(486.4396F, 60.3125F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(153.5604F, 19.9583F);
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLine27
            // 
            xrLine27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 82.93748F);
            xrLine27.Name = "xrLine27";
            xrLine27.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLine28
            // 
            xrLine28.LocationFloat = new DevExpress.Utils.PointFloat(0F, 85.02081F);
            xrLine28.Name = "xrLine28";
            xrLine28.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrPageInfo3
            // 
            xrPageInfo3.LocationFloat = new DevExpress.Utils.PointFloat(539.9999F, 8.770816F);
            xrPageInfo3.Name = "xrPageInfo3";
            xrPageInfo3.SizeF = new System.Drawing.SizeF(100F, 20.18749F);
            xrPageInfo3.StylePriority.UseTextAlignment = false;
            xrPageInfo3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrPageInfo3.TextFormatString = "Page {0} of {1}";
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchorInformation]")});
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel2.StylePriority.UseFont = false;
            // 
            // xrLine4
            // 
            xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine4.Name = "xrLine4";
            xrLine4.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel15
            // 
            xrLabel15.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchorReportsLabel]")});
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel20
            // 
            xrLabel20.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchor.AnchorFamilyName]")});
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel30
            // 
            xrLabel30.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ApprovalLabel]")});
            xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(15F, 46F);
            xrLabel30.Name = "xrLabel30";
            xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel30.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel51
            // 
            xrLabel51.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SelectedAnchor.ApprovalReportNumber]")});
            xrLabel51.LocationFloat = new DevExpress.Utils.PointFloat(300F, 46F);
            xrLabel51.Name = "xrLabel51";
            xrLabel51.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel51.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel53
            // 
            xrLabel53.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SummaryResultsReports]")});
            xrLabel53.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel53.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel53.Name = "xrLabel53";
            xrLabel53.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel53.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel53.StylePriority.UseFont = false;
            // 
            // xrLine7
            // 
            xrLine7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine7.Name = "xrLine7";
            xrLine7.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel56
            // 
            xrLabel56.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignProofTensionLoadingReports]")});
            xrLabel56.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel56.Name = "xrLabel56";
            xrLabel56.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel56.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel57
            // 
            xrLabel57.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[result.Tension.DCR]")});
            xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel57.Name = "xrLabel57";
            xrLabel57.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel57.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            xrLabel57.TextFormatString = "{0:0.00}";
            // 
            // xrLabel58
            // 
            xrLabel58.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignProofShearLoadingReports]")});
            xrLabel58.LocationFloat = new DevExpress.Utils.PointFloat(15F, 46F);
            xrLabel58.Name = "xrLabel58";
            xrLabel58.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel58.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel19
            // 
            xrLabel19.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[result.Shear.DCR]")});
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(300F, 46F);
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            xrLabel19.TextFormatString = "{0:0.00}";
            // 
            // xrLabel36
            // 
            xrLabel36.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InteractionofTensionReports]")});
            xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(15F, 66F);
            xrLabel36.Name = "xrLabel36";
            xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel36.SizeF = new System.Drawing.SizeF(285F, 18F);
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[result.Interaction.Interact]")});
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(300F, 66F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            xrLabel1.TextFormatString = "{0:0.00}";
            // 
            // DetailReport5
            // 
            DetailReport5.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail6});
            DetailReport5.DataMember = "WarningsandRemarksforReport";
            DetailReport5.Level = 0;
            DetailReport5.Name = "DetailReport5";
            // 
            // Detail6
            // 
            Detail6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel419});
            Detail6.HeightF = 20F;
            Detail6.Name = "Detail6";
            // 
            // xrLabel419
            // 
            xrLabel419.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Value]")});
            xrLabel419.LocationFloat = new DevExpress.Utils.PointFloat(15F, 1F);
            xrLabel419.Name = "xrLabel419";
            xrLabel419.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel419.SizeF = new System.Drawing.SizeF(634.4166F, 18F);
            // 
            // objectDataSource1
            // 
            objectDataSource1.Name = "objectDataSource1";
            // 
            // SoffitOfDeckMemberXtraReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            PageHeader,
            DetailReport5});
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            objectDataSource1});
            DataSource = objectDataSource1;
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 25F, 24F);
            Version = "23.2";
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
