/*
 * Picks a fill brush for a result value. It uses the default "#77a108" unless the value, rounded
 * to two decimals, exceeds 100 for the Ratio, Actions or Displacement parameter, in which case it
 * uses "#B71540".
 */
using DALRONO.TORMEREX.Core.ExceptionHandling;
using DALRONO.TORMEREX.Shared;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    public class ResultSectionColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be a boxed double. Rounding first means 100.004 becomes 100 and keeps the
            // default brush, while 100.006 becomes 100.01 and switches brushes.
            var doubleValue = Math.Round((double)value, 2);
            BrushConverter brushConverter = new BrushConverter();
            var brush = (Brush)brushConverter.ConvertFrom("#77a108");
            // The converter parameter is parsed case-sensitively as a ProgressBarParameters name.
            // An unknown name makes Enum.Parse throw, and an enum member not listed below keeps
            // the default brush.
            var Params = (ProgressBarParameters)Enum.Parse(typeof(ProgressBarParameters), parameter.ToString());
            switch (Params)
            {
                case ProgressBarParameters.Ratio:
                    if (doubleValue > 100)
                    {
                        brush = (Brush)brushConverter.ConvertFrom("#B71540");
                    }                    
                    break;

                case ProgressBarParameters.Actions:
                    if (doubleValue > 100)
                    {
                        brush = (Brush)brushConverter.ConvertFrom("#B71540");                        
                    }                    
                    break;

                case ProgressBarParameters.Displacement:
                    if (doubleValue > 100)
                    {
                        brush = (Brush)brushConverter.ConvertFrom("#B71540");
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
