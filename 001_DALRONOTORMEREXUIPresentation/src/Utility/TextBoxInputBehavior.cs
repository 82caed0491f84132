/*
 * Checks every edit to a WPF TextBox before it takes effect. Typed text and pastes are validated
 * as the full text they would produce: the selection is replaced and the input inserted at the
 * caret. Space is checked on key down, and edits that fail beep and are cancelled. InputMode picks
 * the rule: anything, digits only, a signed decimal in the current culture, a decimal limited in
 * integer and fraction digits, or a text whose minus signs can be banned. Return moves focus to
 * the next control, and the handlers act only between OnAttached and OnDetaching.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interactivity;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class TextBoxInputBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Allows a sign, a decimal separator and group separators in the current culture but no
        /// white space, so a space never parses.
        /// </summary>
        private const NumberStyles validNumberStyles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands; 
        public TextBoxInputMode InputMode { get; set; }
        /// <summary>
        /// Bindable flag, default false; when true, DecimalInput and NegativeInput refuse any
        /// minus.
        /// </summary>
        public static readonly DependencyProperty JustPositivDecimalInputProperty = DependencyProperty.Register("JustPositivDecimalInput", typeof(Boolean), typeof(TextBoxInputBehavior), new FrameworkPropertyMetadata(false));
        public bool JustPositivDecimalInput
        {
            get { return (bool)GetValue(JustPositivDecimalInputProperty); }
            set { SetValue(JustPositivDecimalInputProperty, value); }
        }

        public TextBoxInputBehavior()
        {
            InputMode = TextBoxInputMode.None;
            JustPositivDecimalInput = false;
        }

        /// <summary>
        /// Subscribes the three edit routes; OnDetaching must remove the same ones.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewTextInput += AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
            DataObject.AddPastingHandler(AssociatedObject, Pasting);
        }

        protected override void OnDetaching()
        {

            base.OnDetaching();
            AssociatedObject.PreviewTextInput -= AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
            DataObject.RemovePastingHandler(AssociatedObject, Pasting);
        }
       
        /// <summary>
        /// Judges the full text after the paste, e.g. "12" plus pasted "3.4" at the end becomes
        /// "123.4". Data without a string form is always refused.
        /// </summary>
        private void Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                var input = (string)e.DataObject.GetData(typeof(string));
                if (!IsValidInput(GetText(input)))
                {
                    SystemSounds.Beep.Play();
                    e.CancelCommand();
                    return;  
                }
            }
            else
            {
                SystemSounds.Beep.Play();
                e.CancelCommand();
            }
        }
        
        private void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is tested by inserting it at the caret; decimal modes refuse it because
            // validNumberStyles allows no white space.
            if (e.Key == Key.Space)
            {
                if (!IsValidInput(GetText(" ")))
                {
                    SystemSounds.Beep.Play();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Back)
            {
                IsValidInput(GetText(" "));
            }


            // Return moves focus onward and is handled so the TextBox does not process it.
            if (e.Key == Key.Return)
            {
                var txtBox = e.Source as TextBox;
                if (txtBox != null)
                {
                    txtBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                e.Handled = true;
            }
        }
        
        private void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!IsValidInput(GetText(e.Text)))
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }
            // Group separators are refused when typed even though the parse would accept them; if
            // both checks fail, the beep sounds twice.
            if (e.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator))
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Removes the selection (start and length clamped), then inserts input at the caret
        /// clamped to the shortened text. Example: "12.5" with selection start 1 and length 2,
        /// caret 1, input "7" gives "175". No attached TextBox yields empty text.
        /// </summary>
        private string GetText(string input)
        {
            var tempTextBox1 = AssociatedObject as TextBox;
            if (tempTextBox1 == null) return string.Empty;
            var tempSelectionStart = tempTextBox1.SelectionStart;
            if (tempTextBox1.Text.Length < tempSelectionStart)
                tempSelectionStart = tempTextBox1.Text.Length;
            var tempSelectionLength = tempTextBox1.SelectionLength;
            if (tempTextBox1.Text.Length < tempSelectionStart + tempSelectionLength)
                tempSelectionLength = tempTextBox1.Text.Length - tempSelectionStart;
            var tempRemovetxt = tempTextBox1.Text.Remove(tempSelectionStart, tempSelectionLength);
            var caretIndex = tempTextBox1.CaretIndex;
            if (tempRemovetxt.Length < caretIndex)
                caretIndex = tempRemovetxt.Length;

            return tempRemovetxt.Insert(caretIndex, input);
        }
        private bool IsValidInput(string input)
        {
            // Unlisted modes throw an ArgumentException from the calling input handler.
            switch (InputMode)
            {
                case TextBoxInputMode.None:
                    return true;
                case TextBoxInputMode.DigitInput:
                    return CheckIsDigit(input);
                case TextBoxInputMode.DecimalInput:
                    // Partial entries are screened before parsing: at most one "," or ".", at most
                    // one "-" placed first, and a lone ",", "-" or "." passes.
                    if (input.Contains(","))
                    {
                        if (input.ToCharArray().Where(x => x == ',').Count() > 1)
                            return false;
                        if (input.Length == 1)
                            return true;
                    }

                    if (input.Contains("-"))
                    {
                        if (JustPositivDecimalInput)
                        {
                            return false;
                        }

                        if (input.IndexOf("-", StringComparison.Ordinal) > 0)
                            return false;
                        if (input.ToCharArray().Count(x => x == '-') > 1)
                            return false;
                        if (input.Length == 1)
                            return true;
                    }

                    if (input.Contains("."))
                    {
                        if (input.ToCharArray().Where(x => x == '.').Count() > 1)
                            return false;
                        if (input.Length == 1)
                            return true;
                    }

                    decimal result;
                    // Empty text fails this parse, so deleting everything is refused only if it is
                    // ever checked.
                    return decimal.TryParse(input, validNumberStyles, CultureInfo.CurrentCulture, out result);
                // Lone partial entries "-", ".", "," and "-." are accepted so a number can be
                // started without being parsed.
                case TextBoxInputMode.LimitedDecimalInput:
                    if (input == "-" || input == "." || input == "," || input == "-.")
                    {
                        return true;
                    }
                    // Commas become points, so the digit limits below treat either separator the
                    // same way regardless of culture.
                    input = input.Replace(',', '.');
                    if (!input.All(c => char.IsDigit(c) || c == '.' || c == '-'))
                    {
                        return false;
                    }

                    // At most one minus, and only at index 0.
                    if (input.Count(c => c == '-') > 1 || (input.Contains('-') && input[0] != '-'))
                    {
                        return false;
                    }

                    if (input.Count(c => c == '.') > 1)
                    {
                        return false;
                    }

                    // Trennen der Ganzzahl- und Gleitkommateile
                    string[] parts = input.TrimStart('-').Split('.');

                    // Überprüfen der Ganzzahlstellen (bis zu 7 bzw. 4 Stellen)
                    int maxIntegerDigits = Globals.Default.ToCurrentDesignUnit == 1 ? 7 : 4;
                    // Example: "-12345.67" gives parts "12345" and "67". It passes when
                    // ToCurrentDesignUnit is 1 (limit 7) and fails otherwise (limit 4).
                    if (parts[0].Length > maxIntegerDigits)
                    {
                        return false;
                    }

                    // Überprüfen der Kommastellen (bis zu 2 Stellen)
                    if (parts.Length == 2 && parts[1].Length > 2)
                    {
                        return false;
                    }

                    // Accepted without parsing; e.g. "12." passes with an empty fraction part, and
                    // empty text passes every check.
                    return true;
                case TextBoxInputMode.NegativeInput:
                    // Text with a minus is rejected when JustPositivDecimalInput is true.
                    if (input.Contains("-") && JustPositivDecimalInput)
                    {
                        return false;
                    }
                    return true;
                default:
                    throw new ArgumentException("Unknown TextBoxInputMode");
            }
        }

        /// <summary>
        /// Any Unicode decimal digit counts; empty text passes because All holds over no elements.
        /// </summary>
        private bool CheckIsDigit(string text)
        {
            return text.ToCharArray().All(Char.IsDigit);
        }
    }
}
