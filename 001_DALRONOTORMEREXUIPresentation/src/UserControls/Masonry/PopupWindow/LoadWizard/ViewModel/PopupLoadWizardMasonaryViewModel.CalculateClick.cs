/*
 * Runs the load wizard's Calculate command for one named group of load combinations. Each
 * combination's six force and moment values are copied onto the wall business object shared
 * through MasonryCMUWall.Instance, and the wall calculation runs on a worker thread. The tension,
 * shear and interaction utilizations from that calculation are then stored back on the combination
 * as percentages. Because every combination writes into the same wall object, they are processed
 * strictly one after another, each awaited before the next one's loads are written. Status text
 * and the Calculate and Apply button flags are set at the start and again at the end of the run.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.UIPresentation.Base;
using Masonry.AC58;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    public partial class PopupLoadWizardMasonaryViewModel : LoggingViewModelBase, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyDataErrorInfo
    {
        /// <summary>
        /// obj is the command parameter naming which collection to calculate. As an async void
        /// handler, exceptions raised after an await surface only through the catch block below.
        /// </summary>
        protected async void OnCalculateClick(object obj)
        {
            Logger.LogEvent("Load wizard calculate button clicked");
            StatusMessage = "Calculating… please wait";
            // Disabling the button before the first await keeps a second click from starting a run
            // that would write other loads into the same wall object mid-calculation.
            IsCalculateButtonEnable = false; 
            IsApplyButtonEnable = false;

            try
            {
                // A parameter that is not a string ends the method here and calculates no
                // combination.
                if (!(obj is string definitionName))
                    return;
                // Each combination's loads are written into the wall for its check; the wall's own
                // loads, which the actions panel shows, are kept to be put back afterwards.
                var wall = MasonryCMUWall.Instance._CMUWallBusinessObject;
                // Value-tuple snapshot of the six wall loads, put back in one deconstructing
                // assignment after the switch.
                var wallLoads = (wall.LoadFx, wall.LoadFz, wall.LoadFy, wall.LoadMx, wall.LoadMy, wall.LoadMz);

                // A name matching no case skips every loop and goes straight to the restore and
                // the success message.
                switch (definitionName)
                {
                    case "LoadCombination":
                        foreach (var lc in LoadWizardLoadCombinations)
                        {
                            // The wizard flag is set again on each pass and is cleared only once
                            // the whole collection is done.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.isLoadWizard = true;
                            // Mapping onto the wall: Vux goes to LoadFx, Nuz to LoadFz and Vuy to
                            // LoadFy, and each moment goes to its matching LoadM component.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFx = lc.Vux;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFz = lc.Nuz;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFy = lc.Vuy;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMx = lc.Mux;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMy = lc.Muy;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMz = lc.Muz;


                            if (lc.Vux != 0 || lc.Nuz != 0 || lc.Vuy != 0 || lc.Mux != 0 || lc.Muy != 0 || lc.Muz != 0)
                            {
                                // doCalculations reads the loads just written to the shared wall
                                // object. The continuation after the await sets the lc properties
                                // back on the calling context.
                                var result = await System.Threading.Tasks.Task.Run(
                                     () => MasonryCMUWall.Instance.doCalculations());

                                // Any null link in the result chain gives a ratio of 0, so a
                                // missing part of the result shows 0% instead of throwing.
                                var nRatio = result.crResult?.Tension?.ControllingUtilizationData?.Utilization ?? 0;
                                var vRatio = result.crResult?.Shear?.ControllingUtilizationData?.Utilization ?? 0;
                                // The interaction ratio becomes 0 when it is NaN or positive
                                // infinity, and any other value passes through unchanged. For
                                // example, NaN gives 0 and 0.734 stays 0.734.
                                var iRatio = double.IsNaN(result.crResult?.Interaction?.UtilizationData?.Utilization ?? 0) ? 0 : (result.crResult?.Interaction?.UtilizationData?.Utilization == Double.PositiveInfinity) ? 0 : result.crResult?.Interaction?.UtilizationData?.Utilization ?? 0;

                                // Each ratio is shown as a percentage rounded to two decimals. For
                                // example, 0.87654 becomes 87.654 and then 87.65, and exact ties
                                // round to the even digit.
                                lc.N = Math.Round((nRatio * 100), 2);
                                lc.V = Math.Round((vRatio * 100), 2);
                                lc.I = Math.Round((iRatio * 100), 2);

                            }
                        }
                        break;

                    // Same per-combination steps as above, applied to the user-defined collection.
                    case "UDLoadCombination":
                        foreach (var lc in UserLoadWizardLoadCombinations)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.isLoadWizard = true;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFx = lc.Vux;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFz = lc.Nuz;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFy = lc.Vuy;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMx = lc.Mux;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMy = lc.Muy;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMz = lc.Muz;


                            if (lc.Vux != 0 || lc.Nuz != 0 || lc.Vuy != 0 || lc.Mux != 0 || lc.Muy != 0 || lc.Muz != 0)
                            {
                                var result = await System.Threading.Tasks.Task.Run(
                                    () => MasonryCMUWall.Instance.doCalculations());

                                var nRatio = result.crResult?.Tension?.ControllingUtilizationData?.Utilization ?? 0;
                                var vRatio = result.crResult?.Shear?.ControllingUtilizationData?.Utilization ?? 0;
                                var iRatio = double.IsNaN(result.crResult?.Interaction?.UtilizationData?.Utilization ?? 0) ? 0 : (result.crResult?.Interaction?.UtilizationData?.Utilization == Double.PositiveInfinity) ? 0 : result.crResult?.Interaction?.UtilizationData?.Utilization ?? 0;

                                lc.N = Math.Round((nRatio * 100), 2);
                                lc.V = Math.Round((vRatio * 100), 2);
                                lc.I = Math.Round((iRatio * 100), 2);
                            }
                        }
                        break;
                    // Same per-combination steps again, applied to the custom collection.
                    case "CustomLoadCombination":
                        foreach (var lc in CustomLoadWizardLoadCombinations)
                        {
                            
                            MasonryCMUWall.Instance._CMUWallBusinessObject.isLoadWizard = true;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFx = lc.Vux;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFz = lc.Nuz;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFy = lc.Vuy;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMx = lc.Mux;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMy = lc.Muy;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMz = lc.Muz;

                            if (lc.Vux != 0 || lc.Nuz != 0 || lc.Vuy != 0 || lc.Mux != 0 || lc.Muy != 0 || lc.Muz != 0)
                            {
                                var result = await System.Threading.Tasks.Task.Run(
                                     () => MasonryCMUWall.Instance.doCalculations());

                                var nRatio = result.crResult?.Tension?.ControllingUtilizationData?.Utilization ?? 0;
                                var vRatio = result.crResult?.Shear?.ControllingUtilizationData?.Utilization ?? 0;
                                var iRatio = double.IsNaN(result.crResult?.Interaction?.UtilizationData?.Utilization ?? 0) ? 0 : (result.crResult?.Interaction?.UtilizationData?.Utilization == Double.PositiveInfinity) ? 0 : result.crResult?.Interaction?.UtilizationData?.Utilization ?? 0;

                                lc.N = Math.Round((nRatio * 100), 2);
                                lc.V = Math.Round((vRatio * 100), 2);
                                lc.I = Math.Round((iRatio * 100), 2);
                            }
                        }
                        break;
                }

                (wall.LoadFx, wall.LoadFz, wall.LoadFy, wall.LoadMx, wall.LoadMy, wall.LoadMz) = wallLoads;
                // The wall's own loads have just been restored from the snapshot, and clearing the
                // flag afterwards ends wizard mode on the wall object.
                MasonryCMUWall.Instance._CMUWallBusinessObject.isLoadWizard = false;

                StatusMessage = "Calculations completed successfully";
                // Both buttons come back only after every combination in the group has been
                // calculated.
                IsCalculateButtonEnable = true;
                IsApplyButtonEnable = true; 
            }
            catch (Exception ex)
            {
                // Only Calculate is re-enabled on failure, so Apply keeps the disabled state set
                // at the start.
                StatusMessage = "Calculations failed. Please try again.";
                IsCalculateButtonEnable = true;
                Logger.ErrorAsync("Error in OnCalculateClick() method from LoadWizard", ex);
            }
        }

    }
}
