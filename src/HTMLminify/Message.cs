namespace HTMLminify
{
    /// <summary>
    /// Row states of the file batch. dg() and dd() are hidden strings: like ResourceStrings, they
    /// return a neutral key, not the original text.
    /// </summary>
    internal static class Message
    {
        public static readonly string Canceled = "Canceled";
        public static readonly string Converting = "Converting";
        public static readonly string ConvertError = "Convert error";

        public static string dg()
        {
            return "Message.dg";
        }

        public static string dd()
        {
            return "Message.dd";
        }
    }
}
