/*
 * Base view model for the anchor view models, holding report helpers. It picks report classes,
 * wraps objects as report data sources, adds a beta watermark, sets PDF export options and raises
 * PropertyChanged by name.
 */
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Configuration;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public class AnchorCalculateAllViewModelBase
    {


        #region Events

        /// <summary>
        /// Only this class can invoke the event, so derived view models raise it through
        /// RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Report
        /// <summary>
        /// Design method values 3 and 38 select CBPRectangularSlabforCENXtraReport, and any other
        /// value selects CBPRectangularSlabXtraReportNew. The global SelectedDesignMethod is read
        /// on every call.
        /// </summary>
        public XtraReport GetRectangularSlabSubXtraReport()
        {
            if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 38)
            {
                return new DALRONO.TORMEREX.UIPresentation.Reports.CBP.CBPRectangularSlabforCENXtraReport();
            }
            else
            {
                return new DALRONO.TORMEREX.UIPresentation.Reports.CBP.CBPRectangularSlabXtraReportNew();
            }
        }
        /// <summary>
        /// Returns a new report on each call. The caller owns it and must dispose of it, as the
        /// comparison code does with using.
        /// </summary>
        public XtraReport GetMasonryCompareAnchorReport()
        {
                return new DALRONO.TORMEREX.UIPresentation.Reports.Masonary.MasonaryReport();
        }
        /// <summary>
        /// Wraps the given object in a DevExpress ObjectDataSource so that a report can bind to it
        /// through its DataSource.
        /// </summary>
        public ObjectDataSource CreateObjectDataSource(object dataSource)
        {
            var objectDataSource = new ObjectDataSource
            {
                Constructor = new ObjectConstructorInfo(),
                DataSource = dataSource
            };

            return objectDataSource;
        }

        /// <summary>
        /// Configures the layout of the report
        /// </summary>
        public void ConfigureWatermark(XtraReport report)
        {
            // The watermark is added only when the Environment app setting is exactly "Beta"; a
            // missing setting reads as null and leaves the report unchanged. The font keeps its
            // family at size 160, and only pages 1 to 10 get the mark.
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160F);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                report.Watermark.PageRange="1-10";
            }
        }
        /// <summary>
        /// Configures the layout of the report
        /// </summary>
        public void ConfigureWatermarkCompareReport(XtraReport report)
        {
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160F);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // The compare report marks only its first two pages; in every other way it matches
                // ConfigureWatermark.
                report.Watermark.PageRange="1-2";
            }
        }
        /// <summary>
        /// Configures the export options of the report
        /// </summary>
        public PdfExportOptions ConfigurePdfExportOptions(XtraReport report)
        {
            // Changes and returns the report's own options object, so the caller's Validate checks
            // exactly what the export will use.
            PdfExportOptions pdfExportOptions = report.ExportOptions.Pdf;
            pdfExportOptions.ConvertImagesToJpeg = false;
            pdfExportOptions.ImageQuality = PdfJpegImageQuality.Highest;

            return pdfExportOptions;
        }
        /// <summary>
        /// Configures the export options of the report
        /// </summary>
        public PdfExportOptions ConfigureDetailedPdfExportOptions(XtraReport report)
        {
            var pdfExportOptions = report.ExportOptions.Pdf;
            pdfExportOptions.ConvertImagesToJpeg = false;
            pdfExportOptions.ImageQuality = PdfJpegImageQuality.Highest;

            // Adds document metadata on top of the plain options; Producer is set to the user name
            // of the current operating system user.
            pdfExportOptions.DocumentOptions.Application = "TORMEREX";
            pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
            pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
            pdfExportOptions.DocumentOptions.Producer = Environment.UserName;
            pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
            pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

            return pdfExportOptions;
        }

        #endregion

        #region RaisePropertyChanged Method
        public void RaisePropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
