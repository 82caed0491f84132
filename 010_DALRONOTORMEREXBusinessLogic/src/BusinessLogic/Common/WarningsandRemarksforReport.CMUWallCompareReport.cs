/*
 * Runs eight fixed checks on a CMU wall compare-report object: short-term temperature, the four
 * edge labels, and the Z, X and Y moments. Each check that reports a message adds an entry to the
 * object's design ErrorsAndWarnings list. A check has something to report only when its result's
 * Value is non-null. Its parameters are turned into strings and passed to AddWarningValues with a
 * running sequence number, so entries are numbered in the order the checks run.
 */
using System.Linq;

using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static partial class WarningsandRemarksforReport
    {
        /// <summary>
        /// Resolved once through the service locator when the class is first initialized, and
        /// shared by every member of this partial class.
        /// </summary>
        private static IApplicationLogger applicationLogger = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();   
        /// <summary>
        /// cmuBusinessObject, its design and ErrorsAndWarnings are dereferenced without checks, so
        /// none may be null. Entries already in the list are kept and new ones are appended after
        /// them.
        /// </summary>
        public static void ValidateErrorsAndWarningsForCMUWallCompareReport(CMUWallBusinessObject cmuBusinessObject)
        {
            // The message key is passed in so the temperature check can report the short-term
            // message.
            var temperaturevalidation = MasonryValidations.ValidateTemperature(cmuBusinessObject.ShortTerm,"ShortTermTemperatureErrorMessage");
            if(temperaturevalidation.Result.Value!=null)
            {
                // The sequence number is Count + 1, read before the Add. An empty list gives the
                // first entry 1, and a list already holding two entries gives 3.
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, temperaturevalidation.Result.Value,temperaturevalidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }
            var exminusvalidation = MasonryValidations.ValidateEdgeCxMinusEmptyCheck(cmuBusinessObject.EdgeCxminusReportLabel);
            if (exminusvalidation.Result.Value != null)
            {
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, exminusvalidation.Result.Value, exminusvalidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }
            var CxplusValidation = MasonryValidations.ValidateEdgeCxPlusEmptyCheck(cmuBusinessObject.EdgeCxplusReportLabel);
            if (CxplusValidation.Result.Value !=null)
            {
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, CxplusValidation.Result.Value, CxplusValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }

            var CyminusValidation = MasonryValidations.ValidateEdgeCyMinusEmptyCheck(cmuBusinessObject.EdgeCyminusReportLabel);
            if (CyminusValidation.Result.Value != null)
            {
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, CyminusValidation.Result.Value, CyminusValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));
            }
            // The Cy-plus edge check and the three moment checks come from
            // RectangularSlabValidations, not MasonryValidations, so their rules and messages
            // follow the slab validation set.
            var CyplusValidation = RectangularSlabValidations.ValidateEdgeCyPlusEmptyCheck(cmuBusinessObject.EdgeCyplusReportLabel);
            if (CyplusValidation.Result.Value !=null)
            {
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, CyplusValidation.Result.Value, CyplusValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));

            }
            var momentZValidation = RectangularSlabValidations.ValidateMomentZ(cmuBusinessObject.MomentZAxis);
            if (momentZValidation.Result.Value!= null)
            {
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, momentZValidation.Result.Value, momentZValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));

            }
            var momentXValidation = RectangularSlabValidations.ValidateMomentX(cmuBusinessObject.MomentXAxis);
            if (momentXValidation.Result.Value!= null)
            {
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, momentXValidation.Result.Value, momentXValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));

            }
            // This is the last check. Reordering the checks changes the numbers the entries
            // receive.
            var momentYValidation = RectangularSlabValidations.ValidateMomentY(cmuBusinessObject.MomentYAxis);
            if (momentYValidation.Result.Value != null)
            {
                cmuBusinessObject.design.ErrorsAndWarnings.Add(AddWarningValues(cmuBusinessObject.design.ErrorsAndWarnings.Count + 1, momentYValidation.Result.Value, momentYValidation.Result.Errorparamters.Select(e => e.ToString()).ToList()));

            }
        }

    }
}
