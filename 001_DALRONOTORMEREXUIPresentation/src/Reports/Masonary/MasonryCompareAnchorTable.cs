/*
 * Lays out a DevExpress report over CompareAnchorResult objects, with a page header (logo,
 * version, design name, date, page numbers) and a box drawn from header to footer. Tables built by
 * the caller are handed to the three-table constructor: the comparison table goes into the level-0
 * detail report, the chart table into the level-2 one, and the footer table into the page footer.
 * BeforePrint handlers resize and move the first two tables just before they render, overriding
 * their own layout.
 */
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Drawing;

namespace DALRONO.TORMEREX.UIPresentation.Reports.Masonary
{
    public class MasonryCompareAnchorTable : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel178;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        private DevExpress.XtraReports.UI.XRLabel xrLabel479;
        private DevExpress.XtraReports.UI.XRLine xrLine28;
        private DevExpress.XtraReports.UI.XRLine xrLine27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel98;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo3;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.SubBand SubBand2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel432;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.SubBand SubBand3;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.SubBand SubBand4;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRLine xrLine5;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLine xrLine6;
        private DevExpress.XtraReports.UI.XRLine xrLine8;
        private DevExpress.XtraReports.UI.XRLine xrLine7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox12;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource2;

        /// <summary>
        /// Builds only the designed layout, so the bands meant for the comparison and chart tables
        /// stay empty.
        /// </summary>
        public MasonryCompareAnchorTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tables are added to this report's bands. A null CompareTable or ChartTable throws
        /// when its handler is attached.
        /// </summary>
        public MasonryCompareAnchorTable(XRTable CompareTable, XRTable ChartTable, XRTable footerTable)
        {
            InitializeComponent();
            CompareTable.BeforePrint += CompareTable_BeforePrint;
            this.SubBand1.Controls.Add(CompareTable);
            ChartTable.BeforePrint += ChartTable_BeforePrint;
            this.SubBand4.Controls.Add(ChartTable);
            this.PageFooter.Controls.Add(footerTable);
        }

        /// <summary>
        /// Runs each time the table prints. The last assignment decides the final position, (20,
        /// 15), and the width is fixed at 610, so the table spans x = 20 to 630 inside the roughly
        /// 650-wide frame, whatever size the caller gave it.
        /// </summary>
        private void CompareTable_BeforePrint(object sender, CancelEventArgs e)
        {
            XRControl control = (XRTable)sender;
            control.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            control.WidthF = 610;
            control.LocationF = new PointF(20, 15);
        }

        /// <summary>
        /// Same as the comparison table, but 10 down from the top of its band.
        /// </summary>
        private void ChartTable_BeforePrint(object sender, CancelEventArgs e)
        {
            XRControl control = (XRTable)sender;
            control.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            control.WidthF = 610;
            control.LocationF = new PointF(20, 10);
        }

