using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.ResultSection.ViewModel;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry;
/// <summary>
/// Interaction logic for Masonry_ResultContainer.xaml
/// </summary>
public partial class Masonry_ResultContainer : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Masonry_ResultContainer"/> class.
    /// </summary>
    public Masonry_ResultContainer()
    {
        InitializeComponent();
        Masonry_ResultContainerViewModel vm = ServiceLocator.GetRequiredService<Masonry_ResultContainerViewModel>();
        
        // Set after InitializeComponent so markup bindings resolve against the located view model;
        // that view model must be registered before this control is created.
        DataContext = vm;
    }
}
