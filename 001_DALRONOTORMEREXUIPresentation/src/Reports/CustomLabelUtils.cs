/*
 * Lays out and draws text written in a small markup of subscript, superscript, accent and
 * over/under groups. TextComponent parses the string into a tree whose leaves hold one or two text
 * parts and a formatting type. CustomLabelUtils walks that tree depth-first, carrying a running x
 * position, an elevation level and a line number, and hands each piece to the draw delegate its
 * owner supplies. The same walk runs with no operation to measure the bounding box, and with the
 * draw operation during Render. TextSettings holds the font size that the walk scales for each
 * elevation level and that the owner's size delegate can read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.XtraPrinting;
using static System.Environment;

namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// Caches the parsed tree and the last measured text, so Height, Width and ActualHeight only
    /// walk the tree again when the text or font size has changed. Padding is read during the walk,
    /// so SetPadding has to be called before Render or a size query.
    /// </summary>
    public class CustomLabelUtils
    {
        public delegate void DrawTextDelegate(string text, double x, double y, object parameter);

        public delegate void GetTextSizeDelegate(string text, out double width, out double height, out double extent);

        public delegate Typeface GetTypeFaceDelegate();

        private readonly DrawTextDelegate _drawingOperation;
        private readonly GetTextSizeDelegate _getTextSize;
        private readonly GetTypeFaceDelegate _getTypeface;
        private readonly bool _reportLabel;
        private readonly double _subScriptLowering;

        private double _fontSize;
        private Brush _foreground;
        private double _height;

        /// <summary>
        /// These two strings are the parse cache and the measure cache; setting either to null or
        /// to a different text forces that step to run again.
        /// </summary>
        private string _lastAnalysedText;
        private string _lastMeasuredText;
        /// <summary>
        /// These are the bounds gathered by the last walk; they are reset at its start and grown
        /// leaf by leaf.
        /// </summary>
        private int _maxLineNumber;
        private double _maxX;
        private double _maxY;
        private double _minY;

        private string _text;
        private TextComponent _textComponent;
        private TextSettings _textSettings;
        private double _width;

        public CustomLabelUtils(DrawTextDelegate drawingOperation, GetTypeFaceDelegate getTypeface,
            GetTextSizeDelegate getTextSize, bool reportLabel)
        {
            _reportLabel = reportLabel;
            // This is the step for each elevation level, as a fraction of the text height: 0.13
            // for report labels and 0.1 otherwise. They are the same values TextUtils keeps as
            // constants.
            _subScriptLowering = reportLabel ? 0.13 : 0.1;
            _lastAnalysedText = string.Empty;
            _lastMeasuredText = string.Empty;
            _drawingOperation = drawingOperation;
            _getTypeface = getTypeface;
            _getTextSize = getTextSize;
        }

        /// <summary>
        /// Created on first read from the current FontSize, the owner's typeface and Foreground;
        /// until then the setters below have nothing to update.
        /// </summary>
        public TextSettings TextSettings => _textSettings ??=
            new TextSettings(FontSize, _getTypeface(), Foreground);

        public Brush Foreground
        {
            get => _foreground;
            set
            {
                _foreground = value;
                ForegroundPropertyChanged();
            }
        }

        public double FontSize
        {
            private get => _fontSize;
            set
            {
                _fontSize = value;
                // Clearing the cache makes CalcHeightAndMiddle measure again on the next size
                // query, even when the text is unchanged.
                _lastMeasuredText = null;
                FontSizePropertyChanged();
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                // Parsing happens eagerly here; AnalyzeText skips it when the string equals the
                // one parsed last.
                AnalyzeText();
            }
        }

        public double Height
        {
            get
            {
                UpdateHeightAndWidth();
                return _height;
            }
        }

        public double Width
        {
            get
            {
                UpdateHeightAndWidth();
                return _width;
            }
        }

        public double PaddingLeft { get; private set; }
        public double PaddingRight { get; private set; }
        public double PaddingTop { get; private set; }
        public double PaddingBottom { get; private set; }
        public int MaxLineNumber => _maxLineNumber;
        public double ActualHeight
        {
            get
            {
                UpdateHeightAndWidth();
                // This is the vertical span of everything placed, so it grows when raised pieces
                // go above zero (a negative _minY) and with extra lines, plus top and bottom
                // padding.
                return (_maxY - _minY) + PaddingTop + PaddingBottom;
            }
        }

        public void Render(object parameter)
        {
            // This is the same walk as measuring, but each leaf goes to DrawTextOperation with the
            // owner's target object. It also refreshes the cached sizes as a side effect.
            DoRecursiveOperation(DrawTextOperation, parameter);
        }

        public void UpdateHeightAndWidth()
        {
            AnalyzeText();
            CalcHeightAndMiddle();
        }

        public void SetPadding(double left, double top, double right, double bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        private void AnalyzeText()
        {
            if (_lastAnalysedText != null && string.Equals(_lastAnalysedText, Text) && _textComponent != null)
            {
                return;
            }

            _lastAnalysedText = Text;
            _textComponent = new TextComponent(Text);
        }

        private void CalcHeightAndMiddle()
        {
            if (Text is { } text)
            {
                // Measure again when the text differs from the last measured one, or when width or
                // height is not yet larger than the padding alone. That is the state before any
                // measurement, since both start at zero.
                if (!string.Equals(_lastMeasuredText, text) || !(_width > PaddingLeft + PaddingRight) ||
                    !(_height > PaddingTop + PaddingBottom))
                {
                    DoRecursiveOperation();
                }
            }
        }

        private void DoRecursiveOperation(TextOperationDelegate operation = null, object parameter = null)
        {
            // Empty text, a font size below 1 or a missing brush stops the walk and leaves the
            // previous sizes in place.
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }

            if (FontSize < 1)
            {
                return;
            }

            if (Foreground == null)
            {
                return;
            }

            AnalyzeText();

            _lastMeasuredText = Text;
            _maxLineNumber = 0;
            _maxX = 0;
            _minY = 0;
            _maxY = 0;
            int elevation = 0;
            int lineNumber = 0;
            double xLocation = PaddingLeft;
            // Line breaks are stripped so that the single line height measured below does not
            // include them.
            string cleanText = Text?.Replace(NewLine, string.Empty).Replace("\r", string.Empty)
                .Replace("\n", string.Empty);
            _getTextSize(cleanText, out _, out double height, out double extent);

            // The extent becomes textHeight, which scales the elevation offsets, and the measured
            // height becomes the step from one line to the next.
            DoRecursiveOperation(operation, _textComponent, extent,
                height, ref xLocation, ref elevation, ref lineNumber,
                parameter);
            // The walk leaves TextSettings.FontSize at the size of the last leaf, so it is set
            // back to the base size here.
            TextSettings.FontSize = FontSize;

            _height = ((_maxLineNumber + 1) * height) + PaddingTop + PaddingBottom;
            // _maxX already starts from PaddingLeft, so only the right padding is added.
            _width = _maxX + PaddingRight;
        }

        private void DoRecursiveOperation(TextOperationDelegate operation, TextComponent component,
            double textHeight, double textLineHeight, ref double xLocation,
            ref int elevation, ref int lineNumber, object parameter = null)
        {
            // Only leaves are measured or drawn; inner nodes just pass the running position,
            // elevation and line number on to their children in queue order.
            if (component.SubComponents.Count > 0)
            {
                foreach (TextComponent subComp in component.SubComponents)
                {
                    // Subscript and over/under groups step one level down and superscript one
                    // level up. The step is undone after the child, so siblings return to the
                    // outer level. Nested groups add up, so a superscript inside a superscript
                    // sits at elevation 2.
                    int elevationBuffer = 0;
                    switch (subComp.Type)
                    {
                        case SpecialTextFormatting.Subscript:
                        case SpecialTextFormatting.SuperAndSubscirpt:
                            elevationBuffer = -1;
                            break;
                        case SpecialTextFormatting.Superscript:
                            elevationBuffer = 1;
                            break;
                    }

                    elevation += elevationBuffer;
                    DoRecursiveOperation(operation, subComp, textHeight, textLineHeight, ref xLocation, ref elevation,
                        ref lineNumber, parameter);
                    elevation -= elevationBuffer;
                }
            }
            else
            {
                // Example with textHeight 40 on a report label: elevation 1 moves the piece up by
                // 40 × 0.13 = 5.2. Elevation -1 moves it down by 5.2 plus a third of the height
                // (about 13.3), about 18.5 in all.
                double yLocation = PaddingTop + TextSettings.DefualtYLocation;
                yLocation -= textHeight * _subScriptLowering * elevation;
                if (elevation < 0)
                {
                    yLocation += textHeight / 3.0;
                }

                // A newline leaf moves to the next line and back to the left padding before its
                // own text is placed, so the line offset below already counts it.
                if (component.Type == SpecialTextFormatting.NewLine)
                {
                    lineNumber++;
                    xLocation = PaddingLeft;
                }

                yLocation += lineNumber * textLineHeight;

                // Each level shrinks the font by a factor of 0.8, floored at MinFontSize. A base
                // of 10 gives 8 at one level, 6.4 at two, and 6 instead of 5.12 at three.
                // CustomLabel's size delegate reads TextSettings.FontSize, so this has to be set
                // before the pieces are measured.
                TextSettings.FontSize = Math.Max(TextSettings.MinFontSize,
                    FontSize * Math.Pow(0.8, Math.Abs(elevation)));
                // The size delegate's first out value, the width, goes into extent1 and extent2,
                // and its second, the height, into width and height. The wider of the two parts
                // sets the horizontal advance.
                _getTextSize(component.Text1, out double extent1, out double width, out _);
                _getTextSize(component.Text2, out double extent2, out double height, out _);
                double extent = Math.Max(extent1, extent2);
                if (_reportLabel)
                {
                    // Report labels advance by less than the measured width: 96% of it minus 10,
                    // never below zero, so an extent of 100 becomes 86.
                    extent = Math.Max(0, (extent * 0.96) - 10);
                }

                // During measurement operation is null, and only the bookkeeping below runs.
                operation?.Invoke(component, textHeight, textLineHeight, xLocation, elevation, lineNumber, extent1,
                    extent2, yLocation, parameter);

                // The bounding box uses the unshortened widths and the taller of the two parts,
                // while the x advance below uses the shortened extent.
                _maxLineNumber = Math.Max(_maxLineNumber, lineNumber);
                _maxX = Math.Max(_maxX, xLocation + Math.Max(extent1, extent2));
                _minY = Math.Min(_minY, yLocation);
                _maxY = Math.Max(_maxY, yLocation + Math.Max(width, height));

                xLocation += extent;
            }
        }

        private void DrawTextOperation(TextComponent component, double textHeight,
            double textLineHeight, double xLocation, int elevation, int lineNumber,
            double width1, double width2, double yLocation, object parameter)
        {
            // Without a target object nothing is drawn.
            if (parameter == null)
            {
                return;
            }

            // For an accent whose mark is wider than the base text, the base is moved right by
            // half the difference so the two are centred. On report labels that shift shrinks to
            // 96% of it minus 5, floored at 0.
            double lateralBufferLocation = 0;
            if (width1 < width2 && component.Type == SpecialTextFormatting.Accent)
            {
                lateralBufferLocation = (width2 - width1) / 2.0;
            }

            if (_reportLabel)
            {
                lateralBufferLocation = Math.Max(0, (lateralBufferLocation * 0.96) - 5);
            }

            _drawingOperation(component.Text1, xLocation + lateralBufferLocation, yLocation, parameter);

            double upperYLocation;
            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (component.Type)
            {
                // The second part of an over/under group is placed using elevation + 2 with a
                // fixed 0.1 step. At elevation -1 it rises 0.1 × textHeight above the baseline,
                // while the first part was lowered. Below elevation -2, the extra third of the
                // height used for lowered text is added.
                case SpecialTextFormatting.SuperAndSubscirpt:
                    yLocation = PaddingTop + TextSettings.DefualtYLocation;
                    yLocation -= textHeight * 0.1 * (elevation + 2);

                    if (elevation < -2)
                    {
                        yLocation += textHeight / 3.0;
                    }

                    yLocation += lineNumber * textLineHeight;

                    _drawingOperation(component.Text2, xLocation, yLocation, parameter);
                    break;

                // The mark is drawn one text height above the base. An underscore is lifted by a
                // further 0.2 × FontSize, the base size and not the scaled one. A mark narrower
                // than the base is centred over it.
                case SpecialTextFormatting.Accent:
                    upperYLocation = textHeight;
                    if ("_".Equals(component.Text2))
                    {
                        upperYLocation += 0.2 * FontSize;
                    }

                    lateralBufferLocation = width2 < width1 ? (width1 - width2) / 2.0 : 0;
                    _drawingOperation(component.Text2, xLocation + lateralBufferLocation,
                        yLocation - upperYLocation, parameter);
                    break;
            }
        }

        /// <summary>
        /// The brush reaches TextSettings only once that object exists. A null brush is not copied,
        /// so the previous one stays.
        /// </summary>
        private void ForegroundPropertyChanged()
        {
            if (Foreground == null)
            {
                return;
            }

            if (_textSettings == null)
            {
                return;
            }

            _textSettings.Foreground = Foreground;
        }

        /// <summary>
        /// Before TextSettings exists there is nothing to update; its lazy creation picks up the
        /// current size.
        /// </summary>
        private void FontSizePropertyChanged()
        {
            if (_textSettings == null)
            {
                return;
            }

            _textSettings.FontSize = FontSize;
        }

        /// <summary>
        /// This is the signature of the per-leaf operation. width1 and width2 are the measured
        /// widths of the two text parts, before any report shortening.
        /// </summary>
        private delegate void TextOperationDelegate(TextComponent component,
            double textHeight,
            double textLineHeight,
            double xLocation,
            int elevation,
            int lineNumber,
            double width1,
            double width2,
            double yLocation,
            object parameter);
    }

    /// <summary>
    /// Parses the markup into a tree. A node either holds subcomponents in reading order or is a
    /// leaf with Type, Text1 and Text2. A group is a token character followed by a braced body,
    /// such as ^{2}; braces may nest, and a backslash makes the scan skip the next character.
    /// </summary>
    public class TextComponent
    {
        public const char SUBSCRIPT_TOKEN = '~';
        public const char SUPERSCRIPT_TOKEN = '^';
        public const char ACCENT_TOKEN = '§';
        public const char OVER_UNDER_TOKEN = '¤';
        private const char START_BRACET = '{';
        private const char END_BRACET = '}';
        private const char SEPARATOR_SYMBOL = ':';
        private const char ESCAPE_SYMBOL = '\\';
        private const char NEW_LINE = '\r';

        private static readonly List<char> IGNOREABLES = new List<char>
        {
            '\n'
        };

        // ReSharper disable once InconsistentNaming
        private readonly DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger applicationLogger = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger>();

        public TextComponent(string input)
        {
            SubComponents = new Queue<TextComponent>();
            AnalyseText(input);
        }

        public string Text1 { get; set; }

        public string Text2 { get; set; }

        public SpecialTextFormatting Type { get; set; }
        public Queue<TextComponent> SubComponents { get; private set; }

        /// <summary>
        /// Example: "ab^{c}" splits at the '{' into "ab", since the token before the brace stays
        /// with its group. After the loop comes the remainder "^{c}", which finds no split point of
        /// its own and becomes a Superscript leaf with Text1 "c".
        /// </summary>
        private void AnalyseText(string text)
        {
            try
            {
                if (text == null)
                {
                    return;
                }

                int curlieBrackets = 0;
                int startIndex = 0;
                bool isInEscapeCharacter = false;

                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    // The escaped character is only skipped by the scan; both it and the backslash
                    // stay in the text of the piece.
                    if (isInEscapeCharacter)
                    {
                        isInEscapeCharacter = false;
                        continue;
                    }

                    int length = i - startIndex;
                    if (c.Equals(ESCAPE_SYMBOL))
                    {
                        isInEscapeCharacter = true;
                        continue;
                    }

                    // A '\n' ends the current piece and is left out of the text when that piece is
                    // non-empty.
                    if (IGNOREABLES.Contains(c))
                    {
                        if (length > 0)
                        {
                            SubComponents.Enqueue(new TextComponent(text.Substring(startIndex, length)));
                            startIndex += length + 1;
                        }

                        continue;
                    }

                    // A carriage return at top level, not inside braces and not first, cuts off
                    // the text before it and stops the scan. The rest, starting with the carriage
                    // return, is added after the loop, where its own parse can make it a NewLine
                    // leaf.
                    if (c.Equals(NEW_LINE))
                    {
                        if (curlieBrackets != 0 || i <= 0)
                        {
                            continue;
                        }

                        if (length <= 0)
                        {
                            break;
                        }

                        SubComponents.Enqueue(new TextComponent(text.Substring(startIndex, length)));
                        startIndex += length;
                        break;
                    }

                    if (c.Equals(START_BRACET))
                    {
                        // At start of new format, but not at the beginning of the text.
                        if (curlieBrackets == 0 && length > 1)
                        {
                            // length - 1 leaves out the token character just before the brace, so
                            // that character opens the next piece.
                            SubComponents.Enqueue(new TextComponent(text.Substring(startIndex, length - 1)));
                            startIndex += length - 1;
                        }

                        curlieBrackets++;
                        continue;
                    }

                    if (c.Equals(END_BRACET))
                    {
                        curlieBrackets--;
                        // A group closed at top level ends its piece, brace included; a group that
                        // ends the whole string is left to the remainder step below.
                        if (curlieBrackets == 0 && length > 0 && i < text.Length - 1)
                        {
                            SubComponents.Enqueue(new TextComponent(text.Substring(startIndex, length + 1)));
                            startIndex += length + 1;
                        }
                    }
                }

                int lengthBuffer = text.Length - startIndex;

                // With no split point found this node is a leaf; otherwise any text after the last
                // split becomes the final child.
                if (SubComponents.Count == 0)
                {
                    SetLocalData(text);
                }
                else
                {
                    if (lengthBuffer > 0)
                    {
                        SubComponents.Enqueue(new TextComponent(text.Substring(startIndex, lengthBuffer)));
                    }
                }
            }
            catch (Exception e)
            {
                // Malformed input, such as a token with no braced body after it, can make a
                // substring call throw. The error is logged and the node keeps whatever children
                // it had queued.
                applicationLogger.ErrorAsync("An error occurred while analyzing text:", e);
            }
        }

        private void SetLocalData(string input)
        {
            Text1 = string.Empty;
            Text2 = string.Empty;
            if (string.IsNullOrEmpty(input))
            {
                Type = SpecialTextFormatting.None;
                return;
            }

            // The first character picks the type. Bodies are cut by position, skipping the token
            // and '{' and dropping the last character, which in well-formed input is '}'. So
            // "~{12}" gives a Subscript leaf with Text1 "12".
            switch (input[0])
            {
                case SUBSCRIPT_TOKEN:
                    // input[1] should be START_BRACET
                    Type = SpecialTextFormatting.Subscript;
                    Text1 = input.Substring(2, input.Length - 3);
                    break;
                case SUPERSCRIPT_TOKEN:
                    // input[1] should be START_BRACET
                    Type = SpecialTextFormatting.Superscript;
                    Text1 = input.Substring(2, input.Length - 3);
                    break;
                case ACCENT_TOKEN:
                    // input[1] should be START_BRACET
                    Type = SpecialTextFormatting.Accent;
                    SetSeparatableData(input);
                    break;
                // A leaf starting with a carriage return marks a line break; the rest of it is
                // ordinary text.
                case NEW_LINE:
                    Type = SpecialTextFormatting.NewLine;
                    Text1 = input.Substring(1);
                    break;
                case OVER_UNDER_TOKEN:
                    // input[1] should be START_BRACET
                    Type = SpecialTextFormatting.SuperAndSubscirpt;
                    SetSeparatableData(input);
                    break;
                default:
                    Type = SpecialTextFormatting.None;
                    Text1 = input;
                    break;
            }
        }

        /// <summary>
        /// Splits a two-part body at the first ':', so "§{a:^}" gives Text1 "a" and Text2 "^".
        /// Without a colon the piece falls back to plain text, with token and braces included.
        /// </summary>
        private void SetSeparatableData(string input)
        {
            // input[1] should be START_BRACET
            int index = input.IndexOf(SEPARATOR_SYMBOL);
            if (index < 0)
            {
                Type = SpecialTextFormatting.None;
                Text1 = input;
                Text2 = string.Empty;
                return;
            }

            Text1 = input.Substring(2, index - 2);
            Text2 = input.Substring(index + 1, (input.Length - index) - 2);
        }

        /// <summary>
        /// Concatenates the text depth-first with the markup removed. The second part of an
        /// over/under group is kept; an accent's mark is not.
        /// </summary>
        public string AsUnformatedText()
        {
            string text = Text1;
            if (Type == SpecialTextFormatting.SuperAndSubscirpt)
            {
                text += Text2;
            }

            foreach (string subText in SubComponents.Select(sub => sub.AsUnformatedText()))
            {
                text += subText;
            }

            return text;
        }
    }

    /// <summary>
    /// Represents the settings for text rendering, including font size, typeface, and foreground color.
    /// </summary>
    /// <remarks>Use this class to configure text appearance settings, such as font size, typeface, and
    /// foreground color. The <see cref="GetFormattedText(string)"/> method can be used to create a <see
    /// cref="FormattedText"/> instance based on the current settings.</remarks>
    public class TextSettings(
        double fontSize,
        Typeface typeface,
        Brush foreground,
        double defualtYLocation = 0,
        double minFontSize = 6,
        FlowDirection flowDirection = FlowDirection.LeftToRight)
    {
        /// <summary>
        /// This offset is added to every y position in the layout walk and defaults to 0.
        /// </summary>
        public double DefualtYLocation { get; set; } = defualtYLocation;

        /// <summary>
        /// Gets the minimum font size allowed for the text rendering.
        /// </summary>
        public double MinFontSize { get; private set; } = minFontSize;

        /// <summary>
        /// Gets or sets the font size used for text rendering.
        /// </summary>
        public double FontSize { get; set; } = fontSize;

        /// <summary>
        /// Gets or sets the typeface used for rendering text.
        /// </summary>
        public Typeface Typeface { get; set; } = typeface;

        /// <summary>
        /// Gets or sets the brush used to paint the foreground of the text.
        /// </summary>
        /// <remarks>The brush determines the color and style of the foreground text. Ensure the brush
        /// is compatible with the target rendering context to achieve the desired appearance.</remarks>
        public Brush Foreground { get; set; } = foreground;

        /// <summary>
        /// Gets the direction in which text and other content flows.
        /// </summary>
        public FlowDirection FlowDirection { get; private set; } = flowDirection;

        /// <summary>
        /// Creates a <see cref="FormattedText"/> object based on the specified text and its settings.
        /// </summary>
        /// <param name="text">The text used to create the <see cref="FormattedText"/> object.</param>
        /// <returns>The resulting <see cref="FormattedText"/> object.</returns>
        public FormattedText GetFormattedText(string text)
        {
            return new FormattedText(text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection,
                Typeface,
                FontSize,
                Foreground);
        }
    }
}
