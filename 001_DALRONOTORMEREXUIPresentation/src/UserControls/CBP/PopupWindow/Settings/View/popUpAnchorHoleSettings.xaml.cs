/*
 * Backs the anchor hole settings dialog. Checkbox handlers keep the snap and show-grid flags in
 * fields, and the OK handler copies those flags and the parsed grid size text into the shared hole
 * data. The grid size also goes to the base mounted business object when the BasePlate preset is
 * selected, and to the rectangular slab object otherwise. GetGridSize reads the size back from
 * that same object. The view model from the service locator becomes the data context, and both OK
 * and Cancel end by closing whichever window is active.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static DALRONO.TORMEREX.Shared.Globals;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.Settings.ViewModel;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.Settings.View
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for popUpAnchorHoleSettings.xaml
    /// </summary>
    public partial class popUpAnchorHoleSettings : UserControl
    {

        #region Properties
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// OK sets this true before any data is written, so it stays true if a later write in OK
        /// throws; Cancel sets it false.
        /// </summary>
        public bool bSaveSettings { get; set; }
        public bool IsSnaptoGrid;
        public bool IsViewGrid;
        /// <summary>
        /// Starts at 25.4 only when the design unit is imperial and the preset is StairTower or
        /// StairTower4Post; an imperial BasePlate design, for example, starts at 1.00. OK and
        /// GetGridSize overwrite it.
        /// </summary>
        public double AGridSize = DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)DALRONO.TORMEREX.BusinessLogic.DesignUnitEnum.Imperial && (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.StairTower|| DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.StairTower4Post) ? 25.4 : 1.00;
        #endregion
        public popUpAnchorHoleSettings(double dGridSize)
        {
            InitializeComponent();
            this.Loaded += PopUpAnchorHoleSettings_Loaded;
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            this.DataContext = ServiceLocator.GetRequiredService<popUpAnchorHoleSettingsViewModel>();
        }
        private void PopUpAnchorHoleSettings_Loaded(object sender, RoutedEventArgs e)
        {
          // Once the control is loaded, pulls the bound source value into the grid size text box;
          // when Text has no binding, the null-conditional skips the call.
          textBoxAnchorHoleGridSize.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
  
        }
     
       private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor layout setting pop up Ok button clicked");
                bSaveSettings = true;
                Globals.Default.PlateAndAnchorData.holeData.bSnapToGrid = IsSnaptoGrid;
                Globals.Default.PlateAndAnchorData.holeData.bShowGrid = IsViewGrid;
                // If the text does not parse, TryParse sets AGridSize to 0, and that 0 is what the
                // next lines store.
                _ = double.TryParse(textBoxAnchorHoleGridSize.Text, out AGridSize);
                Globals.Default.PlateAndAnchorData.holeData.bGridSize = AGridSize;
                // The preset choice here matches GetGridSize and the view model constructor, which
                // read the size back from the same object.
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.BasePlate)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.bGridSize = AGridSize;
                }
                else
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize = AGridSize;
                }

                // Reached only when every write succeeded; an exception skips the close, is
                // logged, and leaves the dialog open.
                closeWindow();
            }
            catch
                (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred while saving anchor hole grid settings.", ex);
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            applicationLogger.LogEvent("Anchor layout setting pop up cancel button clicked");
            bSaveSettings = false;
            closeWindow();
        }

        public void closeWindow()
        {
            try
            {
                // SingleOrDefault throws when more than one window reports active, and the catch
                // logs that; with no active window nothing is closed.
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
            if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.BasePlate)
            {
                AGridSize = BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.bGridSize ;
            }
            else
            {
                AGridSize = RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize ;
            }
            return AGridSize;
        }

    }
}
