/*
 * Bundles a special structural wall calculation request: the wall inputs, chosen material, state,
 * drill bit, hole condition, design method, location factor, anchor, insert material and size,
 * result message, and summary and warning lists.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using AppCore = DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRSSWRequest
    {
        /// <summary>
        /// A public field; Json.NET serializes it along with the properties.
        /// </summary>
        public string Identity;
        /// <summary>
        /// Unlike the moment frame request, this inputs object has no initializer, so it is null
        /// until assigned.
        /// </summary>
        public PIRSSWBusinessObject PIRSSWBusinessObject { get; set; }
        public MaterialData SelectedMaterial { get; set; }
        public StateData SelectedState { get; set; }
        public DrillBitTypeData SelectedDrillBitType { get; set; }
        public HoleConditionData SelectedHoleCondition { get; set; }
        public DesignMethodData SelectedDesignMethod { get; set; }
        public LocationFactorData LocationFactorYE { get; set; }
        public AnchorModelData SelectedAnchor { get; set; }
        public InsertMaterialData SelectedInsertMaterial { get; set; }
        public PIRInsertSizeData SelectedInsertSize { get; set; }
        public PIRResultMessageData PirResultMessage { get; set; }
        public ObservableCollection<CalculationSummaryData> CalculationSummary { get; set; }
        public ObservableCollection<WarningsData> ErrorsAndWarnings { get; set; }
    }
}
