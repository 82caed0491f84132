using DALRONO.TORMEREX.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Actions.RectangularSlab.View
{
    public partial class userControlRectangularslabActions : UserControl
    {
        /// <summary>
        /// Builds the view and attaches a view model obtained from the service locator. The view
        /// model must be registered there before this control is created.
        /// </summary>
        public userControlRectangularslabActions()
        {
            InitializeComponent();

            userControlRectangularslabActionsViewModel viewModel = ServiceLocator.GetRequiredService<userControlRectangularslabActionsViewModel>();
            // Set after InitializeComponent, so the bindings in the XAML resolve against this view
            // model once it exists.
            this.DataContext = viewModel;
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
        }

        /// <summary>
        /// PreviewTextInput handler. Typed text containing any character outside 0-9 is marked
        /// handled and never reaches the box, so a minus sign or decimal point cannot be typed.
        /// Pasted text does not raise this event.
        /// </summary>
        private void ValidationCheckforNumberTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        /// <summary>
        /// PreviewTextInput handler for the second sustained-load box. Input is rejected when the
        /// typed text contains any character other than 0-9 or a decimal point.
        /// </summary>
        private void ValidationCheckforNumberTextBoxBetween0and1(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9.]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if ((e.TargetObject as FrameworkElement)?.Tag is CBPProperties property)
                ((userControlRectangularslabActionsViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}
