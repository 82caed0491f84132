/*
 * Adds a block of project details to the top of the rectangular slab report it derives from. The
 * base constructor builds the inherited layout first. InitializeReportHeader then creates one
 * report header band with four labels (a caption, then the project name, engineer and address) and
 * appends that band to the report's Bands. Each label takes its text at print time from the member
 * of the same name on the object the report is bound to.
 */
using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports.CBP
{
    /// <summary>
    /// Design report for a rectangular concrete slab designed by the CEN methods. It prints the
    /// project information on a report header of its own ahead of the slab report's results, so
    /// its detailed pages start one page later than those of CBPRectangularSlabXtraReportNew.
    /// </summary>
    public class CBPRectangularSlabforCENXtraReport : CBPRectangularSlabXtraReportNew
    {
        /// <summary>
        /// Built and filled by InitializeReportHeader; it is the only band this class adds to the
        /// inherited ones.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabelProjectCaption;
        private DevExpress.XtraReports.UI.XRLabel xrLabelProjectName;
        private DevExpress.XtraReports.UI.XRLabel xrLabelEngineer;
        private DevExpress.XtraReports.UI.XRLabel xrLabelAddress;

        public CBPRectangularSlabforCENXtraReport()
        {
            InitializeReportHeader();
        }

        /// <summary>
        /// Creates the band and labels, sets their bindings and places, and only then appends the
        /// band; each call makes and appends a new band, and only the constructor calls it.
        /// </summary>
        private void InitializeReportHeader()
        {
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrLabelProjectCaption = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelProjectName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelEngineer = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelAddress = new DevExpress.XtraReports.UI.XRLabel();
            // 
            // ReportHeader
            // 
            ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabelProjectCaption,
            xrLabelProjectName,
            xrLabelEngineer,
            xrLabelAddress});
            // The labels stack at y 10, 30, 50 and 70, each 18 high, so the last ends at 70 + 18 =
            // 88, inside the band's height of 90.
            ReportHeader.HeightF = 90F;
            ReportHeader.Name = "ReportHeader";
            // 
            // xrLabelProjectCaption
            // 
            xrLabelProjectCaption.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProjectInformationReport]")});
            // The caption sits at x 0 with width 648.5833 and the other labels at x 15 with width
            // 633.5833, so all four end at the same right edge, 648.5833, and the details print
            // indented by 15 under the caption.
            xrLabelProjectCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10F);
            xrLabelProjectCaption.Name = "xrLabelProjectCaption";
            xrLabelProjectCaption.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            // 
            // xrLabelProjectName
            // 
            xrLabelProjectName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProjectName]")});
            // Each row is 20 below the one above it, which leaves a gap of 2 between labels that
            // are 18 high.
            xrLabelProjectName.LocationFloat = new DevExpress.Utils.PointFloat(15F, 30F);
            xrLabelProjectName.Name = "xrLabelProjectName";
            xrLabelProjectName.SizeF = new System.Drawing.SizeF(633.5833F, 18F);
            // 
            // xrLabelEngineer
            // 
            xrLabelEngineer.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProjectEngineer]")});
            xrLabelEngineer.LocationFloat = new DevExpress.Utils.PointFloat(15F, 50F);
            xrLabelEngineer.Name = "xrLabelEngineer";
            xrLabelEngineer.SizeF = new System.Drawing.SizeF(633.5833F, 18F);
            // 
            // xrLabelAddress
            // 
            xrLabelAddress.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProjectAddress]")});
            xrLabelAddress.LocationFloat = new DevExpress.Utils.PointFloat(15F, 70F);
            xrLabelAddress.Name = "xrLabelAddress";
            xrLabelAddress.SizeF = new System.Drawing.SizeF(633.5833F, 18F);
            // 
            // CBPRectangularSlabforCENXtraReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            ReportHeader});
        }
    }
}
