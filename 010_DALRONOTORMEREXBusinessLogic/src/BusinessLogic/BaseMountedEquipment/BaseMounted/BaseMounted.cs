/*
 * Runs the base-mounted equipment check. A lazily created shared instance holds three things taken
 * from the service locator: a working business object, a second object for dirty checks, and a
 * calculation engine. CalculateBaseMounted guards against re-entry with the object's CanCalculate
 * flag, blocks while the loading calculation runs, and then broadcasts errors and the updated
 * object. When wind or seismic loading is on, two concurrent sweeps clone the design for each
 * direction of a full circle, split the loads into force and moment components, and run
 * CalculateBME. Each usable outcome joins a shared list under a lock, and the case with the
 * largest interaction value is stored back on the business object.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Logging;
using System.Collections.Concurrent;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using System.Linq;
using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted
{
    public class BaseMounted
    {
        /// <summary>
        /// Guards the one-time creation in Instance. Being static, it is shared by every
        /// BaseMounted object.
        /// </summary>
        private static readonly object _lockObject = new object();
        private static BaseMounted _baseMounted = null;
        /// <summary>
        /// Working object that the calculations read and write. Instance fills it from the service
        /// locator.
        /// </summary>
        public BaseMountedBusinessObject _baseMountedBusinessObject = null;
        /// <summary>
        /// Second object resolved at the same time as the working one. IsDirty compares the two.
        /// </summary>
        public BaseMountedBusinessObject _baseMountedBusinessObjectCopy = null;
        public Calculations_ACI_CSA CalculationEngine = null;
        private readonly IApplicationLogger applicationLogger;
        /// <summary>
        /// Collects a (design, force, result) tuple for each analysed direction. Both sweeps add to
        /// it at the same time, so every add is made under a lock on this list.
        /// CalculateBaseMountedFinalResult replaces it with an empty list before each run.
        /// </summary>
        private List<Tuple<Design, Force, CalculationResult>> resultants = new List<Tuple<Design, Force, CalculationResult>>();

        /// <summary>
        /// Only stores the logger. The business objects and the engine are attached by Instance
        /// after resolution, so an object built any other way has them null until they are set.
        /// </summary>
        public BaseMounted(IApplicationLogger logger)
        {
            this.applicationLogger = logger;
        }

        public static BaseMounted Instance
        {
            get
            {
                // The check outside the lock avoids locking once the instance exists. The check
                // inside stops two threads that both saw null from building it twice.
                if (_baseMounted == null)
                {
                    lock (_lockObject)
                    {
                        if (_baseMounted == null)
                        {
                            // The business objects and the engine are attached only on the first
                            // creation, so later reads of Instance return the same object with the
                            // same references.
                            _baseMounted = ServiceLocator.GetRequiredService<BaseMounted>();
                            _baseMounted._baseMountedBusinessObject = ServiceLocator.GetRequiredService<BaseMountedBusinessObject>();
                            _baseMounted._baseMountedBusinessObjectCopy = ServiceLocator.GetRequiredService<BaseMountedBusinessObject>();
                            _baseMounted.CalculationEngine = ServiceLocator.GetRequiredService<Calculations_ACI_CSA>();

                        }
                    }
                }
                return _baseMounted;
            }
            // Any assigned value is ignored: setting Instance only clears it. The next get then
            // resolves and wires a fresh instance with new business objects.
            set { _baseMounted = null; }
        }

        public bool IsDirty()
        {
            return Utilities.IsBusinessObjectDirty(this._baseMountedBusinessObject, this._baseMountedBusinessObjectCopy);
        }

        public void CalculateBaseMounted()
        {
            // Without plate and anchor data the method returns without touching CanCalculate or
            // sending any message.
            if (Globals.Default.PlateAndAnchorData == null) return;
            if (Instance._baseMountedBusinessObject.CanCalculate && Instance._baseMountedBusinessObject.IsDataPopulationComplete)
            {

                try
                {
                    // Cleared before the work starts, so a call that arrives while this one runs
                    // fails the CanCalculate test above and does nothing.
                    Instance._baseMountedBusinessObject.CanCalculate = false;

                    // The async calculation runs on a pool task, and Wait blocks the caller until
                    // it and both direction sweeps inside it have finished. A failure surfaces
                    // here as an AggregateException and is caught below.
                    Task.Factory.StartNew(() =>
                    {
                        var res = CalculateEquipmentLoadingAsync().Result;
                    }).Wait();

                    // Restored before the messages go out, so handlers that react to them can
                    // start a new calculation.
                    Instance._baseMountedBusinessObject.CanCalculate = true;
                    // Errors, keys and parameters come from the design just stored by
                    // CalculateEquipmentLoadingAsync. When wind or seismic loading is on, that
                    // design is the governing case of the sweep.
                    var warningsAndErrrosMessage = new WarningsAndErrorsMessage() { WarningsAndErrors = _baseMountedBusinessObject.design.Errors, WarningsAndErrorsKeys = _baseMountedBusinessObject.design.Errorskeys, WarningsAndErrorsParametersList = _baseMountedBusinessObject.design.ErrorsParametersList };
                    Messenger.Default.Send(warningsAndErrrosMessage);

                    // Logs the tension DCR, the shear DCR and the interaction value of the stored
                    // result. The call is not awaited.
                    applicationLogger.DebugAsync("SENDING RESULT AFTER FINAL CALCULATION - DCR_N_Max: " + (_baseMountedBusinessObject.result.Tension.DCR).ToString() + "DCR_V_Max: " + (_baseMountedBusinessObject.result.Shear.DCR).ToString() + "DCR_Interaction: " + (_baseMountedBusinessObject.result.Interaction.Interact).ToString());

                    // The same object goes out under two tokens, after the warnings message, so
                    // subscribers registered for each token receive it.
                    Messenger.Default.Send(_baseMountedBusinessObject, "CBPCalculationCompleted");
                    Messenger.Default.Send(_baseMountedBusinessObject, "BMECheckedAnchorChanged");
                }
                catch (Exception ex)
                {
                    // Only the outer exception's message goes into the text, with the exception
                    // passed along. None of the messages above are sent after a failure.
                    applicationLogger.ErrorAsync($"Error occured in CalculateBaseMounted(): {ex.Message}", ex);
                }
                finally
                {
                    // Runs on success and failure alike, so CanCalculate never stays false after
                    // an exception and the engine is always told that a calculation ran.
                    Instance.CalculationEngine.CalculationsTriggered(true);
                    Instance._baseMountedBusinessObject.CanCalculate = true;
                }
            }
        }



        public async Task<bool> CalculateEquipmentLoadingAsync()
        {
            try
            {
                // The setup builds the starting design and force from the working object, and both
                // branches below take their values from it.
                CalculationSetup cs = new CalculationSetup(Instance._baseMountedBusinessObject);
                // With neither wind nor seismic loading selected there is no direction to sweep,
                // so the setup values are stored with a fresh, empty result.
                if (!Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading && !Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic)
                {
                    _baseMountedBusinessObject.design = cs.design;
                    _baseMountedBusinessObject.force = cs.force;
                    _baseMountedBusinessObject.result = new CalculationResult();
                }
                else
                {
                    // Yields the governing case of the sweep. When no direction produced a usable
                    // outcome, it yields a fresh design, force and result.
                    var cResult = await CalculateBaseMountedFinalResult(cs.design, cs.force);

                    // A new dictionary replaces any earlier messages, so only the chosen design's
                    // errors from this run remain, under the single key.
                    cResult.Item1.ErrorMessage.ErrorMessage = new ConcurrentDictionary<string, List<string>>();
                    cResult.Item1.ErrorMessage.ErrorMessage.TryAdd("BMECalculationErrorMessages", cResult.Item1.Errors);

                    _baseMountedBusinessObject.design = cResult.Item1;
                    _baseMountedBusinessObject.force = cResult.Item2;
                    _baseMountedBusinessObject.result = cResult.Item3;
                }

                // Always true: failures reach the caller as exceptions instead.
                return await Task.FromResult(true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<Tuple<Design, Force, CalculationResult>> CalculateBaseMountedFinalResult(Design design, Force force)
        {
            try
            {
                // A new list is made per run, before the tasks start, so both sweeps lock and fill
                // the same fresh list and nothing from an earlier run is ranked.
                resultants = new List<Tuple<Design, Force, CalculationResult>>();
                // The increment sweeps as entered: 22.5 gives angles 0, 22.5, ... 337.5, which is
                // 16 directions, and 0.5 gives 720.
                double angleIncrement = design.Actions.AngleIncrement;

              
                if (Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic)
                {
                    // Seismic loads are worked out once on the shared design before the sweeps
                    // start. The seismic sweep then reads its vertical and horizontal forces from
                    // this design at every angle.
                    Instance.CalculationEngine.BMESeismicLoads(design);
                }
                // Each StartNew wraps an async method and gives a Task<Task<bool>>. Unwrap below
                // makes WhenAll wait for the sweeps themselves, not only for their start. Both
                // sweeps run at once, and each checks its own load flag.
                Task<Task<bool>> taskSeismic = Task.Factory.StartNew(() =>
                {
                    return CalculateResultantForcesForSeismic(design, force, angleIncrement);
                });

                Task<Task<bool>> taskWind = Task.Factory.StartNew(() =>
                {
                    return CalculateResultantForcesForWind(design, force, angleIncrement);
                });

                await Task.WhenAll(new Task<bool>[] { taskSeismic.Unwrap(), taskWind.Unwrap() });

                // MaxBy yields every tuple tied for the highest Interact value, and LastOrDefault
                // takes the last of them. Example: interactions of 0.8 for wind at 90, 0.95 for
                // seismic at 45 and 0.95 for wind at 180 leave the two 0.95 cases, and whichever
                // was added later is returned. The two sweeps add in interleaved order, so that
                // order can vary.
                if (resultants != null && resultants.Count > 0)
                    return MoreEnumerable.MaxBy(resultants.Where(x => x != null), x => x.Item3.Interaction.Interact).LastOrDefault();

                return Tuple.Create(new Design(), new Force(), new CalculationResult());
            }
            catch (Exception)
            {
                throw;
            }
        }

        private async Task<bool> CalculateResultantForcesForWind(Design design, Force force, double angleIncrement)
        {
            if (Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading)
            {
                // Covers angles from 0 up to but not including 360. With an increment of 45 that
                // is 0, 45, ... 315, which is eight directions.
                for (double angle = 0; angle < 360; angle += angleIncrement)
                {
                    // Each angle works on its own clones, so the angle, labels and forces set
                    // below never touch the shared design or another direction's copy.
                    var _design = ObjectCopier.Clone<Design>(design);
                    var _force = ObjectCopier.Clone<Force>(force);

                    _design.Actions.CriticalAngle = angle;
                    _design.Actions.CriticalLoading = LocalizedText.Wind;
                    // The engine computes this angle's wind forces into the clone before they are
                    // read back from its Actions and split into components.
                    Instance.CalculationEngine.BMEWindLoads(angle, _design);
                    var windForces = Component_Loads_Wind(angle, _design.Actions.WindForceV, _design.Actions.WindForceH, _design);
                    _design.Actions.ForceX = windForces.Item1;
                    _design.Actions.ForceY = windForces.Item2;
                    _design.Actions.ForceZ = windForces.Item3;
                    _design.Actions.MomentX = windForces.Item4;
                    _design.Actions.MomentY = windForces.Item5;
                    _design.Actions.MomentZ = windForces.Item6;
                    // CalculateBME returns (result, design, force). The tuple stored below is
                    // reordered to (design, force, result), the shape that
                    // CalculateBaseMountedFinalResult ranks by Item3.
                    var result = CalculateBME(_design, _force);
                    // Skips outcomes without an interaction value, because the final ranking reads
                    // it.
                    if (result.Item1 != null && result.Item1.Interaction != null)
                    {
                        lock (resultants)
                        {
                            resultants.Add(Tuple.Create(result.Item2, result.Item3, result.Item1));
                        }
                    }
                }
            }

            return await Task.FromResult(true);
        }


        
        private async Task<bool> CalculateResultantForcesForSeismic(Design design, Force force, double angleIncrement)
        {
            if (Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic)
            {
                for (double angle = 0; angle < 360; angle += angleIncrement)
                {
                    var _design = ObjectCopier.Clone<Design>(design);
                    var _force = ObjectCopier.Clone<Force>(force);

                    _design.Actions.CriticalAngle = angle;
                    _design.Actions.CriticalLoading = LocalizedText.Seismic;
                    // Unlike the wind sweep, the vertical and horizontal seismic forces come from
                    // the original design, filled once before the sweep. The components are
                    // written to the clone.
                    var seismicForces = Component_Loads_Seismic(angle, design.Actions.SeismicForceV, design.Actions.SeismicForceH, _design);
                    _design.Actions.ForceX = seismicForces.Item1;
                    _design.Actions.ForceY = seismicForces.Item2;
                    _design.Actions.ForceZ = seismicForces.Item3;
                    _design.Actions.MomentX = seismicForces.Item4;
                    _design.Actions.MomentY = seismicForces.Item5;
                    _design.Actions.MomentZ = seismicForces.Item6;
                    var result = CalculateBME(_design, _force);
                    if (result.Item1 != null && result.Item1.Interaction != null)
                    {
                        lock (resultants)
                        {
                            resultants.Add(Tuple.Create(result.Item2, result.Item3, result.Item1));
                        }
                    }
                }
            }
            return await Task.FromResult(true);
        }


        /// <summary>
        /// Runs one full anchor calculation on the given design and force. If calculations may
        /// continue, the result is prepared for the report, validations add their checks, and the
        /// calculation's own design, force and result are returned. Otherwise, or on an exception,
        /// the caller gets a fresh result with the design and force it passed in.
        /// </summary>
        public (CalculationResult result, Design d, Force f) CalculateBME(Design design, Force force)
        {
            try
            {
                var calculations = new Common.Calculations.Calculations_ACI_CSA.Calculations(design, force, false, false);

                if (calculations.design.CanContinueCalculations)
                {
                    calculations.result.UtilizationForReport();
                    CommonValidations.DoValidationAndErrorChecks(calculations.design, calculations.force, calculations.result);

                    design = calculations.design;
                    force = calculations.force;
                    return (calculations.result, design, force);

                }
                // A fresh dictionary holds this design's Errors under the same key that
                // CalculateEquipmentLoadingAsync uses.
                design.ErrorMessage.ErrorMessage = new ConcurrentDictionary<string, List<string>>();
                design.ErrorMessage.ErrorMessage.TryAdd("BMECalculationErrorMessages", design.Errors);

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failing direction falls through to the
                // fallback tuple and does not stop the sweep.
                applicationLogger.ErrorAsync($"Error occured in CalculateBME() : ", ex);
            }

            return (new CalculationResult(), design, force);
        }



        //Seismic load
        public (double, double, double, double, double, double) Component_Loads_Seismic(double Theta, double Seismic_Force_V, double seismic_Force_N, Design design)
        {
            double Seismic_Force_FX;
            double Seismic_Force_FY;
            // Degrees to radians: 90 becomes pi/2.
            double Theta_Rad = (Convert.ToDouble(Theta)) / 180 * System.Math.PI;
            // Rounding to six decimals clears floating residue. At 90 degrees with V = 10, the
            // cosine term is about 6e-16 and rounds to 0, so FX = 0 and FY = 10.
            Seismic_Force_FX = System.Math.Round(Seismic_Force_V * System.Math.Cos(Theta_Rad), 6);
            Seismic_Force_FY = System.Math.Round(Seismic_Force_V * System.Math.Sin(Theta_Rad), 6);
            // The vertical force is reduced by 90 percent of the equipment weight. With N = 5 and
            // Weight = 20 this gives 5 - 18 = -13.
            double Seismic_Force_FZ = seismic_Force_N - 0.9 * design.Equipment.Weight;
            //Give reaction in local coordinate system
            System.Double Force_X = Seismic_Force_FX;
            System.Double Force_Y = Seismic_Force_FY;
            System.Double Force_Z = Seismic_Force_FZ;
            // At 0 degrees with V = 10, FX = 10 and FY = 0, so this moment is -10 * CGy.
            System.Double Moment_X = (Seismic_Force_FY) * design.Equipment.CGx - (Seismic_Force_FX) * design.Equipment.CGy;
            // The weight term uses the same 0.9 factor as the vertical force. Moment_Y works out
            // to (N - 0.9W) * CGy - FY * CGz, and Moment_Z to FX * CGz + (0.9W - N) * CGx.
            System.Double Moment_Y = (seismic_Force_N) * design.Equipment.CGy - (Seismic_Force_FY) * design.Equipment.CGz - 0.900 * design.Equipment.Weight * design.Equipment.CGy;
            System.Double Moment_Z = (Seismic_Force_FX) * design.Equipment.CGz - (seismic_Force_N) * design.Equipment.CGx + 0.900 * design.Equipment.Weight * design.Equipment.CGx;

            // The last three tuple slots hold Moment_Y, Moment_Z and Moment_X, in that order.
            // Callers store Item4, Item5 and Item6 into MomentX, MomentY and MomentZ, so
            // reordering either side changes which design moment each value lands in.
            // Metric CG offsets are in mm: the moments go out in kN m, as the design's moments are.
            double k = Constants.MetricKiloFactor();
            // Only the moments are divided by the factor; the forces leave unscaled.
            return (Force_X, Force_Y, Force_Z, Moment_Y / k, Moment_Z / k, Moment_X / k);
        }
        //Wind load
        public (double, double, double, double, double, double) Component_Loads_Wind(double Theta, double Wind_Force_V, double Wind_Force_N, Design design)
        {
            double Wind_Force_FX;
            double Wind_Force_FY;
            double Theta_Rad = Convert.ToDouble(Theta) / 180 * System.Math.PI;
            Wind_Force_FX = System.Math.Round(Wind_Force_V * System.Math.Cos(Theta_Rad), 6);
            Wind_Force_FY = System.Math.Round(Wind_Force_V * System.Math.Sin(Theta_Rad), 6);
            // Same reduction as in the seismic case: 90 percent of the weight is taken off the
            // vertical force.
            double Wind_Force_FZ = Wind_Force_N - 0.9 * design.Equipment.Weight;

            System.Double Force_X = Wind_Force_FX;
            System.Double Force_Y = Wind_Force_FY;
            System.Double Force_Z = Wind_Force_FZ;
            // Wind gives no moment about this axis. The zero goes out in the last slot, which
            // callers store in MomentZ.
            System.Double Moment_X = 0.00f;
            // The horizontal force acts at half the equipment height. With Height = 2000 and FY =
            // 4, the wind part is -4 * 1000 = -4000, before the weight term and the division by
            // the factor.
            System.Double Moment_Y = -(Wind_Force_FY) * design.Equipment.Height / 2 - 0.900 * design.Equipment.Weight * design.Equipment.CGy;
            System.Double Moment_Z = (Wind_Force_FX) * design.Equipment.Height / 2 + 0.900 * design.Equipment.Weight * design.Equipment.CGx;

            double k = Constants.MetricKiloFactor();
            // Returned in the same slot order and scaling as the seismic components.
            return (Force_X, Force_Y, Force_Z, Moment_Y / k, Moment_Z / k, Moment_X / k);
        }

        /// <summary>
        /// Runs each direction's seismic and wind cases in parallel iterations. The count uses
        /// integer division: 45 gives 8 iterations at 0 to 315, while 7 gives 51 iterations ending
        /// at 350. Results go into resultants, which this method does not clear.
        /// </summary>
        private void CalculateResultantForces(Design design, int angleIncrement)
        {
            Parallel.For(0, 360 / angleIncrement, i =>
            {
                Compute1(design, i * angleIncrement);
                Compute2(design, i * angleIncrement);
            });
        }

        /// <summary>
        /// Seismic case for a single angle. Unlike the seismic sweep, it builds a new Force from
        /// the cloned design instead of cloning a given force.
        /// </summary>
        private void Compute1(Design design, int angle)
        {
            
            if (Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic)
            {
                var _design  = ObjectCopier.Clone<Design>(design);
                var _force = new Force(_design);
                _design.Actions.CriticalAngle = angle;
                _design.Actions.CriticalLoading = LocalizedText.Seismic;
                var seismicForces = Component_Loads_Seismic(angle, design.Actions.SeismicForceV, design.Actions.SeismicForceH, _design);
                _design.Actions.ForceX = seismicForces.Item1;
                _design.Actions.ForceY = seismicForces.Item2;
                _design.Actions.ForceZ = seismicForces.Item3;
                _design.Actions.MomentX = seismicForces.Item4;
                _design.Actions.MomentY = seismicForces.Item5;
                _design.Actions.MomentZ = seismicForces.Item6;
                var result = CalculateBME(_design, _force);
                if (result.Item1 != null && result.Item1.Interaction != null)
                {
                    // Parallel iterations add at the same time, hence the lock.
                    lock (resultants)
                    {
                        resultants.Add(Tuple.Create(result.Item2, result.Item3, result.Item1));
                    }
                }
            }
        }

        /// <summary>
        /// Wind case for a single angle, with a new Force built from the clone. The wind loads for
        /// the angle are computed into the clone before they are split into components.
        /// </summary>
        private void Compute2(Design design, int angle)
        {
             if (Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading)
            {
                var _design = ObjectCopier.Clone<Design>(design);
                var _force = new Force(_design);

                _design.Actions.CriticalAngle = angle;
                _design.Actions.CriticalLoading = LocalizedText.Wind;
                Instance.CalculationEngine.BMEWindLoads(angle, _design);
                var windForces = Component_Loads_Wind(angle, _design.Actions.WindForceV, _design.Actions.WindForceH, _design);
                _design.Actions.ForceX = windForces.Item1;
                _design.Actions.ForceY = windForces.Item2;
                _design.Actions.ForceZ = windForces.Item3;
                _design.Actions.MomentX = windForces.Item4;
                _design.Actions.MomentY = windForces.Item5;
                _design.Actions.MomentZ = windForces.Item6;
                var result = CalculateBME(_design, _force);
                if (result.Item1 != null && result.Item1.Interaction != null)
                {
                    lock (resultants)
                    {
                        resultants.Add(Tuple.Create(result.Item2, result.Item3, result.Item1));
                    }
                }
            }
            
        }
    }
}
