/*
 * Maps a MessageBoxImage value to an icon from the application's pack resources, for one-way
 * bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    [ValueConversion(typeof(MessageBoxImage), typeof(System.Windows.Media.ImageSource))]
    public class MessageBoxImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws when the value is null or not a MessageBoxImage. Error, Stop,
            // Information and Warning share values with the four cases below, so they also get
            // icons; None gets null.
            switch ((MessageBoxImage)value)
            {
                case MessageBoxImage.Asterisk:
                    // A new BitmapImage is built on each conversion; nothing is cached.
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/MessageImages/Information.png"));
                case MessageBoxImage.Hand:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/MessageImages/Error.png"));
                case MessageBoxImage.Exclamation:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/MessageImages/Warning.png"));
                case MessageBoxImage.Question:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/MessageImages/Question.png"));
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack always throws, so TwoWay bindings cannot use this converter.
            throw new NotSupportedException();
        }
    }
}
