using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Messages;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXLogin.View
{
    /// <summary>
    /// Interaction logic for ForgotPassword.xaml
    /// </summary>
    public partial class ForgotPassword : UserControl
    {
        private IApplicationLogger? applicationLogger;

        /// <summary>
        /// Constructor for ForgotPassword.  
        /// </summary>
        /// <remarks>  
        /// This constructor initializes the user interface components,
        /// hides specific panels, and initializes loggers.  
        /// </remarks>  
        public ForgotPassword()
        {
            InitializeComponent();
            // The form opens on the e-mail step; the security question and new-password panels
            // start collapsed.
            DataContext = ServiceLocator.GetRequiredService<TORMEREXForgotPasswordViewModel>();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            EmailPanel.Visibility = Visibility.Visible;
            SecurityQuestionPanel.Visibility = Visibility.Collapsed;
            PasswordPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Event Handler for new password.  
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        /// <remarks>  
        /// Event Handler for new password.
        /// </remarks>  
        private void txtNewPassword_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                applicationLogger!.LogEvent("txtNewPassword_EditValueChanged");
                // The binding source is pushed on every edit, so the view model sees each
                // keystroke instead of waiting for focus to leave the field.
                var be = txtNewPassword.GetBindingExpression(DevExpress.Xpf.Editors.PasswordBoxEdit.EditValueProperty);
                be?.UpdateSource();
            }
            catch (Exception exc)
            {
                applicationLogger!.ErrorAsync("Error occured in txtNewPassword_EditValueChanged : ", exc);
            }
        }

        /// <summary>
        /// Event Handler for confirm new password.  
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        /// <remarks>  
        /// Event Handler for confirm new password.
        /// </remarks> 
        private void txtConfirmPassword_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                applicationLogger!.LogEvent("txtConfirmPassword_EditValueChanged");
                // The confirmation is pushed at once as well, so comparing it with the new
                // password always uses current values.
                var be = txtConfirmPassword.GetBindingExpression(DevExpress.Xpf.Editors.PasswordBoxEdit.EditValueProperty);
                be?.UpdateSource();
            }
            catch (Exception exc)
            {
                applicationLogger!.ErrorAsync("Error occured in txtConfirmPassword_EditValueChanged : ", exc);
            }
        }
    }
}
