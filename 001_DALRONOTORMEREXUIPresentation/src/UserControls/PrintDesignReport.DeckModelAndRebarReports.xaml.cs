/*
 * Takes snapshots of two 3D models into byte arrays on business objects, and builds PDF design
 * reports for starter bars, lap splices and shear dowels. Each snapshot method finds an Eyeshot
 * Design control inside a singleton user control, saves its camera, renders a fixed view to a
 * bitmap, restores the camera and stores the BMP bytes as VisualImage. Each PDF method binds a
 * DevExpress report to a PIR result, applies a beta watermark when configured, and sets the page
 * range from the summary radios and checkboxes. It then exports, may merge extra documents
 * selected by anchor details, and opens the result in the viewer. The report methods close the
 * hosting window whether they succeed or fail; all methods log their exceptions.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintDesignReport : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Public snapshot of the soffit-of-deck model. On any failure it logs and returns, leaving
        /// VisualImage at its earlier value.
        /// </summary>
        public void GetDeck3DModel()
        {
            try
            {

                // Reads Instance once and discards the result, so only the getter's side effects
                // matter before Content is read below.
                _ = AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View.userControl3DSODM.Instance;
                // Assumes the control's Content is a Grid whose second child (index 1) is the
                // Design control; any other layout makes a cast throw, which the catch below logs.
                var model =
                    (devDept.Eyeshot.Control.Design)
                    ((System.Windows.Controls.Grid)AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View.userControl3DSODM.Instance.Content)
                    .Children[
                    1];

                // The camera is cloned so the user's current view can be put back at the end; the
                // view changes below act on the live viewport.
                var clone = (devDept.Eyeshot.Camera)model.ActiveViewport.Camera.Clone();

                // Points the camera along a fixed direction vector; the Vector3D values and flags
                // set this report view only.
                model.SetView(new devDept.Geometry.Vector3D(7.5, -7.0, -4.0), true, 0, false);
                model.RotateUp(10);
                // Fits all entities of the model into the viewport, so the snapshot frames the
                // whole model whatever zoom the user had.
                model.ZoomFit(model.Entities, false, 10);
                // Invalidate is called so the new view is applied before the bitmap is rendered
                // from it.
                model.Invalidate();

                // The bitmap size is the control's current on-screen size; the double ActualWidth
                // and ActualHeight are truncated by the int casts.
                var img = model.RenderToBitmap(
                    new System.Drawing.Size(
                        (int)model.ActualWidth,
                        (int)model.ActualHeight
                    ));

                // Restores the saved camera, so the user does not see the report view once the
                // snapshot is taken.
                model.ActiveViewport.Camera = clone;
                model.Invalidate();

                // When no bitmap comes back, VisualImage is left untouched rather than cleared.
                if (img != null)
                {
                    byte[] imgBytes = null;
                    using (var ms = new System.IO.MemoryStream())
                    {
                        // BMP is an uncompressed format, so the stored bytes keep the rendered
                        // pixels exactly.
                        img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        imgBytes = ms.ToArray();
                        ms.SetLength(0);
                    }
                    // Stores the image on the deck-member business object's singleton, where other
                    // code reads it.
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject
                        .VisualImage = imgBytes;
                }

            }
            catch (System.Exception exp)
            {
                // The exception is logged and not rethrown, so callers carry on as if the snapshot
                // had been taken.
                logger.ErrorAsync("Error in PrintDesignReport - GetDeck3DModel() in reports ", exp);
            }


        }

        /// <summary>
        /// Same steps as GetDeck3DModel, applied to the base-mounted equipment model and its
        /// business object.
        /// </summary>
        private void GetBMEModel()
        {
            try
            {

                // As in the deck snapshot, Instance is touched before its Content is read.
                _ = BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance;
                var model =
                    (devDept.Eyeshot.Control.Design)
                    ((System.Windows.Controls.Grid)BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance.Content)
                    .Children[
                    1];

                var clone = (devDept.Eyeshot.Camera)model.ActiveViewport.Camera.Clone();

                // Uses its own fixed view direction. Unlike the deck snapshot, it passes false as
                // the second argument.
                model.SetView(new devDept.Geometry.Vector3D(2.81, -4.88, 2.55), false, 0, false);
                model.RotateUp(10);
                model.ZoomFit(model.Entities, false, 10);
                model.Invalidate();

                var img = model.RenderToBitmap(
                    new System.Drawing.Size(
                        (int)model.ActualWidth,
                        (int)model.ActualHeight
                    ));

                // Puts the user's camera back after rendering.
                model.ActiveViewport.Camera = clone;
                model.Invalidate();

                if (img != null)
                {
                    byte[] imgBytes = null;
                    using (var ms = new System.IO.MemoryStream())
                    {
                        img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        imgBytes = ms.ToArray();
                        ms.SetLength(0);
                    }
                    // The BMP bytes go to the base-mounted business object's VisualImage.
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject
                        .VisualImage = imgBytes;
                }

            }
            catch (System.Exception exp)
            {
                // Failures are logged and swallowed, and the earlier image is kept.
                logger.ErrorAsync("Error in PrintDesignReport - GetBMEModel() in reports ", exp);
            }


        }

        /// <summary>
        /// Builds the starter-bar PDF from the StarterBar singleton's PIR result, optionally merges
        /// it with extra documents, shows it, and closes the hosting window on every path.
        /// </summary>
        private void GeneratePDFforStarterBars()
        {
            try
            {
                // Pages collects a page-range string for the export options; it stays empty when
                // no summary option matches.
                string Pages = string.Empty;
                DevExpress.XtraReports.UI.XtraReport report = new Reports.StarterBarsXtraReport();
                DevExpress.DataAccess.ObjectBinding.ObjectDataSource ods = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
                ods.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
                // The report is bound to the starter-bar PirResultMessage through an
                // ObjectDataSource.
                ods.DataSource = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.PirResultMessage;
                report.DataSource = ods;


                // The watermark is added only when the Environment app setting equals "Beta"
                // exactly; a missing setting compares as null and skips it.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    report.Watermark.Text = "BETA";
                    report.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                    report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                    report.Watermark.ForeColor = System.Drawing.Color.Gray;
                    report.Watermark.TextTransparency = 150;
                    report.Watermark.ShowBehind = true;
                    // The watermark is limited to pages 1 to 5, independent of the exported page
                    // range.
                    report.Watermark.PageRange = "1-5";
                }

                // The file name joins the design name and a timestamp with up to three
                // fractional-second digits, so repeated exports get distinct names inside
                // ReportPath.
                string reportPath = System.IO.Path.Combine(this.ReportPath, DALRONO.TORMEREX.Shared.Globals.Default.DesignName + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                // Short summary selects pages 1 to 2. Full summary gives the open-ended range
                // "1-". Custom builds the range from the checkboxes.
                if (ShortSummaryRadio.IsChecked == true)
                {
                    Pages = "1-2";
                }
                else if (FullSummaryRadio.IsChecked == true)
                {
                    Pages = "1-";
                }
                else if (CustomSummaryRadio.IsChecked == true)
                {
                    if (ChkProjectdataandSummary.IsChecked == true)
                    {
                        // Each custom choice appends its part with a trailing comma. For example,
                        // project data plus detailed results gives "1,3-", and the first two boxes
                        // alone give "1,2," before trimming.
                        Pages = Pages + "1,";
                    }
                    if (ChkGeometryandLoadinformation.IsChecked == true)
                    {
                        Pages = Pages + "2,";
                    }
                    if (ChkDetailedResults.IsChecked == true)
                    {
                        Pages = Pages + "3-";
                    }
                }
                // Removes the trailing comma, turning "1,2," into "1,2"; a string ending in "3-"
                // is unchanged.
                Pages = Pages.TrimEnd(',');

                // The using block disposes the report after export, on both success and exception.
                using (report)
                {
                    // Getting the PdfExportOptions object for specifying export settings.

                    DevExpress.XtraPrinting.PdfExportOptions options = report.ExportOptions.Pdf;

                    // JPEG conversion is off and quality set to highest, so images, including any
                    // VisualImage bitmaps the report shows, are not recompressed.
                    options.ConvertImagesToJpeg = false;

                    options.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
                    // The range built above limits which report pages go into the PDF.
                    options.PageRange = Pages;
                    options.DocumentOptions.Application = "TORMEREX";
                    options.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    options.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
                    options.DocumentOptions.Producer = Environment.UserName.ToString();
                    options.DocumentOptions.Subject = "ZALLEVO";
                    options.DocumentOptions.Title = "ZALLEVO";

                    // Validate checks the assembled options. When it reports errors, they are only
                    // written to the console, no file is exported, and the window still closes
                    // below.
                    IList<string> errors = options.Validate();

                    if (errors.Count > 0)
                    {
                        Console.WriteLine(string.Join(Environment.NewLine, errors));
                    }
                    else
                    {
                        // A design name with characters invalid in file names stops the export,
                        // and the user is told through a localized message.
                        if (DALRONO.TORMEREX.Shared.Globals.Default.DesignName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                        {
                            // The window is closed before the message box is shown, so the message
                            // appears without the report dialog behind it.
                            System.Windows.Window.GetWindow(this).Close();
                            MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Reports,
                                DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage,
                                DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage.ToString(),
                                MessageBox.WPFMessageBoxButtons.OK);
                        }
                        else
                        {
                            // Writes the PDF to reportPath with the page range and metadata set
                            // above.
                            report.ExportToPdf(reportPath, options);
                            // fn lists the files to merge, in order; the generated report goes
                            // first.
                            System.Collections.Generic.List<string> fn = new System.Collections.Generic.List<string>();
                            // The report is listed only when some option was chosen. With Custom
                            // and no box ticked, the file is still exported but not put into fn.
                            if (ShortSummaryRadio.IsChecked == true || FullSummaryRadio.IsChecked == true || ChkProjectdataandSummary.IsChecked == true || ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true)
                            {
                                fn.Insert(0, reportPath);
                            }
                            // The selected anchor's approval number, brand and family identify the
                            // extra documents to merge.
                            string ApprovalReportNumber = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.ApprovalReportNumber;
                            string AnchorBrandName = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.AnchorBrandName;
                            int AnchorFamilyID = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.AnchorFamilyID;
                            int AnchorBrandId = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.AnchorBrandId;
                            // fn is passed by ref so AddDocumentsToMerge can change the list. Only
                            // when it returns true are the files merged.
                            if (AddDocumentsToMerge(ref fn, ApprovalReportNumber, AnchorBrandName, AnchorBrandId, AnchorFamilyID))
                            {
                                // MergePDFs receives a new timestamped name and its returned path
                                // replaces reportPath, so the viewer opens the merged file instead
                                // of the single export.
                                reportPath = DALRONO.TORMEREX.Shared.Utilities.MergePDFs(fn, DALRONO.TORMEREX.Shared.Globals.Default.DesignName + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                            }
                            // Opens either the plain export or the merged file, depending on the
                            // branch above.
                            ShowPDFViewer(reportPath);
                        }
                    }

                }
                // Closes the hosting window after the export path, the validation-error path and
                // the invalid-name path alike.
                System.Windows.Window.GetWindow(this).Close();
            }
            catch (System.Exception exp)
            {
                // On any exception the error is logged, the window is closed, and the user sees
                // the localized report-error title with the exception message.
                logger.ErrorAsync("Error while generating design pdf for starterBars", exp);
                System.Windows.Window.GetWindow(this).Close();
                MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Reports,
                    DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ReportGenerationError,
                    exp.Message.ToString(),
                    MessageBox.WPFMessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Same flow as the starter-bar report, applied to the lap-splice report, data and selected
        /// anchor.
        /// </summary>
        private void GeneratePDFforLapSplice()
        {
            try
            {
                string Pages = string.Empty;
                DevExpress.XtraReports.UI.XtraReport report = new Reports.LapSpliceXtraReport();
                DevExpress.DataAccess.ObjectBinding.ObjectDataSource ods = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
                ods.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
                // Binds the lap-splice PIR result as the report data.
                ods.DataSource = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.PirResultMessage;
                report.DataSource = ods;


                // Same beta watermark rule, keyed on the Environment setting.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    report.Watermark.Text = "BETA";
                    report.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                    report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                    report.Watermark.ForeColor = System.Drawing.Color.Gray;
                    report.Watermark.TextTransparency = 150;
                    report.Watermark.ShowBehind = true;
                    report.Watermark.PageRange = "1-5";
                }

                // The output name uses the same design-name-plus-timestamp pattern as the other
                // reports.
                string reportPath = System.IO.Path.Combine(this.ReportPath, DALRONO.TORMEREX.Shared.Globals.Default.DesignName + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                // The page-range rules match the starter-bar report: "1-2", "1-", or a
                // checkbox-built list such as "2,3-".
                if (ShortSummaryRadio.IsChecked == true)
                {
                    Pages = "1-2";
                }
                else if (FullSummaryRadio.IsChecked == true)
                {
                    Pages = "1-";
                }
                else if (CustomSummaryRadio.IsChecked == true)
                {
                    if (ChkProjectdataandSummary.IsChecked == true)
                    {
                        Pages = Pages + "1,";
                    }
                    if (ChkGeometryandLoadinformation.IsChecked == true)
                    {
                        Pages = Pages + "2,";
                    }
                    if (ChkDetailedResults.IsChecked == true)
                    {
                        Pages = Pages + "3-";
                    }
                }
                // Drops a trailing comma left by the custom checkboxes.
                Pages = Pages.TrimEnd(',');

                using (report)
                {
                    // Getting the PdfExportOptions object for specifying export settings.

                    DevExpress.XtraPrinting.PdfExportOptions options = report.ExportOptions.Pdf;

                    options.ConvertImagesToJpeg = false;

                    options.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
                    // The chosen pages are applied to the PDF export.
                    options.PageRange = Pages;
                    options.DocumentOptions.Application = "TORMEREX";
                    options.DocumentOptions.Author = "BrateRio DESIGN TOOLS";
                    options.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
                    options.DocumentOptions.Producer = Environment.UserName.ToString();
                    options.DocumentOptions.Subject = "ZalleVo";
                    options.DocumentOptions.Title = "ZalleVo";

                    // Validation errors go only to the console and skip the export.
                    IList<string> errors = options.Validate();

                    if (errors.Count > 0)
                    {
                        Console.WriteLine(string.Join(Environment.NewLine, errors));
                    }
                    else
                    {
                        // Rejects design names containing invalid file-name characters before
                        // anything is written.
                        if (DALRONO.TORMEREX.Shared.Globals.Default.DesignName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                        {
                            System.Windows.Window.GetWindow(this).Close();
                            MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Reports,
                                DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage,
                                DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage.ToString(),
                                MessageBox.WPFMessageBoxButtons.OK);
                        }
                        else
                        {
                            // Exports the lap-splice PDF, then gathers files to merge as in the
                            // starter-bar flow.
                            report.ExportToPdf(reportPath, options);
                            System.Collections.Generic.List<string> fn = new System.Collections.Generic.List<string>();
                            if (ShortSummaryRadio.IsChecked == true || FullSummaryRadio.IsChecked == true || ChkProjectdataandSummary.IsChecked == true || ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true)
                            {
                                fn.Insert(0, reportPath);
                            }
                            // The anchor details come from the lap-splice business object's
                            // SelectedAnchor.
                            string ApprovalReportNumber = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.ApprovalReportNumber;
                            string AnchorBrandName = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.AnchorBrandName;
                            int AnchorFamilyID = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID;
                            int AnchorBrandId = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.AnchorBrandId;
                            // The merge runs only when AddDocumentsToMerge returns true, and its
                            // output path replaces the single export.
                            if (AddDocumentsToMerge(ref fn, ApprovalReportNumber, AnchorBrandName, AnchorBrandId, AnchorFamilyID))
                            {
                                reportPath = DALRONO.TORMEREX.Shared.Utilities.MergePDFs(fn, DALRONO.TORMEREX.Shared.Globals.Default.DesignName + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                            }
                            ShowPDFViewer(reportPath);
                        }
                    }

                }
                // The hosting window is closed once the export branch finishes.
                System.Windows.Window.GetWindow(this).Close();
            }
            catch (System.Exception exp)
            {
                // The exception is logged, the window closed, and the message shown, as in the
                // other reports.
                logger.ErrorAsync("Error while generating design pdf for lapSplice", exp);
                System.Windows.Window.GetWindow(this).Close();
                MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Reports,
                    DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ReportGenerationError,
                    exp.Message.ToString(),
                    MessageBox.WPFMessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Same flow again for the shear-dowel report, with data and anchor taken from the
        /// ShearDowels singleton.
        /// </summary>
        private void GeneratePDFforShearDowels()
        {
            try
            {
                string Pages = string.Empty;
                DevExpress.XtraReports.UI.XtraReport report = new Reports.ShearDowelsXtraReport();
                DevExpress.DataAccess.ObjectBinding.ObjectDataSource ods = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
                ods.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
                // The shear-dowel PIR result is the report's data source.
                ods.DataSource = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.PirResultMessage;
                report.DataSource = ods;


                // The beta watermark follows the same configuration test.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    report.Watermark.Text = "BETA";
                    report.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                    report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                    report.Watermark.ForeColor = System.Drawing.Color.Gray;
                    report.Watermark.TextTransparency = 150;
                    report.Watermark.ShowBehind = true;
                    report.Watermark.PageRange = "1-5";
                }

                string reportPath = System.IO.Path.Combine(this.ReportPath, DALRONO.TORMEREX.Shared.Globals.Default.DesignName + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                // Page selection mirrors the other two reports; for example, the Custom geometry
                // box alone gives "2," and then "2".
                if (ShortSummaryRadio.IsChecked == true)
                {
                    Pages = "1-2";
                }
                else if (FullSummaryRadio.IsChecked == true)
                {
                    Pages = "1-";
                }
                else if (CustomSummaryRadio.IsChecked == true)
                {
                    if (ChkProjectdataandSummary.IsChecked == true)
                    {
                        Pages = Pages + "1,";
                    }
                    if (ChkGeometryandLoadinformation.IsChecked == true)
                    {
                        Pages = Pages + "2,";
                    }
                    if (ChkDetailedResults.IsChecked == true)
                    {
                        Pages = Pages + "3-";
                    }
                }
                // Trims the trailing comma from the custom list.
                Pages = Pages.TrimEnd(',');

                using (report)
                {
                    // Getting the PdfExportOptions object for specifying export settings.

                    DevExpress.XtraPrinting.PdfExportOptions options = report.ExportOptions.Pdf;

                    options.ConvertImagesToJpeg = false;

                    options.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
                    options.PageRange = Pages;
                    options.DocumentOptions.Application = "TORMEREX";
                    options.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    options.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                    options.DocumentOptions.Producer = Environment.UserName.ToString();
                    options.DocumentOptions.Subject = "ZALLEVO";
                    options.DocumentOptions.Title = "ZALLEVO";

                    // Invalid options are only printed to the console, and the method goes on to
                    // close the window.
                    IList<string> errors = options.Validate();

                    if (errors.Count > 0)
                    {
                        Console.WriteLine(string.Join(Environment.NewLine, errors));
                    }
                    else
                    {
                        // The design-name check guards the file name before export.
                        if (DALRONO.TORMEREX.Shared.Globals.Default.DesignName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                        {
                            System.Windows.Window.GetWindow(this).Close();
                            MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Reports,
                                DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage,
                                DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage.ToString(),
                                MessageBox.WPFMessageBoxButtons.OK);
                        }
                        else
                        {
                            // Writes the shear-dowel PDF and starts the merge list with it when an
                            // option was chosen.
                            report.ExportToPdf(reportPath, options);
                            System.Collections.Generic.List<string> fn = new System.Collections.Generic.List<string>();
                            if (ShortSummaryRadio.IsChecked == true || FullSummaryRadio.IsChecked == true || ChkProjectdataandSummary.IsChecked == true || ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true)
                            {
                                fn.Insert(0, reportPath);
                            }
                            // Reads the shear-dowel SelectedAnchor's identifiers for the merge
                            // lookup.
                            string ApprovalReportNumber = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.ApprovalReportNumber;
                            string AnchorBrandName = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.AnchorBrandName;
                            int AnchorFamilyID = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.AnchorFamilyID;
                            int AnchorBrandId = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.AnchorBrandId;
                            // On a true result the listed files are merged into a new timestamped
                            // PDF.
                            if (AddDocumentsToMerge(ref fn, ApprovalReportNumber, AnchorBrandName, AnchorBrandId, AnchorFamilyID))
                            {
                                reportPath = DALRONO.TORMEREX.Shared.Utilities.MergePDFs(fn, DALRONO.TORMEREX.Shared.Globals.Default.DesignName + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                            }
                            // Shows whichever file was produced last.
                            ShowPDFViewer(reportPath);
                        }
                    }

                }
                // Closes the report window after the export attempt.
                System.Windows.Window.GetWindow(this).Close();
            }
            catch (System.Exception exp)
            {
                // Logs the failure, closes the window and reports the exception message to the
                // user.
                logger.ErrorAsync("Error while generating design pdf for shearDowels", exp);
                System.Windows.Window.GetWindow(this).Close();
                MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Reports,
                    DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ReportGenerationError,
                    exp.Message.ToString(),
                    MessageBox.WPFMessageBoxButtons.OK);
            }

        }

    }
}
