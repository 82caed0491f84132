/*
 * Sets up a WPF control for editing a custom anchor, entered either manually from anchor selection
 * or from a saved slab file. Each constructor resolves the view model from the service locator and
 * makes it the DataContext. It then sets the view model's mode flags and sends messages: one with
 * false under "SetEnableSelectedAnchor", then the input data under a token specific to that entry
 * path.
 */
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.CustomAnchor.ViewModel;
using System.Windows.Controls;
using System.Windows;
using DALRONO.TORMEREX.Shared.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CustomAnchor.View
{
    /// <summary>
    /// Interaction logic for CustomAnchor.xaml
    /// </summary>
    public partial class CustomAnchor : UserControl
    {
        #region Constructor
        /// <summary>
        /// Constructor for manual entry from Anchor Selection
        /// </summary>
        /// <param name="_anchorData"></param>
        public CustomAnchor(AnchorData _anchorData)
        {
            InitializeComponent();
            var _customAnchorViewModel = ServiceLocator.GetRequiredService<CustomAnchorViewModel>();
            DataContext = _customAnchorViewModel;
            // False marks the manual-entry path; the saved-file constructor sets it true.
            _customAnchorViewModel.IsCustomAnchorSavedFile = false;
            Messenger.Default.Send(false, "SetEnableSelectedAnchor");
            // Anchor data goes only to receivers registered for AnchorData under this token.
            Messenger.Default.Send<AnchorData>(_anchorData, "SendValuesToCustomAnchor");
        }

        /// <summary>
        /// Constructor from a saved custom anchor
        /// </summary>
        /// <param name="_rectangularSlabBusinessObject"></param>
        /// <param name="filePath"></param>
        /// <param name="IsNewDesign"></param>
        public CustomAnchor(RectangularSlabBusinessObject _rectangularSlabBusinessObject, string filePath, bool IsNewDesign)
        {
            InitializeComponent();
            var _customAnchorViewModel = ServiceLocator.GetRequiredService<CustomAnchorViewModel>();
            DataContext = _customAnchorViewModel;
            // The path and flags are set before any message is sent, so a receiver reading them
            // sees this mode.
            _customAnchorViewModel.CustomAnchorFilepath = filePath;
            _customAnchorViewModel.IsCustomAnchorSavedFile = true;
            _customAnchorViewModel.IsNewDesign = IsNewDesign;
            Messenger.Default.Send(false, "SetEnableSelectedAnchor");

            // The slab object is sent whole under its own token, separate from the manual-entry
            // AnchorData message.
            Messenger.Default.Send<RectangularSlabBusinessObject>(_rectangularSlabBusinessObject, "ImportCustomAnchorData");
        }



        #endregion
    }
}
