/*
 * Describes one media track read from JSON and renders it as a one-line bracketed label.
 */
using libmpv.Extensions;
using libmpv.FastJson.Attributes;

namespace libmpv.Player.Tracks
{
    public class TrackInfo
    {
        public long id { get; set; }
        public string type { get; set; }
        public string title { get; set; }
        public string lang { get; set; }

        [JsonProperty("external-filename")]
        public string ExternalFilename { get; set; }

        public string codec { get; set; }

        [JsonProperty("decoder-desc")]
        public string DecoderDesc { get; set; }

        public override string ToString()
        {
            // This changes title itself, so later reads see the external file name. A sample
            // result is "([audio] Commentary, eng, aac, AAC decoder)".
            if (title.IsEmpty())
            {
                title = ExternalFilename;
            }
            return "([" + type + "] " + title + ", " + lang + ", " + codec + ", " + DecoderDesc+")";
        }
    }
}
