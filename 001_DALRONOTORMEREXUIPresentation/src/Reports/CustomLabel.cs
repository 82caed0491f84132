using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Media;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.UI;

namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    /// <summary>
    /// Represents a specialized <see cref="XRLabel"/> used to display text with custom formatting and localization support.
    /// </summary>
    /// <remarks>The <see cref="CustomLabel"/> class extends <see cref="XRLabel"/> to render text that contains
    /// subscript, superscript, accent and over/under formatting, taking the label's rotation angle into account.</remarks>
    /// <seealso cref="XRLabel"/>
    public class CustomLabel : XRLabel
    {
        private const float BufferFactor = 1.1f;
        private readonly CustomLabelUtils _utils;
        private string _controlKey;
        private string _localizationKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomLabel"/> class.
        /// </summary>
        /// <remarks>This constructor sets up the <see cref="CustomLabel"/> with default settings,
        /// including font size, text color, and text wrapping behavior. It also initializes internal utilities for
        /// rendering and text measurement.</remarks>
        public CustomLabel()
        {
            _utils = new CustomLabelUtils(
                DrawTextOperation,
                () => new Typeface(Font.Name), GetTextSize, true)
            {
                FontSize = Font.Size,
                Foreground = new SolidColorBrush(Colors.Black)
            };

            IsLocalizable = true;
            Multiline = true;
            // ReSharper disable once VirtualMemberCallInConstructor
            WordWrap = true;
            CanRotateIfParentsDemands = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control supports localization of its content.
        /// </summary>
        [Category("Custom")]
        [DefaultValue(true)]
        public bool IsLocalizable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a colon should be automatically appended to the label text.
        /// </summary>
        [Category("Custom")]
        [DefaultValue(false)]
        public bool AppendColon { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the control can be rotated based on its parent's requirements.
        /// </summary>
        [Category("Custom")]
        [DefaultValue(true)]
        public bool CanRotateIfParentsDemands { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the label contains special formatting.
        /// </summary>
        [Category("Custom")]
        [Browsable(false)]
        private bool HasFormatting { get; set; }

        /// <summary>
        /// Gets or sets the key used to look up localized strings for this label.
        /// </summary>
        [Category("Custom")]
        [DefaultValue("")]
        public string LocalizationKey
        {
            get
            {
                // An empty localization key falls back to the control key.
                if (string.IsNullOrEmpty(_localizationKey))
                {
                    return ControlKey;
                }

                return _localizationKey;
            }
            set => _localizationKey = value;
        }

        /// <summary>
        /// Gets or sets the control key associated with this label.
        /// </summary>
        [Category("Custom")]
        public virtual string ControlKey
        {
            // When no key is set, it is derived from Name without the "lbl" prefix, so "lblWidth"
            // gives "Width". A Name shorter than the prefix gives an empty key.
            get
            {
                if (string.IsNullOrEmpty(_controlKey))
                {
                    if (Name.Length < ControlPrefix.Length)
                    {
                        return string.Empty;
                    }

                    string[] splits = Name.Split('_');
                    if (splits.Length < 1)
                    {
                        return string.Empty;
                    }

                    return Name.Remove(0, ControlPrefix.Length);
                }

                return _controlKey;
            }
            set => _controlKey = value;
        }

        /// <summary>
        /// Gets the prefix used for controls in the application.
        /// </summary>
        [Category("Custom")]
        public static string ControlPrefix => "lbl";

        /// <summary>
        /// Called when the foreground color is changed.
        /// </summary>
        /// <remarks>This method updates the foreground color utility to reflect the new foreground color.
        /// Override this method in a derived class to provide custom behavior when the foreground color
        /// changes.</remarks>
        protected override void OnForeColorChanged()
        {
            base.OnForeColorChanged();
            // Converts the System.Drawing colour into a WPF colour with the same alpha, so the
            // fragment brush tracks ForeColor.
            System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(ForeColor.A, ForeColor.R, ForeColor.G, ForeColor.B);
            _utils.Foreground = new SolidColorBrush(color);
        }

        /// <summary>
        /// Creates and returns a <see cref="VisualBrick"/> instance for rendering the element.
        /// </summary>
        /// <remarks>If formatting is required, a <see cref="PanelBrick"/> is returned with transparent
        /// background and borders. Otherwise, the base implementation is used to create the brick.</remarks>
        /// <param name="childrenBricks">An array of <see cref="VisualBrick"/> objects representing the child bricks. Can be empty if no child bricks are
        /// available.</param>
        /// <returns>A <see cref="VisualBrick"/> instance used to render the label.</returns>
        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            // Formatted text gets an empty transparent panel, which DrawTextOperation fills with
            // one label brick per fragment. Plain text keeps the standard label brick.
            if (HasFormatting)
            {
                PanelBrick brick = new PanelBrick(NullBrickOwner.Instance)
                {
                    BackColor = System.Drawing.Color.Transparent,
                    Sides = Borders
                };

                return brick;
            }
            else
            {
                return base.CreateBrick(childrenBricks);
            }
        }

        /// <summary>
        /// Applies the control's state to the specified visual brick, including formatting, padding, and size
        /// adjustments.
        /// </summary>
        /// <remarks>If the control does not have formatting, the method delegates
        /// to the base implementation. Otherwise, it applies custom formatting, padding, and adjusts the brick's size
        /// based on the control's properties.</remarks>
        /// <param name="brick">The visual brick to update with the control's state. Cannot be <see langword="null"/>.</param>
        /// <param name="ps">The printing system context used for rendering. Cannot be <see langword="null"/>.</param>
        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            if (!HasFormatting)
            {
                base.PutStateToBrick(brick, ps);
                return;
            }

            DoPutStateToBrick(brick, ps);
        }

        private void GetTextSize(string text, out double width, out double height, out double extent)
        {
            // ReSharper disable once InconsistentNaming
            using Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            float unitConversionFactor;
            // Measures in inches or millimetres and scales to report units. For example, 0.5 in
            // becomes 50 hundredths, and 4 mm becomes 40 tenths of a millimetre.
            if (RootReport.ReportUnit == ReportUnit.HundredthsOfAnInch)
            {
                g.PageUnit = GraphicsUnit.Inch;
                unitConversionFactor = 100f;
            }
            else
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                unitConversionFactor = 10f;
            }

            // The font size comes from TextSettings, which the layout walk lowers for each sub- or
            // superscript level. A nested fragment is therefore measured at its reduced size, not
            // the label's Font.Size.
            SizeF textSize = g.MeasureString(text, new Font(Font.Name, (float)_utils.TextSettings.FontSize));
            // Only the width is stretched by 1.2. The height is not, and the extent is reported
            // equal to the height.
            width = textSize.Width * unitConversionFactor * TextUtils.WidthElongationReport;
            height = textSize.Height * unitConversionFactor;
            extent = height;
        }

        private void DoPutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            // The base state is applied first, so that the transparent background and borders set
            // below override it.
            base.PutStateToBrick(brick, ps);
            brick.Style.BackColor = System.Drawing.Color.Transparent;
            brick.BackColor = System.Drawing.Color.Transparent;
            brick.Sides = Borders;

            _utils.SetPadding(Padding.Left, Padding.Top, Padding.Right, Padding.Bottom);
            _utils.Render(brick);

            // The brick height follows the laid-out text plus 10 report units. The brick's own
            // width is kept.
            brick.Size = new SizeF(brick.Size.Width, (float)_utils.ActualHeight + 10);
        }

        private void DrawTextOperation(string text, double x, double y, object parameter)
        {
            // Fragments can only be placed into the panel brick created for formatted text. Any
            // other parameter draws nothing.
            if (parameter is not PanelBrick panel)
            {
                return;
            }

            panel.BackColor = System.Drawing.Color.Transparent;
            GetTextSize(text, out double width, out double height, out _);
            SizeF textSize = new SizeF((float)width, (float)height);
            double radianAngle = Angle * Math.PI / 180.0;
            // ReSharper disable once InconsistentNaming
            float cosX = (float)Math.Cos(radianAngle);
            // ReSharper disable once InconsistentNaming
            float sinX = (float)Math.Sin(radianAngle);

            // Rotates the fragment origin by Angle. At 90°, cos is 0 and sin is 1, so left = y and
            // top = -x - width. Line 248 then adds the panel height, so text at x runs upward from
            // the bottom of the panel.
            double left = cosX * x + sinX * y;
            double top = cosX * y - sinX * x - sinX * textSize.Width;
            // This is the bounding box of the rotated text. At 0° it is width × height. At 90° it
            // becomes height × width.
            float w = Math.Abs(cosX * textSize.Width - sinX * textSize.Height);
            float h = Math.Abs(cosX * textSize.Height + sinX * textSize.Width);
            top += sinX * panel.Size.Height;

            // The box is enlarged by 10% (100×20 becomes 110×22). Together with NoClip, this keeps
            // glyph edges from being cut off.
            RectangleF rect = new RectangleF((float)left, (float)top, w * BufferFactor, h * BufferFactor);

            // ReSharper disable once InconsistentNaming
            LabelBrick xrLabelBrick = new LabelBrick(NullBrickOwner.Instance)
            {
                Angle = Angle,
                BackColor = System.Drawing.Color.Transparent,
                Sides = BorderSide.None,
                Rect = rect,
                Text = text,
                NoClip = true
            };
            xrLabelBrick.Style.BackColor = System.Drawing.Color.Transparent;
            // Uses the per-fragment size currently held in TextSettings, keeping the style from
            // the label brick.
            xrLabelBrick.Font = new DXFont(Font.Name, (float)_utils.TextSettings.FontSize, xrLabelBrick.Style.Font.Style);

            panel.Bricks.Add(xrLabelBrick);
        }

        /// <summary>
        /// Gets or sets the text displayed by the label.
        /// </summary>
        /// <remarks>Setting this property updates the displayed text and determines whether the text
        /// contains special formatting.</remarks>
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                _utils.Text = value;
                // Formatting is re-detected on every assignment. This decides which brick
                // CreateBrick and PutStateToBrick produce.
                HasFormatting = TextUtils.ContainsFormatting(value);
            }
        }
    }
}
