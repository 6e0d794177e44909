// Stand-in for the message store of a PersonalStorage (Aspose.Email.Storage.Pst) of the paid library
// Aspose.Email. It only keeps the store's display name.
namespace Aspose.Email.Storage.Pst
{
    public class MessageStore
    {
        internal string DisplayName { get; set; }

        public void ChangeDisplayName(string displayName)
        {
            DisplayName = displayName;
        }
    }
}
