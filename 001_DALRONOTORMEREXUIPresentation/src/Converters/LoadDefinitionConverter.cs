/*
 * Turns a pipe-separated list of "code,number" items into a display formula that starts with "U ="
 * and joins each non-zero number, followed by its code in brackets, with " +". Items are handled
 * in input order. Items whose code is not one of the listed ones are skipped, and a trailing plus
 * is trimmed at the end. Only the forward direction is supported.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    public class LoadDefinitionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be non-null. Each piece after splitting on '|' is expected to
            // be a code and a number separated by a comma, for example "D,1.2|L,1.6|E,0".
            string[] splitValue = value.ToString().Split('|');
            StringBuilder sb = new StringBuilder("U =");
            string strResult = string.Empty;
            var viewModel = ServiceLocator.GetRequiredService<LoadWizardComponentLoadsModel>();
            foreach (var item in splitValue)
            {
                var strArrayItem = item.Split(',');
                switch (strArrayItem[0])
                {
                    case "D":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(D) +");
                        }
                        break;
                    case "F":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(F) +");
                        }
                        break;
                    case "T":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(T) +");
                        }
                        break;
                    case "L":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(L) +");
                        }
                        break;
                    case "H":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(H) +");
                        }
                        break;
                    case "Lr":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(Lr) +");
                        }
                        break;
                    case "S":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(S) +");
                        }
                        break;
                    case "R":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(R) +");
                        }
                        break;
                    case "W":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            sb.Append(strArrayItem[1] + "(W) +");
                        }
                        break;
                    case "E":
                        if (System.Convert.ToDouble(strArrayItem[1]) != 0)
                        {
                            // The "E" entry appends no " +". When it is the last non-zero item,
                            // the result ends without a plus and nothing needs trimming.
                            sb.Append(strArrayItem[1] + "(E)");
                        }
                        break;
                }
            }
            strResult = sb.ToString();
            if (strResult.EndsWith("+"))
            {
                // Only the final '+' is cut and the space before it stays: "D,1.2|L,1.6|E,0"
                // builds "U =1.2(D) +1.6(L) +" and returns "U =1.2(D) +1.6(L) ". When every number
                // is zero, the result is just "U =".
                strResult = strResult.Substring(0, (sb.Length - 1));
            }
            return strResult;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
