/*
 * Backs a view with two commands that act on whichever application window is active at that
 * moment: one starts a mouse drag of it, the other closes it. Each handler looks the window up
 * when it runs, returns quietly if none is active, and logs any exception instead of passing it
 * on.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Windows.Input;
using DALRONO.TORMEREX.UIPresentation.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.GeneralNotes.ViewModel
{
    public class GeneralNotesViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        public GeneralNotesViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
        }

        public ICommand CloseButtonCommand { get; set; }

        public ICommand DragCommand { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for GeneralNotes", new System.Collections.Generic.Dictionary<string, object> { { "ViewModelType", GetType().FullName } });
            
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, nameof(CloseButtonCommand));
            // CanDrag returns true for any argument, so the drag command is always enabled.
            DragCommand = new CustomCommand(OnDragClick, CanDrag);
            
            Logger.DebugAsync("Commands initialized successfully");
        }

        private bool CanDrag(object obj) => true;

        private void OnDragClick(object obj)
        {
            try
            {
                // SingleOrDefault throws if more than one window reports itself active; the catch
                // below logs that case.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null) return;
                // WPF's DragMove throws unless the left mouse button is held down, so this command
                // works only from a mouse-down binding.
                window.DragMove();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while drag GeneralNotesVM", ex);
            }
        }

        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("Close button clicked. Closing the current window");
                // This uses the same active-window lookup as dragging, so if no window has focus,
                // nothing is closed.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null) return;
                window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close GeneralNotesVM", ex);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
