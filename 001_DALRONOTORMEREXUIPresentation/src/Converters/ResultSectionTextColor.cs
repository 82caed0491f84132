/*
 * Returns a text brush for a result value. The default and every over-100 branch all use
 * "#000000", so any accepted value and parameter yield the same brush.
 */
using DALRONO.TORMEREX.Core.ExceptionHandling;
using DALRONO.TORMEREX.Shared;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    public class ResultSectionTextColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be a boxed double. It is rounded to a whole number, so 100.4 counts as
            // 100 and 100.6 as 101 before the greater-than-100 test.
            var doubleValue = Math.Round((double)value, 0);
            BrushConverter brushConverter = new BrushConverter();
            var brush = (Brush)brushConverter.ConvertFrom("#000000");
            // parameter must be a ProgressBarParameters name, and Enum.Parse throws on anything
            // else, even though the resulting brush does not depend on it.
            var Params = (ProgressBarParameters)Enum.Parse(typeof(ProgressBarParameters), parameter.ToString());
            switch (Params)
            {
                case ProgressBarParameters.Ratio:
                    if (doubleValue > 100)
                    {
                        brush = (Brush)brushConverter.ConvertFrom("#000000");
                    }
                    break;

                case ProgressBarParameters.Actions:
                    if (doubleValue > 100)
                    {
                        brush = (Brush)brushConverter.ConvertFrom("#000000");
                    }
                    break;

                case ProgressBarParameters.Displacement:
                    if (doubleValue > 100)
                    {
                        brush = (Brush)brushConverter.ConvertFrom("#000000");
                    }
                    break;
            }

            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
