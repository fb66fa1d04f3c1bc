// Stand-in for the MarkupConverter library (RTF to HTML through WPF), written for this program.
// WPF does not run under Mono, so the conversion is handed to the RtfPipe package.
using RtfPipe;

namespace MarkupConverter
{
    /// <summary>
    /// Converts RTF text to HTML.
    /// </summary>
    public class MarkupConverter
    {
        /// <summary>
        /// Returns the HTML for <paramref name="rtfText"/>, or an empty string when there is no text.
        /// </summary>
        public string ConvertRtfToHtml(string rtfText)
        {
            if (string.IsNullOrEmpty(rtfText))
            {
                return string.Empty;
            }

            return Rtf.ToHtml(rtfText, new RtfHtmlSettings());
        }
    }
}
