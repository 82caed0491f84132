/*
 * Holds layout constants and string checks for the report label code. ContainsFormatting tells
 * CustomLabel whether its text needs the custom markup rendering, and WidthElongationReport
 * stretches widths measured for reports.
 */
namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    public static class TextUtils
    {
        public const double SubScriptLoweringWPF = 0.1;
        public const double SubScriptLoweringReport = 0.13;
        public const float WidthElongationReport = 1.2f;
        public const float DxReductionFactorReport = 10f;

        /// <summary>
        /// Drops everything up to and including the first underscore, so "lbl_Name" becomes "Name".
        /// A key with no underscore, or one starting with it, comes back unchanged.
        /// </summary>
        public static string RemovePrefix(string key)
        {
            int index = key.IndexOf("_");
            if (index > 0)
            {
                return key.Substring(index + 1);
            }

            return key;
        }

        /// <summary>
        /// Returns true as soon as any of the four token characters appears anywhere, even with no
        /// braced body after it. Null or empty text counts as unformatted.
        /// </summary>
        public static bool ContainsFormatting(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            return ContainsSupscript(text) || ContainsSubscript(text) || ContainsAccent(text) || ContainsOverUnder(text);
        }

        private static bool ContainsSupscript(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            return text.Contains(TextComponent.SUPERSCRIPT_TOKEN.ToString());
        }

        private static bool ContainsSubscript(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            return text.Contains(TextComponent.SUBSCRIPT_TOKEN.ToString());
        }

        private static bool ContainsAccent(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            return text.Contains(TextComponent.ACCENT_TOKEN.ToString());
        }

        private static bool ContainsOverUnder(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            return text.Contains(TextComponent.OVER_UNDER_TOKEN.ToString());
        }
    }
}
