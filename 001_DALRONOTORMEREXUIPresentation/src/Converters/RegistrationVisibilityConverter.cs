/*
 * Decides, as a bool, whether registration input is complete. It rejects blank text fields, zero
 * integer fields, a missing seat choice and a registration number outside the allowed pattern. It
 * returns true only when the terms flag in values[9] is true.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    public class RegistrationVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null array gives false. Otherwise the array must reach index 11, and slots 1, 7, 8
            // and 11 must hold boxed ints or the unboxing casts throw.
            if (values == null)
                return false;

            // Required base validations
            if (string.IsNullOrWhiteSpace(values[0]?.ToString()) ||  // FirstName
                (int)values[1] == 0 ||                               // Country
                string.IsNullOrWhiteSpace(values[2]?.ToString()) ||  // IndividualOrCompany
                string.IsNullOrWhiteSpace(values[3]?.ToString()) ||  // PhoneNo
                string.IsNullOrWhiteSpace(values[4]?.ToString()))    // MobileNo
                return false;

            // Seat required check
            if (string.IsNullOrWhiteSpace(values[5]?.ToString()) && (int)values[8] < 0)
                return false;

            // Company detail validations (RegistrationNo + SeatQty)
            if (string.IsNullOrWhiteSpace(values[6]?.ToString()) ||   // RegistrationNo
                (int)values[7] == 0 ||                                // Seat QTY
                (int)values[11] == 0)                                 // Company seat
                return false;

            // A missing or null terms entry counts as unchecked; a non-null value must be a bool.
            bool blnIsTermsChecked = values.Length > 9 && values[9] != null
                ? (bool)values[9]
                : false;

            // The pattern needs an alphanumeric first character followed by 2 to 9 letters,
            // digits, whitespace or hyphens, so it accepts 3 to 10 characters, and \s also admits
            // tabs. The length test then raises the minimum to 4, so "AB1" passes the pattern but
            // still yields false.
            string registrationNo = values[6]?.ToString();

            // Allow only alphanumeric (A-Z, 0-9), space, hyphen, max 10 chars, min 4 chars
            if (!string.IsNullOrWhiteSpace(values[6]?.ToString()) &&
                !Regex.IsMatch(registrationNo, @"^[A-Za-z0-9][A-Za-z0-9\s\-]{2,9}$"))
            {
                return false; // reject invalid CIPC format
            }

            // ✅ Minimum 4 characters ensured
            if (!string.IsNullOrWhiteSpace(registrationNo) &&
                registrationNo.Length >= 4)
            {
                if (blnIsTermsChecked)
                    return true;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
