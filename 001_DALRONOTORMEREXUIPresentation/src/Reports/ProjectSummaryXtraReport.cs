/*
 * Fills the inherited Detail band with a project block and a designer block, each a bold heading,
 * a rule and rows of caption and value. Captions are fixed English text set through Text. Only the
 * values are bound at BeforePrint: the project name, address and comments, and the designer's
 * name, company, email and phone.
 */
using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// First page of a project report, bound to PrintProjectReportViewModel: the project and designer
    /// details entered for the cover page.
    /// </summary>
    public class ProjectSummaryXtraReport : DesignXtraReport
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
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLine xrLine10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;

        /// <summary>
        /// Passes the project name as the second base argument, where the design reports pass the
        /// design name.
        /// </summary>
        public ProjectSummaryXtraReport() : base("[ProductVersion]", "[ProjectName]", "[DesignDate]")
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first block's heading and its first caption both read "Project". The bands are 94
        /// and 114 high to fit three and four rows 20 apart.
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
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine10 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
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
            xrLabel6,
            xrLabel7,
            xrLabel8});
            SubBand1.HeightF = 94F;
            SubBand1.Name = "SubBand1";
            // 
            // SubBand2
            // 
            SubBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel9,
            xrLine10,
            xrLabel11,
            xrLabel12,
            xrLabel13,
            xrLabel14,
            xrLabel15,
            xrLabel16,
            xrLabel17,
            xrLabel18});
            SubBand2.HeightF = 114F;
            SubBand2.Name = "SubBand2";
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(648.5833F, 18F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.Text = "Project";
            // 
            // xrLine2
            // 
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel3
            // 
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(285F, 18F);
            xrLabel3.Text = "Project";
            // 
            // xrLabel4
            // 
            xrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProjectName]")});
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel5
            // 
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(15F, 46F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(285F, 18F);
            xrLabel5.Text = "Address";
            // 
            // xrLabel6
            // 
            xrLabel6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LocationAddress]")});
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(300F, 46F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel7
            // 
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(15F, 66F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(285F, 18F);
            xrLabel7.Text = "Comments";
            // 
            // xrLabel8
            // 
            xrLabel8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProjectComments]")});
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(300F, 66F);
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
            xrLabel9.Text = "Designer";
            // 
            // xrLine10
            // 
            xrLine10.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            xrLine10.Name = "xrLine10";
            xrLine10.SizeF = new System.Drawing.SizeF(649.4166F, 2.083328F);
            // 
            // xrLabel11
            // 
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(15F, 26F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(285F, 18F);
            xrLabel11.Text = "Name";
            // 
            // xrLabel12
            // 
            xrLabel12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignerName]")});
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(300F, 26F);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel13
            // 
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(15F, 46F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(285F, 18F);
            xrLabel13.Text = "Company";
            // 
            // xrLabel14
            // 
            xrLabel14.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DesignerCompany]")});
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(300F, 46F);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel15
            // 
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(15F, 66F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(285F, 18F);
            xrLabel15.Text = "Email";
            // 
            // xrLabel16
            // 
            xrLabel16.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ContactEmail]")});
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(300F, 66F);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
            // 
            // xrLabel17
            // 
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(15F, 86F);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new System.Drawing.SizeF(285F, 18F);
            xrLabel17.Text = "Phone";
            // 
            // xrLabel18
            // 
            xrLabel18.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ContactPhone]")});
            xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(300F, 86F);
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel18.SizeF = new System.Drawing.SizeF(349.4166F, 18F);
        }
    }
}
