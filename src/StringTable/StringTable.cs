namespace StringTable
{
    /// <summary>
    /// The program's table of hidden strings, addressed by numeric id. No text is stored here:
    /// each id answers as its own digits, so GetString(41148) is "41148".
    /// </summary>
    internal static class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
