/*
 * Filters what a user may type, key in or paste into a WPF TextBox so that its text stays
 * acceptable for the chosen input mode. Each handler first builds the text the box would hold
 * after the change with GetText, then asks IsValidInput, which picks its rules from InputMode. On
 * refusal the handler beeps and cancels the event. The centroid and equipment-size modes read the
 * shared BaseMounted singleton's business object on every check and, when a number is out of
 * range, also beep and send a limit through Messenger under a mode-specific key. Handlers are
 * hooked in OnAttached and unhooked in OnDetaching, so filtering is live only while the behaviour
 * is attached.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System.Windows.Interactivity;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// Built on the Interactivity Behavior base class, which supplies AssociatedObject once the
    /// behaviour is attached to a TextBox; every handler below reads that box rather than keeping
    /// its own reference.
    /// </summary>
    public class CentroidTextBoxInputBehaviour :
        Behavior<TextBox>

    {
        public CentroidTextBoxInputBehaviour()
        {
            // With mode None, IsValidInput accepts any text. An unconfigured behaviour therefore
            // still blocks typed group separators and still turns Return into a focus move, but
            // filters nothing else.
            InputMode = CentroidTextBoxInputMode.None;
            // Assigning through the setter stores a local value on the dependency property that
            // equals its registered default of false; a later XAML value or binding replaces it.
            JustPositivDecimalInput = false;
        } 

        /// <summary>
        /// A plain CLR property, so it can be set in XAML but cannot be the target of a binding; it
        /// is read on every check, so a change takes effect at the next keystroke or paste.
        /// </summary>
        public CentroidTextBoxInputMode InputMode { get; set; }

        public bool JustPositivDecimalInput
        {
            get { return (bool) GetValue(JustPositivDecimalInputProperty); }
            set { SetValue(JustPositivDecimalInputProperty, value); }
        }

        /// <summary>
        /// Registered as a dependency property so the flag can be bound. When true, DecimalCheck
        /// refuses any text containing a minus, which covers every decimal-based mode, and
        /// NegativeInput does the same.
        /// </summary>
        public static readonly DependencyProperty JustPositivDecimalInputProperty =
            DependencyProperty.Register
            (
                "JustPositivDecimalInput",
                typeof(bool),
                typeof(CentroidTextBoxInputBehaviour),
                new FrameworkPropertyMetadata(false)
            );

        
        /// <summary>
        /// Hooks the three ways text can change: typed text, key presses handled at key-down, and
        /// paste. The handlers use AssociatedObject, which is only set after the base call has
        /// attached the behaviour.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewTextInput += AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
            // Paste is caught through the DataObject pasting event rather than a TextBox event, so
            // it needs the static add and remove helpers.
            DataObject.AddPastingHandler(AssociatedObject, Pasting);
        }

        
        /// <summary>
        /// Removes exactly the handlers added in OnAttached, by the same method groups, so that
        /// after detaching the TextBox no longer raises events into this behaviour.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.PreviewTextInput -= AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
            DataObject.RemovePastingHandler(AssociatedObject, Pasting);
        }


        private void Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Only string data is examined; any other clipboard format goes to the else branch and
            // is refused with a beep.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string text = (string)e.DataObject.GetData(typeof(string));

                // Checks the whole text the box would contain after the paste, not just the pasted
                // fragment. For example, pasting "5" into "1" with the caret at the end checks
                // "15", and any selected text is dropped first.
                string resultText = GetText(text);
                if (!IsValidInput(resultText))
                {
                    SystemSounds.Beep.Play();
                    // CancelCommand stops the paste, so the box keeps its current text. A valid
                    // paste returns without touching e and goes ahead as normal.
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

        
        /// <summary>
        /// Deals at key-down level with three keys: space, backspace and Return. Other keys reach
        /// the box untouched here, and their text is checked in PreviewTextInput.
        /// </summary>
        private void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Builds the candidate text as if a space were inserted at the caret. Whether the
                // space stays depends on IsValidInput for that whole string; marking the event
                // handled stops the key, so no space is inserted.
                string text = GetText(" ");
                if (!IsValidInput(text))
                {
                    SystemSounds.Beep.Play();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Back)
            {
                // Backspace is never marked handled here, so deletion always goes ahead whatever
                // the check returns.
                string text = GetText(" ");
                var isValid = IsValidInput(text);
            }

            if (e.Key == Key.Return)
            {
                // The box is taken from e.Source rather than AssociatedObject. If the source is
                // not a TextBox, the null-conditional call skips the focus move, yet the key is
                // still marked handled below.
                TextBox textBox = e.Source as TextBox;
                textBox?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                // Marking Return handled stops the TextBox from processing the key any further, so
                // Return only moves focus to the next control in tab order.
                e.Handled = true;
            }
        }

       
        /// <summary>
        /// Runs for each piece of typed text before it reaches the box. e.Text is usually one
        /// character, and the same candidate-text approach also works when it is longer.
        /// </summary>
        private void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Validates the resulting text as a whole. For example, typing "5" into "12" with the
            // caret between the digits checks "152".
            string text = GetText(e.Text);
            if (!IsValidInput(text))
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }

            // This check does not depend on InputMode. Typed text holding the current culture's
            // group separator is always refused, even though DecimalCheck's AllowThousands would
            // accept it. In a culture whose group separator is ".", typing "." is therefore always
            // blocked. Both checks run, so one keystroke can fail either or both.
            if (e.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator))
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }
        }

        
        /// <summary>
        /// Returns the text the box would show if input replaced the current selection at the
        /// caret. For example, with Text "12.5", SelectionStart 1, SelectionLength 2, CaretIndex 1
        /// and input "7", removing two characters from index 1 gives "15", and inserting at index 1
        /// gives "175".
        /// </summary>
        private string GetText(string input)
        {
            TextBox textBox = AssociatedObject;

            int selectionStart = textBox.SelectionStart;
            // Start and length are clamped to the current text so that Remove can never run past
            // its end.
            if (textBox.Text.Length < selectionStart)
                selectionStart = textBox.Text.Length;

            int selectionLength = textBox.SelectionLength;
            if (textBox.Text.Length < selectionStart + selectionLength)
                selectionLength = textBox.Text.Length - selectionStart;

            // This is the text with the selection removed; with no selection the length is 0 and
            // the text is unchanged.
            string realtext = textBox.Text.Remove(selectionStart, selectionLength);

            int caretIndex = textBox.CaretIndex;
            // The caret index is clamped to the shortened text, so Insert cannot be out of range
            // after a selection has been removed.
            if (realtext.Length < caretIndex)
                caretIndex = realtext.Length;

            return realtext.Insert(caretIndex, input);
        }

        
        /// <summary>
        /// Returns true when the candidate text may stay, choosing the rules by InputMode. Besides
        /// the return value, range failures in the centroid and equipment modes beep and send a
        /// message themselves, so every caller of this method triggers those effects too.
        /// </summary>
        private bool IsValidInput(string input)
        {
            switch (InputMode)
            {
                case CentroidTextBoxInputMode.None:
                    return true;
                case CentroidTextBoxInputMode.DigitInput:
                    // Delegates to CheckIsDigit, which does not use DecimalCheck, so signs and
                    // separators are refused in this mode.
                    return CheckIsDigit(input);
                case CentroidTextBoxInputMode.DecimalInput:
                    {
                        return DecimalCheck(input);
                    }
                // Accepts a number whose magnitude is below half the equipment's extent: half of
                // EquipmentLength when the selected shape value is 1, otherwise half of
                // EquipmentDiameter. A partial entry such as ".", "," or "-." passes without any
                // range check.
                case CentroidTextBoxInputMode.CGx:
                    {
                        if (DecimalCheck(input))
                        {
                            // The shared business object is read on every check, so the limits
                            // follow the current shape and sizes without re-attaching the
                            // behaviour.
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    // Every minus is replaced by a space and the result trimmed,
                                    // so the range test uses the magnitude. DecimalCheck has
                                    // already ensured there is at most one minus, at index 0. With
                                    // EquipmentLength 10 the limit is 5: "-4" gives 4 and is
                                    // accepted, while "-5" gives 5 and is refused.
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            // Sends the half-length limit as the message value
                                            // under the key OnCGxInputChange, to whatever
                                            // listeners are registered for that key.
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength / 2,
                                                "OnCGxInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    // Without a minus, the text itself is compared with the limit;
                                    // a single "." or "," is let through as the start of a number.
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        // With EquipmentLength 10 in a culture that uses "." for
                                        // decimals, "4.9" is below 5 and accepted, while "5" or
                                        // "12" is refused and 5 is sent.
                                        if (Convert.ToDouble(input.Trim()) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength / 2,
                                                "OnCGxInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A shape value other than 1 takes the same steps, but with half
                                // of EquipmentDiameter as the limit. With diameter 8, "-3.9"
                                // passes and "-4" is refused, sending 4.
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2,
                                                "OnCGxInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2, "OnCGxInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Text that is not a well-formed decimal is refused without sending a
                            // message; only range failures send one.
                            return false;
                        }
                        // Reached when the text passed DecimalCheck and no range test refused it,
                        // including the empty and lone-space cases that skip both branches.
                        return true;
                    }
                // Same steps as CGx, but on y: the limit is half of EquipmentWidth when the shape
                // value is 1, otherwise half of EquipmentDiameter, and it is reported under
                // OnCGyInputChange.
                case CentroidTextBoxInputMode.CGy:
                    {
                        if (DecimalCheck(input))
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        // With EquipmentWidth 6 the limit is 3: "-2.5" is
                                        // accepted, while "-3" is refused and 3 is sent.
                                        if (Convert.ToDouble(withoutMinusText) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth / 2,
                                                "OnCGyInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth / 2,
                                                "OnCGyInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This uses the same diameter-based limit as the matching CGx
                                // branch, so for round shapes both axes share one bound.
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2,
                                                "OnCGyInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2)
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter / 2,
                                                "OnCGyInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        return true;
                    }
                // Only non-negative values below EquipmentHeight pass. Unlike CGx and CGy, the
                // bound is the full height, not half of it.
                case CentroidTextBoxInputMode.CGz:
                    {
                        if (DecimalCheck(input))
                        {
                            if (!string.IsNullOrEmpty(input) && input != " ")
                            {
                                if (input.Length == 1)
                                {
                                    if (input.Contains('.') || input.Contains(','))
                                        return true;
                                }

                                if (input.Contains("-") || (input.Trim().Length >= 1 && Convert.ToDouble(input.Trim()) >=
                                      BaseMounted.Instance._baseMountedBusinessObject.EquipmentHeight))
                                {
                                    SystemSounds.Beep.Play();
                                    Messenger.Default.Send(BaseMounted.Instance._baseMountedBusinessObject.EquipmentHeight,
                                        "OnCGzInputChange");
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        return true;
                    }

                // Compares the magnitude with the value from Constants.EquipmentLength() as an
                // exclusive upper bound. Both branches of the shape test apply the same bound and
                // send the same message.
                case CentroidTextBoxInputMode.EquipmentLength:
                    {
                        if (DecimalCheck(input))
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    // A lone separator left after the minus is accepted as a
                                    // partial entry before the range check.
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        // The comparison uses the magnitude, so "-3" is checked as
                                        // 3. Minus text can reach this point only when
                                        // JustPositivDecimalInput is false, since otherwise
                                        // DecimalCheck has already refused it.
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentLength())
                                        {
                                            SystemSounds.Beep.Play();
                                            // On refusal, the message sent under the key
                                            // OnEquipmentLengthInputChange carries the literal
                                            // 1000.0.
                                            Messenger.Default.Send(1000.0, "OnEquipmentLengthInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    // As above, a lone "." or "," is accepted as the start of a
                                    // number.
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        // If the bound were 500, "499.9" would pass here, while
                                        // "500" would be refused.
                                        if (Convert.ToDouble(input) >= Constants.EquipmentLength())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentLengthInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentLength())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentLengthInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= Constants.EquipmentLength())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentLengthInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        return true;
                    }

                // Same steps as EquipmentLength, with Constants.EquipmentWidth() as the bound,
                // OnEquipmentWidthInputChange as the key and 1000.0 as the message value.
                case CentroidTextBoxInputMode.EquipmentWidth:
                    {
                        if (DecimalCheck(input))
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentWidth())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentWidthInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= Constants.EquipmentWidth())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentWidthInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentWidth())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentWidthInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= Constants.EquipmentWidth())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentWidthInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        return true;
                    }

                // Same steps as EquipmentLength, with Constants.EquipmentDiameter() as the bound,
                // OnEquipmentDiameterInputChange as the key and 1000.0 as the message value.
                case CentroidTextBoxInputMode.EquipmentDiameter:
                    {
                        if (DecimalCheck(input))
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentDiameter())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentDiameterInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= Constants.EquipmentDiameter())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentDiameterInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentDiameter())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentDiameterInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= Constants.EquipmentDiameter())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentDiameterInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        return true;
                    }

                // Same steps as EquipmentLength, with Constants.EquipmentHeight() as the bound,
                // OnEquipmentHeightInputChange as the key and 1000.0 as the message value.
                case CentroidTextBoxInputMode.EquipmentHeight:
                    {
                        if (DecimalCheck(input))
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape.Value == 1)
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentHeight())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentHeightInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= Constants.EquipmentHeight())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentHeightInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(input) && input.Contains("-"))
                                {
                                    string withoutMinusText = input.Replace('-', ' ').Trim();
                                    if (withoutMinusText.Length == 1)
                                    {
                                        if (withoutMinusText.Contains('.') || withoutMinusText.Contains(','))
                                            return true;
                                    }

                                    if (!string.IsNullOrEmpty(withoutMinusText))
                                    {
                                        if (Convert.ToDouble(withoutMinusText) >= Constants.EquipmentHeight())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentHeightInputChange");
                                            return false;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(input) && input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                            return true;
                                    }

                                    if (input.Trim().Length >= 1)
                                    {
                                        if (Convert.ToDouble(input) >= Constants.EquipmentHeight())
                                        {
                                            SystemSounds.Beep.Play();
                                            Messenger.Default.Send(1000.0, "OnEquipmentHeightInputChange");
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        return true;
                    }

                // This mode rejects text with a minus only while JustPositivDecimalInput is true,
                // and accepts everything else without checking the number.
                case CentroidTextBoxInputMode.NegativeInput:
                    {
                        if (input.Contains("-") && JustPositivDecimalInput)
                        {
                            return false;
                        }
                        return true;
                    }

                default:
                    // Reached only for a value outside the handled enum members, such as an
                    // integer cast to the enum. The exception then propagates out of whichever
                    // input event handler called this method.
                    throw new ArgumentException("Unknown CentroidTextBoxInputMode");
            }
        }


        private bool CheckIsDigit(string text)
        {
            // Every character must satisfy Char.IsDigit, which also accepts decimal digits from
            // other scripts. An empty string passes, because All over no elements is true.
            return text.ToCharArray().All(Char.IsDigit);
        }


        /// <summary>
        /// Runs structural checks before parsing: at most one ",", at most one ".", and at most one
        /// "-", only at index 0 and none at all while JustPositivDecimalInput is true. A lone ",",
        /// "-" or "." returns true early, so a number can be started with it even though it would
        /// not parse. Everything else must parse as a decimal in the current culture.
        /// </summary>
        private bool DecimalCheck(string input)
        {
            // Kommastellen
            if (input.Contains(","))
            {
                // For example, "1,2,3" has two commas and fails here before parsing, even in
                // cultures where "," groups thousands.
                var countKomma = input.ToCharArray().Where(x => x == ',').Count();
                if (countKomma > 1)
                    return false;
                // A single "," is accepted as a partial entry, which TryParse alone would refuse.
                if (input.Length == 1)
                    return true;

            }
            // Minusbereich
            if (input.Contains("-"))
            {
                if (JustPositivDecimalInput)
                    return false;

                // A minus after the first character, such as "5-", is refused; together with the
                // count below, this allows only one leading minus.
                if (input.IndexOf("-", StringComparison.Ordinal) > 0)
                    return false;

                var countStrich = input.ToCharArray().Count(x => x == '-');
                if (countStrich > 1)
                    return false;

                // A lone "-" is accepted so that a negative number can be started.
                if (input.Length == 1)
                    return true;
            }
            // Punktefunktion
            if (input.Contains("."))
            {
                var countPunkte = input.ToCharArray().Where(x => x == '.').Count();
                if (countPunkte > 1)
                    return false;

                // A lone "." is accepted as the start of a number, like the lone comma above.
                if (input.Length == 1)
                    return true;
            }
            decimal inputGetParsed;
            // Final gate. In a culture using "." for decimals, "-12.5" parses, "1e3" fails because
            // exponents are not allowed, and " 5" fails because white space is not. An empty
            // candidate also fails here, so pasting an empty string into an empty box is refused
            // in the decimal-based modes.
            return decimal.TryParse(input, validNumberStyles, CultureInfo.CurrentCulture, out inputGetParsed);
        }

        /// <summary>
        /// Allows no white space, exponent, currency symbol or parentheses. Grouping is allowed,
        /// which is why PreviewTextInput separately blocks typed group separators.
        /// </summary>
        private const NumberStyles validNumberStyles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;
    }
}
