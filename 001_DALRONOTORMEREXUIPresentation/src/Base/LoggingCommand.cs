using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.Base
{
    /// <summary>
    /// A command implementation that includes automatic logging of execution
    /// </summary>
    public class LoggingCommand : ICommand
    {
        private readonly IApplicationLogger _logger;
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;
        private readonly string _commandName;
        private readonly string _moduleName;

        /// <summary>
        /// Creates a new LoggingCommand
        /// </summary>
        /// <param name="logger">The logger to use</param>
        /// <param name="execute">The method to execute</param>
        /// <param name="canExecute">Optional method to determine if command can execute</param>
        /// <param name="commandName">Name of the command for logging</param>
        /// <param name="moduleName">Name of the module containing this command</param>
        public LoggingCommand(IApplicationLogger logger, Action execute, Func<bool> canExecute = null, string commandName = null, string moduleName = null)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
            _commandName = commandName ?? "UnnamedCommand";
            _moduleName = moduleName ?? "UnknownModule";
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {
            try
            {
                return _canExecute == null || _canExecute();
            }
            catch (Exception ex)
            {
                _logger.ErrorAsync($"Error in CanExecute for command {_commandName}", ex);
                return false;
            }
        }

        /// <summary>
        /// Runs the action synchronously inside a performance scope, which is disposed on success
        /// and failure alike.
        /// </summary>
        public void Execute(object parameter)
        {
            // Start logging
            using var scope = _logger.BeginPerformanceScope($"Command.{_commandName}", new Dictionary<string, object>
            {
                ["Module"] = _moduleName,
                ["Parameter"] = parameter?.ToString()
            });

            try
            {
                // Logging calls are not awaited so they do not block the UI thread; a failed log
                // write goes unobserved.
                _logger.DebugAsync($"Executing command {_commandName}", new Dictionary<string, object>
                {
                    ["Module"] = _moduleName,
                    ["Parameter"] = parameter?.ToString()
                });

                // Execute the actual command
                _execute();

                _logger.DebugAsync($"Completed command {_commandName}");
            }
            catch (Exception ex)
            {
                _logger.ErrorAsync($"Error executing command {_commandName}", ex, new Dictionary<string, object>
                {
                    ["Module"] = _moduleName,
                    ["Parameter"] = parameter?.ToString()
                });
                // After logging, the exception is rethrown, so callers and WPF still see the
                // failure.
                throw; // Re-throw to maintain the original exception flow
            }
        }
    }
}
