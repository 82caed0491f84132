/*
 * Code-behind for the CMU wall construction control. The constructor wires in a view model and
 * logger and runs the view model's load command whenever the control loads. A button opens a modal
 * grid pattern popup seeded from the stored anchor data; on confirmation the control switches from
 * circular to grid pattern, copies the chosen eccentricities back and logs the popup values.
 * Preview text-input handlers filter keystrokes by checking the text an edit would produce against
 * unit-dependent number patterns. A property-to-messages dictionary backs error lookup and the
 * error flag, which also reports to a global notifier, and bound edits tagged with a masonry
 * property are forwarded to the view model.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.CalculationSummary.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.GridPattern.View;
using System.Windows.Data;



namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    using DesignUnits = DALRONO.TORMEREX.Shared.UnitSystem;
    /// <summary>
    /// Interaction logic for userControlCMUWallConstruction.xaml
    /// </summary>
    // Initializes the user control and connects it with its view model
    public partial class userControlCMUWallConstruction : UserControl
    {
     
        #region Data Members

        /// <summary>
        /// Application folder, joined with a relative image path to build the popup window's icon
        /// URI.
        /// </summary>
        public string path = Utilities.GetApplicationFolder();
        private IApplicationLogger applicationLogger;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Validation messages keyed by property name; GetErrors returns a key's list, and the two
        /// presence checks scan the dictionary to compute HasErrors.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        /// <summary>
        /// Anchor grid settings that seed the grid popup; after a confirmed pattern they take the
        /// popup's X and Y eccentricities.
        /// </summary>
        private stAnchorPatternData m_stAnchorData;
        internal AnchorLayoutViewport hole_Viewport;
        public List<OffsetVals> listOffsetVal = new List<OffsetVals>();
        /// <summary>
        /// Set as a pair after a confirmed grid pattern: the grid pattern is marked saved and the
        /// circular one cleared.
        /// </summary>
        private bool _isCircularPatterSaved;
        private bool _isNbyNPatterSaved;
        /// <summary>
        /// Circular pattern settings, zeroed (anchor count, radius and both eccentricities) when a
        /// grid pattern replaces them.
        /// </summary>
        private stCircAnchData m_circPatternData;
        public ePredefinedLayoutType activeLayout;
        #endregion

        #region Constructor
        // Sets up the control with its view model and logger
        public userControlCMUWallConstruction(IApplicationLogger logger , userControlCMUWallConstructionViewModel viewModel)
        {

            // InitializeComponent 
            this.InitializeComponent();
            this.DataContext = viewModel;
            // WPF can raise Loaded again when the control is re-added to the visual tree, so the
            // view model's load command may run more than once; it always gets a null parameter.
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
            this.applicationLogger = logger;

           
        }
        #endregion

         #region Events
        private void buttonEditLayout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("AnchorHoleLayout Editor buttonAnchorGrid_Click: Anchor grid button clicked.");
                ResetCommandState(eCommandState.NONE);
                // Borderless, non-resizable modal window sized to the popup, centered on screen
                // and owned by the main window so it stays above it.
                System.Windows.Window window = new System.Windows.Window
                {
                    Content = new GridPopupPattern(m_stAnchorData),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new Uri(path + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.GridAnchorHeading
                };
                // ShowDialog blocks until the popup closes, so the reads below see the user's
                // final choices.
                window.ShowDialog();

                var PopupWindow = window.Content as GridPopupPattern;


                // Only a confirmed pattern changes state: the grid becomes the saved pattern,
                // circular data is zeroed and the eccentricities are copied back; cancelling
                // leaves all of it as it was.
                if (PopupWindow.bGenearetPattern == true)
                {
                    _isNbyNPatterSaved = true;
                    _isCircularPatterSaved = false;
                    m_circPatternData.nNumOfAnchors = 0;
                    m_circPatternData.nRadius = 0;
                    m_circPatternData.dEccentricityInX = 0;
                    m_circPatternData.dEccentricityInY = 0;
                    m_stAnchorData.dEccentrictyX = PopupWindow.dEccentrictyX;
                    m_stAnchorData.dEccentrictyY = PopupWindow.dEccentrictyY;
                    UpdateOffsetDataGrid(m_stAnchorData.dEccentrictyX, m_stAnchorData.dEccentrictyY);
                }
                // Logged whether or not a pattern was generated, so a cancelled popup still
                // records its last values.
                applicationLogger.InfoAsync("Anchor plate Editor buttonAnchorGrid_Click: grid anchor pattern values selected.",
                    properties: new Dictionary<string, object>
                    {
                        ["NumOfRows"] = PopupWindow.nNumOfRows,
                        ["NumOfCols"] = PopupWindow.nNumOfCols,
                        ["SpacingRows"] = PopupWindow.nYSpacing,
                        ["SpacingColumns"] = PopupWindow.nXSpacing,
                        ["PatternEccentricityX"] = PopupWindow.dEccentrictyX,
                        ["PatternEccentricityY"] = PopupWindow.dEccentrictyY,
                        ["ExcludeCorners"] = PopupWindow.bNoCorners,
                        ["ShellPattern"] = PopupWindow.bShellPattern,

                    });
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {

                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function buttonAnchorGrid_Click: ", ex);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function buttonAnchorGrid_Click: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function buttonAnchorGrid_Click: ", ex);
            }
            catch (Exception ex)
            {
                // Any other failure is logged and swallowed, so the click never lets an exception
                // escape to the UI.
                applicationLogger.ErrorAsync("Error while executing buttonAnchorGrid_Click function: ", ex);
            }
        }

        private void OnCloseButtonClick(object obj)
        {
            try
            {
                // If the main window is not a MainWindow, main is null and the next line throws,
                // which the general catch logs.
                var main = Application.Current.MainWindow as MainWindow;
                var group = main.DocumentConatainer;
                // Direct cast: a non-panel argument throws InvalidCastException (logged below),
                // while null passes through, skips removal and still toggles the layout panel.
                var panel = (DocumentPanel)obj;
                if (panel != null)
                {
                    group.Remove(panel);
                }
                main.CloseTabToggleLayoutPanel();
            }
            catch (devDept.EyeshotException ex)
            {
                this.applicationLogger.ErrorAsync("EyeshotException in function OnCloseButtonClick", ex);
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Error in function OnCloseButtonClick", ex);
            }
        }

        public void ResetCommandState(eCommandState estate)
        {
        }

        #region OffsetDatagrid
        public void UpdateOffsetDataGrid(double dXoffset, double dYoffset)
        {
            try
            {
                if (this.listOffsetVal != null && this.listOffsetVal.Count == 1)
                {
                    this.listOffsetVal.Clear();
                }
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Exception in function UpdateOffsetDataGrid: ", ex);
            }
        }

        #endregion
        #endregion

        #region usercontrol events

        /// <summary>
        /// Rejects a keystroke if the text it would produce is not a valid unsigned decimal for the
        /// current unit system; setting Handled cancels the input.
        /// </summary>
        private void TextBox_PreviewEdgeTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string futureText;
            // When text is selected the typed text replaces the selection, so the check runs on
            // that result. Example: in '12.5' with '2' selected, typing '7' gives '17.5'.
            if (!String.IsNullOrEmpty(textBox.SelectedText))
                futureText = textBox.Text
                    .Remove(textBox.SelectionStart, textBox.SelectionLength)
                    .Insert(textBox.SelectionStart, e.Text);
            else
                futureText = textBox.Text
                    .Insert(textBox.SelectionStart, e.Text);

            // Imperial allows up to 3 integer digits and metric up to 4, both with at most 4
            // decimals; e.g. '123.4567' passes either, '1234' only metric, '12.34567' neither.
            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.Imperial)
            {
                // A lone '.' fails the pattern, which needs a digit after a leading point, so it
                // is allowed explicitly to let the user start with the decimal point.
                if (!System.Text.RegularExpressions.Regex.IsMatch(futureText, @"^(?:\d{1,3}(?:\.\d{0,4})?|\.\d{1,4})$") && futureText != ".")
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(futureText, @"^(?:\d{1,4}(?:\.\d{0,4})?|\.\d{1,4})$") && futureText != ".")
                {
                    e.Handled = true;
                    return;
                }
            }



        }
        /// <summary>
        /// Accepts signed decimals with any number of integer digits, but after a leading point at
        /// most 3 decimals. Example: '-12.345678' passes, '.1234' is rejected while '0.1234'
        /// passes.
        /// </summary>
        private void TextBox_PreviewTermTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string futureText;
            if (!String.IsNullOrEmpty(textBox.SelectedText))
                futureText = textBox.Text
                    .Remove(textBox.SelectionStart, textBox.SelectionLength)
                    .Insert(textBox.SelectionStart, e.Text);
            else
                futureText = textBox.Text
                    .Insert(textBox.SelectionStart, e.Text);

            // A lone '.' or '-' is let through as the first keystroke of a number that the pattern
            // would otherwise reject.
            if (!System.Text.RegularExpressions.Regex.IsMatch(futureText, @"^-?(\d+(\.\d*)?|\.\d{1,3})$") && futureText != "." && futureText != "-")
            {
                e.Handled = true;
                return;
            }
        }
        /// <summary>
        /// Same unsigned, unit-dependent limits as the edge handler, applied to the text the edit
        /// would produce.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string futureText;
            if (!String.IsNullOrEmpty(textBox.SelectedText))
                futureText = textBox.Text
                    .Remove(textBox.SelectionStart, textBox.SelectionLength)
                    .Insert(textBox.SelectionStart, e.Text);
            else
                futureText = textBox.Text
                    .Insert(textBox.SelectionStart, e.Text);


            if (futureText == "-")
            {
                e.Handled = true;
                return;
            }
            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.Imperial)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(futureText, @"^(?:\d{1,3}(?:\.\d{0,4})?|\.\d{1,4})$") && futureText != ".")
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(futureText, @"^(?:\d{1,4}(?:\.\d{0,4})?|\.\d{1,4})$") && futureText != ".")
                {
                    e.Handled = true;
                    return;
                }
            }



        }

        /// <summary>
        /// Checks only the single typed character against digits, '.', ',' and '-', not the
        /// resulting text, so sign position and separator count are not limited here;
        /// multi-character input is rejected.
        /// </summary>
        private void TextBoxYEccentricityPosition_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(e.Text, @"^[0-9\.\,\-]$"))
            {
                e.Handled = true;
                return;
            }




        }

        /// <summary>
        /// Same single-character filter as the Y eccentricity box.
        /// </summary>
        private void TextBoxXEccentricityPosition_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(e.Text, @"^[0-9\.\,\-]$"))
            {
                e.Handled = true;
                return;
            }




        }
        #endregion

        #region userControl error implementation
        /// <summary>
        /// Returns the stored message list for a known property, or null if it has none; a null
        /// name makes the ConcurrentDictionary lookup throw.
        /// </summary>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }

        // Checks if the user control has errors
        public bool HasErrors
        {
            get
            {
                // Each read reports ErrorsPresent, a scan for any non-empty list, to the global
                // notifier for the tab user control, then returns PropertyErrorsPresent, which
                // counts any non-null list, even an empty one.
                var hasErrors = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.TabUserControl, hasErrors);
                return PropertyErrorsPresent();
            }
        }

        // Checks if any errors are present
        private bool ErrorsPresent()
        {
            bool error = false;
            // Stops at the first property with at least one message; an empty dictionary gives
            // false.
            foreach (List<string> errors in _PropertyErrors.Values)
            {
                if (errors != null && errors.Count > 0)
                {
                    error = true;
                    break;
                }
            }
            return error;
        }

        // Checks if property errors are present
        private bool PropertyErrorsPresent()
        {
            bool error = false;
            // True as soon as any key holds a non-null list, whether or not that list contains
            // messages.
            foreach (string propertyName in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[propertyName] != null)
                {
                    error = true;
                    break;
                }
            }
            return error;
        }

        #endregion

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Events from non-FrameworkElements, or from elements whose Tag holds anything else,
            // are ignored; the direct cast expects DataContext to still be a
            // userControlCMUWallConstructionViewModel and throws otherwise.
            if ((e.TargetObject as FrameworkElement)?.Tag is MasonryProperties property)
                ((userControlCMUWallConstructionViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}
