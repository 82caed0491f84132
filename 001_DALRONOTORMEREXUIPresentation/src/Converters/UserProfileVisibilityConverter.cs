/*
 * Returns a bool that is true only when the profile inputs pass one of two checks. The first check
 * applies when values[2] is blank: it needs a registration number in values[5], positive ints in
 * values[7] and values[10], and either text in values[4] or a non-negative values[6]. The second
 * check applies when values[0] to values[5] are all filled and values[10] is positive, and it also
 * requires values[2] to be 10 to 12 digits. Both checks need the registration pattern, at least
 * four characters and the terms flag in values[9].
 */
using DALRONO.TORMEREX.Core.ExceptionHandling;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    public class UserProfileVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var btnVisibility = false;
            if (values != null)
            {
                bool blnIsTermsChecked = values.Length > 9 && values[9] != null
                    ? (bool)values[9]
                    : false;

                // 🔹 Case 1: Without Company
                if (!string.IsNullOrWhiteSpace(values[0]?.ToString()) &&
                    !string.IsNullOrWhiteSpace(values[1]?.ToString()) &&
                    string.IsNullOrWhiteSpace(values[2]?.ToString()) &&
                    !string.IsNullOrWhiteSpace(values[3]?.ToString()))
                {
                    // If this or the next condition fails, control falls past the return to the
                    // second block. That block needs values[2] non-blank, and this branch required
                    // it blank, so the result is then false.
                    if (!string.IsNullOrWhiteSpace(values[4]?.ToString()) || (int)values[6] >= 0)
                    {
                        if (!string.IsNullOrWhiteSpace(values[5]?.ToString()) &&
                            (int)values[7] > 0 &&
                            (int)values[10] > 0)
                        {
                            // "AB12" matches the pattern and has four characters, so with terms
                            // checked the result is true. "AB1" matches the pattern but is too
                            // short and returns false.
                            string registrationNo = values[5].ToString();

                            // ✅ CIPC Registration No validation:
                            // Allow only alphanumeric (A-Z, 0-9), space, hyphen, max 10 chars
                           
                            if (!string.IsNullOrWhiteSpace(values[5]?.ToString()) &&
                                    Regex.IsMatch(registrationNo, @"^[A-Za-z0-9][A-Za-z0-9\s\-]{2,9}$"))
                            {
                                // ✅ Minimum 4 characters
                                if (!string.IsNullOrWhiteSpace(registrationNo) &&
                                    registrationNo.Length >= 4)                                    
                                {
                                     if (blnIsTermsChecked)
                                        btnVisibility = true;
                                }
                            }
                            else
                            {
                                btnVisibility = false; // ❌ invalid CIPC format
                            }

                            return btnVisibility;
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(values[0]?.ToString()) &&
                        !string.IsNullOrWhiteSpace(values[1]?.ToString()) &&
                        !string.IsNullOrWhiteSpace(values[2]?.ToString()) &&
                        !string.IsNullOrWhiteSpace(values[3]?.ToString()) &&
                        !string.IsNullOrWhiteSpace(values[4]?.ToString()) &&
                        !string.IsNullOrWhiteSpace(values[5]?.ToString())
                        && (int)values[10] > 0)
                {
                    // The pattern accepts digits only, with no spaces or plus sign, so
                    // "1234567890" passes and "123 456 7890" does not.
                    string strMobileno = values[2]?.ToString();
                    string registrationNo = values[5].ToString();
                    if (!string.IsNullOrWhiteSpace(values[2]?.ToString()) &&
                        Regex.IsMatch(strMobileno, @"^[0-9]{10,12}$") // numbers only, length 10–12
                        &&
                        !string.IsNullOrWhiteSpace(values[5]?.ToString()) &&
                        Regex.IsMatch(registrationNo, @"^[A-Za-z0-9][A-Za-z0-9\s\-]{2,9}$")
                        )
                    {
                        // values[2] was already checked non-blank, so the mobile part of this test
                        // is always met. The outcome depends only on the registration length being
                        // at least 4 and on the terms flag.
                        if ((!string.IsNullOrWhiteSpace(strMobileno) || (strMobileno.Length > 0 && strMobileno.Length < 12))
                            && (!string.IsNullOrWhiteSpace(registrationNo) && registrationNo.Length >= 4
                            && blnIsTermsChecked != false))
                        {
                            btnVisibility = true;
                        }
                    }
                    else
                    {
                        btnVisibility = false;
                    }
                    return btnVisibility;
                }
                return false;
            }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
