/*
 * Runs each input check for the login and profile forms on a background task and returns a list of
 * localized error messages, empty when the input passes. Every method builds a new list, so
 * callers can merge or show results one field at a time. The bool flags gate reporting rather than
 * checking. With a false flag, most checks still run but add nothing.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static class LoginValidations
    {
         /// <summary>
         /// The message added for a blank value is the caller's own text, so one method serves many
         /// fields.
         /// </summary>
         public static Task<List<string>> ValidateStringValue(string value, string Tooltip)
         {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                if (string.IsNullOrWhiteSpace(value))
                {
                    errors.Add(Tooltip);
                }
                return errors;
            });
        }

        public static Task<List<string>> ValidateStringValue(string value, bool validate)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                if (string.IsNullOrWhiteSpace(value))
                {
                    if (validate == true)
                        errors.Add(LocalizedText.ValidateUserName);
                }
                return errors;
            });
        }

        /// <summary>
        /// Works the same way as the bool overload above, but reports the secret-answer message
        /// instead of the user-name one.
        /// </summary>
        public static Task<List<string>> ValidateStringValueforSecretQuestion(string value, bool validate)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                if (string.IsNullOrWhiteSpace(value))
                {
                    if (validate == true)
                        errors.Add(LocalizedText.SecretAnswerError);
                }
                return errors;
            });
        }

        /// <summary>
        /// Compares only when both entries are non-blank. A blank field yields no mismatch error
        /// here, so emptiness has to be caught by the string checks. The comparison is ordinal and
        /// case-sensitive, so "Abc" and "abc" differ.
        /// </summary>
        public static Task<List<string>> ValidatePassword(string password, string cpassword, bool validate = false)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                if (validate == true)
                {
                    if (!string.IsNullOrWhiteSpace(password) && !string.IsNullOrWhiteSpace(cpassword))
                    {
                        if (password != cpassword)
                        {
                            errors.Add(LocalizedText.ValidatePasswordChecks);
                        }
                    }
                }
                return errors;
            });
        }

         /// <summary>
         /// The pattern accepts 10 to 12 digits and nothing else. For example, "12345678901" passes
         /// and "123-456-7890" fails.
         /// </summary>
         public static Task<List<string>> ValidatePhoneNumber(string phone)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                // Null skips the check. A whitespace-only value such as "  " still gets here
                // through the length clause, fails the pattern and is reported.
                if (!string.IsNullOrWhiteSpace(phone) || phone?.Length > 0)
                {
                    bool ismatch = Regex.IsMatch(phone, @"^[0-9]{10,12}$");
                     if(!ismatch)
                    {
                        errors.Add(LocalizedText.ValidatePhone);
                    }
                }
                return errors;
            });
        }

        public static Task<List<string>> ValidatePhoneNumber(string phone, bool validate)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                // A null phone fails the check, which reports nothing while validate is false.
                bool ismatch = phone != null && Regex.IsMatch(phone, @"^[0-9]{10,12}$");
                if (!ismatch )
                {
                    if(validate == true)
                    {
                        // An empty string passes neither clause, so "" adds no error even with
                        // validate true. Whitespace such as "  " has length 2 and is reported.
                        if(!string.IsNullOrWhiteSpace(phone) || phone.Length > 0 && phone.Length < 12)
                        {
                            errors.Add(LocalizedText.ValidatePhone);
                        }
                    }
                }
                return errors;
            });
        }
        public static Task<List<string>> ValidateEmail(string email, bool validate)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                string pattern = @"^([\w\.\-]+)@([\w\-]+)((\.(\w){1,})+)$";
                // A null email fails the check and is reported only when validate is true.
                bool IsValid = email != null && Regex.IsMatch(email, pattern);

                if (!IsValid)
                {
                    if (validate)
                        errors.Add(LocalizedText.ValidateEmail);
                }

                return errors;
            });
        }

        public static Task<List<string>> ValidateState(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                if (string.IsNullOrWhiteSpace(value))
                {
                     errors.Add(LocalizedText.ValidateState);
                }
                return errors;
            });
        }
        public static Task<List<string>> ValidateZip(string value, bool validate)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                // A blank value with validate false falls through to the pattern check; a null
                // value fails it and is reported only when validate is true.
                if(string.IsNullOrWhiteSpace(value) && validate != false)
                {
                    errors.Add(LocalizedText.ValidateZip);
                }
                else if (value == null || !Regex.IsMatch(value, @"^[A-Za-z0-9][A-Za-z0-9\s\-]{2,9}$") || value.Length < 4)
                {
                    if (validate)
                    {
                        errors.Add(LocalizedText.ValidateZipCode);
                    }
                    
                }
               
                return errors;
            });
        }

        public static Task<List<string>> ValidateUserProfession(UserProfession value, bool isdropdownopenproperty)
        {
            return Task.Factory.StartNew(() =>
            {
                List<string> errors = new List<string>();
                // The null test comes first, so ToString is never called on null. The same message
                // covers a null value, a blank text and an ID of 1, and only when the flag is
                // true.
                if((value is null || string.IsNullOrWhiteSpace(value.ToString())|| value.ID ==1) &&  isdropdownopenproperty)
                {
                    errors.Add(LocalizedText.ValidateUserProfession);
                }
                return errors;
            });
        }
    }
}
