/*
 * Syncs this WPF control's selected Hnom with the one held by the shared BaseMounted business
 * logic each time the control loads. The source is the live business object under the new design
 * and its copy otherwise, with the first list item as a fallback. After the first Unloaded event,
 * later loads skip the sync.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted
{
    using BaseMountedLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    /// <summary>
    /// Interaction logic for userControlHnom.xaml
    /// </summary>
    public partial class userControlHnom : UserControl
    {
        private IApplicationLogger applicationLogger;

        /// <summary>
        /// Never reset here, so once set, every later Loaded skips the selection sync.
        /// </summary>
        public bool _isunloaded = false;

        public userControlHnom()
        {
            InitializeComponent();
            DataContext = ServiceLocator.GetRequiredService<userControlHnomViewModel>();

            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs before the guard, so calculation is re-enabled on every load, even when the
                // sync is skipped.
                BaseMountedLogic.Instance._baseMountedBusinessObject.CanCalculate = true;
                var viewModel = (userControlHnomViewModel)DataContext;
                if (BaseMountedLogic.Instance._baseMountedBusinessObject.SelectedHnom != null && _isunloaded == false)
                {

                    if (Globals.Default.IsNewDesign)
                    {
                        // Matches by Value, not by reference.
                        viewModel.SelectedHnom = viewModel.Hnoms.FirstOrDefault(t => t.Value == BaseMountedLogic.Instance._baseMountedBusinessObject.SelectedHnom.Value);
                    }
                    else
                    {
                        viewModel.SelectedHnom = viewModel.Hnoms.FirstOrDefault(t => t.Value == BaseMountedLogic.Instance._baseMountedBusinessObjectCopy.SelectedHnom.Value);
                    }
                    // Fallback when no Value matches; stays null if Hnoms is empty.
                    if (viewModel.SelectedHnom == null)
                    {
                        viewModel.SelectedHnom = viewModel.Hnoms.FirstOrDefault();
                    }
                }
            }
            catch (Exception exception)
            {
                // Load errors are logged and swallowed, so loading continues.
                applicationLogger.ErrorAsync("userControlHnom UserControl_Loaded() ", exception);
            }

        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _isunloaded = true;
        }
    }
}
