/*
 * Attaches to a DevExpress ButtonEdit and vets typed text, Space and Backspace presses, and pasted
 * text before the editor handles them. Each path uses GetText to build the text the editor would
 * hold after the edit, then asks IsValidInput, whose rules depend on InputMode. A refusal beeps
 * and either marks the event handled or cancels the paste. In Centroid mode the editor's Uid picks
 * which equipment dimension bounds the value, read from the base mounted business object
 * singleton. Return moves focus to the next control instead of reaching the editor.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Media;
using DevExpress.Xpf.Editors;
using System.Globalization;
using DALRONO.TORMEREX.Logging.Interfaces;
namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class CentroidButtonEditInputBehaviour : Behavior<ButtonEdit>
    {

        /// <summary>
        /// With InputMode None every text is accepted until the mode is set.
        /// </summary>
        public CentroidButtonEditInputBehaviour()
        {
            this.InputMode = CentroidButtonEditTextBoxInputMode.None;
            this.JustPositivDecimalInput = false;
        }

        /// <summary>
        /// This is a plain CLR property, so XAML can only assign it a literal value, not a binding.
        /// </summary>
        public CentroidButtonEditTextBoxInputMode InputMode { get; set; }

        public bool JustPositivDecimalInput
        {
            get => (bool)GetValue(JustPositivDecimalInputProperty);
            set => SetValue(JustPositivDecimalInputProperty, value);
        }

        /// <summary>
        /// The metadata default is false; the constructor also sets it, which stores a local value
        /// on each instance.
        /// </summary>
        public static readonly DependencyProperty JustPositivDecimalInputProperty = DependencyProperty.Register(
            "JustPositivDecimalInput",
            typeof(bool),
            typeof(CentroidButtonEditInputBehaviour),
            new FrameworkPropertyMetadata(false));

        private const NumberStyles validNumberStyles =
                    NumberStyles.AllowLeadingSign |
                    NumberStyles.AllowDecimalPoint |
                    NumberStyles.AllowThousands;


        protected override void OnAttached()
        {
            base.OnAttached();
            // Preview events tunnel, so these checks run before the editor applies the keystroke.
            this.AssociatedObject.PreviewTextInput += this.AssociatedObjectPreviewTextInput;
            this.AssociatedObject.PreviewKeyDown += this.AssociatedObjectPreviewKeyDown;
            DataObject.AddPastingHandler(this.AssociatedObject, this.Pasting);

        }

        /// <summary>
        /// Removes the same three handlers, so a detached behaviour no longer reacts to the editor.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.PreviewTextInput -= this.AssociatedObjectPreviewTextInput;
            this.AssociatedObject.PreviewKeyDown -= this.AssociatedObjectPreviewKeyDown;
            DataObject.RemovePastingHandler(this.AssociatedObject, this.Pasting);

        }

        private void Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Data with no string form, such as an image, is always refused.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                var text = (string)e.DataObject.GetData(typeof(string));

                // The Uid is passed so Centroid mode checks pasted text against the same dimension
                // as typed text.
                if (!this.IsValidInput(this.GetText(text), this.AssociatedObject.Uid))
                {
                    System.Media.SystemSounds.Beep.Play();
                    e.CancelCommand();
                }
            }
            else
            {
                System.Media.SystemSounds.Beep.Play();
                e.CancelCommand();
            }
        }

        private void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // No Uid is passed here, so in Centroid mode Space is always accepted; in
                // DigitInput mode the space fails the digit check.
                if (!this.IsValidInput(this.GetText(" ")))
                {
                    System.Media.SystemSounds.Beep.Play();

                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Back)
            {
                // The result is not used, so Backspace is never blocked.
                this.IsValidInput(this.GetText(" "));
            }

            // Return is tested separately from Space and Backspace. It is marked handled even when
            // the source is not a TextBox, so Enter never reaches the editor.
            if (e.Key == Key.Return)
            {
                if (e.Source is TextBox textbox)
                {
                    textbox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                e.Handled = true;
            }
        }

        private void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var edit = (ButtonEdit)sender;
            // The sender's Uid selects the Centroid rule for this editor.
            if (!this.IsValidInput(this.GetText(e.Text), edit.Uid))
            {
                System.Media.SystemSounds.Beep.Play();

                e.Handled = true;
            }

            // This runs in every InputMode and tests only the typed characters. Under a culture
            // whose group separator is a comma, typing a comma beeps even when IsValidInput
            // accepted the text.
            if (e.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator))
            {
                System.Media.SystemSounds.Beep.Play();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Removes the current selection and then inserts the input at the caret, clamping each
        /// index so Remove and Insert stay in range. Text "12.5", selection start 1, length 2,
        /// caret 3, input "9": the removal leaves "15", the caret is clamped to 2, and the result
        /// is "159".
        /// </summary>
        private string GetText(string input)
        {
            var edit = this.AssociatedObject;
            var selectionStart = edit.SelectionStart;
            if (edit.Text.Length < selectionStart)
            {
                selectionStart = edit.Text.Length;
            }

            var selectionLength = edit.SelectionLength;
            if (edit.Text.Length < selectionStart + selectionLength)
            {
                selectionLength = edit.Text.Length - selectionStart;
            }

            var realtext = edit.Text.Remove(selectionStart, selectionLength);

            var caretIndex = edit.CaretIndex;
            if (realtext.Length < caretIndex)
            {
                caretIndex = realtext.Length;
            }

            return realtext.Insert(caretIndex, input);
        }



        /// <summary>
        /// buttonType is empty for key paths, so in Centroid mode those skip every range
        /// check and return true.
        /// </summary>
        private bool IsValidInput(string input, string buttonType = "")
        {

            // True allows the edit. In DigitInput mode the text must be all digits, and an empty
            // text passes because All over no characters is true.
            switch (this.InputMode)
            {
                case CentroidButtonEditTextBoxInputMode.None:
                    return true;
                case CentroidButtonEditTextBoxInputMode.DigitInput:
                    return this.CheckIsDigit(input);
                case CentroidButtonEditTextBoxInputMode.Centroid:
                    // The if, else if, else blocks below check the length and width of the equipment
                    // this is checked because the mount should not be able to go outside of the boundary of the equipment.
                    // The logic is different depending on equipment shape. Circular equipment does not have a width or length, but diameter.
                    #region Centroid
                    if (buttonType == "CentroidEccentricityHorizontal")
                    {
                        // A shape value of 1 bounds the horizontal offset by half of
                        // EquipmentLength; any other value uses half of EquipmentDiameter.
                        if (BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                        {
                            if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                            {
                                // Every minus sign is blanked and the text trimmed, so the
                                // magnitude is checked against the same bound. With
                                // EquipmentLength 20 the bound is 10: "-9.5" passes and "-10" is
                                // refused. A bare "-" leaves an empty string, skips the check and
                                // is accepted.
                                string posInput = input.Replace('-', ' ').Trim();
                                // A lone "." or "," after the minus is accepted so the user can go
                                // on to type a value such as "-.5".
                                if (posInput.Length == 1)
                                {
                                    if (posInput.Contains('.') || posInput.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(posInput))
                                {
                                    // double.TryParse uses the current culture. Text that does not
                                    // parse, such as "1-2" (which becomes "1 2"), is refused just
                                    // like an out-of-range value.
                                    if (!double.TryParse(posInput, out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(input) && input != " ")
                            {
                                // A lone separator is accepted; any other single character, such
                                // as "7", goes on to the range check.
                                if (input.Length == 1)
                                {
                                    if (input.Contains('.') || input.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (input.Trim().Length >= 1)
                                {
                                    // The bound is exclusive: with EquipmentLength 20, "9.99"
                                    // passes and "10" is refused.
                                    if (!double.TryParse(input.Trim(), out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a shape value other than 1, both axes use half of
                            // EquipmentDiameter: with diameter 30 a value must lie strictly
                            // between -15 and 15.
                            if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                            {
                                string posInput = input.Replace('-', ' ').Trim();
                                if (posInput.Length == 1)
                                {
                                    if (posInput.Contains('.') || posInput.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(posInput))
                                {
                                    if (!double.TryParse(posInput, out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(input) && input != " ")
                            {
                                if (input.Length == 1)
                                {
                                    if (input.Contains('.') || input.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (input.Trim().Length >= 1)
                                {
                                    // The untrimmed parse gives the same result as the trimmed one
                                    // above, because the default number style already allows
                                    // leading and trailing white space.
                                    if (!double.TryParse(input, out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                        }

                    }
                    // Only one Uid can match, so at most one of the three blocks runs for a given
                    // call.
                    if (buttonType == "CentroidEccentricityVertical")
                    {
                        // A shape value of 1 bounds the vertical offset by half of EquipmentWidth:
                        // with width 8, "-3.9" passes and "4" is refused.
                        if (BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                        {
                            if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                            {
                                string posInput = input.Replace('-', ' ').Trim();
                                if (posInput.Length == 1)
                                {
                                    if (posInput.Contains('.') || posInput.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(posInput))
                                {
                                    if (!double.TryParse(posInput, out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(input) && input != " ")
                            {
                                if (input.Length == 1)
                                {
                                    if (input.Contains('.') || input.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (input.Trim().Length >= 1)
                                {
                                    if (!double.TryParse(input, out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a shape value other than 1, the vertical bound is again half of
                            // EquipmentDiameter, the same as the horizontal one.
                            if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                            {
                                string posInput = input.Replace('-', ' ').Trim();
                                if (posInput.Length == 1)
                                {
                                    if (posInput.Contains('.') || posInput.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(posInput))
                                {
                                    if (!double.TryParse(posInput, out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(input) && input != " ")
                            {
                                if (input.Length == 1)
                                {
                                    if (input.Contains('.') || input.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (input.Trim().Length >= 1)
                                {
                                    if (!double.TryParse(input, out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)))
                                    {
                                        System.Media.SystemSounds.Beep.Play();
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    // Unlike the offsets, the height value may not be negative, and its bound is
                    // the full EquipmentHeight rather than half of it.
                    if (buttonType == "CentroidEccentricityZAxisVerticalDim")
                    {
                        // This is the height of the equipment (Z-axis)

                        if (!string.IsNullOrEmpty(input) && input != " ")
                        {
                            // A lone separator is accepted so that a value such as ".5" can be
                            // typed.
                            if (input.Length == 1)
                            {
                                if (input.Contains('.') || input.Contains(','))
                                {
                                    return true;
                                }
                            }
                            // A minus anywhere refuses the text before any parse. With
                            // EquipmentHeight 50, "49.9" passes, while "50" and "-1" are refused.
                            if (input.Contains("-") || (input.Trim().Length >= 1 && (!double.TryParse(input.Trim(), out double value) || value >= ((BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.EquipmentHeight)))))
                            {
                                System.Media.SystemSounds.Beep.Play();
                                return false;
                            }
                        }
                    }
                    // Any other Uid, including the empty default from the key paths, reaches this
                    // point and is accepted.
                    return true;
                #endregion
                // A minus sign is refused when JustPositivDecimalInput is true.
                case CentroidButtonEditTextBoxInputMode.NegativeInput:
                    // This mode does no parsing. With JustPositivDecimalInput false every text
                    // passes; with it true, a minus in any position refuses the text, and the
                    // caller beeps.
                    if (input.Contains("-"))
                    {
                        if (this.JustPositivDecimalInput)
                        {
                            return false;
                        }
                    }

                    return true;
                default:
                    // An InputMode value that no case handles throws out of the event handler that
                    // made the call.
                    throw new ArgumentException("Unknown CentroidButtonEditTextBoxInputMode");
            }
        }
        /// <summary>
        /// char.IsDigit accepts decimal digits from any Unicode script, not only 0 to 9.
        /// </summary>
        private bool CheckIsDigit(string text)
        {
            return text.ToCharArray().All(char.IsDigit);
        }
    }
}
