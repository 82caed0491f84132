/*
 * Reports as a bool whether one load component of a LoadWizardModel has reached its limit. The
 * binding passes the model in values[0], a collection of limit strings in values[1] and a field
 * label in values[2]. The label picks which model property is compared and which key the limit
 * string must contain. Each of the six cases repeats the same steps: find the first limit string
 * containing the key, split it on ';', parse the first part as the limit and compare rounded
 * values. Any other label, a missing limit or a non-positive limit yields false.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    public class MaxValueConverter : IMultiValueConverter
    {
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool blnIsMaxed = false;
            // values[2] must be non-null because ToString is called on it. The label must match
            // one of the case strings exactly, including its spaces and symbols.
            var strFieldName = values[2].ToString();
            string LoadValue = string.Empty;
            switch (strFieldName)
            {
                case "Nuz + #":
                    if (values != null && values.Count() > 2)
                    {
                        // Contains matches the key anywhere in the string, and FirstOrDefault
                        // takes the first hit in collection order, so a later entry carrying the
                        // same key is never used. values[1] must be an
                        // ObservableCollection<string> or the cast throws.
                        LoadValue = (((ObservableCollection<string>)values[1]).FirstOrDefault(t => t.Contains("Nuz")));

                        if (LoadValue != null)
                        {
                            var DecodeLoadValue = LoadValue.Split(';');

                            // A limit string needs at least one ';' so that the split yields two
                            // or more parts. A string such as "25" with no separator is treated as
                            // having no limit. Only the part before the first ';' is used.
                            if (DecodeLoadValue != null && DecodeLoadValue.Count() > 1)
                            {
                                // The limit text is parsed with the current culture, so its
                                // decimal separator must match that culture.
                                var MaxValue = System.Convert.ToDouble(DecodeLoadValue[0]);

                                // Both sides are rounded with Math.Round's default banker's
                                // rounding before comparing. For a limit entry "12.4;..." and Nuz
                                // of 11.6, both become 12 and the result is true; Nuz of 11.4
                                // rounds to 11 and stays false. A limit of 0 or below disables the
                                // check.
                                if (MaxValue > 0 && Math.Round(((LoadWizardModel)values[0]).Nuz) >= Math.Round(MaxValue))
                                {
                                    blnIsMaxed = true;
                                }
                            }
                        }
                    }
                    break;

                // Uses the same steps as the first case, keyed on "Vux" and compared with the
                // model's Vux property.
                case "Vux + 9":
                    if (values != null && values.Count() > 2)
                    {
                        LoadValue = (((ObservableCollection<string>)values[1]).FirstOrDefault(t => t.Contains("Vux")));

                        if (LoadValue != null)
                        {
                            var DecodeLoadValue = LoadValue.Split(';');

                            if (DecodeLoadValue != null && DecodeLoadValue.Count() > 1)
                            {
                                var MaxValue = System.Convert.ToDouble(DecodeLoadValue[0]);

                                if (MaxValue > 0 && Math.Round(((LoadWizardModel)values[0]).Vux) >= Math.Round(MaxValue))
                                {
                                    blnIsMaxed = true;
                                }
                            }
                        }
                    }
                    break;

                case "Vuy + <":
                    if (values != null && values.Count() > 2)
                    {
                        LoadValue = (((ObservableCollection<string>)values[1]).FirstOrDefault(t => t.Contains("Vuy")));

                        if (LoadValue != null)
                        {
                            var DecodeLoadValue = LoadValue.Split(';');

                            if (DecodeLoadValue != null && DecodeLoadValue.Count() > 1)
                            {
                                var MaxValue = System.Convert.ToDouble(DecodeLoadValue[0]);

                                if (MaxValue > 0 && Math.Round(((LoadWizardModel)values[0]).Vuy) >= Math.Round(MaxValue))
                                {
                                    blnIsMaxed = true;
                                }
                            }
                        }
                    }
                    break;

                // This and the two cases after it follow the same pattern, with keys Muz, Mux and
                // Muy and the matching model properties.
                case "Muz + Q":
                    if (values != null && values.Count() > 2)
                    {
                        LoadValue = (((ObservableCollection<string>)values[1]).FirstOrDefault(t => t.Contains("Muz")));

                        if (LoadValue != null)
                        {
                            var DecodeLoadValue = LoadValue.Split(';');

                            if (DecodeLoadValue != null && DecodeLoadValue.Count() > 1)
                            {
                                var MaxValue = System.Convert.ToDouble(DecodeLoadValue[0]);

                                if (MaxValue > 0 && Math.Round(((LoadWizardModel)values[0]).Muz) >= Math.Round(MaxValue))
                                {
                                    blnIsMaxed = true;
                                }
                            }
                        }
                    }
                    break;

                case "Mux + Q":
                    if (values != null && values.Count() > 2)
                    {
                        LoadValue = (((ObservableCollection<string>)values[1]).FirstOrDefault(t => t.Contains("Mux")));

                        if (LoadValue != null)
                        {
                            var DecodeLoadValue = LoadValue.Split(';');

                            if (DecodeLoadValue != null && DecodeLoadValue.Count() > 1)
                            {
                                var MaxValue = System.Convert.ToDouble(DecodeLoadValue[0]);

                                if (MaxValue > 0 && Math.Round(((LoadWizardModel)values[0]).Mux) >= Math.Round(MaxValue))
                                {
                                    blnIsMaxed = true;
                                }
                            }
                        }
                    }
                    break;

                case "Muy + Q":
                    if (values != null && values.Count() > 2)
                    {
                        LoadValue = (((ObservableCollection<string>)values[1]).FirstOrDefault(t => t.Contains("Muy")));

                        if (LoadValue != null)
                        {
                            var DecodeLoadValue = LoadValue.Split(';');

                            if (DecodeLoadValue != null && DecodeLoadValue.Count() > 1)
                            {
                                var MaxValue = System.Convert.ToDouble(DecodeLoadValue[0]);

                                if (MaxValue > 0 && Math.Round(((LoadWizardModel)values[0]).Muy) >= Math.Round(MaxValue))
                                {
                                    blnIsMaxed = true;
                                }
                            }
                        }
                    }
                    break;
            }
            return blnIsMaxed;
        }
    }
}
