using DALRONO.TORMEREX.Logging.ExtensionMethods;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.Base
{
    /// <summary>
    /// ViewModel base that includes comprehensive logging functionality.
    /// Implements property change notification and adds logging capabilities.
    /// </summary>
    public abstract class LoggingViewModelBase : INotifyPropertyChanged
    {
        protected readonly IApplicationLogger Logger;
        /// <summary>
        /// Set only after OnInitializeAsync succeeds, so a failed initialization can be attempted
        /// again.
        /// </summary>
        private bool _isInitialized;
        private string _moduleName;

        /// <summary>
        /// Initializes a new instance of LoggingViewModelBase.
        /// </summary>
        /// <param name="logger">Application logger instance</param>
        protected LoggingViewModelBase(IApplicationLogger logger)
        {
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _moduleName = GetType().Name;

            // Log ViewModel creation
            Logger.DebugAsync($"Creating {_moduleName}", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });
        }

        /// <summary>
        /// Initializes the ViewModel with logging for startup performance monitoring.
        /// </summary>
        public virtual async Task InitializeAsync()
        {
            if (_isInitialized) return;

            try
            {
                // The scope is disposed when the try block exits, before the catch runs.
                using var scope = Logger.BeginModuleScope<LoggingViewModelBase>("Initialize");

                await OnInitializeAsync();
                _isInitialized = true;

                await Logger.DebugAsync($"Initialized {_moduleName}");
            }
            catch (Exception ex)
            {
                // This entry is written after the Initialize scope has been disposed.
                await Logger.ErrorAsync($"Failed to initialize {_moduleName}", ex);
                // The rethrow keeps the original stack. _isInitialized stays false.
                throw;
            }
        }

        /// <summary>
        /// Override this method for specific initialization logic
        /// </summary>
        protected virtual Task OnInitializeAsync() => Task.CompletedTask;

        /// <summary>
        /// Cleanup with logging
        /// </summary>
        public virtual void Cleanup()
        {
            try
            {
                using var scope = Logger.BeginModuleScope<LoggingViewModelBase>("Cleanup");

                OnCleanup();

                Logger.DebugAsync($"Cleaned up {_moduleName}");
            }
            catch (Exception ex)
            {
                // Exceptions from OnCleanup are logged here and not rethrown to the caller.
                Logger.ErrorAsync($"Error during cleanup of {_moduleName}", ex);
            }
        }

        /// <summary>
        /// Override this method for specific cleanup logic
        /// </summary>
        protected virtual void OnCleanup() { }

        /// <summary>
        /// SetProperty with optional value change logging
        /// </summary>
        protected virtual bool SetProperty<T>(ref T field, T value,
            [CallerMemberName] string? propertyName = null,
            bool logPropertyChange = false)
        {
            // An equal value returns false and raises no PropertyChanged, which avoids redundant
            // notifications and binding feedback loops.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            // The old value is captured for the log entry before the field is overwritten.
            var oldValue = field;
            field = value;

            if (logPropertyChange)
            {
                Logger.DebugAsync($"Property changed: {propertyName}", new Dictionary<string, object>
                {
                    ["PropertyName"] = propertyName,
                    ["OldValue"] = oldValue?.ToString() ?? "null",
                    ["NewValue"] = value?.ToString() ?? "null",
                    ["ViewModelType"] = GetType().FullName
                });
            }

            // Raised after the assignment, so handlers read the new value.
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Creates commands with built-in logging functionality
        /// </summary>
        protected virtual ICommand CreateCommand(Action execute, Func<bool>? canExecute = null,
            [CallerMemberName] string? commandName = null)
        {
            // CallerMemberName supplies the calling member. A command built inside a SaveCommand
            // getter is named "SaveCommand", and the module is the runtime type name.
            return new LoggingCommand(Logger, execute, canExecute, commandName, GetType().Name);
        }

        /// <summary>
        /// Creates async commands with logging
        /// </summary>
        protected virtual ICommand CreateAsyncCommand(Func<Task> execute, Func<bool>? canExecute = null,
            [CallerMemberName] string? commandName = null)
        {
            return new AsyncLoggingCommand(Logger, execute, canExecute, commandName, GetType().Name);
        }

        /// <summary>
        /// Creates smart async commands with automatic importance-based logging
        /// </summary>
        protected virtual ICommand CreateSmartAsyncCommand(Func<Task> execute, Func<bool>? canExecute = null,
            SmartAsyncLoggingCommand.CommandImportance importance = SmartAsyncLoggingCommand.CommandImportance.Medium,
            [CallerMemberName] string? commandName = null)
        {
            return new SmartAsyncLoggingCommand(Logger, execute, canExecute, commandName, GetType().Name, importance);
        }

        /// <summary>
        /// Enhanced SetProperty with value change logging
        /// </summary>
        protected virtual bool SetPropertyWithContext<T>(ref T field, T value,
            [CallerMemberName] string? propertyName = null,
            bool logPropertyChange = false,
            Dictionary<string, object>? context = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            var oldValue = field;
            field = value;

            // When a context is passed, that same dictionary gets the three keys added,
            // overwriting any keys with those names, even if logPropertyChange is false.
            var properties = context ?? new Dictionary<string, object>();
            properties["PropertyName"] = propertyName;
            properties["OldValue"] = oldValue?.ToString() ?? "null";
            properties["NewValue"] = value?.ToString() ?? "null";

            if (logPropertyChange)
            {
                Logger.DebugAsync($"Property {propertyName} changed", properties);
            }

            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Property change notification
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Called when a property changes. Use this to raise PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // With no subscribers this does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
