/*
 * Shows a loading indicator whose caption is chosen from a fixed set of message keys and set to
 * the matching localized text when the control is constructed.
 */
using System.Windows.Controls;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.LoadingProgressBar
{
    public partial class LoadingProgressBar : UserControl
    {
        public LoadingProgressBar(string Message)
        {
            // InitializeComponent has to run first, because it creates the LoadingBarText element
            // that the switch below writes to.
            InitializeComponent();
            // Keys are matched exactly and case-sensitively. An unlisted key, including null,
            // leaves LoadingBarText.Text as InitializeComponent left it.
            switch (Message)
            {
                case "NavigatingToDisclaimer":
                    this.LoadingBarText.Text = LocalizedText.NavigatingToDisclaimer;
                    break;
                case "HeatMapLoad":
                    this.LoadingBarText.Text = LocalizedText.LoadingHeatmap;
                    break;
                case "OptimizedThickness":
                    this.LoadingBarText.Text = LocalizedText.OptimizedThicknessLoading;
                    break;
                case "UnitSwitchProcessing":
                    this.LoadingBarText.Text = LocalizedText.UnitSwitchingProcessing;
                    break;
                case "FileSaving":
                    this.LoadingBarText.Text = LocalizedText.FileSavingInProgress;
                    break;
            }
        }
    }
}
