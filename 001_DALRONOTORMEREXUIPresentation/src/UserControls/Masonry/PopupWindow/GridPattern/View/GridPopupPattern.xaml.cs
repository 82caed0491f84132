/*
 * A popup control that collects a grid anchor pattern: row and column counts, row and column
 * spacing, and the exclude-corners and shell options. Keystroke filters and focus-loss checks
 * guard each text box. ValidateInputs runs on every text change and every dispatcher idle tick; it
 * enables Generate and mirrors the result into the view model's CanGenerate. Generate reads the
 * view model values into this control's properties and copies them into the shared MasonryCMUWall
 * business object. It then sends a redraw message and closes the active window. bGenearetPattern
 * records whether Generate or Cancel closed the popup.
 */
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.GridPattern.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using DataFormats = System.Windows.DataFormats;
using Behavior = DevExpress.Xpf.Core.Behavior;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.DataAccess.Helper;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.GridPattern.View
{
    /// <summary>
    /// Interaction logic for GridPopupPattern.xaml
    /// 
    /// </summary>
    public partial class GridPopupPattern : System.Windows.Controls.UserControl
    {
        #region Members

        /// <summary>
        /// Resolved from ServiceLocator in the constructor; every handler logs through it.
        /// </summary>
        IApplicationLogger applicationLogger;
        public int nNumOfCols
        {
            get;
            set;
        }
        public int nNumOfRows
        {
            get;
            set;
        }
        public double nYSpacing
        {
            get;
            set;
        }
        public double nXSpacing
        {
            get;
            set;
        }
        public double dEccentrictyX
        {
            get;
            set;
        }
        public double dEccentrictyY
        {
            get;
            set;
        }

        public string strUnit
        {
            get;
            set;
        }

        public bool bNoCorners
        {
            get;
            set;
        }
        public bool bShellPattern
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing in this control assigns or reads this field; GetParameters writes to
        /// MasonryCMUWall.Instance._CMUWallBusinessObject instead.
        /// </summary>
        public CMUWallBusinessObject _CMUWallBusinessObject;

        /// <summary>
        /// Set to true only after GetParameters finishes without throwing, and to false by Cancel.
        /// </summary>
        public bool bGenearetPattern = false;

        #endregion

        #region Constructor
        /// <summary>
        /// Only strUnit is taken from the anchor data; counts and spacings come from the view model
        /// when Generate runs. The Unloaded lambda removes the idle handler, so validation stops
        /// while the control is out of the tree.
        /// </summary>
        public GridPopupPattern(stAnchorPatternData stAnchordata)
        {
            this.InitializeComponent();
            this.Loaded += PopUpGridAnchorPattern_Loaded;
         
            //Focus on textboxCountRows on opening this window
            textBoxCountRows.Focus();
          
            strUnit = stAnchordata.strUnit;

            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            this.DataContext = ServiceLocator.GetRequiredService<GridPopupPatternViewModel>();
           
            // Subscribes to ThreadIdle here so that Generate's enabled state is refreshed while
            // the control is loaded.
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
            Unloaded += (s, args) => ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
        }
        #endregion

        #region Events
        /// <summary>
        /// Removing the idle handler before adding it keeps exactly one subscription, even when
        /// Loaded follows an Unloaded or repeats after the constructor's subscription. UpdateTarget
        /// pushes the view model's current spacing values back into the two spacing text boxes.
        /// </summary>
        void PopUpGridAnchorPattern_Loaded(object sender, RoutedEventArgs e)
        {
            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
          
                textBoxSpacingRows.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
                textBoxSpacingColumns.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
         
        }

        /// <summary>
        /// Runs whenever the UI thread goes idle, so Generate tracks the inputs even for changes
        /// that raise no TextChanged, such as toggling exclude corners or shell pattern.
        /// </summary>
        private void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            buttonGenerate.IsEnabled = ValidateInputs();
        }



        /// <summary>
        /// Clears the flag before closing, so the popup reports no pattern was requested.
        /// </summary>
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
                applicationLogger.ErrorAsync("Error in cancel button click", ex, null);
            }
        }

        /// <summary>
        /// SingleOrDefault throws InvalidOperationException if more than one window reports
        /// IsActive; the catch logs it and nothing is closed. If no window is active, the method
        /// returns without closing anything.
        /// </summary>
        public void closeWindow()
        {
            try
            {

                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                    return;
                window.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function close window", ex, null);
            }
        }


        /// <summary>
        /// GetParameters rethrows its errors, so on a failure the catch here skips both setting the
        /// flag and closing the window.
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
                applicationLogger.ErrorAsync("Error in generate button click", ex, null);
            }
        }

        /// <summary>
        /// Values are read from the bound view model, not parsed from the text boxes, but only
        /// after ValidateInputs passes on the current text. When validation fails the method
        /// returns quietly and nothing is copied or sent.
        /// </summary>
        public void GetParameters()
        {
            try
            {
                if (!ValidateInputs())
                    return;
                var viewModel = (GridPopupPatternViewModel)DataContext;

                // 1) Read UI values
                nNumOfCols = viewModel.CountColumns;
                nNumOfRows = viewModel.CountRows;
                nNumOfCols = viewModel.CountColumns;
                nNumOfRows = viewModel.CountRows;
                nYSpacing = viewModel.SpacingRows;
                nXSpacing = viewModel.SpacingColumns;
                bNoCorners = viewModel.IsExcludeCorners;
                bShellPattern = viewModel.IsShellPattern;
                bNoCorners = ((GridPopupPatternViewModel)DataContext).IsExcludeCorners;
                bShellPattern = ((GridPopupPatternViewModel)DataContext).IsShellPattern;
             
                // Copies into the business object held by the MasonryCMUWall singleton, which the
                // redraw message below is sent after.
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsShellPattern = bShellPattern;
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners = bNoCorners;
                MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows = nNumOfRows;
                MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols = nNumOfCols;
                MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing = nXSpacing;
                MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing = nYSpacing;
                // The anchor count is the full grid, for example 3 rows by 4 columns gives 12,
                // regardless of the exclude-corners or shell options.
                MasonryCMUWall.Instance._CMUWallBusinessObject.MasonryAnchorCount = nNumOfRows * nNumOfCols;
                // The layout name is compared with the "rows X cols" form, for example "3 X 4".
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Name != $"{nNumOfRows} X {nNumOfCols}")
                {
                    var fixtureType = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value;
                }

                // 2) Final redraw
                Messenger.Default.Send(eActive2DModule.MasonryAnchorLayout);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function GetParameters()", ex, null);
                throw;
            }
        }

        /// <summary>
        /// Each check runs even after an earlier one fails, so every out variable is assigned
        /// before the corner rule reads it; a failed parse leaves 0. Counts must be whole numbers
        /// from 1 to 4.
        /// </summary>
        public bool ValidateInputs()
        {
            bool valid = true;

            // 1) CountRows: integer 1–4
            if (!int.TryParse(textBoxCountRows.Text, out int countRows) ||
                countRows < 1 || countRows > 4)
                valid = false;

            // 2) CountColumns: integer 1–4
            if (!int.TryParse(textBoxCountColumns.Text, out int countCols) ||
                countCols < 1 || countCols > 4)
                valid = false;

            // 3) SpacingRows: strip the unit token, then 0.1–32 (imperial) or 0.1–800 (metric)
            const double minSpacing = 0.1;
            // A design unit of 1 caps spacing at 32; any other unit caps it at 800. Both share the
            // 0.1 minimum.
            double maxSpacing = Globals.Default.ToCurrentDesignUnit == 1
                                   ? 32.0
                                   : 800.0;
            // Only the text before the first space is parsed, so "12.5" followed by a space and a
            // unit token parses as 12.5. Empty text fails TryParse.
            if (!double.TryParse(textBoxSpacingRows.Text.Split(' ')[0], out double spacingRows) ||
                spacingRows < minSpacing || spacingRows > maxSpacing)
                valid = false;

            // 4) SpacingColumns: same logic
            if (!double.TryParse(textBoxSpacingColumns.Text.Split(' ')[0], out double spacingCols) ||
                spacingCols < minSpacing || spacingCols > maxSpacing)
                valid = false;

            // Masonry-only exclusion check: only enable Generate if we have at least 3 rows AND 3 cols,
            // i.e. the 3×3 corner-exclusion rule isn't violated
            var vm = (GridPopupPatternViewModel)DataContext;
            // Example: exclude corners with 2 rows and 4 columns gives false even though each
            // field is in range, while 3 by 3 passes.
            bool canGen = valid;
            if (vm.IsExcludeCorners || vm.IsShellPattern)
                canGen &= (countRows >= 3 && countCols >= 3);

            // This is a side effect of every call, including those from the idle and TextChanged
            // handlers.
            vm.CanGenerate = canGen;
            return canGen;
        }


        /// <summary>
        /// Wraps a single read-only int that is fixed at construction.
        /// </summary>
        public class InstallationEditCustomSelection
        {
            public int SelectedValue { get; }

            public InstallationEditCustomSelection(int value)
            {
                SelectedValue = value;
            }
        }

        /// <summary>
        /// Shows a modal alert with a single OK button, titled by the ZalleVo localized text.
        /// </summary>
        public void ShowError(string strMsg)
        {
            WPFMessageBox.Show(
                                        LocalizedTexts.LocalizedText.ZalleVo,
                                        strMsg,
                                        WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }
        #endregion




        /// <summary>
        /// The resulting text must be exactly one digit 1 to 9. Replacing a selected "3" with "5"
        /// is allowed, but typing "1" after "3" gives "31" and is blocked. Backspace, Delete and
        /// paste raise no PreviewTextInput, so the box can still become empty, which the LostFocus
        /// and validation checks catch.
        /// </summary>
        private void TextBoxCountRows_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            string newText;

            // Simulate the new text with the key press
            if (!string.IsNullOrEmpty(textBox.SelectedText))
            {
                newText = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength)
                                      .Insert(textBox.SelectionStart, e.Text);
            }
            else
            {
                newText = textBox.Text.Insert(textBox.SelectionStart, e.Text);
            }

            // Regex: single digit 1–9
            Regex regex = new Regex("^[1-9]$");

            // Disallow if it doesn’t match
            e.Handled = !regex.IsMatch(newText);
        }


        /// <summary>
        /// Empty or unparseable text shows the generic warning, and values 5 to 9, which the
        /// keystroke filter allows, show the count message. The text is not reset and focus still
        /// leaves the box.
        /// </summary>
        private void TextBoxCountRows_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!int.TryParse((sender as TextBox).Text, out int parsed))
            {
                ShowError(LocalizedTexts.LocalizedText.ValidValueWarning);
                return;
            }
            if (parsed > 4)
            {
                ShowError(LocalizedTexts.LocalizedText.ValidateCountRows);
                return;
            }
        }



        /// <summary>
        /// Uses the same ValidateCountRows message as the rows box for values above 4.
        /// </summary>
        private void TextBoxCountColumns_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!int.TryParse((sender as TextBox).Text, out int parsed))
            {
                ShowError(LocalizedTexts.LocalizedText.ValidValueWarning);
                return;
            }
            if (parsed > 4)
            {
                ShowError(LocalizedTexts.LocalizedText.ValidateCountRows);
                return;
            }
        }

        private void TextBoxCountColumns_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            string newText;

            // Simulate the new text with the key press
            if (!string.IsNullOrEmpty(textBox.SelectedText))
            {
                newText = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength)
                                      .Insert(textBox.SelectionStart, e.Text);
            }
            else
            {
                newText = textBox.Text.Insert(textBox.SelectionStart, e.Text);
            }

            // Regex: single digit 1–9
            Regex regex = new Regex("^[1-9]$");

            // Disallow if it doesn’t match
            e.Handled = !regex.IsMatch(newText);
        }

        /// <summary>
        /// Input is judged on the full text it would produce. Under design unit 1 a leading minus
        /// is allowed, so "-5" passes here and is rejected later by the 0.1 minimum.
        /// </summary>
        private void TextBoxSpacingRows_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string currentText = textBox.Text;
            string newText;

            // 1) Build what the text would look like after this input
            if (!string.IsNullOrEmpty(textBox.SelectedText))
                newText = currentText
                                .Remove(textBox.SelectionStart, textBox.SelectionLength)
                                .Insert(textBox.SelectionStart, e.Text);
            else
                newText = currentText.Insert(textBox.SelectionStart, e.Text);

            // 2) Block a lone dash
            if (newText == "-")
            {
                // A lone dash is rejected before the regex, because the unit 1 pattern would
                // otherwise accept it.
                e.Handled = true;
                return;
            }

            // 3) Choose your regex based on unit
            Regex regex;
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                // Allow one optional '-' at start, up to 3 integer digits, optional .up to 4 decimals
                regex = new Regex(@"^-?\d{0,3}(\.\d{0,4})?$");
            }
            else
            {
                // No negatives, up to 4 integer digits, optional .up to 4 decimals
                regex = new Regex(@"^\d{0,4}(\.\d{0,4})?$");
            }

            // 4) Block if it doesn’t match
            if (!regex.IsMatch(newText))
            {
                // Example: with design unit 1, "123.4567" is allowed, but "1234" and "1.23456" are
                // blocked.
                e.Handled = true;
                return;
            }
        }



        /// <summary>
        /// Unparseable or empty text returns without a message, unlike the count boxes. Example:
        /// 0.05 shows the range error in either unit, and 40 shows it only under design unit 1.
        /// </summary>
        private void TextBoxSpacingRows_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // Try to parse the raw text as a double
            if (!double.TryParse(textBox.Text, out double value))
                return;

            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                if (value < 0.1 || value > 32)
                {
                    // The rows box reuses the column spacing messages.
                    ShowError(LocalizedTexts.LocalizedText.ValidateSpacingColumnsImp);
                    return;
                }
            }
            else
            {
                if (value < 0.1 || value > 800)
                {
                    ShowError(LocalizedTexts.LocalizedText.ValidateSpacingColumnsMet);
                    return;
                }
            }
        }



        /// <summary>
        /// This mirrors the rows filter, except that under other units only one decimal is allowed:
        /// "12.3" passes and "12.34" is blocked.
        /// </summary>
        private void TextBoxSpacingColumns_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string currentText = textBox.Text;
            string newText;

            // Simulate the text after this input
            if (!string.IsNullOrEmpty(textBox.SelectedText))
            {
                newText = currentText
                    .Remove(textBox.SelectionStart, textBox.SelectionLength)
                    .Insert(textBox.SelectionStart, e.Text);
            }
            else
            {
                newText = currentText.Insert(textBox.SelectionStart, e.Text);
            }

            // Disallow lone dash
            if (newText == "-")
            {
                e.Handled = true;
                return;
            }

            // Define regex based on unit
            Regex regex;
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                // optional leading “-”, up to 3 integer digits, dot + up to 4 decimals
                regex = new Regex(@"^-?\d{0,3}(\.\d{0,4})?$");
            }
            else
            {
                // no negatives, up to 4 integer digits, dot + up to 1 decimal
                regex = new Regex(@"^\d{0,4}(\.\d{0,1})?$");
            }

            // Block input if it doesn’t match
            if (!regex.IsMatch(newText))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same ranges and messages as the rows spacing check; unparseable text is ignored without
        /// a message.
        /// </summary>
        private void TextBoxSpacingColumns_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // attempt to parse back the user’s text
            if (double.TryParse(textBox.Text, out double val))
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // Imperial range
                    if (val < 0.1 || val > 32)
                    {
                        ShowError(LocalizedTexts.LocalizedText.ValidateSpacingColumnsImp);
                        return;
                    }
                }
                else
                {
                    // Metric range
                    if (val < 0.1 || val > 800)
                    {
                        ShowError(LocalizedTexts.LocalizedText.ValidateSpacingColumnsMet);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Each text box's TextChanged handler reruns the full validation, so Generate and
        /// CanGenerate update on every edit, including deletions and pastes.
        /// </summary>
        private void textBoxCountRows_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateInputs();
        }

        private void textBoxCountColumns_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateInputs();
        }

        private void textBoxSpacingRows_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateInputs();
        }

        private void textBoxSpacingColumns_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateInputs();
        }
    }
}
