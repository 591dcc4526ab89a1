// Part of the small stand-in for Microsoft.Reporting.WinForms, used because the real library is not available
// here: turns the simple HTML the program puts into report values into plain text lines.
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

namespace Microsoft.Reporting.WinForms
{
    internal static class HtmlText
    {
        private static readonly Regex LineBreakTags = new Regex(@"<\s*br\s*/?\s*>|<\s*/\s*(p|div|li|tr)\s*>",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex OtherTags = new Regex(@"<[^>]*>", RegexOptions.CultureInvariant);

        /// <summary>
        /// Gives a field's text with &lt;br&gt; (and closing block tags) as line breaks, other tags such as
        /// &lt;b&gt; removed, and entities such as &amp;nbsp; decoded (non-breaking spaces become spaces).
        /// Null and DBNull give empty text.
        /// </summary>
        internal static string ToPlainText(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;

            string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
            text = text.Replace("\r\n", "\n").Replace('\r', '\n');
            if (text.IndexOf('<') >= 0 || text.IndexOf('&') >= 0)
            {
                text = LineBreakTags.Replace(text, "\n");
                text = OtherTags.Replace(text, string.Empty);
                text = WebUtility.HtmlDecode(text);
            }
            return text.Replace('\u00A0', ' ').Replace("\t", "    ").TrimEnd('\n', ' ');
        }
    }
}
