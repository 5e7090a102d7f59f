// Stand-in: the program hides its own strings behind these ids and their text is not in the
// source. This returns a neutral key made from the id, never the original text.
namespace App.Resources
{
    internal static class ResourceStrings
    {
        public static string LookupString(int id)
        {
            return "str" + id;
        }
    }
}
