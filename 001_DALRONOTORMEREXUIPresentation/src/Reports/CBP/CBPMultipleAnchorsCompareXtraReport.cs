using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports.CBP
{
    /// <summary>
    /// Compares several catalogue anchors for a concrete design: the caller's comparison table and
    /// chart table under the design's page header, and its footer notes on every page. The callers
    /// append the detailed report of each anchor to its document.
    /// </summary>
    public class CBPMultipleAnchorsCompareXtraReport : DesignXtraReport
    {
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.SubBand SubBand2;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

        public CBPMultipleAnchorsCompareXtraReport(XRTable compareTable, XRTable chartTable, XRTable footerTable) : base("[ProductVersion]", "[DesignName]", "[DesignDate]")
        {
            InitializeComponent();
            this.SubBand1.Controls.Add(compareTable);
            this.SubBand2.Controls.Add(chartTable);
            this.PageFooter.Controls.Add(footerTable);
        }

        private void InitializeComponent()
        {
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            SubBand2 = new DevExpress.XtraReports.UI.SubBand();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            // 
            // Detail
            // 
            Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand1,
            SubBand2});
            // 
            // SubBand1
            // 
            SubBand1.HeightF = 315.4024F;
            SubBand1.Name = "SubBand1";
            // 
            // SubBand2
            // 
            SubBand2.HeightF = 199.0196F;
            SubBand2.Name = "SubBand2";
            // 
            // PageFooter
            // 
            PageFooter.HeightF = 45.91662F;
            PageFooter.Name = "PageFooter";
            // 
            // CBPMultipleAnchorsCompareXtraReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            PageFooter});
        }
    }
}
