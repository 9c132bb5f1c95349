namespace libmpv.FastJson.Enums
{
    public enum JsonTextFormatting
    {
        None,
        /// <summary>
        /// Members and items each on their own line.
        /// </summary>
        Indented
    }
}
