/*
 * Shows any content in a borderless, fixed-size window that sizes itself to the content and can
 * sit over an owner window. The manager only stores the owner and dispatcher and passes them to
 * each dialog it creates. Each dialog runs Show and Close synchronously on that dispatcher, so
 * both may be called from any thread. A dialog holds at most one window at a time and drops it
 * once it closes, so the same dialog object can be shown again.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public enum DialogMode
    {
        /// <summary>
        /// The dialog closes through its content (its own buttons) or by Close.
        /// </summary>
        Cancel
    }

    public interface ICustomContentDialog
    {
        void Show();

        void Close();
    }

    public interface IDialogManager
    {
        ICustomContentDialog CreateCustomContentDialog(object content, DialogMode mode);
    }

    /// <summary>
    /// Shows a view (activation, licence agreement, start screen) as a dialog over its owner window.
    /// </summary>
    public class DialogManager : IDialogManager
    {
        private readonly Window _owner;
        private readonly Dispatcher _dispatcher;

        public DialogManager(Window owner, Dispatcher dispatcher)
        {
            _owner = owner;
            _dispatcher = dispatcher;
        }

        public ICustomContentDialog CreateCustomContentDialog(object content, DialogMode mode)
        {
            return new CustomContentDialog(_owner, _dispatcher, content);
        }

        private class CustomContentDialog : ICustomContentDialog
        {
            private readonly Window _owner;
            private readonly Dispatcher _dispatcher;
            private readonly object _content;
            private Window _window;

            public CustomContentDialog(Window owner, Dispatcher dispatcher, object content)
            {
                _owner = owner;
                // Without a dispatcher the owner's dispatcher is used. With neither, Show and
                // Close fail on the null dispatcher.
                _dispatcher = dispatcher ?? owner?.Dispatcher;
                _content = content;
            }

            public void Show()
            {
                _dispatcher.Invoke(new Action(() =>
                {
                    // A second Show while the window is open only brings it to the front; no new
                    // window is opened.
                    if (_window != null)
                    {
                        _window.Activate();
                        return;
                    }
                    // An owner that is not visible is not used, and the window is then centred on
                    // the screen.
                    _window = new Window
                    {
                        Content = _content,
                        Owner = _owner != null && _owner.IsVisible ? _owner : null,
                        WindowStartupLocation = _owner != null && _owner.IsVisible ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ShowInTaskbar = false
                    };
                    // The content is handed back so that the view can be shown again elsewhere.
                    _window.Closed += (s, e) => { _window.Content = null; _window = null; };
                    _window.Show();
                }));
            }

            public void Close()
            {
                // Closing runs the Closed handler above, which clears _window. With no open window
                // this does nothing.
                _dispatcher.Invoke(new Action(() => _window?.Close()));
            }
        }
    }
}
