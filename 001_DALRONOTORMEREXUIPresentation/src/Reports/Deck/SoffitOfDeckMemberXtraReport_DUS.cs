/*
 * Builds a DevExpress report whose styles and formatting rules get a font family picked from the
 * current culture at construction time. The constructor first builds the designer controls, then
 * sets the report unit, then overwrites each rule's font.
 */
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.Shared;
using System.Drawing;
using static DALRONO.TORMEREX.Shared.Cultures;
using static DALRONO.TORMEREX.Shared.Globals;

namespace DALRONO.TORMEREX.UIPresentation.Reports.Deck
{
    public partial class SoffitOfDeckMemberXtraReport_DUS : DevExpress.XtraReports.UI.XtraReport
    {
        public SoffitOfDeckMemberXtraReport_DUS()
        {
            InitializeComponent();
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            // Must follow InitializeComponent, because the rules and style it sets fonts on are
            // created there.
            BindCustomStyles();
        }

        private void BindCustomStyles()
        {
            string currentCulture = Default.CurrentCulture.ToString();
            string strFontToUse = "Times New Roman";

            // Only the AR and FR_CH cultures switch to Arial Unicode MS; any other culture keeps
            // Times New Roman.
            if (currentCulture == AR.ToString() || currentCulture == FR_CH.ToString())
            {
                strFontToUse = "Arial Unicode MS";
            }

            // Point sizes and styles stay fixed for every culture; only the family changes.
            LabelsBoldFormattingRule.Formatting.Font = new Font(strFontToUse, 10.2f, FontStyle.Bold);
            xrControlStyle1.Font = new Font(strFontToUse, 10.2f);
            SubHeadingFormattingRule.Formatting.Font = new Font(strFontToUse, 10.8f, FontStyle.Bold);
            SubLabelsBoldFormattingRule.Formatting.Font = new Font(strFontToUse, 9.2f, FontStyle.Italic | FontStyle.Bold);
            ValidDesignTextStyle.Formatting.Font = new Font(strFontToUse, 20.25f, FontStyle.Italic | FontStyle.Bold);
            FooterNoteRule.Formatting.Font = new Font(strFontToUse, 7.5f);
        }

        protected override void Dispose(bool disposing)
        {
            // Checks components for null because it may not have been set.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
