using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.GeneralNotes.View
{
    /// <summary>
    /// Interaction logic for GeneralNotes.xaml
    /// </summary>
    public partial class GeneralNotes : UserControl
    {
        public string DocumentName { get; set; } = "GeneralNotes_English.docx";
        private IApplicationLogger applicationLogger;
        public bool isEditingEnabled = true;

        public GeneralNotes(string documentName)
        {
            InitializeComponent();
            richEditControl1.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
            richEditControl1.Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
            DocumentName = documentName;
            // Only this exact, case-sensitive name opens read-only. The flag must be set before
            // LoadDocument runs, because ReadOnly is applied during the load.
            if(documentName == "TORMEREXHelp.docx")
            {
                isEditingEnabled = false;
            }
            // The logger must be resolved before LoadDocument, because its catch block logs
            // through it.
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            LoadDocument(DocumentName);
            this.DataContext = ServiceLocator.GetRequiredService<ViewModel.GeneralNotesViewModel>();
        }

        public void LoadDocument(string DocumentName)
        {
            try
            {
                // Each separator in this literal is two backslashes. The file is looked up under
                // the application folder, not the working directory.
                string sourceFile = Utilities.GetApplicationFolder() + "\\\\Resources\\\\Documents\\\\" + DocumentName;
                if (File.Exists(sourceFile))
                {
                    richEditControl1.LoadDocument(sourceFile);
                    richEditControl1.ReadOnly = !isEditingEnabled;
                }
                else
                {
                    // If no copy exists for the current culture, every occurrence of the culture
                    // text in the full path becomes "English". For example, with culture text
                    // "German", "GeneralNotes_German.docx" becomes "GeneralNotes_English.docx". If
                    // neither file exists, the control stays empty and no message is shown.
                    string source = sourceFile.Replace(Globals.Default.CurrentCulture.ToString(), "English");
                    if (File.Exists(source))
                    {
                        richEditControl1.LoadDocument(source);
                    }
                }
            }
            catch (Exception err)
            {
                //Doc load error
                applicationLogger.ErrorAsync("Error while loading " + DocumentName + " document", err);
                // ErrorAsync is not awaited, so the message box may appear before the log entry is
                // written.
                WPFMessageBox.Show(LocalizedText.ZalleVo,
                    LocalizedText.DocLoadError, 
                    WPFMessageBoxButtons.OK, 
                    WPFMessageBoxImage.Alert);
            }
        }


        private void btnOkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("User clicked on Ok button");

                // SingleOrDefault throws when more than one window reports IsActive, and that case
                // lands in the catch below. When no window is active, nothing closes.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                window?.Close();
            }
            catch (Exception err)
            {
                applicationLogger.ErrorAsync("Error while click OK", err);
                WPFMessageBox.Show(LocalizedText.ZalleVo,
                    LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK,
                    WPFMessageBoxImage.Alert);
            }
        }
    }
}
