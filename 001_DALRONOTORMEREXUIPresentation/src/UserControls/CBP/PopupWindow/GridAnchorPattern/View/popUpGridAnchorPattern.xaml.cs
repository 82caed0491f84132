/*
 * Shows a popup where the user enters rows, columns, row and column spacing and X/Y eccentricity
 * for a grid of anchor holes. The view model supplies the bound values and the exclude-corners and
 * shell-pattern toggles. While the popup is loaded, an idle-time handler enables Generate only
 * when the four count and spacing boxes are filled and non-zero. Generate reads the boxes into
 * public properties, copies them into the shared hole data on Globals.Default, sets
 * bGenearetPattern and closes the active window. Cancel clears the flag and closes the window.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.GridAnchorPattern.View
{
    /// <summary>
    /// Interaction logic for popUpGridAnchorPattern.xaml
    /// </summary>
    public partial class popUpGridAnchorPattern : UserControl
    {
        #region variables
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// Becomes true only after Generate has read the values without an exception; Cancel sets
        /// it back to false, so it records how the popup was closed.
        /// </summary>
        public bool bGenearetPattern = false;



        #endregion variables

        #region Constructors
        /// <summary>
        /// The two toggles start from the saved hole data when a grid layout is saved and no
        /// circular layout is, and otherwise from the passed-in anchor data.
        /// </summary>
        public popUpGridAnchorPattern(stAnchorPatternData stAnchordata)
        {
            InitializeComponent();
            this.Loaded += popUpGridAnchorPattern_Loaded;
            this.Unloaded += popUpGridAnchorPattern_Unloaded;
            textBoxCountRows.Focus();
            strUnit = stAnchordata.strUnit;
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            this.DataContext = ServiceLocator.GetRequiredService<popUpGridAnchorPatternViewModel>();
            ((popUpGridAnchorPatternViewModel)this.DataContext).IsExcludeCorners = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.IsExcludeCorners : stAnchordata.bExcludeCorners;
            ((popUpGridAnchorPatternViewModel)this.DataContext).IsShellPattern = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.IsShellPattern : stAnchordata.bShellPattern;
            // Subscribing here lets the Generate button state be checked from construction onward,
            // before Loaded has run.
            ComponentDispatcher.ThreadIdle += new EventHandler(ComponentDispatcher_ThreadIdle);
        }
        /// <summary>
        /// Pushes the bound source values into the spacing and eccentricity boxes again, so they
        /// show the view model's current values once the control is in the tree.
        /// </summary>
        private void popUpGridAnchorPattern_Loaded(object sender, RoutedEventArgs e)
        {
            textBoxSpacingRows.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
            textBoxSpacingColumns.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
            textBoxPatternEccentrictyX.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
            textBoxPatternEccentrictyY.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
            // Removing before adding keeps exactly one subscription, even though the constructor
            // already added one and Loaded can fire more than once.
            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
        }
        /// <summary>
        /// Unsubscribing here stops the static idle event from calling into this control after it
        /// leaves the tree.
        /// </summary>
        private void popUpGridAnchorPattern_Unloaded(object sender, RoutedEventArgs e)
        {
            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
        }
        #endregion
        #region methods
        /// <summary>
        /// A box disables Generate when it is empty or parses to zero; text that does not parse
        /// leaves it enabled. For example, rows "0" or column spacing "" disable it, while rows
        /// "3", columns "4" and spacings "100" enable it.
        /// </summary>
        private void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            if (textBoxCountRows.Text.Length == 0 || (double.TryParse(textBoxCountRows.Text, out double result) && result == 0) ||
                textBoxCountColumns.Text.Length == 0 || (double.TryParse(textBoxCountColumns.Text, out double result1) && result1 == 0) ||
                textBoxSpacingRows.Text.Length == 0 || (double.TryParse(textBoxSpacingRows.Text, out double result2) && result2 == 0) ||
                textBoxSpacingColumns.Text.Length == 0 || (double.TryParse(textBoxSpacingColumns.Text, out double result3) && result3 == 0))
            {
                buttonGenerate.IsEnabled = false;
                return;
            }
            else
            {
                buttonGenerate.IsEnabled = true;
            }
        }
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor layout : grid anchor pop up cancel button clicked", null, null);
                bGenearetPattern = false;
                closeWindow();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in cancel button click", ex);
            }
        }
        /// <summary>
        /// If more than one window reports IsActive, SingleOrDefault throws and the error is only
        /// logged, leaving every window open.
        /// </summary>
        public void closeWindow()
        {
            try
            {
                Window mainWindow = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                mainWindow?.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function close window", ex);
            }
        }
        /// <summary>
        /// GetParameters logs and rethrows its exceptions, so bGenearetPattern is set to true and
        /// the popup closes only when reading the values succeeds.
        /// </summary>
        private void buttonGenerate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor layout : grid anchor pop up generate button clicked", null, null);
                GetParameters();
                bGenearetPattern = true;
                closeWindow();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in generate button click", ex);
            }

        }

        /// <summary>
        /// Each value is kept from its previous state when its box does not parse, so a bad entry
        /// silently leaves the old number in place.
        /// </summary>
        public void GetParameters()
        {
            try
            {
                int nValue = 0;
                double dValue = 0.0;
                Validations(nValue, dValue);
                if (int.TryParse(textBoxCountColumns.Text, out nValue))
                    nNumOfCols = nValue;
                if (int.TryParse(textBoxCountRows.Text, out nValue))
                    nNumOfRows = nValue;
                // Only the text before the first space is parsed, so a box showing "150 mm" yields
                // 150.
                if ( double.TryParse(textBoxSpacingRows.Text.Split(' ')[0], out dValue))
                    nYSpacing = dValue;
                if ( double.TryParse(textBoxSpacingColumns.Text.Split(' ')[0], out dValue))
                    nXSpacing = dValue;
                if ( double.TryParse(textBoxPatternEccentrictyX.Text.Split(' ')[0], out dValue))
                    dEccentrictyX = dValue;
                if ( double.TryParse(textBoxPatternEccentrictyY.Text.Split(' ')[0], out dValue))
                    dEccentrictyY = dValue;
                bNoCorners = ((popUpGridAnchorPatternViewModel)this.DataContext).IsExcludeCorners;
                bShellPattern = ((popUpGridAnchorPatternViewModel)this.DataContext).IsShellPattern;  
                // These writes update the shared hole data that the constructors read back when a
                // grid layout is saved.
                Globals.Default.PlateAndAnchorData.holeData.nNumOfCols = nNumOfCols;
                Globals.Default.PlateAndAnchorData.holeData.nNumOfRows = nNumOfRows;
                Globals.Default.PlateAndAnchorData.holeData.nYSpacing = nYSpacing;
                Globals.Default.PlateAndAnchorData.holeData.nXSpacing = nXSpacing;
                Globals.Default.PlateAndAnchorData.holeData.dEccentricInX = dEccentrictyX;
                Globals.Default.PlateAndAnchorData.holeData.dEccentricInY = dEccentrictyY;

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function GetParameters()", ex);
                // Rethrowing lets buttonGenerate_Click skip setting bGenearetPattern and closing
                // the window.
                throw;
            }

        }
        /// <summary>
        /// Shows the localized error message when nValue lies outside 1 to 4 inclusive; for
        /// example, 5 or 0 shows it and 3 does not.
        /// </summary>
        public void Validations(int nValue, double dValue)
        {
            nValue.Equals(4);
            if (nValue < 1 || nValue > 4)
            {
                ShowError(LocalizedText.AddAnotherNode);
            }
        }
        public void ShowError(string strMsg)
        {
            WPFMessageBox.Show(LocalizedText.ZalleVo,
                                   strMsg,
                                   WPFMessageBoxButtons.OK,
                                   WPFMessageBoxImage.Alert);
        }
        #region public members

        public int nNumOfCols { get; set; }
        public int nNumOfRows { get; set; }
        /// <summary>
        /// Filled from the row spacing box and written to holeData.nYSpacing, while the column
        /// spacing goes to nXSpacing.
        /// </summary>
        public double nYSpacing { get; set; }
        public double nXSpacing { get; set; }
        public double dEccentrictyX { get; set; }
        public double dEccentrictyY { get; set; }
        public string strUnit { get; set; }
        public bool bNoCorners { get; set; }
        public bool bShellPattern { get; set; }

        #endregion public members
        #endregion methods
    }
}
