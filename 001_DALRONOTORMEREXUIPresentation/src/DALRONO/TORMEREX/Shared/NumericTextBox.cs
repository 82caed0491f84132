/*
 * A WPF text box that rejects typed input unless every character is a decimal digit, and trims
 * whitespace from both ends when focus leaves. When the check fails, the preview text input is
 * marked handled, so the characters never reach the box. Exceptions in either step are logged, not
 * thrown.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DALRONO.TORMEREX.Shared
{
    public class NumericTextBox : TextBox
    {
        IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Returns true for an empty string. Any non-digit, including a minus sign or a decimal
        /// point, makes the result false, so "12" passes and "1.5" fails.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;
             
            try
            {
                foreach (Char c in str)
                {
                    if (!Char.IsDigit(c))
                        ret = false;
                }
            }
            catch(Exception ex)
            {
                applicationLogger.ErrorAsync($"Exception in function "+nameof(AreAllValidNumericChars)+":", ex);
            }
            return ret;
        }
        /// <summary>
        /// The base OnLostFocus is called after trimming. Trimming means whitespace entered by paste cannot
        /// stay at the ends.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            try
            {
                string data = this.Text;
                data = data.Trim();
                this.Text = data;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Exception in function " + nameof(OnLostFocus) + ":", ex);
            }
            base.OnLostFocus(e);
        }

    }
}
