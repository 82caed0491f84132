using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.CalculationSummary.CMUWall.ViewModel
{
    /// <summary>
    /// One section (tension, shear or interaction) of the CMU wall calculation summary: its
    /// controlling utilisation and one evaluation row per failure mode.
    /// </summary>
    public class MasonryDesignSummary
    {
        public string SectionName { get; set; }
        public string SectionPercentage { get; set; }
        public ObservableCollection<Evaluation> Evaluations { get; set; } = new ObservableCollection<Evaluation>();
    }

    /// <summary>
    /// One failure mode row of a summary section: capacity and demand with their notations.
    /// </summary>
    public class Evaluation
    {
        public string Title { get; set; }
        public string Percentage { get; set; }
        public string CapacityNotation { get; set; }
        public string CapacityValue { get; set; }
        public string DemandNotation { get; set; }
        public string DemandValue { get; set; }
    }
}
