/*
 * Turns error keys and the names of files with errors into display text for the print report view
 * model, and keeps the window handed over when the popup loads.
 */
using DevExpress.Printing.Core.PdfExport.Metafile;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPdfViewer;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase
    {
        /// <summary>
        /// Looks the key up in errorMessages; a key with no entry yields an empty string rather
        /// than null.
        /// </summary>
        public string UpdateErrors(string error)
        {
            string displayError;
            if (errorMessages.TryGetValue(error, out displayError))
            {
                return displayError;
            }
            else
            {
                return string.Empty;
            }
        }
        private string DisplayProjectFileNamesContainingErrorMessage()
        {
            string fileNames = string.Empty;
            int fileNumber = 1;
            foreach (string fileName in FileContainingErrors)
            {
                // Each entry begins with a line break, so two files give a line break then "1. a",
                // then another line break then "2. b".
                fileNames = fileNames + System.Environment.NewLine + string.Format("{0}. {1}", fileNumber, fileName);
                fileNumber += 1;
            }
            // With no files, the placeholder is filled with an empty string.
            return string.Format(LocalizedText.PrintProjectFilesNameContainingError, fileNames);
        }

        private void OnInitialFEAPopupLoad(Window obj)
        {
            HeatMapContent = obj;
        }
    }
}
