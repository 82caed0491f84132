using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXLogin.View
{
    /// <summary>
    /// Interaction logic for ProfileInformation.xaml
    /// </summary>
    public partial class ProfileInformation : UserControl
    {
        TORMEREXProfileInformationViewModel model;
        private IApplicationLogger? applicationLogger;

        /// <summary>
        /// Constructor for ProfileInformation.  
        /// </summary>
        /// <param name="logger">The logger for capturing application events.</param>
        /// <remarks>  
        /// This constructor initializes the user interface components and loggers.
        /// It also captures logs based on the operation.
        /// </remarks>  
        public ProfileInformation(IApplicationLogger logger)
        {
            InitializeComponent();
            applicationLogger = logger;
            // The placeholders are inserted before the DataContext is set, so they sit at index 0
            // ahead of any items added later.
            cmbDefaultSelect();
            model = ServiceLocator.GetRequiredService<TORMEREXProfileInformationViewModel>();
            DataContext = model;
        }

        /// <summary>
        /// To insert default select data in combo box.  
        /// </summary>
        /// <remarks>  
        /// Method inserts default select data in to the combo box.
        /// </remarks>  
        public void cmbDefaultSelect()
        {
            try
            {
                // The texts "SecretQuestion" and "Language" occupy the first item of each list; a
                // failure here is logged, but the logger must be set first, as it is above.
                cmbSecretQuestion.Items.Insert(0, "SecretQuestion");
                cmbLanguage.Items.Insert(0, "Language");
            }
            catch (Exception exc)
            {
                applicationLogger!.ErrorAsync("Error occured in cmbDefaultSelect : ", exc);
            }
        }

        /// <summary>
        /// Event Handler for text box EditValueChanged. 
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        /// <remarks>  
        /// Method gets called when the EditValue of the text box changes.
        /// It triggers the binding expression's source update for the specified textbox.
        /// </remarks> 
        private void txtSecurityAnswer_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                applicationLogger!.LogEvent("txtSecurityAnswer_EditValueChanged");
                // Each change to the answer updates the source at once.
                var be = txtSecurityAnswer.GetBindingExpression(DevExpress.Xpf.Editors.PasswordBoxEdit.EditValueProperty);
                be?.UpdateSource();
            }
            catch (Exception exc)
            {
                applicationLogger!.ErrorAsync("Error occured in txtSecurityAnswer_EditValueChanged : ", exc);
            }
        }

        /// <summary>
        /// Event Handler for ComboBox gaining focus.  
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        /// <remarks>  
        /// This method indicating whether the ComboBox is within a keyboard focus.
        /// </remarks>  
        private void ComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger!.LogEvent("ComboBox_GotFocus");
                // The drop-down is opened only when keyboard focus lies inside the combo box, so
                // focus gained without the keyboard keeps it closed.
                if (((ComboBox)sender).IsKeyboardFocusWithin)
                {
                    model.IsDropDownOpenProperty = true;
                }
                else
                {
                    model.IsDropDownOpenProperty = false;
                }
            }
            catch (Exception exc)
            {
                applicationLogger!.ErrorAsync("Error occured in ComboBox_GotFocus : ", exc);
            }
        }
    }
}
