using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using CompareAnchorResult = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompareAnchorResult;

    /// <summary>
    /// The base material of the open design as the comparison report states it.
    /// </summary>
    public class BaseMetal
    {
        public double Thickness { get; set; }
        public double Strength { get; set; }
    }

    /// <summary>
    /// A comparison report of calculate-all: its HTML and the file it is kept in.
    /// </summary>
    public class ReportDocument
    {
        public string Html { get; set; }
        public string Path { get; set; }
    }

    /// <summary>
    /// Builds calculate-all's HTML comparison report from the open design and the compared anchors.
    /// </summary>
    public static class CalculateAllFactory
    {
        /// <summary>
        /// Row numbers (from 0) of the compared anchors with the highest combined utilisation in the
        /// last report built.
        /// </summary>
        public static List<int> highestlegend = new List<int>();

        /// <summary>
        /// The open design's warnings: the first one's number and text (a format for its
        /// parameters), how many there are and the first one's parameters, with the design's force
        /// and base material. A design without warnings gives a count of 0.
        /// </summary>
        public static KeyValuePair<int, string> CheckWarnings(out Force effectiveForces, out BaseMetal effectiveBaseMetal, out int count, out List<string> errorParameters)
        {
            dynamic businessObject = OpenDesign();
            Design design = businessObject?.design;
            effectiveForces = businessObject?.force;
            effectiveBaseMetal = new BaseMetal
            {
                Thickness = businessObject?.BaseMaterialThickness ?? 0d,
                Strength = businessObject?.BaseMaterialStrength ?? 0d
            };
            var warnings = design?.ErrorsAndWarnings?.ToList() ?? new List<BusinessLogic.Models.Warnings>();
            count = warnings.Count;
            var first = warnings.FirstOrDefault();
            errorParameters = first?.Errorparamters ?? new List<string>();
            return first == null ? default : new KeyValuePair<int, string>(first.Number, first.Key);
        }

        /// <summary>
        /// Fills the template (its "{0}" stands for the comparison table; without one the table is
        /// appended) with one row per compared anchor and one per warning entry, and notes the rows
        /// of highest combined utilisation in <see cref="highestlegend"/>. The report is kept beside
        /// reportPath as HTML; a cached report of an earlier comparison is dropped.
        /// </summary>
        public static void CreateHTMLReport(string cachedReport, string reportPath, out ReportDocument report, CompareAnchorResult compareAnchorResult, string template)
        {
            if (!string.IsNullOrEmpty(cachedReport) && File.Exists(cachedReport))
            {
                File.Delete(cachedReport);
            }
            var rows = compareAnchorResult.AnchorCompareResultObj ?? new List<BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject>();
            var anchors = rows.Where(r => r.Warnings == null || r.Warnings.Count == 0).ToList();
            double highest = anchors.Count == 0 ? 0 : anchors.Max(r => r.CombinationUtilizitaion);
            highestlegend = anchors.Select((r, i) => (r, i)).Where(x => x.r.CombinationUtilizitaion == highest).Select(x => x.i).ToList();

            var table = new StringBuilder("<table>");
            table.Append("<tr><th>").Append(WebUtility.HtmlEncode(LocalizedText.ProductComparison)).Append("</th><th>Size</th><th>h<sub>nom</sub></th><th>h<sub>ef</sub></th>")
                 .Append("<th>N %</th><th>V %</th><th>N+V %</th><th></th></tr>");
            foreach (var row in rows.Where(r => r.Warnings?.Count > 0))
            {
                foreach (var warning in row.Warnings)
                {
                    table.Append("<tr class=\"warning\"><td colspan=\"8\">").Append(warning.Number).Append(". ").Append(WebUtility.HtmlEncode(warning.Value)).Append("</td></tr>");
                }
            }
            foreach (var row in anchors)
            {
                table.Append("<tr><td>").Append(WebUtility.HtmlEncode(row.AnchorNameWithBrand ?? row.AnchorName))
                     .Append("<br/>").Append(WebUtility.HtmlEncode(row.AnchorData?.SpecificationNote ?? string.Empty)).Append("</td><td>")
                     .Append(WebUtility.HtmlEncode(row.AnchorDisplaySize)).Append("</td><td>").Append(row.NominalEmbedment)
                     .Append("</td><td>").Append(row.EffectiveEmbedment).Append("</td><td>").Append(row.TensionUtilizitaion)
                     .Append("</td><td>").Append(row.ShearUtilizitaion).Append("</td><td>").Append(row.CombinationUtilizitaion)
                     .Append("</td><td>").Append(WebUtility.HtmlEncode(row.IsDesignValid ? LocalizedText.Valid : LocalizedText.Invalid)).Append("</td></tr>");
            }
            table.Append("</table>");

            string html = string.IsNullOrEmpty(template) ? "<html><body>{0}</body></html>" : template;
            html = html.Contains("{0}") ? html.Replace("{0}", table.ToString()) : html + table;
            report = new ReportDocument { Html = html, Path = System.IO.Path.ChangeExtension(reportPath, ".html") };
        }

        /// <summary>
        /// The business object of the design that is open: slab (and top of deck), soffit of deck
        /// or base-mounted equipment; none for the other modules.
        /// </summary>
        private static object OpenDesign()
        {
            switch (Globals.Default.SelectedDesignPreset)
            {
                case DesignPresets.SoffitOfDeckMember:
                    return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject;
                case DesignPresets.BaseMounted:
                    return BaseMounted.Instance._baseMountedBusinessObject;
                case DesignPresets.RectangularSlab:
                case DesignPresets.TopOfDeckMember:
                case DesignPresets.ColumnPattern:
                    return RectangularSlab.Instance._rectangularSlabBusinessObject;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The open design's anchor as a calculate-all row (brand, family, group, size and
        /// material); it heads the design's warnings in the comparison report.
        /// </summary>
        internal static AnchorData OpenDesignAnchor()
        {
            dynamic businessObject = OpenDesign();
            if (businessObject == null || businessObject.SelectedAnchor == null)
            {
                return null;
            }
            return new AnchorData
            {
                AnchorBrand = businessObject.SelectedAnchor.AnchorBrandName,
                AnchorBrandId = businessObject.SelectedAnchor.AnchorBrandId,
                AnchorFamily = businessObject.SelectedAnchor.AnchorFamilyName,
                AnchorFamilyId = businessObject.SelectedAnchor.AnchorFamilyID,
                AnchorGroupId = businessObject.SelectedAnchor.AnchorGroupId,
                AnchorDisplaySize = businessObject.SelectedAnchorSize?.AnchorDisplaySize,
                MaterialID = businessObject.SelectedAnchorMaterial?.MaterialID ?? 0
            };
        }
    }

    /// <summary>
    /// Calculate-all's reading of the global settings: the open design's anchor.
    /// </summary>
    public static class CalculateAllGlobals
    {
        extension(Globals globals)
        {
            public AnchorData CurrentBoltMaterial => CalculateAllFactory.OpenDesignAnchor();
        }
    }

    /// <summary>
    /// Helpers of calculate-all's comparison report.
    /// </summary>
    public static class GlobalUtil
    {
        /// <summary>
        /// 2 for a connection style that takes an insert (bolted), else 1.
        /// </summary>
        public static int GetConnectionStyleType(int connectionStyleId)
        {
            return connectionStyleId == (int)BusinessLogic.Codes.ConnectionStyle.Bolt ? 2 : 1;
        }

        /// <summary>
        /// Files the report: its HTML, with a legend naming the anchors of highest combined
        /// utilisation, is written to its file, which is opened when asked.
        /// </summary>
        public static void ReportingLibrarian(string reportPath, List<int> highestlegend, ReportDocument report, bool open)
        {
            if (report == null)
            {
                return;
            }
            string legend = highestlegend == null || highestlegend.Count == 0 ? string.Empty
                : "<p class=\"legend\">N+V max: " + string.Join(", ", highestlegend.Select(i => i + 1)) + "</p>";
            File.WriteAllText(report.Path ?? System.IO.Path.ChangeExtension(reportPath, ".html"), report.Html.Replace("</body>", legend + "</body>"));
            if (open)
            {
                Process.Start(new ProcessStartInfo(report.Path) { UseShellExecute = true });
            }
        }
    }
}
