using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// Progress overlay of the compare-anchors report: a message over a panel shown while the
    /// report is built.
    /// </summary>
    public partial class ProgressControl : UserControl
    {
        public ProgressControl()
        {
            InitializeComponent();
        }
    }
}
