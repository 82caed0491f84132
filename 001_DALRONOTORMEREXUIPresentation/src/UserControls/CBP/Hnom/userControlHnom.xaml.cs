/*
 * Restores the saved Hnom selection into this control's view model after the control loads. The
 * view model comes from the service locator when the control is built. On load, queued dispatcher
 * work marks the rectangular slab business object as able to calculate and then selects the option
 * matching the saved copy's Hnom. Unload sets a flag that skips that restore.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Shared.Utility;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Hnom
{
    /// <summary>
    /// Interaction logic for userControlHnom.xaml
    /// </summary>
    public partial class userControlHnom : UserControl
    {
        private DynamicUnitsConversions uc = new DynamicUnitsConversions();
        /// <summary>
        /// Set by the unload handler and never reset in this class, so once this instance unloads,
        /// later loads skip the selection restore.
        /// </summary>
        public bool _isunloaded = false;
        IApplicationLogger applicationLogger;
        public userControlHnom()
        {
            InitializeComponent();

            DataContext = ServiceLocator.GetRequiredService<UserControls.CBP.SelectedAnchor.Hnom.ViewModel.userControlHnomViewModel>();

            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued at Loaded priority rather than run inline, so the control may already have
            // unloaded when it runs; the flag check below covers that.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                try
                {
                    // Set on every load, before and regardless of whether a selection is restored.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;

                    var dataContext = (SelectedAnchor.Hnom.ViewModel.userControlHnomViewModel)this.DataContext;

                    // The guard reads the main business object's selection, while the matching
                    // below reads the copy's.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom != null && _isunloaded == false && dataContext.Hnoms != null)
                    {                        
                        // In US units, unless the main unit was switched, a converted value may
                        // not match exactly, so the match also accepts an option whose name
                        // equals the saved name.
                        if (Shared.Globals.Default.ToCurrentDesignUnit == (int)DALRONO.TORMEREX.BusinessLogic.DesignUnitsEnum.US && Shared.Globals.Default.MainUnitSwitched == false)
                        {
                            dataContext.SelectedHnom = dataContext.Hnoms.FirstOrDefault(t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedHnom.Value || t.Name == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedHnom.Name);
                        }
                        else
                        {
                            // Matches on Value alone, so a saved value with no equal option gives
                            // null and falls to the first option below.
                            dataContext.SelectedHnom = dataContext!.Hnoms!.FirstOrDefault(t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedHnom.Value);
                        }

                        if (dataContext.SelectedHnom == null)
                        {
                            // Null when Hnoms is empty.
                            dataContext.SelectedHnom = dataContext!.Hnoms!.FirstOrDefault();
                        }
                    }
                }
                catch (Exception ex)
                {

                    // Not awaited; the exception is logged and swallowed so the load goes on.
                    this.applicationLogger.ErrorAsync("userControlHnom UserControl_Loaded() ", ex);

                }
            }));
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _isunloaded = true;
        }
    }
}
