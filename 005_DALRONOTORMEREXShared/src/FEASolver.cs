/*
 * Runs the external FEA solver executable on a JSON input and returns whatever it writes to
 * standard output, with a watchdog that kills it after a timeout. ComputeFEA starts the process
 * and a timer, then blocks while reading the output. OnTimedEvent re-arms the timer every 5
 * seconds until the accumulated time reaches the limit; EndFEAProcess then clears the shared FEA
 * state in Globals.Default, reports an error through Messenger and kills the process. The output,
 * process id and timing values are static fields shared across calls.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Fea Solver.
    /// </summary>
    public static class FEASolver
    {
        #region Private Declarations

        private static string JsonOutput = string.Empty;

        /// <summary>
        /// With these values the watchdog fires at 5 s, 10 s and so on, and kills the process on
        /// the 13th firing, about 65 s after start, because elapsedTime is checked before it is
        /// increased.
        /// </summary>
        private static int interval = 5000;
        private static int totalTime = 60000;
        private static int elapsedTime = 0;
        private static System.Timers.Timer timer;

        private static int ProcessId = 0;

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Declarations

        #region Public methods

        /// <summary>
        /// Computes the forces resolutions and returns in json format
        /// </summary>
        /// <param name="JsonInput">The json iput string.</param>
        /// <returns></returns>
        public static string ComputeFEA(string JsonInput, Boolean IsCalcOnly = true)
        {
            // Returns an empty string unless the FEAEnabled app setting is exactly 'true' in
            // lowercase; a missing key also disables the solver.
            if (ConfigurationManager.AppSettings["FEAEnabled"] != "true")
            {
                return string.Empty;
            }

            applicationLogger.InfoAsync("Enter: ComputeFEA()");
            elapsedTime = 0;

            try
            {
                string appName = string.Empty;
                // The solver is built beside this assembly: FEASolverApp.exe on Windows, an apphost
                // without extension elsewhere.
                appName = System.IO.Path.Combine(Utilities.GetApplicationFolder(), OperatingSystem.IsWindows() ? "FEASolverApp.exe" : "FEASolverApp");
                ProcessStartInfo prc = new ProcessStartInfo();
                // The two modes differ only in the last argument, 'Calc' or 'Thickness', which
                // tells the solver what to compute.
                if (IsCalcOnly)
                {
                    prc.UseShellExecute = false;
                    prc.WindowStyle = ProcessWindowStyle.Hidden;
                    prc.CreateNoWindow = true;
                    prc.FileName = appName;
                    prc.RedirectStandardOutput = true;
                    // The whole JSON goes in one argument, so it is limited by command-line length;
                    // ArgumentList quotes it so that its own double quotes arrive intact.
                    prc.ArgumentList.Add(JsonInput);
                    prc.ArgumentList.Add("Calc");
                }
                else
                {
                    prc.UseShellExecute = false;
                    prc.WindowStyle = ProcessWindowStyle.Hidden;
                    prc.CreateNoWindow = true;
                    prc.FileName = appName;
                    prc.RedirectStandardOutput = true;
                    prc.ArgumentList.Add(JsonInput);
                    prc.ArgumentList.Add("Thickness");
                }

                Process p = Process.Start(prc);
                ProcessId = p.Id;

                timer = new System.Timers.Timer(interval);
                timer.Elapsed += OnTimedEvent;
                timer.AutoReset = false;
                timer.Enabled = true;

                // Blocks until the solver closes its output, normally by exiting or because the
                // watchdog killed it; after a kill, whatever was written before is returned.
                JsonOutput = p.StandardOutput.ReadToEnd();

                timer.Stop();

                p.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing executable, returns an empty string after
                // logging.
                JsonOutput = string.Empty;
                applicationLogger.ErrorAsync("Error while resolving Forces : ComputeFEA()", ex);
            }

            applicationLogger.InfoAsync("Exit: ComputeFEA()");
            return JsonOutput;
        }

        private static void OnTimedEvent(Object sender, System.Timers.ElapsedEventArgs e)
        {
            timer.Stop();
            if (elapsedTime >= totalTime)
            {
                EndFEAProcess();
            }
            else
            {
                timer.Start();
                elapsedTime = elapsedTime + interval;
            }
        }

        private static void EndFEAProcess()
        {
            // Checks that the process still exists before calling GetProcessById, which throws for
            // an id that is no longer running.
            var processId = Process.GetProcesses().Any(x => x.Id == ProcessId);
            if (processId)
            {
                Process process = Process.GetProcessById(ProcessId);
                if (process != null)
                {
                    applicationLogger.ErrorAsync("Timeout while resolving Forces : ComputeFEA()");
                    // Clears the last result and turns the three FEA display options back on
                    // before notifying listeners of the error.
                    Globals.Default.FEAResult = null;
                    Globals.Default.IsFEAMeshOutlinesChecked = true;
                    Globals.Default.IsFEAAnchorNumberingChecked = true;
                    Globals.Default.IsFEAMaxStressIndicatorChecked = true;
                    Messenger.Default.Send(FEAStatus.Error, "FEAStatus");
                    process.Kill();
                }
            }
        }

        #endregion Public methods
    }
}
