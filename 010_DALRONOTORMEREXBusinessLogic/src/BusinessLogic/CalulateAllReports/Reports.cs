/*
 * Builds the rows for the tension and shear graphs of an anchor design, each row being a design
 * proof label with its demand, capacity and utilization. The rows come from either a concrete
 * (CBP) calculation result or a masonry calculation result. Each of the four public methods builds
 * a fresh list and assigns it to TensionGraphdataProperties or ShearGraphdataProperties on the
 * AnchorData passed in, so callers read the rows from that object rather than from a return value.
 * Which rows appear, and in what order, depends on the anchor group id, the seismic condition, the
 * global design preset, the fixture standoff and the grouting flag. Exceptions are caught and
 * logged through the shared logger, and the target property is then left as it was.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalulateAllReports
{
    /// <summary>
    /// Holds no state between calls apart from the logger, so each method call works independently
    /// and overwrites its target property.
    /// </summary>
    public class Reports
    {


        /// <summary>
        /// Resolved from the service locator when a Reports object is constructed, so
        /// IApplicationLogger must already be registered at that point; every catch block logs
        /// through it.
        /// </summary>
        private readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Picks rows from result.Tension by AnchorGroupId. Group 1 gets steel, breakout and
        /// pullout. Group 2 gets steel, breakout, bond and sustained bond. Group 3 gets steel,
        /// breakout and side-face blowout. Any other group id leaves the list empty. The seismic
        /// ductility row goes in right after breakout, and only when seismic conditions apply and
        /// SeismicConditionN matches the clause string.
        /// </summary>
        public void GetTensionGraphdata(Design design, BusinessObjects.CBP.Calculations.CalculationResult result, global::BusinessObjects.BusinessObjects.AnchorData additionalProperties)
        {
            try
            {
                List<GraphData> listGraphData = new List<GraphData>();


                // When design is null, no rows are built and an empty list is stored below.
                if (design != null && additionalProperties != null)
                {
                    // All seven rows are built up front even though each group adds only some of
                    // them, so result and every Tension sub-result it reads must be non-null
                    // whenever design is; otherwise control goes to the catch block.
                    var steelData = new GraphData()
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = result.Tension.Steel.Demand,
                        Capacity = result.Tension.Steel.Capacity,
                        Utilization = result.Tension.Steel.DCR
                    };

                    var breakOutData = new GraphData()
                    {
                        DesignProof = LocalizedText.ConcreteBreakoutStrength,
                        Demand = result.Tension.Breakout.Demand,
                        Capacity = result.Tension.Breakout.Capacity,
                        Utilization = result.Tension.Breakout.DCR
                    };
                    var pulloutData = new GraphData()
                    {
                        DesignProof = LocalizedText.PulloutStrength,
                        Demand = result.Tension.Pullout.Demand,
                        Capacity = result.Tension.Pullout.Capacity,
                        Utilization = result.Tension.Pullout.DCR
                    };
                    // Demand is taken from the steel result, while capacity and utilization come
                    // from the seismic result, so this row sets steel demand against the seismic
                    // capacity.
                    var ductilityData = new GraphData()
                    {
                        DesignProof = LocalizedText.SteelDuctilityRequirementReports,
                        Demand = result.Tension.Steel.Demand,
                        Capacity = result.Tension.Seismic.Capacity,
                        Utilization = result.Tension.Seismic.DCR
                    };
                    var bondData = new GraphData()
                    {
                        DesignProof = LocalizedText.BondStrength,
                        Demand = result.Tension.Bond.Demand,
                        Capacity = result.Tension.Bond.Capacity,
                        Utilization = result.Tension.Bond.DCR
                    };
                    var sustainedData = new GraphData()
                    {
                        DesignProof = LocalizedText.SustainedLoadBondStrengthReports,
                        Demand = result.Tension.BondSustained.Demand,
                        Capacity = result.Tension.BondSustained.Capacity,
                        Utilization = result.Tension.BondSustained.DCR
                    };
                    var blowoutData = new GraphData()
                    {
                        DesignProof = LocalizedText.SideFaceBlowoutReports,
                        Demand = result.Tension.Blowout.Demand,
                        Capacity = result.Tension.Blowout.Capacity,
                        Utilization = result.Tension.Blowout.DCR
                    };

                    // In every branch, steel and breakout are the first two rows, and the order of
                    // the Add calls is the order of the rows in the graph list.
                    if (additionalProperties.AnchorGroupId == 1)
                    {
                        listGraphData.Add(steelData);
                        listGraphData.Add(breakOutData);
                        listGraphData.Add(pulloutData);
                        // The clause comparison is an exact, case-sensitive string match, so a
                        // value with different spacing or letter case does not add the ductility
                        // row even when seismic conditions apply.
                        if (design.Actions.CheckSeismicConditions() && design.Actions.SeismicConditionN == "17.2.3.4.3 (a)")
                        {
                            listGraphData.Add(ductilityData);
                        }

                    }
                    else if (additionalProperties.AnchorGroupId == 2)
                    {
                        listGraphData.Add(steelData);
                        listGraphData.Add(breakOutData);
                        if (design.Actions.CheckSeismicConditions() && design.Actions.SeismicConditionN == "17.2.3.4.3 (a)")
                        {
                            listGraphData.Add(ductilityData);
                        }
                        // Bond and sustained bond follow the optional ductility row, so group 2
                        // ends up as steel, breakout, ductility if present, bond, then sustained
                        // bond.
                        listGraphData.Add(bondData);
                        listGraphData.Add(sustainedData);
                    }
                    else if (additionalProperties.AnchorGroupId == 3)
                    {
                        listGraphData.Add(steelData);
                        listGraphData.Add(breakOutData);
                        if (design.Actions.CheckSeismicConditions() && design.Actions.SeismicConditionN == "17.2.3.4.3 (a)")
                        {
                            listGraphData.Add(ductilityData);
                        }
                        // For group 3, the blowout row is always last, after the optional
                        // ductility row.
                        listGraphData.Add(blowoutData);
                    }
                }


                // Replaces any earlier list rather than appending to it, and is reached only when
                // nothing above threw, so after an error the previous rows stay in place.
                additionalProperties.TensionGraphdataProperties = listGraphData;
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller gets no exception and no return
                // value that shows the rows were not built.
                applicationLogger.ErrorAsync("Error in GetTensionGraphdata:", ex);
            }
        }

        /// <summary>
        /// Under the CBP or CBP_Modified preset, the list is breakout, pryout, an optional steel
        /// lever-arm row, then steel. Under any other preset only the steel row is stored. When
        /// design is null an empty list is stored.
        /// </summary>
        public void GetShearGraphdata(Design design, BusinessObjects.CBP.Calculations.CalculationResult result, global::BusinessObjects.BusinessObjects.AnchorData additionalProperties)
        {

            try
            {
                List<GraphData> listGraphData = new List<GraphData>();

                if (design != null)
                {
                    var steelData = new GraphData()
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = result.Shear.Steel.Demand,
                        Capacity = result.Shear.Steel.Capacity,
                        Utilization = result.Shear.Steel.DCR
                    };
                    // The preset is read from the global Globals.Default settings, not from
                    // design, so the same inputs give different rows if the selected preset
                    // changes between calls.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBP_Modified)
                    {
                        GraphData breakOutData;
                        // This tests the overall shear DCR, not the breakout DCR. When it is 0.0
                        // or below, the breakout row shows zeros; for example, an overall DCR of
                        // 0.0 gives a row of 0.0 demand, 0.0 capacity and 0.0 utilization, even if
                        // Breakout holds other values.
                        if (result.Shear.DCR > 0.0)
                        {
                            breakOutData = new GraphData()
                            {
                                DesignProof = LocalizedText.ConcreteBreakoutStrength,
                                Demand = result.Shear.Breakout.Demand,
                                Capacity = result.Shear.Breakout.Capacity,
                                Utilization = result.Shear.Breakout.DCR
                            };
                        }
                        else
                        {
                            breakOutData = new GraphData()
                            {
                                DesignProof = LocalizedText.ConcreteBreakoutStrength,
                                Demand = 0.0,
                                Capacity = 0.0,
                                Utilization = 0.0
                            };
                        }
                        var pryoutData = new GraphData()
                        {
                            DesignProof = LocalizedText.PryoutStrength,
                            Demand = result.Shear.Pryout.Demand,
                            Capacity = result.Shear.Pryout.Capacity,
                            Utilization = result.Shear.Pryout.DCR
                        };
                        var steelleverArmData = new GraphData()
                        {
                            DesignProof = LocalizedText.SteelStrengthLeverArm,
                            Demand = result.Shear.SteelLever.Demand,
                            Capacity = result.Shear.SteelLever.Capacity,
                            Utilization = result.Shear.SteelLever.DCR
                        };


                        listGraphData.Add(breakOutData);
                        listGraphData.Add(pryoutData);

                        // The exact name "None" means no standoff. Any other value, including null
                        // or an empty string, adds the lever-arm row.
                        if (design.Fixture.StandoffName != "None")
                        {
                            listGraphData.Add(steelleverArmData);
                        }
                    }
                    // Steel is the last row here, unlike the tension list, where it comes first.
                    listGraphData.Add(steelData);

                }

                additionalProperties.ShearGraphdataProperties = listGraphData;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetShearGraphdata:", ex);
            }
        }
        /// <summary>
        /// Builds masonry tension rows from the failure-mode table in result.crResult.Tension. The
        /// steel row comes first. Grouted masonry then adds breakout and bond, and ungrouted
        /// masonry adds pullout. Utilization is multiplied by 100 before rounding to three
        /// decimals.
        /// </summary>
        public void GetTensionMasonryGraphdata(global::BusinessObjects.BusinessObjects.AnchorData additionalProperties, bool IsMasonryGrouting, BusinessObjects.Masonry.Calculations.CalculationResult result)
        {
            try
            {
                List<GraphData> listGraphData = new List<GraphData>();

                // If result, crResult, Tension or the failure-mode table is missing, the method
                // ends early and stores an empty list.
                if (result?.crResult?.Tension?.Failuremodes == null || additionalProperties == null)
                {
                    additionalProperties.TensionGraphdataProperties = listGraphData;
                    return;
                }


                if (result != null && result.crResult != null && additionalProperties != null)
                {
                    var failuremodesData = result.crResult.Tension.Failuremodes;

                    var steelCapacity = failuremodesData[FailureModeType.N_Steel].UtilizationData.Capacity.Value.Value;
                    var steelDemand = failuremodesData[FailureModeType.N_Steel].UtilizationData.Demand.Value.Value;
                    // Scaling by 100 comes before rounding: a utilization of 0.456789 becomes
                    // 45.6789 and rounds to 45.679.
                    var steelUtilization = Math.Round(failuremodesData[FailureModeType.N_Steel].UtilizationData.Utilization * 100, 3);



                    var steelGraphData = new GraphData()
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = steelDemand,
                        Capacity = steelCapacity,
                        Utilization = steelUtilization
                    };
                    listGraphData.Add(steelGraphData);


                    if (IsMasonryGrouting)
                    {
                        var breakOutCapacity = failuremodesData[FailureModeType.N_Breakout].UtilizationData.Capacity.Value.Value;
                        var breakOutDemand = failuremodesData[FailureModeType.N_Breakout].UtilizationData.Demand.Value.Value;
                        var breakOutUtilization = Math.Round(failuremodesData[FailureModeType.N_Breakout].UtilizationData.Utilization * 100, 3);

                        // Only the bond entry is null-checked. If the table yields null for
                        // N_Bond, the bond row gets 0 for demand, capacity and utilization instead
                        // of throwing.
                        var pulloutModel = failuremodesData[FailureModeType.N_Bond];
                        var pulloutCapacity = pulloutModel?.UtilizationData.Capacity.Value.Value ?? 0;
                        var pulloutDemand = pulloutModel?.UtilizationData.Demand.Value.Value ?? 0;
                        // The null-coalescing covers the whole product, so a null model gives 0,
                        // and Math.Round(0, 3) stays 0.
                        var pulloutUtilization = Math.Round(pulloutModel?.UtilizationData.Utilization * 100 ?? 0, 3);

                        var breakoutData = new GraphData()
                        {
                            DesignProof = LocalizedText.ConcreteBreakoutStrength,
                            Demand = breakOutDemand,
                            Capacity = breakOutCapacity,
                            Utilization = breakOutUtilization
                        };

                        // The grouted branch labels the N_Bond values as bond strength, while the
                        // ungrouted branch reads N_Pullout and labels it as pullout strength.
                        var bondData = new GraphData()
                        {
                            DesignProof = LocalizedText.BondStrength,
                            Demand = pulloutDemand,
                            Capacity = pulloutCapacity,
                            Utilization = pulloutUtilization
                        };
                        listGraphData.Add(breakoutData);
                        listGraphData.Add(bondData);
                    }
                    else
                    {
                        var pulloutModel = failuremodesData[FailureModeType.N_Pullout];
                        var pulloutCapacity = pulloutModel.UtilizationData.Capacity.Value.Value;
                        var pulloutDemand = pulloutModel.UtilizationData.Demand.Value.Value;
                        var pulloutUtilization = Math.Round(pulloutModel.UtilizationData.Utilization * 100, 3);

                        var pulloutData = new GraphData()
                        {
                            DesignProof = LocalizedText.PulloutStrength,
                            Demand = pulloutDemand,
                            Capacity = pulloutCapacity,
                            Utilization = pulloutUtilization
                        };
                        listGraphData.Add(pulloutData);
                    }
                }
                // Reached only when no lookup threw; any failure above leaves the previous
                // TensionGraphdataProperties in place.
                additionalProperties.TensionGraphdataProperties = listGraphData;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetTensionGraphdata:", ex);
            }
        }
        /// <summary>
        /// Builds masonry shear rows from the failure-mode table in result.crResult.Shear. Steel
        /// and crushing always come first. Grouted masonry adds breakout and pryout, and ungrouted
        /// masonry adds anchorage. Utilization is rounded to three decimals without the factor of
        /// 100 used for masonry tension, so 0.456789 becomes 0.457.
        /// </summary>
        public void GetShearMasonryGraphdata(global::BusinessObjects.BusinessObjects.AnchorData additionalProperties, bool IsMasonryGrouting, BusinessObjects.Masonry.Calculations.CalculationResult result)
        {

            try
            {
                List<GraphData> listGraphData = new List<GraphData>();

                // If result, crResult, Shear or the failure-mode table is missing, the method ends
                // early and stores an empty list.
                if (result?.crResult?.Shear?.Failuremodes == null || additionalProperties == null)
                {
                    additionalProperties.ShearGraphdataProperties = listGraphData;
                    return;
                }


                if (result != null && result.crResult != null && additionalProperties != null)
                {
                    var failuremodesData = result.crResult.Shear.Failuremodes;

                    var steelCapacity = failuremodesData[FailureModeType.V_Steel].UtilizationData.Capacity.Value.Value;
                    var steelDemand = failuremodesData[FailureModeType.V_Steel].UtilizationData.Demand.Value.Value;
                    // No conversion to percent happens here; the value keeps the scale the
                    // calculation returns and is only rounded.
                    var steelUtilization = Math.Round(failuremodesData[FailureModeType.V_Steel].UtilizationData.Utilization, 3);


                    var crushingCapacity = failuremodesData[FailureModeType.V_Crushing].UtilizationData.Capacity.Value.Value;
                    var crushingDemand = failuremodesData[FailureModeType.V_Crushing].UtilizationData.Demand.Value.Value;
                    var crushingUtilization = Math.Round(failuremodesData[FailureModeType.V_Crushing].UtilizationData.Utilization, 3);


                    var steelGraphData = new GraphData()
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = steelDemand,
                        Capacity = steelCapacity,
                        Utilization = steelUtilization
                    };
                    var crushingData = new GraphData()
                    {
                        DesignProof = LocalizedText.Crushing,
                        Demand = crushingDemand,
                        Capacity = crushingCapacity,
                        Utilization = crushingUtilization
                    };
                    listGraphData.Add(steelGraphData);
                    listGraphData.Add(crushingData);
                    // The grouting flag decides the extra rows: true gives breakout then pryout,
                    // four rows in all; false gives anchorage, three rows in all.
                    if (IsMasonryGrouting)
                    {
                        var breakOutCapacity = failuremodesData[FailureModeType.V_Breakout].UtilizationData.Capacity.Value.Value;
                        var breakOutDemand = failuremodesData[FailureModeType.V_Breakout].UtilizationData.Demand.Value.Value;
                        var breakOutUtilization = Math.Round(failuremodesData[FailureModeType.V_Breakout].UtilizationData.Utilization, 3);

                        var pryoutCapacity = failuremodesData[FailureModeType.V_Pryout].UtilizationData.Capacity.Value.Value;
                        var pryoutDemand = failuremodesData[FailureModeType.V_Pryout].UtilizationData.Demand.Value.Value;
                        var pryoutUtilization = Math.Round(failuremodesData[FailureModeType.V_Pryout].UtilizationData.Utilization, 3);

                        var breakoutData = new GraphData()
                        {
                            DesignProof = "Concrete Breakout Strength",
                            Demand = breakOutDemand,
                            Capacity = breakOutCapacity,
                            Utilization = breakOutUtilization
                        };



                        var pryoutData = new GraphData()
                        {
                            DesignProof = LocalizedText.PryoutStrength,
                            Demand = pryoutDemand,
                            Capacity = pryoutCapacity,
                            Utilization = pryoutUtilization
                        };
                        listGraphData.Add(breakoutData);
                        listGraphData.Add(pryoutData);
                    }
                    else
                    {
                        var anchorageCapacity = failuremodesData[FailureModeType.V_Anchorage].UtilizationData.Capacity.Value.Value;
                        var anchorageDemand = failuremodesData[FailureModeType.V_Anchorage].UtilizationData.Demand.Value.Value;
                        var anchorageUtilization = Math.Round(failuremodesData[FailureModeType.V_Anchorage].UtilizationData.Utilization, 3);
                        var anchorageData = new GraphData()
                        {
                            DesignProof = LocalizedText.Anchorage,
                            Demand = anchorageDemand,
                            Capacity = anchorageCapacity,
                            Utilization = anchorageUtilization
                        };
                        listGraphData.Add(anchorageData);
                    }
                }
                // As in the other methods, the list is replaced only when every lookup above
                // succeeded.
                additionalProperties.ShearGraphdataProperties = listGraphData;
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so ShearGraphdataProperties keeps whatever it
                // held before the call.
                applicationLogger.ErrorAsync("Error in GetShearGraphdata:", ex);
            }
        }
    }
}
