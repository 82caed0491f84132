// Stand-in for DevExpress.Xpf.Editors: TextEdit and ButtonEdit are text boxes whose EditValue follows the text
// (the ButtonEdit's buttons are kept but not drawn); PasswordBoxEdit wraps a PasswordBox.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Editors
{
    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class TextEdit : TextBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            nameof(EditValue), typeof(object), typeof(TextEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        public event EditValueChangedEventHandler EditValueChanged;

        public object EditValue
        {
            get => GetValue(EditValueProperty);
            set => SetValue(EditValueProperty, value);
        }

        /// <summary>
        /// Mask is only stored, and typed text is never checked or formatted against it, unlike
        /// DevExpress, which applies the mask while the user types.
        /// </summary>
        public string Mask { get; set; }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (!Equals(EditValue?.ToString(), Text))
            {
                EditValue = Text;
            }
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var edit = (TextEdit)d;
            string text = e.NewValue?.ToString() ?? string.Empty;
            if (edit.Text != text)
            {
                edit.Text = text;
            }
            edit.EditValueChanged?.Invoke(edit, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
        }
    }

    [ContentProperty(nameof(Buttons))]
    public class ButtonEdit : TextEdit
    {
        public ObservableCollection<ButtonInfo> Buttons { get; } = new ObservableCollection<ButtonInfo>();

        public bool AllowDefaultButton { get; set; } = true;
    }

    public enum GlyphKind
    {
        None,
        Apply,
        Cancel
    }

    public class ButtonInfo : Button
    {
        public GlyphKind GlyphKind { get; set; }
    }

    public class PasswordBoxEdit : ContentControl
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            nameof(EditValue), typeof(object), typeof(PasswordBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        private readonly PasswordBox _box = new PasswordBox();

        public PasswordBoxEdit()
        {
            _box.PasswordChanged += (s, e) => EditValue = _box.Password;
            Content = _box;
        }

        public event EditValueChangedEventHandler EditValueChanged;

        public object EditValue
        {
            get => GetValue(EditValueProperty);
            set => SetValue(EditValueProperty, value);
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var edit = (PasswordBoxEdit)d;
            string password = e.NewValue?.ToString() ?? string.Empty;
            if (edit._box.Password != password)
            {
                edit._box.Password = password;
            }
            edit.EditValueChanged?.Invoke(edit, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
        }
    }
}
