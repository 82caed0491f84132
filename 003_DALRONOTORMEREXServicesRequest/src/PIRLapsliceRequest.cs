/*
 * Bundles what a lap splice calculation request carries: chosen material, state, drill bit, hole
 * condition, two location factors, anchor, two insert material and size pairs, design method,
 * result message, summary and warning lists, and the lap splice inputs.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRLapsliceRequest
    {
        /// <summary>
        /// A public field rather than a property, which Json.NET still serializes.
        /// </summary>
        public string Identity;
        public MaterialData SelectedMaterial { get; set; }
        public StateData SelectedState { get; set; }
        public DrillBitTypeData SelectedDrillBitType { get; set; }
        public HoleConditionData SelectedHoleCondition { get; set; }
        public LocationFactorData SelectedRPILocationFactor { get; set; }
        public LocationFactorData SelectedRCILocationFactor { get; set; }
        public AnchorModelData SelectedAnchor { get; set; }
        public InsertMaterialData SelectedPIRInsertMaterial { get; set; }
        public PIRInsertSizeData SelectedPIRInsertSize { get; set; }
        public InsertMaterialData SelectedCIPInsertMaterial { get; set; }
        public PIRInsertSizeData SelectedCIPInsertSize { get; set; }
        public PIRResultMessageData PirResultMessage { get; set; }
        public DesignMethodData SelectedDesignMethod { get; set; }
        public ObservableCollection<CalculationSummaryData> CalculationSummary { get; set; }
        public ObservableCollection<WarningsData> ErrorsAndWarnings { get; set; }
        /// <summary>
        /// Created inline, so a fresh request is non-null here, though a JSON null in a payload
        /// still overwrites it.
        /// </summary>
        public PIRLapsliceBusinessObjectData Lapslice = new PIRLapsliceBusinessObjectData();
    }
}
