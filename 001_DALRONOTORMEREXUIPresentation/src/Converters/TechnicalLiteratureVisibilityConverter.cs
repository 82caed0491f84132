using System;
using System.Windows;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Utility;
using FontAwesome.WPF;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Converter that decides whether the technical literature of an anchor is shown.
    /// </summary>
    /// <returns>Returns Visibility</returns>
    public class TechnicalLiteratureVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Holds the last bound value. Being dynamic, its members are resolved at run time against
        /// whatever object the binding supplies.
        /// </summary>
        private dynamic items;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            items = value;
            return TechnicalliteratureVisibilityconverter();
        }

        /// <summary>
        /// Checks run in order: brand, then approval report, then the document lookup. The first
        /// check that fails hides the link. Hidden keeps the element's layout space, unlike
        /// Collapsed.
        /// </summary>
        public Visibility TechnicalliteratureVisibilityconverter()
        {

            // Don't show if the anchor brand is neither 1 nor 2
            if (items.AnchorBrandId != 1 && items.AnchorBrandId != 2)
            {
                return Visibility.Hidden;
            }

            // Without an approval report number only anchor family 15 is shown
            if (items.ApprovalReportNumber == null)
            {
                // Family 15 is the only family shown when there is no approval report.
                if (items.AnchorFamilyID == 15)
                {
                    return Visibility.Visible;
                }

                return Visibility.Hidden;
            }

            // Check the documents available for the approval report and anchor family
            var hasTechnicalLiterature = AnchorDocumentPathResolver.HasTechnicalLiterature(
                approvalNumber: items.ApprovalReportNumber,
                designMethodValue: Globals.Default.SelectedDesignMethod.Value,
                anchorFamilyId: items.AnchorFamilyID,
                currentCulture: Globals.Default.CurrentCulture.ToString());
            // Visibility depends on the selected design method and the current culture as well as
            // on the anchor.
            if (hasTechnicalLiterature)
            {
                return Visibility.Visible;
            }

            return Visibility.Hidden;
        }

        /// <summary>
        /// Conversion is one-way only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
