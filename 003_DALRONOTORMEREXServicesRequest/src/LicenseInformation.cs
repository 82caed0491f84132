/*
 * Holds a license key, confirmation code, activation, issue and install dates, machine CPU id and
 * an error text, each with a display label for forms.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    public class LicenseInformation
    {
        [Display(Name = "License Key")]
        public string LicenseKey { get; set; }
        [Display(Name = "Confirmation Code")]
        public string ConfirmationCode { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        [Display(Name = "Activation Date")]
        public DateTime ActivationDate { get; set; }
        [Display(Name = "Key Issue Date")]
        public DateTime KeyIssueDate { get; set; }
        [Display(Name = "Error")]
        public string ErrorMessage { get; set; }
        [Display(Name = "Machine CPU ID")]
        public string MachineCPUId { get; set; }
        [Display(Name ="Application Installation Date")]
        public DateTime AppInstallDate { get; set; }
    }
}
