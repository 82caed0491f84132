/*
 * Code-behind for a popup that collects a circular anchor layout: anchor count, pattern radius and
 * X/Y eccentricity. While the control is loaded, an idle-time handler enables the Generate button
 * only when the count and radius are non-empty and non-zero. Generate parses the text boxes into
 * the public properties and copies them into the shared hole data. The window closes only if
 * parsing succeeded, and bGeneratePattern then tells the caller whether a pattern should be made;
 * Cancel clears that flag and closes the active window.
 */
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.CircularAnchorPattern.View
{
    /// <summary>
    /// Interaction logic for popUpCircularAnchorPattern.xaml
    /// </summary>
    public partial class popUpCircularAnchorPattern : UserControl
    {
        private IApplicationLogger applicationLogger;
        public int nNumOfAnchors { get; set; }
        public double nRadius { get; set; }

        public double dEccentricityInX { get; set; }
        public double dEccentricityInY { get; set; }
        public string strUnit { get; set; }

        /// <summary>
        /// Result flag read after the popup closes. It is true only when Generate parsed the count
        /// and radius without error, and false after Cancel or a parse failure.
        /// </summary>
        public bool bGeneratePattern { get; set; }

        public popUpCircularAnchorPattern(stCircAnchData InCircAnchorData)
        {
            InitializeComponent();
            this.Loaded += popUpCircularAnchorPattern_Loaded;
            textBoxAnchorCount.Focus();
            applicationLogger = Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
            DataContext = Core.ServiceLocator.GetRequiredService<popUpCircularAnchorPatternViewModel>();
            // The dispatcher's idle event re-evaluates the Generate button whenever the UI thread
            // has no queued work. The Unloaded lambda removes the handler so a closed popup stops
            // checking.
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
            Unloaded += (s, args) => ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
        }
        private void popUpCircularAnchorPattern_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription. The constructor already
            // subscribed, and a Loaded that follows an Unloaded needs the handler back.
            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
            // Pulls the current view-model values into the radius and eccentricity boxes, so
            // values restored from saved hole data appear once the control is loaded.
            BindingExpression patternRadiusExpr = textBoxPatternRadius.GetBindingExpression(TextBox.TextProperty);
            patternRadiusExpr?.UpdateTarget();
            BindingExpression patternEccentrictyXExpr = textBoxPatternEccentrictyX.GetBindingExpression(TextBox.TextProperty);
            patternEccentrictyXExpr?.UpdateTarget();
            BindingExpression patternEccentrictyYExpr = textBoxPatternEccentrictyY.GetBindingExpression(TextBox.TextProperty);
            patternEccentrictyYExpr?.UpdateTarget();
        }

        void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            double dVal = 0.0; 
            // Only empty text, or a value that parses to exactly zero, disables the button. For
            // example "0.0" disables it, while non-numeric text such as "abc" leaves it enabled
            // and GetParameters rejects it later.
            if (Shared.Utilities.IsEmpty(textBoxAnchorCount.Text) || (double.TryParse(textBoxAnchorCount.Text, out dVal) && dVal == 0) || Shared.Utilities.IsEmpty(textBoxPatternRadius.Text) || (double.TryParse(textBoxPatternRadius.Text, out dVal) && dVal == 0))
            {
                buttonGenerate.IsEnabled = false;
                return;
            }
            buttonGenerate.IsEnabled = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor layout: circular anchor pattern pop up cancel button clicked");
                bGeneratePattern = false;
                closeWindow();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function cancel button click", ex);
            }
        }
        public void closeWindow()
        {
            try
            {
                // Closes whichever application window is active. If more than one reports
                // IsActive, SingleOrDefault throws and the exception is logged, leaving every
                // window open.
                Window popUpWindow = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                popUpWindow?.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function closeWindow", ex);
            }
        }


        private void buttonGenerate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor layout: circular anchor pattern pop up generate button clicked");
                // Set before parsing; GetParameters clears it if the values fail to parse, and
                // the window then stays open.
                bGeneratePattern = true;
                GetParameters();
                if (bGeneratePattern)
                    closeWindow();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function generate button click", ex);
            }
        }
        private void GetParameters()
        {
            try
            {
                double dTempVal = 0.0;
                // Int32.Parse throws on empty text or on a decimal such as "4.5", which jumps to
                // the catch before any shared data is written. Properties assigned earlier in the
                // block keep their new values.
                nNumOfAnchors = Int32.Parse(textBoxAnchorCount.Text);
                nRadius = Double.Parse(textBoxPatternRadius.Text);
                // The eccentricities are optional: text that does not parse leaves the previous
                // property value, initially 0, in place instead of failing.
                if (double.TryParse(textBoxPatternEccentrictyX.Text, out dTempVal))
                {
                    dEccentricityInX = dTempVal;
                }
                if (double.TryParse(textBoxPatternEccentrictyY.Text, out dTempVal))
                {
                    dEccentricityInY = dTempVal;
                }
                // Shared hole data is written only after both required parses succeed, so a failed
                // Generate leaves the global layout unchanged.
                Shared.Globals.Default.PlateAndAnchorData.holeData.anchorCount = nNumOfAnchors;
                Shared.Globals.Default.PlateAndAnchorData.holeData.nRadius = nRadius;
                Shared.Globals.Default.PlateAndAnchorData.holeData.dEccentricInX = dEccentricityInX;
                Shared.Globals.Default.PlateAndAnchorData.holeData.dEccentricInY = dEccentricityInY;
            }
            catch (Exception ex)
            {
                bGeneratePattern = false;
                applicationLogger.ErrorAsync("Error in function GetParameters()", ex);
            }
        }
    }
}
