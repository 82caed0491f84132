using DALRONO.TORMEREX.Logging.ExtensionMethods;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.Base
{
    /// <summary>
    /// An async command implementation that includes logging capabilities
    /// </summary>
    public class AsyncLoggingCommand : ICommand
    {
        private readonly IApplicationLogger _logger;
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;
        private readonly string _commandName;
        private readonly string _moduleName;
        private bool _isExecuting;

        /// <summary>
        /// Creates a new AsyncLoggingCommand
        /// </summary>
        /// <param name="logger">The logger to use</param>
        /// <param name="execute">The async method to execute</param>
        /// <param name="canExecute">Optional method to determine if command can execute</param>
        /// <param name="commandName">Name of the command for logging</param>
        /// <param name="moduleName">Name of the module containing this command</param>
        public AsyncLoggingCommand(IApplicationLogger logger, Func<Task> execute, Func<bool> canExecute = null, string commandName = null, string moduleName = null)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
            _commandName = commandName ?? "UnnamedAsyncCommand";
            _moduleName = moduleName ?? "UnknownModule";
        }

        /// <summary>
        /// Hooking onto RequerySuggested means WPF re-queries CanExecute on its own triggers and
        /// whenever InvalidateRequerySuggested is called below.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// Returns false while a run is in progress so bound buttons grey out, and also when the
        /// predicate throws.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            try
            {
                // Prevent executing if already executing
                return !_isExecuting && (_canExecute == null || _canExecute());
            }
            catch (Exception ex)
            {
                // The returned task is not awaited, so logging cannot delay or break CanExecute.
                _logger.ErrorAsync($"Error in CanExecute for async command {_commandName}", ex);
                return false;
            }
        }

        /// <summary>
        /// async void because ICommand.Execute returns void. Exceptions raised by the action are
        /// not caught here and reach the dispatcher.
        /// </summary>
        public async void Execute(object parameter)
        {
            // Prevent re-entrance
            if (_isExecuting)
                return;

            // The flag is set before the first await, and all calls arrive on the UI thread, so a
            // second click during the run hits the guard above.
            _isExecuting = true;
            CommandManager.InvalidateRequerySuggested(); // Update UI to reflect executing state

            try
            {
                await _logger.ExecuteWithLoggingAsync(
                    async () => await _execute(),
                    $"Command.{_commandName}",
                    "Execute");
            }
            finally
            {
                // Cleared in finally so a failing action does not leave the command disabled for
                // good.
                _isExecuting = false;
                CommandManager.InvalidateRequerySuggested(); // Update UI again
            }
        }
    }
}
