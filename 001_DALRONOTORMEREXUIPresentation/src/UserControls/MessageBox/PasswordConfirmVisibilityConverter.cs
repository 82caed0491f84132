using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox
{
    /// <summary>
    /// Visible only when the first value is non-null and the second is true; otherwise Hidden, so
    /// the layout space is kept.
    /// </summary>
    public class PasswordConfirmVisibilityConverter : IMultiValueConverter
    {
        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The second value must be a boxed bool; null or another type throws here.
            return values[0] != null && (bool)values[1] == true ? Visibility.Visible : Visibility.Hidden;
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
