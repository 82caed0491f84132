/*
 * Builds, in its constructor, the shared frame of a design report whose bound members the subclass
 * chooses. The constructor stores the member names. InitializeComponent then creates the margin,
 * page header and detail bands, binds the header labels to those names, and adds the remarks band
 * only when a remarks member was given. Subclass constructors run after this one, so the bands
 * already exist when they add to Detail.
 */
using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// The page of a design report that every module's report shares: margins, a page header with the
    /// program version, the design's name and date and the page number, the detail band the
    /// module's report adds its sections to as sub-bands, and after it the design's warnings and
    /// remarks, one a line, where the module's business object carries them. The callers bind the
    /// report to the module's business object through an ObjectDataSource; the expressions read its
    /// members.
    /// </summary>
    public abstract class DesignXtraReport : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel479;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        private DevExpress.XtraReports.UI.XRLabel xrLabel98;
        private DevExpress.XtraReports.UI.XRLabel xrLabel178;
        private DevExpress.XtraReports.UI.XRLine xrLine27;
        private DevExpress.XtraReports.UI.XRLine xrLine28;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo3;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReportRemarks;
        private DevExpress.XtraReports.UI.DetailBand DetailRemarks;
        private DevExpress.XtraReports.UI.XRLabel xrLabelRemark;
        /// <summary>
        /// Read by InitializeComponent while it builds the bindings; nothing shown reads them after
        /// construction.
        /// </summary>
        private readonly string versionMember;
        private readonly string nameMember;
        private readonly string dateMember;
        private readonly string remarksMember;

        /// <summary>
        /// Takes the expressions of the version, name and date shown in the page header, and the
        /// member holding the list of the design's warnings and remarks, if the object has one.
        /// </summary>
        protected DesignXtraReport(string versionMember, string nameMember, string dateMember, string remarksMember = null)
        {
            // The fields must be set before InitializeComponent runs, because it reads them; in
            // the reverse order every binding would get null.
            this.versionMember = versionMember;
            this.nameMember = nameMember;
            this.dateMember = dateMember;
            // If this is left null, the remarks band is still created but never added to Bands, so
            // no remarks print.
            this.remarksMember = remarksMember;
            InitializeComponent();
        }

        /// <summary>
        /// Disposing components also disposes objectDataSource1, which was created with that
        /// container.
        /// </summary>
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
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            xrLabel479 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel98 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel178 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine27 = new DevExpress.XtraReports.UI.XRLine();
            xrLine28 = new DevExpress.XtraReports.UI.XRLine();
            xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            DetailReportRemarks = new DevExpress.XtraReports.UI.DetailReportBand();
            DetailRemarks = new DevExpress.XtraReports.UI.DetailBand();
            xrLabelRemark = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.Name = "Detail";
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
            xrLabel178,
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
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", versionMember)});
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
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", nameMember)});
            xrLabel98.LocationFloat = new DevExpress.Utils.PointFloat(214.5051F, 60.3125F);
            xrLabel98.Name = "xrLabel98";
            xrLabel98.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel98.SizeF = new System.Drawing.SizeF(241.1147F, 20.9167F);
            // 
            // xrLabel178
            // 
            xrLabel178.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", dateMember)});
            xrLabel178.LocationFloat = new DevExpress.Utils.PointFloat(486.4396F, 60.3125F);
            xrLabel178.Name = "xrLabel178";
            xrLabel178.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel178.SizeF = new System.Drawing.SizeF(153.5604F, 19.9583F);
            xrLabel178.StylePriority.UseTextAlignment = false;
            xrLabel178.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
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
            xrPageInfo3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo3.SizeF = new System.Drawing.SizeF(100F, 20.18749F);
            xrPageInfo3.StylePriority.UseTextAlignment = false;
            xrPageInfo3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrPageInfo3.TextFormatString = "Page {0} of {1}";
            // 
            // DetailReportRemarks
            // 
            DetailReportRemarks.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            DetailRemarks});
            DetailReportRemarks.DataMember = remarksMember;
            DetailReportRemarks.Level = 0;
            DetailReportRemarks.Name = "DetailReportRemarks";
            // 
            // DetailRemarks
            // 
            DetailRemarks.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabelRemark});
            DetailRemarks.HeightF = 20F;
            DetailRemarks.Name = "DetailRemarks";
            // 
            // xrLabelRemark
            // 
            xrLabelRemark.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Value]")});
            xrLabelRemark.LocationFloat = new DevExpress.Utils.PointFloat(15F, 1F);
            xrLabelRemark.Name = "xrLabelRemark";
            xrLabelRemark.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelRemark.SizeF = new System.Drawing.SizeF(634.4166F, 18F);
            // 
            // objectDataSource1
            // 
            objectDataSource1.Name = "objectDataSource1";
            // 
            // DesignXtraReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            PageHeader});
            if (remarksMember != null)
            {
                Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                DetailReportRemarks});
            }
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
