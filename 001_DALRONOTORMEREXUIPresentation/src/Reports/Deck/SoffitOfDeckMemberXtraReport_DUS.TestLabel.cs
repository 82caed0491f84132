/*
 * Adds a Test text property to the report, which returns a default caption whenever no usable
 * value has been stored.
 */
namespace DALRONO.TORMEREX.UIPresentation.Reports.Deck
{
    public partial class SoffitOfDeckMemberXtraReport_DUS : DevExpress.XtraReports.UI.XtraReport
    {
        public string Test
        {
            get
            {
                new CustomLabel();
                // Null, empty and whitespace-only values all fall back to "User Defined".
                if (!string.IsNullOrWhiteSpace(_test))
                {
                    return _test;
                }
                return "User Defined";
            }
            set
            {
                if (value != _test)
                {
                    _test = value;
                }
            }
        }
    }
}
