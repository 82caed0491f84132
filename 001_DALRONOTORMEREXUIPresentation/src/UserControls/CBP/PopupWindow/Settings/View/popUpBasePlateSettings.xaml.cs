/*
 * Backs the base plate settings dialog, where radio buttons choose drawing from the last node or
 * the nearest node, checkboxes toggle snap and grid display, and a text box holds the grid size.
 * The constructor seeds the draw mode from the shared plate data. The OK handler writes the mode,
 * the flags and the parsed size back to the shared plate data, and writes the size to the
 * rectangular slab object as well. Cancel writes nothing, and both buttons close the active
 * window.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.Settings.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static DALRONO.TORMEREX.Shared.Globals;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.Settings.View
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for popUpBasePlateSettings.xaml
    /// </summary>
    public partial class popUpBasePlateSettings : UserControl
    {
        #region Properties
        public bool bSaveSettings { get; set; }

        public bool IsLastNode;
        public bool IsNearestNode;
        public bool IsSnaptoGrid;
        public bool IsViewGrid;
        /// <summary>
        /// Starts at 25.4 for imperial design units and 1.00 otherwise, with no preset check. It
        /// keeps this value until OK parses the text or GetGridSize finds slab plate data.
        /// </summary>
        public double BGridSize = DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)DALRONO.TORMEREX.BusinessLogic.DesignUnitEnum.Imperial ? 25.4 : 1.00;
        /// <summary>
        /// Holds the enum's default value when the shared plate data or its plateData is null at
        /// construction.
        /// </summary>
        public eNodeDrawMode drawMode;
        #endregion
        #region Member variable
        private IApplicationLogger applicationLogger;
        #endregion

        public popUpBasePlateSettings(double dGridSize)
        {
            // Runs before InitializeComponent, so any radio Checked event raised while the XAML
            // loads would still override the stored mode.
            drawMode = Globals.Default.PlateAndAnchorData?.plateData?.eNodeDrawMode ?? drawMode;
            InitializeComponent();
            this.Loaded += PopUpBasePlateSettings_Loaded;
           applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
           this.DataContext = ServiceLocator.GetRequiredService<popUpBasePlateSettingsViewModel>();
        }

        private void PopUpBasePlateSettings_Loaded(object sender, RoutedEventArgs e)
        {
            // Refreshes the grid size text from its binding source after load; with no binding on
            // Text the call is skipped.
            textBoxGridSize.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
        }
        /// <summary>
        /// Base plate settings ok button —> Saves the changes made in qBasePlate settings popup
        /// </summary>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("BasePlateSetting : Ok button clicked");
                // Set before the writes, so it stays true if one of them throws and the dialog
                // remains open.
                bSaveSettings = true;
                Globals.Default.PlateAndAnchorData.plateData.bSnapToGrid = IsSnaptoGrid;
                Globals.Default.PlateAndAnchorData.plateData.bShowGrid = IsViewGrid;
                // drawMode keeps the stored mode unless a radio button was checked while the
                // dialog was open, since neither starts checked.
                Globals.Default.PlateAndAnchorData.plateData.eNodeDrawMode = drawMode;
                // A failed parse leaves BGridSize at 0, and that 0 is written to both the shared
                // data and the slab.
                _ = double.TryParse(textBoxGridSize.Text, out BGridSize);
                Globals.Default.PlateAndAnchorData.plateData.bGridSize = BGridSize;
                // The slab object gets the size whatever preset is selected, whereas the anchor
                // dialog chooses its target by preset.
                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize = BGridSize;
                closeWindow();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred while saving base plate grid settings", ex);
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            applicationLogger.LogEvent("BasePlateSetting : Cancel button clicked");
            bSaveSettings = false;
            closeWindow();
        }

        public void closeWindow()
        {
            try
            {
                // Closes whichever window is active, which need not be the one hosting this
                // control; two active windows make SingleOrDefault throw into the catch.
                var activeWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (activeWindow == null)
                    return;
                activeWindow.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function close Window", ex);
            }
        }
        /// <summary>
        /// Each radio handler sets drawMode, which is the only draw setting OK saves.
        /// </summary>
        private void radiobtnLastNode_Checked(object sender, RoutedEventArgs e)
        {
            drawMode = eNodeDrawMode.DrawBetweenLastNode;
            IsNearestNode = false;
        }

        private void radiobtnNearestNode_Checked(object sender, RoutedEventArgs e)
        {
            drawMode = eNodeDrawMode.DrawBetweenNearestNode;
            IsLastNode = false;
        }

        private void checkboxSnaptoGrid_Checked(object sender, RoutedEventArgs e)
        {
            IsSnaptoGrid = true;
        }

        private void checkboxSnaptoGrid_Unchecked(object sender, RoutedEventArgs e)
        {
            IsSnaptoGrid = false;
        }

        private void checkboxViewGrid_Checked(object sender, RoutedEventArgs e)
        {
            IsViewGrid = true;
        }

        private void checkboxViewGrid_Unchecked(object sender, RoutedEventArgs e)
        {
            IsViewGrid = false;
        }

        public double GetGridSize()
        {
            // Both levels are checked, so a slab without plate data returns the field's current
            // value: either its initial default or the last size OK parsed.
            if (RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData is not null && RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData is not null)
            {
                BGridSize = RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize ;
            }
            return BGridSize;
        }
    }
}
