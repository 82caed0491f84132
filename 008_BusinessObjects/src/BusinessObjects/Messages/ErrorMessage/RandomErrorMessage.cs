/*
 * Carries an error key with an optional text value, a list of numeric parameters and a list of
 * message strings. The three constructors differ in how the parameter list is set up.
 * ErrorMessages is left null by every constructor, so code that reads it must first assign it.
 */
using System.Collections.Generic;

namespace BusinessObjects.Messages.ErrorMessage
{
    public class RandomErrorMessage
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public List<double> Errorparamters;

        public List<string> ErrorMessages;

        /// <summary>
        /// Starts with an empty parameter list, and Key and Value are null.
        /// </summary>
        public RandomErrorMessage()
        {
            Errorparamters = new List<double>();
        }

        /// <summary>
        /// Value defaults to null when only a key is given. The parameter list starts empty.
        /// </summary>
        public RandomErrorMessage(string key, string value = null)
        {
            Key = key;
            Value = value;
            Errorparamters = new List<double>();
        }
        /// <summary>
        /// Stores the caller's list reference as given, so both sides see later changes to it, and
        /// a null argument leaves Errorparamters null.
        /// </summary>
        public RandomErrorMessage(string key, List<double> parameter, string value = null)
        {
            Key = key;
            Errorparamters = parameter;
            Value = value;
        }
    }
}
