/*
 * Bundles a shear dowel calculation request: chosen material, state, drill bit, hole condition,
 * location factor, anchor, insert material and size, result message, design method, the shear
 * dowel inputs, and summary and warning lists.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRShearDowelsRequest
    {
        /// <summary>
        /// A public field rather than a property, still serialized by Json.NET.
        /// </summary>
        public string Identity;
        public MaterialData SelectedMaterial { get; set; }
        public StateData SelectedState { get; set; }
        public DrillBitTypeData SelectedDrillBitType { get; set; }
        public HoleConditionData SelectedHoleCondition { get; set; }
        public LocationFactorData LocationFactor { get; set; }
        public AnchorModelData SelectedAnchor { get; set; }
        public InsertMaterialData SelectedInsertMaterial { get; set; }
        public PIRInsertSizeData SelectedInsertSize { get; set; }
        public PIRResultMessageData PirResultMessage { get; set; }
        public DesignMethodData SelectedDesignMethod { get; set; }
        /// <summary>
        /// Declared without an initializer, so a new request holds null here until the shear dowel
        /// inputs are assigned.
        /// </summary>
        public PIRShearDowelsBusinessObjectData ShearDowels { get; set; }
        public ObservableCollection<CalculationSummaryData> CalculationSummary { get; set; }
        public ObservableCollection<WarningsData> ErrorsAndWarnings { get; set; }
     }
}
