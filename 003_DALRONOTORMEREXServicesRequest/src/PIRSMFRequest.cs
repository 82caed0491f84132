/*
 * Bundles a special moment frame calculation request: chosen material, state, drill bit, hole
 * condition, location factor, anchor, insert material and size, design method, result message,
 * summary and warning lists, and the frame inputs.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using AppCore = DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRSMFRequest
    {
        /// <summary>
        /// A public field rather than a property; Json.NET includes it in serialization.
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
        /// <summary>
        /// Created inline, so a new request starts with an empty inputs object instead of null.
        /// </summary>
        public PIRSMFBusinessObject PIRSMFBusinessObject = new PIRSMFBusinessObject();
        public DesignMethodData SelectedDesignMethod { get; set; }

        public ObservableCollection<CalculationSummaryData> CalculationSummary { get; set; }
        public ObservableCollection<WarningsData> ErrorsAndWarnings { get; set; }
     }
}
