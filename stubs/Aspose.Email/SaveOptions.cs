// Stand-in for SaveOptions, MailMessageSaveType and AppointmentSaveFormat (Aspose.Email.Mail) of the
// paid library Aspose.Email. They only name the format a Save call asks for.
namespace Aspose.Email.Mail
{
    public enum MailMessageSaveType
    {
        EmlxFormat
    }

    public enum AppointmentSaveFormat
    {
        Msg,
        Ics
    }

    public class SaveOptions
    {
        private SaveOptions(MailMessageSaveType saveType)
        {
            SaveType = saveType;
        }

        internal MailMessageSaveType SaveType { get; }

        public static SaveOptions CreateSaveOptions(MailMessageSaveType saveType)
        {
            return new SaveOptions(saveType);
        }
    }
}
