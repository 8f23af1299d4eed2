namespace L
{
    /// <summary>
    /// Messages of the presentation preprocessor.
    /// </summary>
    internal static class L
    {
        internal const string s_MemoryIsExhausted = "No more distinct colours are left to mark the text.";
    }
}
