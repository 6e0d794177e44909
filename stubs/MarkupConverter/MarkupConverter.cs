// Stand-in for MarkupConverter, outside sample code that converts RTF to HTML through WPF, which
// does not run here. The conversion is handed to the RtfPipe package.
namespace MarkupConverter
{
    public class MarkupConverter1
    {
        /// <summary>The RTF text as HTML; an empty text gives "". Text that is not RTF makes RtfPipe throw.</summary>
        public string ConvertRtfToHtml(string rtfText)
        {
            if (string.IsNullOrEmpty(rtfText))
            {
                return "";
            }
            return RtfPipe.Rtf.ToHtml(rtfText);
        }
    }
}
