/*
 * Code-behind for the rotate-anchor-pattern popup. The constructor builds the XAML tree, gets a
 * logger and the view model from the service locator, and sets the view model as DataContext. The
 * cancel handler then closes whichever application window is currently active.
 */
using System;
using System.Linq;
using System.Windows;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using System.Windows.Controls;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.RotateAnchorPattern.View
{
    /// <summary>
    /// Interaction logic for popUpRotateAnchorPattern.xaml
    /// </summary>
    public partial class popUpRotateAnchorPattern : UserControl
    {
        #region declaration

        IApplicationLogger applicationLogger;

        #endregion

        #region "  C O N S T R U C T O R  "

        /// <summary>
        /// Initializes a new instance of the <see cref="popUpRotateAnchorPattern"/> class.
        /// </summary>
        public popUpRotateAnchorPattern()
        {
            // InitializeComponent must run first so the named XAML elements exist before
            // DataContext is assigned.
            InitializeComponent();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            DataContext = ServiceLocator.GetRequiredService<popUpRotateAnchorPatternViewModel>();
        }
        #endregion "  C O N S T R U C T O R  "

        #region "  M E T H O D   I M P L E M E N T A T I O N   "

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            closeWindow();
        }
       
        /// <summary>
        /// Public so code holding this control can close its host. It acts on the active window,
        /// which is not necessarily the window hosting this control.
        /// </summary>
        public void closeWindow()
        {
            try
            {
                // SingleOrDefault returns null when no window is active and throws when more than
                // one is. The catch below logs that case instead of letting it escape.
                var popUpWindow = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                if (popUpWindow != null)
                {
                    popUpWindow.Close();
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is called without await. A failed close is only logged, and the popup
                // stays open.
                applicationLogger.ErrorAsync("Error while close popupRotateAnchorPattern", ex);
            }
        }
        #endregion
    }
}
