/*
 * When the control has loaded, chooses which H_nom entry the view model shows by matching it
 * against the selection stored on the wall business object's copy. The constructor takes the view
 * model and the logger from the service locator. The Loaded handler queues the matching on the
 * dispatcher, and the Unloaded handler sets a flag that the queued work checks. Any exception in
 * the queued work is logged, not rethrown.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor.Hnom.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DevExpress.Mvvm.Native;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Hnom
{
    /// <summary>
    /// Interaction logic for userControlHnom.xaml
    /// </summary>
    public partial class userControlHnom : UserControl
    {
        /// <summary>
        /// Set true by UserControl_Unloaded and never reset here, so a control that is loaded again
        /// after unloading skips the selection step.
        /// </summary>
        public bool _isunloaded = false;
        private IApplicationLogger applicationLogger;
        private Shared.Utility.DynamicUnitsConversions uc = new Shared.Utility.DynamicUnitsConversions();

        public userControlHnom()
        {
            InitializeComponent();
            // UserControl_Loaded casts DataContext back to userControlHnomViewModel, so it must
            // stay that type; any other type makes the cast throw, which is caught and logged.
            this.DataContext = ServiceLocator.GetRequiredService<userControlHnomViewModel>();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued at Loaded priority rather than run inline, so the work runs on a later
            // dispatcher pass; the control can be unloaded in between, which is why the flag is
            // checked below.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
            { 
                try
                { 
                    MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true; 


                    userControlHnomViewModel viewModel = (userControlHnomViewModel)this.DataContext;
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom != null && !_isunloaded && viewModel.Hnoms != null)
                    {
                        // With design unit 2 and no main unit switch, a name equal to the
                        // stored name is also accepted. A converted value may not equal the stored
                        // one exactly.
                        if (Globals.Default.ToCurrentDesignUnit == 2 && !Globals.Default.MainUnitSwitched)
                        {
                            viewModel.SelectedHnom = viewModel.Hnoms.FirstOrDefault(t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedHnom.Value || t.Name == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedHnom.Name);
                        }
                        else
                        {
                            // Only an exact Value match counts here; no match leaves SelectedHnom
                            // null, and the fallback below then applies.
                            viewModel.SelectedHnom = viewModel.Hnoms.FirstOrDefault(t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedHnom.Value);
                        }

                        if (viewModel.SelectedHnom == null)
                        {
                            // Falls back to the first entry; if Hnoms is empty, this is still
                            // null.
                            viewModel.SelectedHnom = viewModel.Hnoms.FirstOrDefault();
                        }
                    }
                }
				catch (Exception ex)
				{
					applicationLogger.ErrorAsync("userControlHnom UserControl_Loaded() ", ex, null);
				}
			}));
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _isunloaded = true;
        }
    }
}
