using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.FEA
{
    /// <summary>
    /// Interaction logic for FeaOutputJson.xaml
    /// </summary>
    public partial class FEAOutputJson : UserControl
    {
        /// <summary>
        /// Creates the results panel; the table starts empty until rows are supplied elsewhere.
        /// </summary>
        public FEAOutputJson()
        {
            // Must run first so Feadatagrid exists before any code touches it.
            InitializeComponent();
        }
    }
}
