/*
 * Builds the insert selector control's XAML elements and binds them to a
 * userControlInsertSelectorSODMViewModel taken from the ServiceLocator. The combo-box selection
 * handlers have empty bodies.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.InsertSelector.ViewModel;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.InsertSelector.View
{
    /// <summary>
    /// Interaction logic for userControlInsertSelectorSODM.xaml
    /// </summary>
    public partial class userControlInsertSelectorSODM : UserControl
    {
        #region --CONSTRUCTOR--
        /// <summary>
        /// Constructor For class userControlInsertSelectorSODM
        /// </summary>
        public userControlInsertSelectorSODM()
        {
            // InitializeComponent creates the XAML-declared elements first, so the view model
            // assigned below becomes the DataContext that their bindings resolve against.
            InitializeComponent();
            //Prepare DataContext
            userControlInsertSelectorSODMViewModel userControlInsertSelectorSODMViewModel = ServiceLocator.GetRequiredService<userControlInsertSelectorSODMViewModel>();
            this.DataContext = userControlInsertSelectorSODMViewModel;
        }


        #endregion
        private void comboBoxInsertSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void comboBoxInsertMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void comboBoxInsertFamilyType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
