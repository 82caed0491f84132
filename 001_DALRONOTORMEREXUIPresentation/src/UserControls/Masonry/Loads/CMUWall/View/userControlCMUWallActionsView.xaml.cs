/*
 * Code-behind for a WPF user control. It takes its view model from the service locator and runs
 * that model's loaded command when the control loads. It filters keystrokes for numeric text boxes
 * by setting e.Handled, where true drops the character. It forwards binding source updates from
 * tagged inputs to the view model.
 */
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.View
{
 
    public partial class userControlCMUWallActionsView : UserControl
    {
        /// <summary>
        /// DataContext is set in code right after InitializeComponent. The Loaded handler runs
        /// LoadedCommand with no parameter each time WPF raises Loaded.
        /// </summary>
        public userControlCMUWallActionsView()
        {
            InitializeComponent();
            userControlCMUWallActionsViewModel viewmodel =  Core.ServiceLocator.GetRequiredService<userControlCMUWallActionsViewModel>();
            this.DataContext = viewmodel;
            Loaded += (s, e) => viewmodel.LoadedCommand.Execute(null);
        }

        private void ValidationCheckforNumberTextBox(object sender, TextCompositionEventArgs e)
        {
            // Any non-digit character marks the input as handled, so typing "a" or "." is dropped
            // and only digits reach the box.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        private void ValidationCheckforNumberTextBoxBetween0and1(object sender, TextCompositionEventArgs e)
        {
            // The dot matches any character, so input containing "0", one character and then
            // digits, such as "0.5" or "0x5", is dropped.
            Regex regex = new Regex("0.[0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string newText;
            if (!string.IsNullOrEmpty(textBox.SelectedText))
            {
                newText = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.Text);
            }
            else
            {
                newText = textBox.Text.Insert(textBox.SelectionStart, e.Text);
            }
            // A lone minus is let through so an empty box can start a negative value. A minus
            // typed elsewhere fails the character check below, so "-" before "5" is dropped.
            if (newText == "-")
            {
                e.Handled = false;
                return;
            }
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(e.Text, @"^(?:\d{1,3}(?:\.\d{0,4})?|\.\d{1,4})$") && e.Text != ".") // Allow one decimal and up to four digits
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(e.Text, @"^(?:\d{1,4}(?:\.\d{0,4})?|\.\d{1,4})$") && e.Text != ".") // Allow one decimal and up to four digits
                {
                    e.Handled = true;
                    return;
                }
            }
            // The limit is eight characters, not counting a leading minus. For example "-1234.567"
            // is nine long but eight after trimming, so it passes.
            if (newText.TrimStart('-').Length > 8)
            {
                e.Handled = true;
                return;
            }
            // A lone "." fails TryParse, leaves value at 0 and is accepted. The range uses
            // CurrentDesignUnit, while the character check above uses ToCurrentDesignUnit. Under
            // unit 1, "1000" exceeds 999.9999 and is dropped.
            if ((double.TryParse(newText, out double value)) || newText == ".")
            {
                if (Globals.Default.CurrentDesignUnit == 1)
                {
                    e.Handled = value < -999.9999 || value > 999.9999;
                }
                else
                {
                    e.Handled = value < -4500 || value > 4500;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if ((e.TargetObject as FrameworkElement)?.Tag is MasonryProperties property)
                ((userControlCMUWallActionsViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}
