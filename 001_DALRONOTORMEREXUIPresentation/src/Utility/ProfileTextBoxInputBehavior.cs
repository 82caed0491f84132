/*
 * Checks every edit to a WPF TextBox before it takes effect, working on the text the edit would
 * produce. After OnAttached, typed text, pastes and the Space, Backspace, Delete and Return keys
 * go to handlers that build the resulting text. GetText builds it by inserting at the caret;
 * DeleteText builds it by simulating the deletion. The handlers pass that text to IsValidInput and
 * beep and cancel the event when it fails. IsValidInput picks its rule from InputMode. For
 * LocationX and LocationY it also reads the current plate from shared global and singleton state,
 * and publishes the allowed range through Messenger before refusing an out-of-range value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Input;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// A behavior attached to one TextBox; all checks read that TextBox's live Text, selection and
    /// caret.
    /// </summary>
    public class ProfileTextBoxInputBehavior:Behavior<TextBox>  
    {
		/// <summary>
		/// Allows a leading sign, one decimal separator and group separators in the current
		/// culture, but no leading or trailing white space, so any text holding a space fails the
		/// final parse in DecimalCheck.
		/// </summary>
		private const NumberStyles validNumberStyles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands; 
		/// <summary>
		/// Selects the rule IsValidInput applies. As a plain CLR property it can be set in XAML but
		/// cannot be a binding target. The constructor sets it to None, which accepts everything.
		/// </summary>
		public ProfileTextBoxInputMode InputMode { get; set; }
		/// <summary>
		/// Registered as a dependency property so it can be bound; default false. When true,
		/// DecimalCheck and the NegativeInput rule refuse any text containing a minus.
		/// </summary>
		public static readonly DependencyProperty JustPositivDecimalInputProperty = DependencyProperty.Register("JustPositivDecimalInput", typeof(Boolean), typeof(ProfileTextBoxInputBehavior), new FrameworkPropertyMetadata(false));
        public bool JustPositivDecimalInput
        {
            get { return (bool)GetValue(JustPositivDecimalInputProperty); }
            set { SetValue(JustPositivDecimalInputProperty, value); }
        }

		/// <summary>
		/// Starts permissive: no input rule and minus signs allowed.
		/// </summary>
		public ProfileTextBoxInputBehavior()
		{
			InputMode = ProfileTextBoxInputMode.None;
			JustPositivDecimalInput = false;
		}

		/// <summary>
		/// Hooks the three routes through which text can change. OnDetaching removes the same
		/// three, so the two lists must stay in step or handlers would outlive the behavior.
		/// </summary>
		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewTextInput += AssociatedObjectPreviewTextInput;
			AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
			DataObject.AddPastingHandler(AssociatedObject, Pasting);
			
		}

		private void AssociateObjectPreviewMouseDown(object sender, MouseButtonEventArgs e)
		{

			var txtBox = e.Source as TextBox;
			if (txtBox != null)
			{
				if (txtBox.Text.Contains("."))
				{
					txtBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				}
			}
		}


		/// <summary>
		/// Mirrors OnAttached so the TextBox holds no references to this behavior after detaching.
		/// </summary>
		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.PreviewTextInput -= AssociatedObjectPreviewTextInput;
			AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
			

			DataObject.RemovePastingHandler(AssociatedObject, Pasting);
		}

		/// <summary>
		/// Validates the whole text the paste would produce, not only the pasted part. For example,
		/// with "12" and the caret at the end, pasting "3.4" is judged as "123.4". Data without a
		/// string form is always refused.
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
			// Space is vetted by inserting it at the caret. Because validNumberStyles allows no
			// white space, it fails in the decimal and location modes.
			if (e.Key == Key.Space)
			{
				if (!IsValidInput(GetText(" ")))
				{
					SystemSounds.Beep.Play();				
					e.Handled = true;
				}
			}

			// Return moves focus to the next control and is marked handled so the TextBox itself
			// does not act on it.
			if (e.Key == Key.Return)
			{
				var txtBox = e.Source as TextBox;
				if (txtBox != null)
				{
					txtBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				}
				e.Handled = true;
			}

			// Backspace and Delete are vetted on key down by predicting the remaining text with
			// DeleteText.
			if (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Return)
			{
				var txtBox = AssociatedObject as TextBox;
				if (txtBox == null) return;
				var selectionStart = txtBox.SelectionStart;
				var selectionLength = txtBox.SelectionLength;
				txtBox.Text.Remove(selectionStart, selectionLength); ;
				// DeleteText only distinguishes 8, which it treats as Backspace; every other key
				// here is passed as 46.
				var keyCode = e.Key == Key.Back ? 8 : 46;
				var temptxtBox = e.Source as TextBox;
				if (temptxtBox != null)
				{
					// If the remaining text would break the current mode's rule, the key is
					// swallowed and nothing is deleted.
					if (!IsValidInput(DeleteText(temptxtBox.Text, keyCode)))
					{
						SystemSounds.Beep.Play();
						e.Handled = true;
					}

					// A box holding only a partial entry (".", "-" or "-.") is reset to "0" with
					// the caret at its end. The key is marked handled so the normal deletion does
					// not follow the reset.
					if (temptxtBox.Text == "." || temptxtBox.Text == "-" || temptxtBox.Text == "-.")
					{
						temptxtBox.Text = "0";
						temptxtBox.CaretIndex = temptxtBox.Text.Length;
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// Typed text is checked as it would read once inserted at the caret in place of any
		/// selection.
		/// </summary>
		private void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (!this.IsValidInput(this.GetText(e.Text)))
			{
				SystemSounds.Beep.Play();
				e.Handled = true;
			}
			// Group separators are refused when typed even if the result would parse, since
			// validNumberStyles allows thousands. For example, where "," is the separator, a typed
			// "," always beeps. Both checks run, so an input failing both beeps twice.
			if (e.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator))
			{
				SystemSounds.Beep.Play();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Predicts the text after Backspace or Delete. It first removes the selection, with start
		/// and length clamped to the text, then removes one character beside the caret. Example
		/// with no selection and text "123": caret 2 gives "13" for Backspace and "12" for Delete.
		/// A caret at 0 or at the end leaves the text unchanged.
		/// </summary>
		private string DeleteText(string input, int KCode)
		{
			var tempTextBox1 = AssociatedObject as TextBox;
			if (tempTextBox1 == null) return string.Empty;
			var tempSelectionStart = tempTextBox1.SelectionStart;
			if (tempTextBox1.Text.Length < tempSelectionStart)
				tempSelectionStart = tempTextBox1.Text.Length;
			var tempSelectionLength = tempTextBox1.SelectionLength;
			if (tempTextBox1.Text.Length < tempSelectionStart + tempSelectionLength)
				tempSelectionLength = tempTextBox1.Text.Length - tempSelectionStart;
			var temptxt = tempTextBox1.Text.Remove(tempSelectionStart, tempSelectionLength);
			var caretIndex = tempTextBox1.CaretIndex;
			if (temptxt.Length < caretIndex)
				caretIndex = temptxt.Length;

			var output = string.Empty;

			// An empty result or a lone "." or "-" is reported as "0", so clearing the field is
			// judged as zero rather than as empty text that DecimalCheck would refuse.
			if (temptxt == "." || temptxt == "-" || string.IsNullOrEmpty(temptxt))
			{
				output = "0";
			}
			else if (caretIndex < temptxt.Length)
			{
				if (caretIndex != 0)
				{
					// Backspace (8) targets the character before the caret; any other key code
					// targets the one at the caret.
					var removeIndex = KCode == 8 ? caretIndex - 1 : caretIndex;
					// Only the one character next to the caret is removed.
					output = temptxt.Remove(removeIndex, 1);
				}
				else
				{
					output = temptxt;
				}
			}
			else output = temptxt;

			return output;
		}



		/// <summary>
		/// Predicts the text after inserting input. It removes the selected range, clamping start
		/// and length so Remove cannot throw, then inserts at the caret clamped to the shortened
		/// text. Example: text "12.5", selection start 1 and length 2, caret 1, input "7" gives
		/// "175". Returns empty text when no TextBox is attached.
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


		//Prüfung ob input eine gültige ist.
		private bool IsValidInput(string input)
		{
		     		// Each mode returns its own verdict. An InputMode value outside the listed
		     		// cases throws, and the exception surfaces from whichever input handler called
		     		// this.
		     		switch (InputMode)
		{
			case ProfileTextBoxInputMode.None:
				return true;

			// Digits only; empty text passes, so clearing the box is allowed.
			case ProfileTextBoxInputMode.DigitInput:
				return CheckIsDigit(input);

			case ProfileTextBoxInputMode.DecimalInput:
					return DecimalCheck(input);

			// The text must first be a valid decimal. If the selected shape or its original shape
			// is named "circle" in any letter case, the value must lie within the radius;
			// otherwise it must lie within the X range of the plate coordinates. With no
			// coordinates, any decimal passes.
			case ProfileTextBoxInputMode.LocationX:
			   if (DecimalCheck(input))
				{


                    // Read afresh on every keystroke, so the bounds follow whichever plate is
                    // currently selected.
                    var coordinates = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;
                    var platenameEng = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName;
                    var plateOriginalShape = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape;
                    if (platenameEng.ToLower() == "circle" || plateOriginalShape.ToLower() == "circle")
                    {
                        var plateRadius = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance
                            ._rectangularSlabBusinessObject.PlateAndAnchorData.Radius;

                        if (!string.IsNullOrEmpty(input))
                        {
                            if (input.Contains("-"))
                            {
                                // The minus is stripped and the magnitude is compared with the
                                // rounded radius, made positive by trimming any sign from its
                                // string form. Example: radius 25.456 rounds to 25.46, so "-30"
                                // gives 30 ≥ 25.46 and is refused.
                                var input1 = input.Replace('-', ' ').Trim();

                                // A minus followed only by a separator ("-." or "-,") is an
                                // unfinished entry and is accepted.
                                if (input1.Length == 1)
                                {
                                    if (input1.Contains('.') || input1.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(input1))
                                {
                                    // The comparison is ≥, so a value equal to the rounded radius
                                    // is refused as well.
                                    if (Convert.ToDouble(input1) >=
                                        Convert.ToDouble(Math.Round(plateRadius, 2).ToString().Trim(new[] { '-' })))
                                    {
                                        SystemSounds.Beep.Play();
                                        // Before refusing, the allowed range [-radius, radius] is
                                        // sent under the OnProfileInputChange token so listeners
                                        // can show it.
                                        var message = new List<double>();
                                        message.Add(-Math.Round(plateRadius, 2));
                                        message.Add(Math.Round(plateRadius, 2));
                                        Messenger.Default.Send(message, "OnProfileInputChange");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                if (input != " ")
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
                                        // Positive values use the same rounded radius as their
                                        // limit; for example, "25.46" is refused for radius
                                        // 25.456.
                                        if (Convert.ToDouble(input.Trim()) >= Math.Round(plateRadius, 2))
                                        {
                                            SystemSounds.Beep.Play();
                                            var message = new List<double>();
                                            message.Add(-Math.Round(plateRadius, 2));
                                            message.Add(Math.Round(plateRadius, 2));
                                            Messenger.Default.Send(message, "OnProfileInputChange");
                                            return false;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    else if (coordinates != null && coordinates.Count > 0)
                    {
                        // OrderBy sorts the whole list, so First and Last give the points with the
                        // smallest and largest X.
                        var minX = coordinates.OrderBy(t => t.X).First();
                        var minY = coordinates.OrderBy(t => t.Y).First();
                        var maxX = coordinates.OrderBy(t => t.X).Last();
                        var maxY = coordinates.OrderBy(t => t.Y).Last();

                        if (!string.IsNullOrEmpty(input))
                        {
                            // A negative X is measured against minX.
                            if (input.Contains("-"))
                            {
                                var input1 = input.Replace('-', ' ').Trim();

                                if (input1.Length == 1)
                                {
                                    if (input1.Contains('.') || input1.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(input1))
                                {
                                    // Only the magnitude is compared, against minX with its sign
                                    // trimmed. For example, with minX -15, "-15" and "-20" are
                                    // refused but "-14.9" is accepted.
                                    if (Convert.ToDouble(input1) >=
                                        Convert.ToDouble(Math.Round(minX.X, 2).ToString().Trim(new[] { '-' })))
                                    {
                                        SystemSounds.Beep.Play();
                                        var message = new List<double>();
                                        // Unlike the circle case, the message carries the plate's
                                        // own [minX, maxX], each rounded to two places.
                                        message.Add(Math.Round(minX.X, 2));
                                        message.Add(Math.Round(maxX.X, 2));
                                        Messenger.Default.Send(message, "OnProfileInputChange");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // A bare "-" is handled by the branch above.
                                if (input != " ")
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                        {
                                            return true;
                                        }
                                    }
                                    // Only text without a minus reaches here; it is tested
                                    // against maxX.
                                    if (input.Trim().Length >= 1)
                                    {
                                        // For example, with maxX 120, "120" and "150" are refused
                                        // while "119.99" passes.
                                        if (Convert.ToDouble(input.Trim()) >= Math.Round(maxX.X, 2))
                                        {
                                            SystemSounds.Beep.Play();
                                            var message = new List<double>();
                                            message.Add(Math.Round(minX.X, 2));
                                            message.Add(Math.Round(maxX.X, 2));
                                            Messenger.Default.Send(message, "OnProfileInputChange");
                                            return false;
                                        }
                                    }

                                }
                            }
                        }
                    }

					// Reached when the decimal is within range or no bound applies.
					return true;
				}
				// Text that is not a valid decimal fails whatever the plate is.
				return false;

			// Same scheme as LocationX applied to Y, with messages sent under
			// OnProfileInputYChange. The circle case still uses ±radius.
			case ProfileTextBoxInputMode.LocationY:

                if (DecimalCheck(input))
                {
                    var platenameEng = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName;
                    var plateOriginalShape = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape;
                    var coordinates = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;
                    if (platenameEng.ToLower() == "circle" || plateOriginalShape.ToLower() == "circle")
                    {
                        var plateRadius = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance
                            ._rectangularSlabBusinessObject.PlateAndAnchorData.Radius;

                        if (!string.IsNullOrEmpty(input))
                        {
                            if (input.Contains("-"))
                            {
                                var input1 = input.Replace('-', ' ').Trim();

                                if (input1.Length == 1)
                                {
                                    if (input1.Contains('.') || input1.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(input1))
                                {
                                    if (Convert.ToDouble(input1) >=
                                        Convert.ToDouble(Math.Round(plateRadius, 2).ToString().Trim(new[] { '-' })))
                                    {
                                        SystemSounds.Beep.Play();
                                        var message = new List<double>();
                                        message.Add(-Math.Round(plateRadius, 2));
                                        message.Add(Math.Round(plateRadius, 2));
                                        Messenger.Default.Send(message, "OnProfileInputYChange");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(input))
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
                                        if (Convert.ToDouble(input.Trim()) >= Math.Round(plateRadius, 2))
                                        {
                                            SystemSounds.Beep.Play();
                                            var message = new List<double>();
                                            message.Add(-Math.Round(plateRadius, 2));
                                            message.Add(Math.Round(plateRadius, 2));
                                            Messenger.Default.Send(message, "OnProfileInputYChange");
                                            return false;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    else if (coordinates != null && coordinates.Count > 0)
                    {
                        var minX = coordinates.OrderBy(t => t.X).First();
                        var minY = coordinates.OrderBy(t => t.Y).First();
                        var maxX = coordinates.OrderBy(t => t.X).Last();
                        var maxY = coordinates.OrderBy(t => t.Y).Last();

                        if (!string.IsNullOrEmpty(input))
                        {
                            if (input.Contains("-"))
                            {
                                var input1 = input.Replace('-', ' ').Trim();

                                if (input1.Length == 1)
                                {
                                    if (input1.Contains('.') || input1.Contains(','))
                                    {
                                        return true;
                                    }
                                }
                                if (!string.IsNullOrEmpty(input1))
                                {
                                    // Magnitude compared against minY with its sign trimmed; for
                                    // example, minY -8 refuses "-8" and "-9".
                                    if (Convert.ToDouble(input1) >= Convert.ToDouble(Math.Round(minY.Y, 2).ToString().Trim(new[] { '-' })))
                                    {
                                        SystemSounds.Beep.Play();
                                        var message = new List<double>();
                                        message.Add(Math.Round(minY.Y, 2));
                                        message.Add(Math.Round(maxY.Y, 2));
                                        Messenger.Default.Send(message, "OnProfileInputYChange");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(input))
                                {
                                    if (input.Length == 1)
                                    {
                                        if (input.Contains('.') || input.Contains(','))
                                        {
                                            return true;
                                        }
                                    }
                                    // With exactly two coordinates, positive values get no upper Y
                                    // limit; only the negative side is checked.
                                    if (coordinates.Count != 2)
                                    {
                                        if (input.Trim().Length >= 1)
                                        {
                                            if (Convert.ToDouble(input.Trim()) >= Math.Round(maxY.Y, 2))
                                            {
                                                SystemSounds.Beep.Play();
                                                var message = new List<double>();
                                                message.Add(Math.Round(minY.Y, 2));
                                                message.Add(Math.Round(maxY.Y, 2));
                                                Messenger.Default.Send(message, "OnProfileInputYChange");
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    return true;
                }
                return false;
			// Text with a minus is rejected when JustPositivDecimalInput is true.
			case ProfileTextBoxInputMode.NegativeInput:
				if (input.Contains("-") && JustPositivDecimalInput)
				{
					return false;
				}
				return true;
			default:
				// Reached only for an enum value not handled above.
				throw new ArgumentException("Unknown ProfileTextBoxInputMode");
		}

		}

		/// <summary>
		/// Char.IsDigit accepts any Unicode decimal digit, not only 0–9. An empty string passes
		/// because All is true over no elements.
		/// </summary>
		private bool CheckIsDigit(string text)
		{
			return text.ToCharArray().All(Char.IsDigit);
		}


		/// <summary>
		/// Screens partial entries before parsing: at most one ",", at most one ".", and at most
		/// one "-" which must come first. A lone ",", "-" or "." counts as valid so a number can be
		/// started. Anything else must parse as a decimal in the current culture. Example: "-1.5"
		/// passes the screens and parses where "." is the decimal separator; "1-" fails because the
		/// minus is not first.
		/// </summary>
		private bool DecimalCheck(string input)
		{
			if (input.Contains(","))
			{ 
				if (input.ToCharArray().Where(x => x == ',').Count() > 1)
					return false;
				if (input.Length == 1)
					return true; 
			}

			if (input.Contains("-"))
			{
				// With JustPositivDecimalInput set, any minus refuses the text before the other
				// screens run.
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
			// The parse has the final say; empty text fails here, so a cleared box is refused
			// unless DeleteText has already turned it into "0".
			return decimal.TryParse(input, validNumberStyles, CultureInfo.CurrentCulture, out result);
		}
    }
}
