/*
 * Bundles a starter bar calculation request: the starter bar inputs, chosen material, state, drill
 * bit, hole condition, anchor, insert material and size, result message, and summary and warning
 * lists.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using AppCore = DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRStarterBarRequest
    {
        /// <summary>
        /// A public field rather than a property; Json.NET still serializes it.
        /// </summary>
        public string Identity;
        /// <summary>
        /// Has no initializer, so it stays null until set, and JSON matching uses this property
        /// name exactly as written.
        /// </summary>
        public PIRStarterBarBusinessObject PIRStaterBusinessObject { get; set; }
        public MaterialData SelectedMaterial { get; set; }
        public StateData SelectedState { get; set; }
        public DrillBitTypeData SelectedDrillBitType { get; set; }
        public HoleConditionData SelectedHoleCondition { get; set; }
        public AnchorModelData SelectedAnchor { get; set; }
        public InsertMaterialData SelectedInsertMaterial { get; set; }
        public PIRInsertSizeData SelectedInsertSize { get; set; }
        public PIRResultMessageData PirResultMessage { get; set; }
        public ObservableCollection<CalculationSummaryData> CalculationSummary { get; set; }
        public ObservableCollection<WarningsData> ErrorsAndWarnings { get; set; }
    }
}
