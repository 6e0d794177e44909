/*
 * Maps integer ids to strings. The table method returns the id's decimal digits, so 207644 gives
 * "207644". StringDecoder.Decode and EncodedStrings.Get only forward to it, so all three give the
 * same text for the same id. StringResources properties return fixed texts built from the class
 * name and the member name.
 */
namespace cg7QiDlw6LxHmkOr9d
{
    /// <summary>
    /// The program's hidden-string table. Its texts are not part of this source: each id
    /// stands for itself, so the table returns the id's decimal digits.
    /// </summary>
    public static class h3nKWheJhZoyRSsKrX
    {
        /// <summary>
        /// int.ToString uses the current culture, which can change only the minus sign of a
        /// negative id; positive ids always give plain digits.
        /// </summary>
        public static string dwASLo7YBS(int id)
        {
            return id.ToString();
        }
    }
}

namespace ExchangeMailBoxRecovery
{
    /// <summary>The hidden-string table under another name.</summary>
    internal static class StringDecoder
    {
        /// <summary>
        /// Same result as calling the table method directly with the same id.
        /// </summary>
        public static string Decode(int id) => cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(id);
    }

    /// <summary>The hidden-string table under another name.</summary>
    internal static class EncodedStrings
    {
        /// <summary>
        /// Same result as StringDecoder.Decode for the same id.
        /// </summary>
        public static string Get(int id) => cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(id);
    }

    /// <summary>Hidden resource strings: each member stands for itself and returns its own full name.</summary>
    internal static class StringResources
    {
        /// <summary>
        /// Each getter returns a constant literal, so every call gives an equal string, for example
        /// Encode_3 gives "StringResources.Encode_3".
        /// </summary>
        public static string Avery => "StringResources.Avery";
        public static string EX => "StringResources.EX";
        public static string Encode => "StringResources.Encode";
        public static string Encode_3 => "StringResources.Encode_3";
        public static string Encode_4 => "StringResources.Encode_4";
        public static string Encode_5 => "StringResources.Encode_5";
        public static string EndAddress => "StringResources.EndAddress";
        public static string EndCharCN => "StringResources.EndCharCN";
        public static string EndVersion => "StringResources.EndVersion";
        public static string Ex => "StringResources.Ex";
        public static string HPW => "StringResources.HPW";
        public static string Last5 => "StringResources.Last5";
        public static string LegacyExchangeDN => "StringResources.LegacyExchangeDN";
        public static string LineDelimiter => "StringResources.LineDelimiter";
        public static string Mail => "StringResources.Mail";
        public static string MessID => "StringResources.MessID";
        public static string MessIDClass => "StringResources.MessIDClass";
        public static string MessID_3 => "StringResources.MessID_3";
        public static string Microsoft_21 => "StringResources.Microsoft_21";
        public static string OFICE => "StringResources.OFICE";
        public static string PrI7HIYW21 => "StringResources.PrI7HIYW21";
        public static string StartLegacyExchange => "StringResources.StartLegacyExchange";
        public static string StartString => "StringResources.StartString";
        public static string Text => "StringResources.Text";
        public static string UTF => "StringResources.UTF";
        public static string WE => "StringResources.WE";
        public static string Win => "StringResources.Win";
        public static string Xm => "StringResources.Xm";
        public static string ZMessageId => "StringResources.ZMessageId";
        public static string ecnSeparatorSecond => "StringResources.ecnSeparatorSecond";
    }
}
