/*
 * A WPF user control that shows specification text, copies it to the clipboard on request, and
 * closes whichever window is active when OK is pressed. Both constructors get the logger and a
 * SpecificationTextViewModel from ServiceLocator and set that view model as DataContext, which the
 * copy handler later casts back to read the text.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.SpecificationText.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.SpecificationText.View
{
    /// <summary>
    /// Interaction logic for SpecificationText.xaml
    /// </summary>
    public partial class SpecificationText : UserControl
    {
        #region Private Members

        private IApplicationLogger applicationLogger;
        #endregion
        #region Constructor
        public SpecificationText()
        {
            InitializeComponent();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            // The view model's own constructor already loads its text from Globals.Default, so
            // this parameterless form shows that global value.
            this.DataContext = ServiceLocator.GetRequiredService<SpecificationTextViewModel>();
        }
        public SpecificationText(string specText)
        {
            InitializeComponent();
            SpecificationTextViewModel viewModel = ServiceLocator.GetRequiredService<SpecificationTextViewModel>();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            // Runs after the view model constructor, so the passed text replaces the value it took
            // from Globals.Default; a null specText is stored as is.
            viewModel.SpecificationText = specText;
            this.DataContext = viewModel; 
        }
        #endregion
        #region Events
        private void btnOkButton_Click(object sender, RoutedEventArgs e)
        {
            // Get the active window
            try
            {
                applicationLogger.LogEvent("Specification window cancel button clicked");
                // SingleOrDefault gives null when no window is active, so nothing is closed, and
                // it throws if more than one window reports IsActive; the catch below handles that
                // exception.
                var activeWindow = Application.Current.Windows
                                   .OfType<Window>()
                                   .SingleOrDefault(x => x.IsActive);
                if (activeWindow == null)
                {
                    return;
                }
                activeWindow.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while ok click in specificationText", ex);
            }
        }

        private void btnCopyText_Click(object sender, RoutedEventArgs e)
        {

            //Copies the Specification Text to Clip Board
            try
            {
                applicationLogger.LogEvent("btnCopyText_Click: Copying specification text to clipboard..");
                // The button is disabled and txtNote and txtCopyText swapped before SetText, so if
                // the clipboard call fails the control still shows the copied state and the error
                // is only logged.
                btnCopyText.IsEnabled = false;

                txtNote.Visibility = System.Windows.Visibility.Visible;
                txtCopyText.Visibility = System.Windows.Visibility.Hidden;

                // The cast relies on DataContext still being the view model set in a constructor;
                // any other DataContext makes it throw into the catch.
                Clipboard.SetText(((SpecificationTextViewModel)this.DataContext).SpecificationText);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while setting text to Clip Board. ", ex);
            }
        }
        #endregion
    }
}
