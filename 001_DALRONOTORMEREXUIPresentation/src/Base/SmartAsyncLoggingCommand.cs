/*
 * Runs an async delegate as a WPF command, and logs more or less depending on an importance level
 * chosen at construction. Execute first sets a busy flag that makes CanExecute return false and
 * asks CommandManager to re-query. It then opens a logging scope picked by importance, logs the
 * start, runs the delegate and logs completion. Failures are logged with the module and parameter
 * and then rethrown. The finally block clears the flag and re-queries so that bound controls
 * become enabled again.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.Base
{
    /// <summary>
    /// Enhanced async logging command that automatically selects appropriate logging level
    /// based on command importance
    /// </summary>
    public class SmartAsyncLoggingCommand : ICommand
    {
        private readonly IApplicationLogger _logger;
        private readonly Func<Task> _execute;
        private readonly Func<bool>? _canExecute;
        private readonly string _commandName;
        private readonly string _moduleName;
        private readonly CommandImportance _importance;
        /// <summary>
        /// Blocks re-entry while a run is in flight; both CanExecute and Execute read it.
        /// </summary>
        private bool _isExecuting;

        /// <summary>
        /// The declaration order matters because Execute compares with &gt;=: Medium (1) and High
        /// (2) log start and completion, while Low (0) does not.
        /// </summary>
        public enum CommandImportance
        {
            Low,    // Errors only, no scope
            Medium, // Use scoped logging
            High    // Use performance-scoped logging
        }

        public SmartAsyncLoggingCommand(
            IApplicationLogger logger,
            Func<Task> execute,
            Func<bool>? canExecute = null,
            string? commandName = null,
            string? moduleName = null,
            CommandImportance importance = CommandImportance.Medium)
        {
            _logger = logger;
            _execute = execute;
            _canExecute = canExecute;
            _commandName = commandName ?? "UnnamedAsyncCommand";
            _moduleName = moduleName ?? "UnknownModule";
            _importance = importance;
        }

        public event EventHandler? CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object? parameter)
        {
            try
            {
                // With no predicate, the command is enabled whenever it is not already running.
                return !_isExecuting && (_canExecute?.Invoke() ?? true);
            }
            catch (Exception ex)
            {
                // A throwing predicate disables the command instead of propagating the exception;
                // the error write is not awaited.
                _logger.ErrorAsync($"Error in CanExecute for async command {_commandName}", ex);
                return false;
            }
        }

        public async void Execute(object? parameter)
        {
            // Ignores a second invocation that arrives before CanExecute has been re-queried.
            if (_isExecuting) return;

            _isExecuting = true;
            CommandManager.InvalidateRequerySuggested();

            // The scope is declared before the try, so it is disposed at method exit, after the
            // finally block has cleared the busy flag.
            using var scope = GetAppropriateLoggingScope();

            try
            {
                // Log start based on importance level
                if (_importance >= CommandImportance.Medium)
                {
                    await _logger.DebugAsync($"Executing async command {_commandName}", new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["Module"] = _moduleName,
                        ["Parameter"] = parameter?.ToString(),
                        ["Importance"] = _importance.ToString()
                    });
                }

                await _execute();

                // Log completion for medium+ importance
                if (_importance >= CommandImportance.Medium)
                {
                    await _logger.DebugAsync($"Completed async command {_commandName}");
                }
            }
            catch (Exception ex)
            {
                await _logger.ErrorAsync($"Error executing async command {_commandName}", ex, new System.Collections.Generic.Dictionary<string, object>
                {
                    ["Module"] = _moduleName,
                    ["Parameter"] = parameter?.ToString()
                });
                // Execute is async void, so the rethrown exception is raised on the captured
                // synchronization context instead of being returned to a caller.
                throw;
            }
            finally
            {
                _isExecuting = false;
                CommandManager.InvalidateRequerySuggested();
            }
        }

        private IDisposable GetAppropriateLoggingScope()
        {
            // High opens a performance scope with no extra properties and Medium opens a plain
            // named scope. Low gets a no-op disposable so that the using declaration still works.
            return _importance switch
            {
                CommandImportance.High => _logger.BeginPerformanceScope(
                    $"AsyncCommand.{_commandName}",
                    null),
                CommandImportance.Medium => _logger.BeginScope($"AsyncCommand.{_commandName}"),
                _ => new DummyDisposable()
            };
        }

        private class DummyDisposable : IDisposable
        {
            public void Dispose() { }
        }
    }
}
