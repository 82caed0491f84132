using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox
{
    public enum WPFMessageBoxButtons
    {
        OK,
        YesNo,
        YesNoCancel,
        /// <summary>
        /// A single button that sends the user to registration; it answers Ok.
        /// </summary>
        Register
    }

    public enum WPFMessageBoxResult
    {
        Ok,
        Yes,
        No,
        Cancel,
        /// <summary>
        /// The box was closed without a button.
        /// </summary>
        Close
    }

    public enum WPFMessageBoxImage
    {
        Alert,
        Error,
        Information
    }

    /// <summary>
    /// The program's message box: a title, a message, its buttons and an icon, shown modal over
    /// the active window.
    /// </summary>
    public static class WPFMessageBox
    {
        public static WPFMessageBoxResult Show(string message)
        {
            return Show(string.Empty, message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
        }

        public static WPFMessageBoxResult Show(string title, string message)
        {
            return Show(title, message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
        }

        public static WPFMessageBoxResult Show(string title, string message, WPFMessageBoxButtons buttons)
        {
            return Show(title, message, buttons, WPFMessageBoxImage.Information);
        }

        /// <summary>
        /// A message with a detail line under it, such as an exception's text.
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, string details, WPFMessageBoxButtons buttons)
        {
            return Show(title, message + System.Environment.NewLine + details, buttons, WPFMessageBoxImage.Information);
        }

        public static WPFMessageBoxResult Show(string title, string message, WPFMessageBoxButtons buttons, WPFMessageBoxImage image)
        {
            MessageBoxButton button = buttons == WPFMessageBoxButtons.YesNo ? MessageBoxButton.YesNo
                : buttons == WPFMessageBoxButtons.YesNoCancel ? MessageBoxButton.YesNoCancel
                : MessageBoxButton.OK;
            MessageBoxImage icon = image == WPFMessageBoxImage.Alert ? MessageBoxImage.Warning
                : image == WPFMessageBoxImage.Error ? MessageBoxImage.Error
                : MessageBoxImage.Information;

            // Shown on the UI thread, whichever thread asks.
            MessageBoxResult result = Application.Current == null || Application.Current.Dispatcher.CheckAccess()
                ? System.Windows.MessageBox.Show(message, title, button, icon)
                : Application.Current.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(message, title, button, icon));

            switch (result)
            {
                case MessageBoxResult.OK:
                    return WPFMessageBoxResult.Ok;
                case MessageBoxResult.Yes:
                    return WPFMessageBoxResult.Yes;
                case MessageBoxResult.No:
                    return WPFMessageBoxResult.No;
                case MessageBoxResult.Cancel:
                    return WPFMessageBoxResult.Cancel;
                default:
                    return WPFMessageBoxResult.Close;
            }
        }
    }
}
