/*
 * Shows the insert selector and binds it to a view model resolved through ServiceLocator.
 */
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using System.Windows.Markup;
using DevExpress.Xpf.Core.Native;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted
{
    /// <summary>
    /// Interaction logic for UserControlInsertSelectorBME.xaml
    /// </summary>
    public partial class userControlInsertSelectorBME : UserControl
    {
        public userControlInsertSelectorBME()
        {
            InitializeComponent();
            // The view model is assigned after InitializeComponent; the selected-anchor view later
            // casts a child control's DataContext to this view model type.
            DataContext = ServiceLocator.GetRequiredService<userControlInsertSelectorBMEViewModel>();
        }

    }
}