        /// <summary>
        /// Disposing the container also releases both object data sources, which were created with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three detail reports all read objectDataSource1 and print in Level order 0, 1, 2:
        /// the comparison table, then a heading bound to ControllingAnchorCapacities, then the
        /// chart table.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasonryCompareAnchorTable));
            DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo objectConstructorInfo1 = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            DevExpress.XtraReports.UI.XRWatermark xrWatermark1 = new DevExpress.XtraReports.UI.XRWatermark();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            SubBand2 = new DevExpress.XtraReports.UI.SubBand();
            xrLine5 = new DevExpress.XtraReports.UI.XRLine();
            xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel432 = new DevExpress.XtraReports.UI.XRLabel();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
            xrPictureBox12 = new DevExpress.XtraReports.UI.XRPictureBox();
            xrLabel178 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel479 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine28 = new DevExpress.XtraReports.UI.XRLine();
            xrLine27 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel98 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            xrCrossBandBox1 = new DevExpress.XtraReports.UI.XRCrossBandBox();
            DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail2 = new DevExpress.XtraReports.UI.DetailBand();
            SubBand3 = new DevExpress.XtraReports.UI.SubBand();
            xrLine8 = new DevExpress.XtraReports.UI.XRLine();
            xrLine7 = new DevExpress.XtraReports.UI.XRLine();
            xrLine6 = new DevExpress.XtraReports.UI.XRLine();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            DetailReport2 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail3 = new DevExpress.XtraReports.UI.DetailBand();
            SubBand4 = new DevExpress.XtraReports.UI.SubBand();
            objectDataSource2 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.MultiColumn.Layout = DevExpress.XtraPrinting.ColumnLayout.DownThenAcross;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand2});
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // SubBand2
            // 
            SubBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine5,
            xrLine4,
            xrLabel432});
            SubBand2.HeightF = 23.54752F;
            SubBand2.Name = "SubBand2";
            // 
            // xrLine5
            // 
            xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 19.06141F);
            xrLine5.Name = "xrLine5";
            xrLine5.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLine4
            // 
            xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 21.14474F);
            xrLine4.Name = "xrLine4";
            xrLine4.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel432
            // 
            xrLabel432.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProductComparison]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(1 = 1, \'DarkGray\', ?)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Font.Size", "Iif(1 = 1, 10.8, ?)")});
            xrLabel432.LocationFloat = new DevExpress.Utils.PointFloat(1.416728F, 1F);
            xrLabel432.Name = "xrLabel432";
            xrLabel432.Padding = new DevExpress.XtraPrinting.PaddingInfo(15, 2, 0, 0, 100F);
            xrLabel432.SizeF = new System.Drawing.SizeF(648.5833F, 18.06141F);
            xrLabel432.StylePriority.UseFont = false;
            xrLabel432.StylePriority.UsePadding = false;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 24F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel94,
            xrPictureBox12,
            xrLabel178,
            xrLabel479,
            xrLine28,
            xrLine27,
            xrLabel98,
            xrPageInfo3});
            PageHeader.HeightF = 87.10414F;
            PageHeader.Name = "PageHeader";
            // 
            // xrLabel94
            // 
            xrLabel94.AutoWidth = true;
            xrLabel94.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProductVersion]")});
            xrLabel94.LocationFloat = new DevExpress.Utils.PointFloat(253.7121F, 10F);
            xrLabel94.Name = "xrLabel94";
            xrLabel94.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrLabel94.SizeF = new System.Drawing.SizeF(68.92154F, 18.95831F);
            xrLabel94.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPictureBox12
            // 
            xrPictureBox12.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
            xrPictureBox12.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox12.ImageSource"));
            xrPictureBox12.LocationFloat = new DevExpress.Utils.PointFloat(2F, 14.09374F);
            xrPictureBox12.Name = "xrPictureBox12";
            xrPictureBox12.SizeF = new System.Drawing.SizeF(185.2546F, 59.79165F);
            xrPictureBox12.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            // 
            // xrLabel178
            // 
            xrLabel178.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "FormatString(\'{0:MMMM dd, yyyy}\', GetDate([DesignDate]))")});
            xrLabel178.LocationFloat = new DevExpress.Utils.PointFloat(486.4396F, 60.31253F);
            xrLabel178.Name = "xrLabel178";
            xrLabel178.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrLabel178.SizeF = new System.Drawing.SizeF(153.5604F, 19.9583F);
            xrLabel178.StylePriority.UseTextAlignment = false;
            xrLabel178.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrLabel178.TextFormatString = "{0:MMMM dd, yyyy}";
            // 
            // xrLabel479
            // 
            xrLabel479.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            xrLabel479.LocationFloat = new DevExpress.Utils.PointFloat(213.4634F, 10.00001F);
            xrLabel479.Name = "xrLabel479";
            xrLabel479.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel479.SizeF = new System.Drawing.SizeF(50.66541F, 19.95831F);
            xrLabel479.StylePriority.UseFont = false;
            xrLabel479.StylePriority.UseTextAlignment = false;
            xrLabel479.Text = "TORMEREX v";
            xrLabel479.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine28
            // 
            xrLine28.LocationFloat = new DevExpress.Utils.PointFloat(0F, 85.02081F);
            xrLine28.Name = "xrLine28";
            xrLine28.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLine27
            // 
            xrLine27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 82.93748F);
            xrLine27.Name = "xrLine27";
            xrLine27.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel98
            // 
            xrLabel98.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignName]")});
            xrLabel98.LocationFloat = new DevExpress.Utils.PointFloat(214.5051F, 60.31253F);
            xrLabel98.Name = "xrLabel98";
            xrLabel98.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel98.SizeF = new System.Drawing.SizeF(241.1147F, 20.91667F);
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
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine3});
            PageFooter.HeightF = 45.91662F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLine3
            // 
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0.333341F, 1.000023F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new System.Drawing.SizeF(649.3333F, 4.312452F);
            // 
            // xrCrossBandBox1
            // 
            xrCrossBandBox1.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Both;
            xrCrossBandBox1.EndBand = PageFooter;
            xrCrossBandBox1.EndPointFloat = new DevExpress.Utils.PointFloat(0F, 42.20831F);
            xrCrossBandBox1.Name = "xrCrossBandBox1";
            xrCrossBandBox1.StartBand = PageHeader;
            xrCrossBandBox1.StartPointFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrCrossBandBox1.WidthF = 650F;
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail1});
            DetailReport.DataSource = objectDataSource1;
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            Detail1.HeightF = 0F;
            Detail1.Name = "Detail1";
            Detail1.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand1});
            // 
            // SubBand1
            // 
            SubBand1.Expanded = false;
            SubBand1.HeightF = 315.4024F;
            SubBand1.Name = "SubBand1";
            // 
            // objectDataSource1
            // 
            objectDataSource1.Constructor = objectConstructorInfo1;
            objectDataSource1.DataSource = typeof(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompareAnchorResult);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // DetailReport1
            // 
            DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail2});
            DetailReport1.DataSource = objectDataSource1;
            DetailReport1.Level = 1;
            DetailReport1.Name = "DetailReport1";
            // 
            // Detail2
            // 
            Detail2.HeightF = 0F;
            Detail2.Name = "Detail2";
            Detail2.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand3});
            // 
            // SubBand3
            // 
            SubBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine8,
            xrLine7,
            xrLine6,
            xrLine1,
            xrLabel1});
            SubBand3.HeightF = 38.03692F;
            SubBand3.Name = "SubBand3";
            // 
            // xrLine8
            // 
            xrLine8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 13.84805F);
            xrLine8.Name = "xrLine8";
            xrLine8.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLine7
            // 
            xrLine7.LocationFloat = new DevExpress.Utils.PointFloat(0.5833644F, 11.76473F);
            xrLine7.Name = "xrLine7";
            xrLine7.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLine6
            // 
            xrLine6.LocationFloat = new DevExpress.Utils.PointFloat(0.291687F, 33.99279F);
            xrLine6.Name = "xrLine6";
            xrLine6.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLine1
            // 
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 35.95359F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ControllingAnchorCapacities]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(1 = 1, \'DarkGray\', ?)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Font.Size", "Iif(1 = 1, 10.8, ?)")});
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(1.666663F, 15.93138F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(15, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(648.5833F, 18.06141F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UsePadding = false;
            // 
            // DetailReport2
            // 
            DetailReport2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail3});
            DetailReport2.DataSource = objectDataSource1;
            DetailReport2.Level = 2;
            DetailReport2.Name = "DetailReport2";
            // 
            // Detail3
            // 
            Detail3.HeightF = 0F;
            Detail3.Name = "Detail3";
            Detail3.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand4});
            // 
            // SubBand4
            // 
            SubBand4.HeightF = 199.0196F;
            SubBand4.Name = "SubBand4";
            // 
            // objectDataSource2
            // 
            objectDataSource2.DataSource = typeof(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompareAnchorResult);
            objectDataSource2.Name = "objectDataSource2";
            // 
            // MasonryCompareAnchorTable
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            PageHeader,
            PageFooter,
            DetailReport,
            DetailReport1,
            DetailReport2});
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            objectDataSource2,
            objectDataSource1});
            CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] {
            xrCrossBandBox1});
            DataSource = objectDataSource1;
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 25F, 24F);
            Version = "23.2";
            xrWatermark1.Id = "Watermark1";
            this.Watermarks.Add(xrWatermark1);
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }


    }
}
