/*
 * Checks a design name on a background task, returning a message keyed
 * "ValidateDesignNameErrorMessage" whose ErrorMessages holds one localized text for a null, empty
 * or whitespace name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using System.Xml.XPath;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations
{
    public static class Validations
    {
        public static Task<RandomErrorMessage> ValidateDesignName(string value)
        {
            // Callers must await the task or read its Result before using the message.
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage validateDesignName = new RandomErrorMessage();
                validateDesignName.Key = "ValidateDesignNameErrorMessage";
                if (string.IsNullOrWhiteSpace(value))
                {
                    validateDesignName.ErrorMessages = new List<string>();
                    validateDesignName.Value = string.Format(LocalizedText.ValidateDesignNameErrorMessage, 0);
                    validateDesignName.ErrorMessages.Add(validateDesignName.Value);
                }
                else {
                    // Valid names get a null list rather than an empty one, and Value is not
                    // assigned.
                    validateDesignName.ErrorMessages = null;
                }
                

                return validateDesignName;
            });
        }
    }
}
