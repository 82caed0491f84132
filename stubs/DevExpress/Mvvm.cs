// Stand-in for DevExpress.Mvvm and DevExpress.Mvvm.UI: commands that run their action and honour CanExecute,
// the splash-screen service (shows nothing), the XAML behaviour list, a bool-to-visibility converter and the
// validation-container flag.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(T parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
            {
                _execute(parameter);
            }
        }

        /// <summary>
        /// The parameter is cast straight to T, so a value of another type throws
        /// InvalidCastException here, whereas DevExpress first tries to convert the parameter to T.
        /// </summary>
        bool ICommand.CanExecute(object parameter) => CanExecute((T)parameter);

        void ICommand.Execute(object parameter) => Execute((T)parameter);
    }

    public interface ISplashScreenService
    {
        void ShowSplashScreen(string documentType);

        void HideSplashScreen();
    }
}

namespace DevExpress.Mvvm.UI.Interactivity
{
    public abstract class Behavior<T> : System.Windows.Interactivity.Behavior<T> where T : DependencyObject
    {
    }

    public static class Interaction
    {
        public static System.Windows.Interactivity.BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            return System.Windows.Interactivity.Interaction.GetBehaviors(obj);
        }
    }
}

namespace DevExpress.Mvvm.UI
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public bool Inverse { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = value is bool b && b;
            return flag != Inverse ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible = value is Visibility v && v == Visibility.Visible;
            return visible != Inverse;
        }
    }

    public static class ValidationService
    {
        public static readonly DependencyProperty IsValidationContainerProperty = DependencyProperty.RegisterAttached(
            "IsValidationContainer", typeof(bool), typeof(ValidationService), new FrameworkPropertyMetadata(false));

        public static bool GetIsValidationContainer(DependencyObject obj) => (bool)obj.GetValue(IsValidationContainerProperty);

        public static void SetIsValidationContainer(DependencyObject obj, bool value) => obj.SetValue(IsValidationContainerProperty, value);
    }
}
