/*
 * Hosts the Hnom picker for the soffit-of-deck-member anchor and keeps it in step with shared
 * state. On load it queues work that turns on calculation in the shared business object and
 * restores the view model's selection from the Hnom stored in the business object copy. Picking an
 * item converts its value as a length and writes it to a global setting. An unload flag stops a
 * queued restore that runs after the control has left.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static BusinessObjects.QuantityAttribute;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.Hnom.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.Hnom.View
{
    /// <summary>
    /// Interaction logic for userControlHnomSODM.xaml
    /// </summary>
    public partial class userControlHnomSODM : UserControl
    {
        /// <summary>
        /// Set by Unloaded and read by the deferred Loaded action, so a restore that runs after
        /// unloading does nothing.
        /// </summary>
        public bool _isunloaded;
        DynamicUnitsConversions uc = new DynamicUnitsConversions();

        public userControlHnomSODM()
        {
            InitializeComponent();
            // The Loaded handler casts DataContext back to this view model type, so setting a
            // different DataContext makes that cast throw into the catch.
            userControlHnomSODMViewModel vm = ServiceLocator.GetRequiredService<userControlHnomSODMViewModel>();
            this.DataContext = vm;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued at Loaded priority, so the restore runs after the control's pending layout
            // work.
            _ = Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                try
                {
                    BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CanCalculate = true;
                    userControlHnomSODMViewModel vm = (userControlHnomSODMViewModel)DataContext;
                    if (BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedHnom != null && !_isunloaded)
                    {
                        {
                            // Exact match on Value first, e.g. a stored Hnom with Value 50 selects
                            // the list item whose Value is 50.
                            vm.SelectedHnom = vm.Hnoms.FirstOrDefault(t => t.Value == BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedHnom.Value);
                        }
                        if (vm.SelectedHnom == null)
                        {
                            // The looser match, on Value or Name, is tried only in metric units
                            // without a main-unit switch; if it also fails, the selection stays
                            // null.
                            if (Globals.Default.ToCurrentDesignUnit == (int)DALRONO.TORMEREX.BusinessLogic.DesignUnitsEnum.Metric && !Globals.Default.MainUnitSwitched)
                            {
                                vm.SelectedHnom = vm.Hnoms.FirstOrDefault(t => t.Value == BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedHnom.Value || t.Name == BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedHnom.Name);
                            }
                            else if (vm.SelectedHnom == null)
                            {
                                // Otherwise fall back to the first Hnom; an empty list throws here
                                // and the catch logs it.
                                vm.SelectedHnom = vm.Hnoms[0];
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("userControlHnomSODM UserControl_Loaded() " + ex.Message, LogType.ERROR);
                }
            }));
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _isunloaded = true;
        }

        private void cmbSelHonms_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbSelHonms.SelectedItem != null)
            {
                var text = cmbSelHonms.SelectedValue.ToString();
                Globals.Default.SODM_Hnom_Hnom = uc.Conversion3D(text, QuantityType.Length);
            }
        }
    }
}
