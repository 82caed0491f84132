/*
 * Declares two private enums nested in CMUWall_Layout: a three-way result for a custom base-plate
 * scaling attempt, and a set of edge identifiers.
 */
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        private enum CustomBPScaleResult
        {
            NotApplicable,
            Succeeded,
            Rejected
        }

        private enum EDGE
        {
            /// <summary>
            /// TBD is the first member, so it is the value of an unset EDGE.
            /// </summary>
            TBD,
            CXP,
            CXM,
            CYP,
            CYM
        }
    }
}
