// Stand-in for the enums of LumiSoft.Net's MIME library (namespace LumiSoft.Net.Mime).
// Only the members the program uses are here.
namespace LumiSoft.Net.Mime
{
    /// <summary>The media type of a MIME entity.</summary>
    public enum MediaType_enum
    {
        Text_plain,
        Text_html,
        Multipart_mixed,
        Application_octet_stream
    }

    /// <summary>How the body of a MIME entity is encoded for transfer.</summary>
    public enum ContentTransferEncoding_enum
    {
        QuotedPrintable,
        Base64
    }

    /// <summary>Whether a MIME entity is shown in the message or offered as a file.</summary>
    public enum ContentDisposition_enum
    {
        Inline,
        Attachment
    }
}
