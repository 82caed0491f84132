/*
 * Code-behind for a popup that asks for a circular base plate radius. An idle-time handler enables
 * Generate only when the radius box is non-empty and not zero. Generate strips the text down to
 * digits and dots, stores a successfully parsed radius in dRadius and the shared plate data, sets
 * m_bGenerateCircle and closes the active window. The caller then reads the outcome through
 * GenerateCircle and GetRadius.
 */
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.CircularPlate.View
{
    /// <summary>
    /// Interaction logic for popUpCircularPlate.xaml
    /// </summary>
   public partial class popUpCircularPlate : UserControl
    {
        private IApplicationLogger applicationLogger;

        public popUpCircularPlate(double dInRadius)
        {
            InitializeComponent();
            textBoxRadius.Focus();
            this.Loaded += PopUpCircularPlate_Loaded;
            applicationLogger = Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
            DataContext = Core.ServiceLocator.GetRequiredService<popUpCircularPlateViewModel>();
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
            Unloaded += (s, args) => ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
        }
        private void PopUpCircularPlate_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing first prevents a second subscription, since the constructor already added
            // the handler; after an Unloaded, this line restores it.
            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
            // Refreshes the box from the view model's Radius, which was loaded from the shared
            // plate data.
            BindingExpression radiusExpr = textBoxRadius.GetBindingExpression(TextBox.TextProperty);
            radiusExpr?.UpdateTarget();
        }
        void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            double dVal = 0.0;
            if (textBoxRadius.Text.Length == 0 || (double.TryParse(textBoxRadius.Text, out dVal) && dVal == 0))
            {
                buttonGenerate.IsEnabled = false;
                return;
            }
            buttonGenerate.IsEnabled = true;
        }
        public bool GenerateCircle()
        {
            // Re-parses the box on every call and overwrites dRadius, so it should be called
            // before GetRadius. TryParse writes 0 on failure. After Cancel it still overwrites
            // dRadius but returns false, because m_bGenerateCircle was never set.
            return double.TryParse(Regex.Replace(textBoxRadius.Text, "[^0-9.]", string.Empty), out dRadius) && m_bGenerateCircle;
        }
        public double dRadius;

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            applicationLogger.LogEvent("BasePlate: Circular plate cancel button clicked");
            closeWindow();
        }

        public void closeWindow()
        {
            try
            {
                Window popUpWindow = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                popUpWindow?.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while close popupCircularplate", ex);
            }
        }
        public double GetRadius()
        {
            return dRadius;
        }
        bool m_bGenerateCircle = false;
        private void buttonGenerate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("BasePlate: Circular plate generate button clicked");
                // The regex keeps only digits and dots. "12.5 mm" becomes "12.5" and "-5" becomes
                // "5", while "1.2.3" fails to parse, so nothing is stored.
                if (double.TryParse(Regex.Replace(textBoxRadius.Text, "[^0-9.]", string.Empty), out double dTempVal))
                {
                    dRadius = dTempVal;
                    Shared.Globals.Default.PlateAndAnchorData.Radius = dRadius;
                }
                // This flag is set even when parsing failed; GenerateCircle then still returns
                // false because its own parse fails.
                m_bGenerateCircle = true;
                closeWindow();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function generate button click", ex);
            }
        }
    }
}
