namespace libmpv.OpenSubtitlesApi.Models
{
    public class SubtitleLanguage
    {
        /// <summary>
        /// Language name
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Language identifier as used in OpenSubtitles.org
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// ISO639 code
        /// </summary>
        public string ISO639 { get; set; }

        /// <summary>
        /// Values are stored as given, with no checks for null or empty.
        /// </summary>
        public SubtitleLanguage(string language, string code, string iso639)
        {
            Language = language;
            Code = code;
            ISO639 = iso639;
        }

        /// <summary>
        /// Returns the display name, so lists bound to these objects show Language.
        /// </summary>
        public override string ToString()
        {
            return Language;
        }
    }
}
