/*
 * Code-behind for the rotate-anchor-plate popup. The logger and view model are passed in through
 * the constructor, and the view model becomes the DataContext. The cancel button closes whichever
 * application window is currently active.
 */
using DevExpress.Xpf.Bars;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Shared.Utility;
using System.Linq;
using System.IO.Packaging;
using DevExpress.Printing.Core;
using System.Resources;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.RotateAnchorPlate.View
{
    /// <summary>
    /// Interaction logic for popUpRotateAnchorPlate.xaml
    /// </summary>
    public partial class popUpRotateAnchorPlate : UserControl
    {
        #region declaration

        DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger applicationLogger;

        #endregion

        #region "  C O N S T R U C T O R  "

        /// <summary>
        /// Initializes a new instance of the <see cref="popUpRotateAnchorPlate"/> class.
        /// </summary>
        public popUpRotateAnchorPlate(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger ,popUpRotateAnchorPlateViewModel viewModel)
        {
            InitializeComponent();
            // The caller supplies the view model, so it decides which instance backs this view.
            // This differs from the pattern popup, which resolves its own view model.
            this.DataContext = viewModel;
            applicationLogger = logger;
        }
        #endregion "  C O N S T R U C T O R  "

        #region "  M E T H O D   I M P L E M E N T A T I O N   "
    
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            closeWindow();
        }
        /// <summary>
        /// Public so a holder of the control can close its host. It targets the active window,
        /// which may not be the one hosting this control.
        /// </summary>
        public void closeWindow()
        {
            try
            {
                // Returns null when no window is active and throws when several are. The catch
                // turns a throw into a log entry.
                var popUpWindow = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                if (popUpWindow != null)
                {
                    popUpWindow.Close();
                }
            }
            catch (Exception ex)
            {
                // Not awaited. If closing failed, the popup remains open and only this entry
                // records it.
                applicationLogger.ErrorAsync("Error while close popUpRotateAnchorPlate", ex);
            }
        }
        #endregion
    }
}
