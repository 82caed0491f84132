/*
 * Produces the list of DesignPresets values for a binding, leaving out every value whose name
 * appears in the comma-separated converter parameter. The bound value is cast to a sequence, but
 * the result comes from the enum alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{

    /// <summary>
    /// Converter that lists the design preset values.
    /// </summary>
    /// <returns>Returns the design preset values</returns>
    public class EnumToListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var listValues = ((IEnumerable)value).Cast<object>();

            var enumString = parameter != null ? parameter.ToString() : string.Empty;

            // Entries are trimmed and empty ones dropped, so "A, B," removes "A" and "B"; a null
            // parameter removes nothing.
            var removalList = new List<string>(enumString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));

            var enumType = typeof(DesignPresets);

            var presetValues = Enum.GetValues(typeof(DesignPresets));

            IEnumerable resultEnum;
            try
            {
                // Names are compared exactly and case-sensitively with the removal entries.
                resultEnum = presetValues
                    .Cast<object>()
                    .Where(enumVal => !removalList.Contains(Enum.GetName(enumType, enumVal)));
            }
            catch(ArgumentNullException)
            {
                // On failure, all preset values are returned unfiltered.
                resultEnum = presetValues;
            }
            catch (ArgumentException)
            {
                resultEnum = presetValues;
            }

            return resultEnum;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way binding is supported.
            throw new NotImplementedException();
        }
    }
}
